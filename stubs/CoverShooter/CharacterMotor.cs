// Stand-in for the character asset's motor (CoverShooter.CharacterMotor), written from its callers:
// it takes one frame's input, walks, jumps, crouches, finds cover, reloads and drives the gun it
// holds. No animation.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterMotor : MonoBehaviour
    {
        public bool isPlayer;
        public bool IsAlive = true;
        public Gun PrimaryGun;
        public Gun SecondaryGun;
        public int CurrentWeapon = (int)Weapon.None;

        [Tooltip("Walking speed in units per second.")]
        public float Speed = 2;
        public float JumpSpeed = 4;
        public float ReloadTime = 1.5f;

        // Where an AI aims; the player aims along its camera.
        [HideInInspector]
        public Vector3 AimTarget;

        bool _inputFire;
        bool _inputZoom;
        bool _inputCrouch;
        bool _inputSpace;
        CharacterMovement _movement;
        bool _wasFiring;
        float _reloadTimer;
        float _height;
        float _verticalSpeed;

        public Gun Gun
        {
            get
            {
                if (CurrentWeapon == (int)Weapon.PrimaryWeapon) return PrimaryGun;
                if (CurrentWeapon == (int)Weapon.SecondaryWeapon) return SecondaryGun;
                return null;
            }
        }

        public bool IsAiming { get; private set; }
        public bool IsZoomed { get; private set; }
        public bool IsCrouching { get; private set; }
        public bool IsReloading { get { return _reloadTimer > 0; } }
        public Cover Cover { get; private set; }
        public bool IsInCover { get { return Cover != null; } }

        public float LookAngle
        {
            get
            {
                ThirdPersonController controller = GetComponent<ThirdPersonController>();
                return controller == null ? 0 : controller._tpc.h;
            }
        }

        public void InputFire() { _inputFire = true; }
        public void InputZoom() { _inputZoom = true; }
        public void InputCrouch() { _inputCrouch = true; }
        public void InputSpace() { _inputSpace = true; }
        public void InputMovement(CharacterMovement movement) { _movement = movement; }

        public void InputWeapon(Weapon weapon)
        {
            if (Gun != null && _wasFiring)
                Gun.CancelFire();
            _wasFiring = false;
            _reloadTimer = 0;
            CurrentWeapon = (int)weapon;
        }

        public void InputReload()
        {
            if (Gun == null || IsReloading || Gun.Clip >= Gun.ClipSize)
                return;

            _reloadTimer = ReloadTime;
            gameObject.SendMessage("ReloadScope_Start", SendMessageOptions.DontRequireReceiver);
        }

        void LateUpdate()
        {
            float dt = Time.deltaTime;
            IsCrouching = _inputCrouch;

            if (IsAlive)
            {
                float speed = Speed * _movement.Magnitude * (IsCrouching ? 0.5f : 1);
                transform.position += _movement.Direction * speed * dt;

                if (_inputSpace && _height <= 0 && !IsCrouching)
                    _verticalSpeed = JumpSpeed;
            }
            if (_height > 0 || _verticalSpeed > 0)
            {
                float before = _height;
                _height = Mathf.Max(0, _height + _verticalSpeed * dt);
                _verticalSpeed = _height > 0 ? _verticalSpeed - 9.81f * dt : 0;
                transform.position += Vector3.up * (_height - before);
            }

            Cover = null;
            foreach (Cover cover in FindObjectsOfType<Cover>())
                if (Vector3.Distance(cover.transform.position, transform.position) <= cover.Reach)
                    Cover = cover;

            Gun gun = Gun;
            if (IsReloading)
            {
                _reloadTimer -= dt;
                if (!IsReloading)
                {
                    gun.Reload();
                    gameObject.SendMessage("ReloadScope_End", SendMessageOptions.DontRequireReceiver);
                }
            }

            bool firing = _inputFire && IsAlive && gun != null;
            IsZoomed = _inputZoom && gun != null;
            IsAiming = firing || IsZoomed;

            if (gun != null)
            {
                gun.Character = gameObject;
                gun.UpdateAimOrigin();
                ThirdPersonController controller = GetComponent<ThirdPersonController>();
                gun.Target = isPlayer && controller != null
                    ? gun.Origin + controller._tpc.Direction * gun.Distance
                    : AimTarget;
                gun.transform.rotation = Quaternion.FromToRotation(Vector3.forward, gun.Target - gun.Origin);
                gun.UpdateIntendedRotation();
                gun.Allow(IsAlive && !IsReloading);

                if (firing)
                    gun.Fire(isPlayer);
                else if (_wasFiring)
                    gun.CancelFire();

                gun._LateUpdate();
            }
            _wasFiring = firing;

            _inputFire = false;
            _inputZoom = false;
            _inputCrouch = false;
            _inputSpace = false;
            _movement = new CharacterMovement();
        }
    }
}
