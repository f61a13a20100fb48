// Stand-in for the character asset's small types (namespace CoverShooter) that the scripts use
// but src/ lacks, written from their callers.
using UnityEngine;

namespace CoverShooter
{
    // Button 1 picks SecondaryWeapon, and Gun reads recoil set 1 for weapon 0, so each button's gun
    // reads its own set.
    public enum Weapon { None = -1, SecondaryWeapon = 0, PrimaryWeapon = 1 }

    public struct CharacterMovement
    {
        public Vector3 Direction;
        public float Magnitude;
    }

    public struct Hit
    {
        public Vector3 Position;
        public Vector3 Normal;
        public float Damage;
        public GameObject Attacker;

        public Hit(Vector3 position, Vector3 normal, float damage, GameObject attacker)
        {
            Position = position;
            Normal = normal;
            Damage = damage;
            Attacker = attacker;
        }
    }

    public struct RecoilSettings
    {
        public float Strength;
        public float DecayTime;
        public float AttackTime;
        public float Limit;
        public float UpForce;

        public static RecoilSettings Default()
        {
            RecoilSettings settings = new RecoilSettings();
            settings.Strength = 1;
            settings.DecayTime = 0.3f;
            settings.AttackTime = 0.05f;
            settings.Limit = 1;
            settings.UpForce = 0.5f;
            return settings;
        }
    }

    public struct RecoilImpulse
    {
        public Vector3 Direction;
        public float Progress;

        public RecoilImpulse(Vector3 direction)
        {
            Direction = direction;
            Progress = 0;
        }
    }

    // Muzzle flash and shell effects: drawing, so nothing is done here.
    public class GunEffects : MonoBehaviour
    {
        public void OnFire(float delay) { }
    }

    public class HandOverwrite
    {
    }

    // A place to take cover: a character within Reach of it is in cover, facing Forward.
    public class Cover : MonoBehaviour
    {
        public float Reach = 1;

        public Vector3 Forward { get { return transform.forward; } }
    }

    public class ThirdPersonCamera : MonoBehaviour
    {
        // Yaw and pitch of the view in degrees; up is positive.
        public float h;
        public float v;
        public bool IsCrosshairEnabled = true;

        public Vector3 Direction { get { return Quaternion.Euler(-v, h, 0) * Vector3.forward; } }
    }
}
