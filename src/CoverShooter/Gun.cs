using UnityEngine;
using System.Collections.Generic;

namespace CoverShooter
{
    // Automatic and semi-automatic firearm with a reloadable clip, aimable shots and melee attacks.
    public class Gun : MonoBehaviour
    {
        public ThirdPersonCamera _tpc;

        // The name of the gun displayed on the HUD.
        [Tooltip("Name of the gun to be display on the HUD.")]
        public string Name = "Gun";
        // The rate at which shots are fired.
        [Tooltip("Rate of fire in bullets per second.")]
        [Range(0,1000)]
        public float Rate = 7;
        // Maximum distance of a bullet hit. If a ray hits nothing within this distance no hit is recorded.
        [Tooltip("Maximum distance of a bullet hit. Objects further than this value are ignored.")]
        public float Distance = 50.0f;
        // Damage done by a single bullet.
        [Tooltip("Damage dealt by a single bullet.")]
        [Range(0,1000)]
        public float Damage = 10.0f;
        // The clip is set to this value on reload.
        [Tooltip("Size of a clip. Clip is set to this value on reload.")]
        [Range(0,1000)]
        public int ClipSize = 10;
        // Current number of bullets in the clip.
        [Tooltip("Current number of bullets in a clip.")]
        [Range(0,1000)]
        public int Clip = 10;

        // The damage done by a single melee hit.
        [Tooltip("Damage done by a melee attack.")]
        public float MeleeDamage = 20.0f;
        // Height, radius and distance in front describe a sphere that detects a melee hit.
        [Tooltip("Distance of a sphere that checks for melee targets in front of the character.")]
        public float MeleeDistance = 1.5f;
        // Height, radius and distance in front describe a sphere that detects a melee hit.
        [Tooltip("Radius of a sphere that checks for melee targets in front of the character.")]
        public float MeleeRadius = 1f;
        // Height, radius and distance in front describe a sphere that detects a melee hit.
        [Tooltip("Height of a sphere that checks for melee targets in front of the character.")]
        public float MeleeHeight = 0.5f;
        // Time to wait before another melee hit.
        [Tooltip("Time in seconds for to wait for another melee hit.")]
        public float HitCooldown = 0.4f;
        [Tooltip("Will the character fire by just aiming the mobile controller.")]
        public bool FireOnMobileAim = true;

        [Tooltip("Should the gun modify the transparency of the attached laser.")]
        public bool ManageLaserAlpha = true;

        // See RecoilSettings for more details.
        [Tooltip("Settings that manage gun's recoil behaviour.")]
        public RecoilSettings RecoilSettings = CoverShooter.RecoilSettings.Default();

        // Recoil impulses that are still being applied.
        private List<RecoilImpulse> _recoilImpulses = new List<RecoilImpulse>();
        // How strong the crosshair should be moved out. Defined from 0 to 1.
        private float _recoilIntensity;
        // Whether the origin of the gun raycast should be a custom point or the aim origin.
        private bool _isUsingCustomRaycastOrigin = false;
        // The custom raycast origin if used.
        private Vector3 _customRaycastOrigin;

        public int _GunType;

        public GunEffects _gunEff;

		// The amount of time left until the next shot can be fired.
        private float _fireWait;
        // Whether the character is in the process of firing a bullet.
        private bool _isFiring;
        // Whether the character is allowed to fire. Is updated from an external source.
        private bool _isAllowed;
        // Whether the character was firing and allowed to on the last update.
        private bool _wasAllowedAndFiring;
        // The origin of the aim.
        private Vector3 _lastAimOrigin;
        // The starting direction of the aim each cycle.
        private Vector3 _intendedForward;
        // The total offset caused by recoil
        private Vector3 _recoil;

        // Time left until the gun is allowed to hit again.
        private float _hitWait;

        // Laser line renderer component
        private LineRenderer _laser;
        // The intensity of the laser, used as the transparency of the beam.
        private float _laserIntensity;

        // Whether the gun is currently fired by the player.
        private bool isPlayer;

        // The linked object that controls the aiming direction.
        [Tooltip("Link to the object that controls the aiming direction.")]
        public GameObject Aim;
        // The object instantiated at the raycast hit point.
        [Tooltip("Object to be instantiated as a bullet.")]
        public GameObject Bullet;
        // The position of the character's left hand relative to the weapon.
        [Tooltip("Link to the object that controls the position of character's left hand relative to the weapon.")]
        public Transform LeftHandDefault;
        [Tooltip("Links to objects that overwrite the value in LeftHand based on the gameplay situation.")]
        public HandOverwrite LeftHandOverwrite;

        // The character holding the gun. Ignored by raycasts and sent as the attacker in Hit messages.
        [HideInInspector]
        public GameObject Character;
        // Target position in the world space containing the point which the gun aims at.
        [HideInInspector]
        public Vector3 Target;

        public CharacterMotor mPlayer;
        public ThirdPersonController mTPC;

        public Vector3 Origin { get { return _lastAimOrigin; } }

        /// <summary>
        /// For player guns this rolls a new random spread on every read, so two reads in the same
        /// frame can differ.
        /// </summary>
        public Vector3 Direction
        {
            get { return getRecoiledDirectionFrom(Origin); }
        }

        public Vector3 TargetDirection
        {
            get { return getTargetDirectionFrom(Origin); }
        }

        public float RecoilIntensity { get { return _recoilIntensity; } }

        public Vector3 RecoilShift { get { return _recoil; } }

        public bool IsClipEmpty { get { return Clip <= 0; } }

        public bool CanHit { get { return _hitWait <= 0.0f; } }

        void Start()
        {
            _laser = GetComponent<LineRenderer>();
            if (_laser != null)
            {
                // This gun gets its own material copy, so the alpha changes below do not reach
                // other renderers sharing the material.
                Material mat = _laser.sharedMaterial == null ? null : Instantiate(_laser.sharedMaterial);
                _laser.material = mat;
            }
        }

        void OnDestroy()
        {
            // The copy made in Start belongs to this gun alone.
            if (_laser != null)
                Destroy(_laser.sharedMaterial);
        }

        /// <summary>
        /// The ray uses the spread direction, so for player guns repeated calls can return
        /// different targets.
        /// </summary>
        public GameObject FindCurrentAimedTarget()
        {
            RaycastHit hit = Raycast();
            if (hit.collider != null)
                return hit.collider.gameObject;
            else return null;
        }

        void OnValidate()
        {
            Distance = Mathf.Max(0, Distance);
        }

        private Vector3 getRecoiledDirectionFrom(Vector3 origin)
        {
            Quaternion offsetRotation = Quaternion.FromToRotation(_intendedForward, transform.forward);
            Vector3 intended = getTargetDirectionFrom(origin);
            Vector3 cur = offsetRotation * getTargetDirectionFrom(origin);

            if(isPlayer)
            {  
				if (_GunType == 0)
				{
					float gun_range = 0.0f;

					// The shot count indexes the spread table. The first shot uses index 0, and
					// from the 30th shot on index 29 is reused, so both tables need at least 30
					// entries.
					if( GameStatuas.gShotCnt >= 30 )
					{
		                if (mPlayer.CurrentWeapon == 0)
		                {
		                    gun_range = GameStatuas.gFireRandVec_Top[29];
		                }
		                else
		                {
		                    gun_range = GameStatuas.gFireRandVec_Top_2[29];
		                }
					}
					else
					{
		                if (mPlayer.CurrentWeapon == 0)
		                {
		                    gun_range = GameStatuas.gFireRandVec_Top[GameStatuas.gShotCnt];
		                }
		                else
		                {
		                    gun_range = GameStatuas.gFireRandVec_Top_2[GameStatuas.gShotCnt];
		                }
					}

		            // Each axis of the unit direction gets its own random offset in ±gun_range.
		            // The direction is normalized again at the end.
		            cur.x = intended.x + Random.Range(-gun_range, gun_range);
		            cur.y = intended.y + Random.Range(-gun_range, gun_range);
		            cur.z = intended.z + Random.Range(-gun_range, gun_range);
				}
				else if (_GunType == 1)
				{
		            cur.x = intended.x + Random.Range(-GameStatuas.gFireRandVec_SG_TopBase, GameStatuas.gFireRandVec_SG_TopBase);
		            cur.y = intended.y + Random.Range(-GameStatuas.gFireRandVec_SG_TopBase, GameStatuas.gFireRandVec_SG_TopBase);
		            cur.z = intended.z + Random.Range(-GameStatuas.gFireRandVec_SG_TopBase, GameStatuas.gFireRandVec_SG_TopBase);
				}
				else
				{
					cur.x = intended.x;
					cur.y = intended.y;
					cur.z = intended.z;
				}
			}
			else
			{
				cur.x = intended.x;
				cur.y = intended.y;
				cur.z = intended.z;
			}

            return cur.normalized;
        }

        private Vector3 getTargetDirectionFrom(Vector3 origin)
        {
            // When Target equals origin a zero vector is returned instead of normalizing it.
            Vector3 recoiled = Target - origin;
            if (recoiled.magnitude > float.Epsilon)
                recoiled.Normalize();
            return recoiled;
        }

        void OnDisable()
        {
            // Pending impulses are dropped, but recoil that has already built up in _recoil is
            // kept.
            _recoilImpulses.Clear();
        }

        public void Reload()
        {
            if(isPlayer)
            {
                // The next shot starts again at index 0 of the spread table.
                GameStatuas.gShotCnt = 0;

                if( _GunType == 0 )
                {
                    _tpc.v -= GameStatuas.gFireCamMove_Return * 0.2f;
                }            
            }

            Clip = ClipSize;
        }

        public void Fire(bool argIsPlayer)
        {
            // isPlayer decides spread, damage scaling and the GameStatuas counters for the shots
            // that follow.
            isPlayer = argIsPlayer;

            _isFiring = true;
        }

        public void CancelFire()
        {
            if( isPlayer )
            {
                // Stopping fire also restarts spread at index 0.
                GameStatuas.gShotCnt = 0;
            }

            _isFiring = false;
        }

        public void Allow(bool value)
        {
            _isAllowed = value;
        }

        private Vector3 raycastOrigin
        {
            // The custom origin is used until StopFiringFromCustom is called.
            get { return _isUsingCustomRaycastOrigin ? _customRaycastOrigin : Origin; }
        }

        public void SetFireFrom(Vector3 point)
        {
            _isUsingCustomRaycastOrigin = true;
            _customRaycastOrigin = point;
        }

        public void StopFiringFromCustom()
        { _isUsingCustomRaycastOrigin = false; }

        // External sources like the character call this method to update the aim origin before
        // calling any methods that depend upon it.
        public void UpdateAimOrigin() { _lastAimOrigin = Aim == null ? transform.position : Aim.transform.position; }

        public void UpdateIntendedRotation() { _intendedForward = transform.forward; }

        // Updates recoil, firing and the laser. Called externally once per frame.
        public void _LateUpdate()
        {
            // Waiting for a valid hit frame
            if (_hitWait >= 0.0f)
                _hitWait -= Time.deltaTime;

            // Computing whether the character should start/stop firing in this frame.
            bool justFired = _isFiring && _isAllowed;
            if (Character != null)
            {
                // Start and stop messages go out only on the frame the firing state changes.
                if (justFired && !_wasAllowedAndFiring)
                    Character.SendMessage("OnStartGunFire", SendMessageOptions.DontRequireReceiver);
                if (!justFired && _wasAllowedAndFiring)
                    Character.SendMessage("OnStopGunFire", SendMessageOptions.DontRequireReceiver);
            }
            _wasAllowedAndFiring = justFired;

            // Recoil intensity falloff
			_recoilIntensity -= Time.deltaTime * 10.0f;

            // Update decay
            if (RecoilSettings.DecayTime <= float.Epsilon)
                _recoil = Vector3.zero;
            else
            {
                float mag = _recoil.magnitude;
                if (mag > float.Epsilon)
                {
                    Vector3 dir = _recoil / mag;
                    // Recoil returns at a linear speed of Strength per DecayTime, e.g. Strength 1
                    // and DecayTime 0.5 give 2 units per second. Snapping to zero stops it
                    // overshooting past the rest position.
                    float decay = RecoilSettings.Strength * Time.deltaTime / RecoilSettings.DecayTime;
                    if (decay >= mag)
                        _recoil = Vector3.zero;
                    else
                        _recoil -= dir * decay;
                }
            }

            // Update attack.
            if (RecoilSettings.AttackTime <= float.Epsilon)
            {
                foreach (RecoilImpulse impulse in _recoilImpulses)
                    _recoil += impulse.Direction * RecoilSettings.Strength;
                _recoilImpulses.Clear();
            }
            else
            {
                // The loop runs backwards so RemoveAt does not skip the next impulse.
                for (int i = _recoilImpulses.Count - 1; i >= 0; --i)
                {
                    RecoilImpulse impulse = _recoilImpulses[i];
                    // Each frame an impulse adds Strength·dt/AttackTime until Progress reaches 1,
                    // and the frame that reaches 1 adds nothing. Example: AttackTime 0.1 at dt
                    // 0.02 adds 0.8·Strength over four frames.
                    impulse.Progress += Time.deltaTime / RecoilSettings.AttackTime;
                    if (impulse.Progress >= 1.0f)
                    {
                        _recoilImpulses.RemoveAt(i);
                    }
                    else
                    {
                        _recoilImpulses[i] = impulse;
                        _recoil += impulse.Direction * RecoilSettings.Strength * Mathf.Clamp01(Time.deltaTime / RecoilSettings.AttackTime);
                    }
                }
            }

            // Clamp.
            if (_recoil.magnitude > RecoilSettings.Limit)
                _recoil = _recoil.normalized * RecoilSettings.Limit;

            // Weapon fire logic
            _fireWait -= Time.deltaTime;
            if (justFired && _isAllowed)
            {
                float fire_rate = 1.0f;
                
                if( _GunType == 0 )
                {
                    // Rate is in shots per second and is turned into seconds between shots: Rate 7
                    // gives about 0.143 s. Shotguns use gFire_SG_Rate directly as the interval,
                    // and any other type waits 1 s.
                    fire_rate = 1.0f / Rate;
                }
                else if(_GunType == 1)
                {
                    fire_rate = GameStatuas.gFire_SG_Rate;
                }

                // Time offset of each shot passed to the gun effects.
                float gunEffectOffset = 0.0f;

                // Increase the recoil intensity when firing faster than the recoil settles.
                if (_fireWait < 0.5f * fire_rate && fire_rate < RecoilSettings.AttackTime + RecoilSettings.DecayTime)
                {
                    _recoilIntensity += Time.deltaTime * 20.0f;
                }

                // Firing bullets.
                while( (_fireWait < 0.0f) ) 
                {
                    // Only fire when there are bullets in the clip.
                    if (!IsClipEmpty)
                    {
						if( _gunEff != null )
						{
							_gunEff.OnFire(gunEffectOffset);
						}

                        // Queue a recoil impulse.
                        _recoilImpulses.Add(new RecoilImpulse(Vector3.Lerp(-Direction, Vector3.up, RecoilSettings.UpForce)));

                        if(_GunType == 0 )
                        {
                            fire();

                            if(isPlayer)
                            {
                                if(GameStatuas.gShotCnt==0)
                                {
                                    GameStatuas.gFireCamMove_Return = 0.0f;
                                }

                                GameStatuas.gScoreShotNumAll += 1;
                                GameStatuas.gShotCnt += 1;

                                mTPC.ZoomRecoil();
                            }
                        }
                        else if(_GunType == 1 )
                        {
                            if (mTPC != null)
                            {
                                mTPC._FireCan = false;

                                if( mTPC._FireSingleCnt <= 0 )
                                {
                                    mTPC._FireSingle = false;
                                }
                            }

                            // One shotgun trigger pull fires gFire_SG_Num pellets but takes a
                            // single round. Each pellet rolls its own spread through fire().
                            for(int i=0;i<GameStatuas.gFire_SG_Num;++i)
                            {
                                fire();

                                if(isPlayer)
                                {
                                    GameStatuas.gScoreShotNumAll += 1;
                                    GameStatuas.gShotCnt += 1;
                                }
                            }
                        }
                        	
                        // With an empty clip the loop still uses up the wait and effect offset but
                        // fires nothing.
                        Clip--;
                    }

                    gunEffectOffset += fire_rate;

                    // Carry the sub-frame shot if the Rate constant allows so.
                    _fireWait += fire_rate;

                    // Clearing _isFiring means each shot needs a fresh Fire call, so the holder
                    // has to keep calling Fire for automatic fire.
                    _isFiring = false;
                }
            }
            // Keep the recoil intensity within range.
            _recoilIntensity = Mathf.Clamp01(_recoilIntensity);

            // The wait only stays negative when nothing fired this frame, so resetting it to 0
            // keeps idle time from being saved up as extra shots. Shotgun firing is allowed again
            // only here.
            if (_fireWait < 0.0f)
            {
                if (mTPC != null)
                {
                    mTPC._FireCan = true;
                }

                _fireWait = 0.0f;
            }

            // Laser update
            if (_laser != null)
            {
                Vector3 aimingDirection = (Aim == null ? transform.forward : Aim.transform.forward).normalized;
                Vector3 shootingDirection = TargetDirection.normalized;

                // Laser transparency
                CharacterMotor motor = Character == null ? null : this.Character.GetComponent<CharacterMotor>();
                // The laser fades out at 8/s (0.125 s) and in at 3/s (about 0.33 s). The clamps
                // stop it passing the target intensity.
                float targetLaserIntensity = 0;
                if (motor != null)
                    targetLaserIntensity = (motor.IsAlive && motor.IsAiming) ? 1 : 0;
                if (targetLaserIntensity < _laserIntensity)
                {
                    _laserIntensity -= Time.deltaTime * 8;
                    _laserIntensity = Mathf.Clamp(_laserIntensity, targetLaserIntensity, 1);
                }
                else
                {
                    _laserIntensity += Time.deltaTime * 3;
                    _laserIntensity = Mathf.Clamp(_laserIntensity, 0, targetLaserIntensity);
                }
                if (_laser.material != null && ManageLaserAlpha)
                {
                    Color color = _laser.material.color;
                    color.a = _laserIntensity;
                    _laser.material.color = color;
                }

                // Follow the shooting direction if it is close to the aiming direction, otherwise the aiming direction.
                Vector3 laserDirection = Vector3.Dot(aimingDirection, shootingDirection) > 0.75f ? shootingDirection : aimingDirection;

                RaycastHit hit = Raycast(Origin, laserDirection);

                // Setting the beam towards the target, maxing out at the gun's distance.
                _laser.SetPosition(0, Origin);
                if (hit.collider == null)
                    _laser.SetPosition(1, Origin + laserDirection * Distance);
                else
                    _laser.SetPosition(1, hit.point);
            }
        }

        private void fire()
        {
            // Drawing Debug lines in the scene view that represent the bullet tracers
            RaycastHit hit = Raycast();
            Vector3 hitPoint = hit.point;
            if (hit.collider != null)
                Debug.DrawLine(raycastOrigin, hitPoint, Color.yellow, 0.5f);
            else
            {
                hitPoint = raycastOrigin + Distance * Direction;
                Debug.DrawLine(raycastOrigin, hitPoint, Color.red, 0.5f);
            }

            // Process the hit
            if (hit.collider != null)
            {
                // Creating the bullet particle in front of the hit impact surface.
                if (Bullet != null && hit.collider.GetComponent<CharacterMotor>() == null)
                {
                    // The mark sits 0.01 units off the surface along the normal, with the prefab's
                    // forward turned to face the normal.
                    Vector3 position = hitPoint + hit.normal * 0.01f;
                    Quaternion rotation = Quaternion.FromToRotation(Bullet.transform.forward, hit.normal);
                    GameObject shell = (GameObject)Instantiate(Bullet, position, rotation);
                    shell.transform.parent = null;
                }

                float aTemp_Dmg;

                // Base damage is scaled by a global factor that differs for player and enemy
                // shooters.
                if( isPlayer )
                {
                    aTemp_Dmg = Damage * GameStatuas.gPlayerDamage;                
                }
                else
                {
                    aTemp_Dmg = Damage * GameStatuas.gEnemyDamage;                 
                }

                // Notify the hit object.
                CharacterHealth health = hit.collider.GetComponent<CharacterHealth>();
                bool wasAlive = health != null && health.Health > 0;
                hit.collider.SendMessage("OnHit", new Hit(hit.point, - Direction, aTemp_Dmg, Character), SendMessageOptions.DontRequireReceiver);

                // For the results: a player bullet that reaches a character is a hit, and one that
                // kills it a kill.
                if (isPlayer && health != null)
                {
                    GameStatuas.gScoreShotHitCntAll += 1;
                    if (wasAlive && health.Health <= 0)
                        GameStatuas.gScoreEnemyNum += 1;
                }
            }
        }

        public RaycastHit Raycast()
        {
            return Raycast(raycastOrigin, getRecoiledDirectionFrom(raycastOrigin));
        }

        public RaycastHit Raycast(Vector3 origin, Vector3 direction)
        {
            // A default RaycastHit has no collider, and callers read that as no hit.
            RaycastHit closest = new RaycastHit();
            // Starting at ten times Distance, beyond any hit the query can return, lets the first
            // qualifying hit always win.
            float dist = Distance * 10;

            float minDist = 0;
            // With a custom origin, hits nearer than the gap between the aim origin and that
            // origin are ignored.
            if (_isUsingCustomRaycastOrigin)
                minDist = Vector3.Distance(Origin, raycastOrigin);

            // Only the first 16 hits fit in _hits. The hits are not assumed to be sorted, so the
            // loop keeps the nearest qualifying one.
            int count = Physics.RaycastNonAlloc(origin, direction, _hits, Distance);
            for (int i = 0; i < count; ++i)
            {
                RaycastHit hit = _hits[i];
                if (hit.collider.gameObject != Character && hit.distance < dist && !hit.collider.isTrigger && hit.distance > minDist)
                {
                    closest = hit;
                    dist = hit.distance;
                }
            }

            return closest;
        }

        private RaycastHit[] _hits = new RaycastHit[16];
    }
}
