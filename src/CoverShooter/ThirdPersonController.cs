/*
 * Turns touch-control input into commands for the CharacterMotor on the same object and drives a
 * ThirdPersonCamera's yaw and pitch. UI callbacks only set or toggle flags, adjust camera angles
 * and restyle buttons. Update then forwards the held flags to the motor every frame: a jump is
 * sent once, while crouch, fire and zoom repeat until toggled off or released. Firing kicks the
 * camera using per-shot recoil tables in the static GameStatuas state, and Update walks the camera
 * back down after release. Finally Update reads the MoveJoy stick, rotates it by the motor's look
 * angle, picks a speed, bends it toward cover briefly after entering cover, and passes it to the
 * motor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using TouchControlsKit;


namespace CoverShooter
{
    /// <summary>
    /// RequireComponent makes Unity add a CharacterMotor alongside this component. Every method
    /// fetches it with GetComponent on each call rather than caching it.
    /// </summary>
    [RequireComponent(typeof(CharacterMotor))]
    public class ThirdPersonController : MonoBehaviour
    {
        /// <summary>
        /// Read only in Update. When true and a gun is held, stick tilt below 0.6 gives magnitude
        /// 0.75, and tilt of 0.6 or more gives 1.
        /// </summary>
        [Tooltip("Should running behaviour flip when the character is armed.")]
        public bool RunWhenArmed = true;

        /// <summary>
        /// A one-shot request: InputButtonJump sets it, and Update consumes and clears it after one
        /// InputSpace call.
        /// </summary>
        bool _wasSpaceDown;
        /// <summary>
        /// _FireEnd and _FireEndCnt drive the frame-by-frame camera return after the fire button is
        /// released. _FireEndCnt starts at the shot count captured on release.
        /// </summary>
        bool _FireEnd;
        int _FireEndCnt;
        /// <summary>
        /// _FireSingle is true from a shotgun kick until release, so one press kicks the camera
        /// once. _FireSingleCnt counts the remaining recovery frames and is set to 10 per kick.
        /// </summary>
        public bool _FireSingle;
        public int _FireSingleCnt;
        /// <summary>
        /// Must be true, set outside this class, for a shotgun press to kick the camera at all.
        /// </summary>
        public bool _FireCan;
        Vector3 _lastDirection;

        /// <summary>
        /// Cover bookkeeping for Update. _coverTimer counts seconds since the character entered its
        /// current cover and restarts at 0 on each entry.
        /// </summary>
        bool _wasInCover;
        float _coverTimer;

        /// <summary>
        /// Toggle states set by the button callbacks and read in Update every frame. _wasInputZoom
        /// is also cleared when switching to the primary weapon.
        /// </summary>
        bool _wasInputSquat;
        public bool _wasInputZoom;
        bool _wasInputFire;
        bool _wasInputWeapon1;
        bool _wasInputWeapon2;

        /// <summary>
        /// The aim, fire and touchpad handlers add to this camera's public h and v angles. h gets
        /// input times 10 and v gets input times 9, both scaled by GameStatuas.gUIAimSpeed.
        /// </summary>
        public ThirdPersonCamera _tpc;
        /// <summary>
        /// The scope overlay is hidden by moving it to x -2000 and shown by moving it back to the
        /// origin, rather than by toggling the object.
        /// </summary>
        public RectTransform _Scope; //sscope

        /// <summary>
        /// Two aim touchpads that lock each other out: the first one dragged deactivates the other
        /// until InputTouchPad_End.
        /// </summary>
        public TCKTouchpad _pad1;
        public TCKTouchpad _pad2;

        /// <summary>
        /// Weapon button visuals, indexed by position: [0] carries a TCKButton and is scaled, [1]
        /// has an Image, and [2] and [3] have Text, so each list needs at least four entries. List
        /// 1 is highlighted for the secondary weapon and list 2 for the primary.
        /// </summary>
        public List<RectTransform> mListButton1;
        public List<RectTransform> mListButton2;

        public bool ShotFireFlag = true;

     

        /// <summary>
        /// Whichever branch runs, _wasSpaceDown ends true. If it was false it takes the local true,
        /// and if it was already true it is left as is. Update then sends a single InputSpace and
        /// clears it, so several presses before the next frame still give one jump.
        /// </summary>
        public void InputButtonJump()
        {
            bool wasSpaceDown = true;

            if (_wasSpaceDown)
                if (wasSpaceDown)
                    wasSpaceDown = false;
                else
                    _wasSpaceDown = false;
            else
                _wasSpaceDown = wasSpaceDown;        
        }

        /// <summary>
        /// Toggles crouch. Update calls InputCrouch every frame while this stays true, so a second
        /// press stops it.
        /// </summary>
        public void InputButtonSquat()
        {
            if (_wasInputSquat == false)         
                _wasInputSquat = true;            
            else            
                _wasInputSquat = false;            
            
        }

        /// <summary>
        /// Reload goes straight to the motor instead of through a flag handled in Update.
        /// </summary>
        public void InputButtonReload()
        {
            CharacterMotor motor = GetComponent<CharacterMotor>();

            if (motor == null)
                return;

            motor.InputReload();
        }


        /// <summary>
        /// ReloadScope_Start and ReloadScope_End hide and restore the scope around a reload. Both
        /// do nothing unless zoomed and leave the crosshair state untouched.
        /// </summary>
        public void ReloadScope_Start()
        {
            if (_wasInputZoom)
                _Scope.localPosition = new Vector3(-2000, 0, 0);
        }


        public void ReloadScope_End()
        {       
            if (_wasInputZoom)
                _Scope.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Gun type 1 cannot zoom at all, so the scope stays hidden for it. Zooming in disables the
        /// crosshair, resets any recoil scale and shows the scope; zooming out reverses that.
        /// </summary>
        public void InputButtonZoom()
        {     
            CharacterMotor motor = GetComponent<CharacterMotor>();

            if (motor.Gun != null && motor.Gun._GunType == 1) //캐릭터가 들고 있는 총타입이 샷건이면.
                return;

            if (_wasInputZoom == false)
            {
                _wasInputZoom = true;
                _tpc.IsCrosshairEnabled = false;
                _Scope.localScale = Vector3.one;
                _Scope.localPosition = Vector3.zero;
            }
            else
            {
                _wasInputZoom = false;
                _tpc.IsCrosshairEnabled = true;
                _Scope.localPosition = new Vector3(-2000, 0, 0);
            }        
        }

        /// <summary>
        /// Enlarges the scope to 1.1 on a shot, and Update shrinks it by 1.2 per second. At 60 fps
        /// that is 0.02 per frame, so 1.1 falls to about 1.0 in five frames and is snapped to
        /// exactly 1 once below 1.005.
        /// </summary>
        public void ZoomRecoil()
        {
            if (_wasInputZoom)
                _Scope.localScale = new Vector3(1.1f, 1.1f, 1.0f);
        }
             
        /// <summary>
        /// Called while the fire button is held, with the drag on it as horizontal and vertical. It
        /// sets the fire flag for Update and adds recoil: xmove is pitch and ymove is yaw, each
        /// combined with the drag. The end applies them with the same 10 and 9 factors as the
        /// touchpads. Other weapons or gun types leave both at 0, so the drag is ignored too.
        /// </summary>
        public void InputButtonFire_Right(float horizontal, float vertical)
        {
            _wasInputFire = true;

            CharacterMotor motor = GetComponent<CharacterMotor>();

            //--------------------- FIRE START ---------------------------

            float xmove = 0;
            float ymove = 0;

            if (motor.CurrentWeapon == (int)Weapon.SecondaryWeapon)
            {
              
                if (motor.Gun._GunType == 0)
                {
                    //기본
                    if(GameStatuas.gShotCnt >= 30)
                    {
                        // A gShotCnt of 30 or more reuses table entry 29, so the tables need 30
                        // entries; for example shot 35 kicks by Top[29]. Yaw gets a random
                        // sideways jitter between -Left and Right for that entry.
                        xmove = vertical + GameStatuas.gFireRandCamMove_Top[29];
                        ymove = horizontal + UnityEngine.Random.Range(-GameStatuas.gFireRandCamMove_Left[29], GameStatuas.gFireRandCamMove_Right[29]);

                        GameStatuas.gFireRandCamMove_ReturnTop[29] = xmove * 9.0f * GameStatuas.gUIAimSpeed;
                    }
                    else
                    {
                        // Below 30 the shot count indexes the tables directly, so shot 0 uses
                        // entry 0.
                        xmove = vertical + GameStatuas.gFireRandCamMove_Top[GameStatuas.gShotCnt];
                        ymove = horizontal + UnityEngine.Random.Range(-GameStatuas.gFireRandCamMove_Left[GameStatuas.gShotCnt], GameStatuas.gFireRandCamMove_Right[GameStatuas.gShotCnt]);

                        GameStatuas.gFireRandCamMove_ReturnTop[GameStatuas.gShotCnt] = xmove * 9.0f * GameStatuas.gUIAimSpeed;
                    }
                }
                else if (motor.Gun._GunType == 1)
                {
                    //샷건
                    if( _FireSingle == false && _FireCan)
                    {
                        // A shotgun kicks once per press: _FireSingle blocks further kicks until
                        // InputButtonFire_End clears it, and _FireSingleCnt gives Update ten
                        // frames to pull the camera back. The stored return equals the pitch added
                        // here, and Update removes 0.12 of it per frame, so 1.2 times the kick in
                        // total. For example, a kick of 5 returns 0.6 per frame and 6 overall.
                        xmove = vertical + GameStatuas.gFireRandCamMove_SG_TopBase;
                        ymove = horizontal;

                        GameStatuas.gFire_SG_ReturnTop = xmove * 9.0f * GameStatuas.gUIAimSpeed;

                        _FireSingle = true;
                        _FireSingleCnt = 10;
                    }
                    else
                    {
                        // Later frames of the same press, or any frame while _FireCan is false,
                        // pass the drag through without recoil.
                        xmove = vertical;
                        ymove = horizontal;
                    }
                }
            }
            else if(motor.CurrentWeapon == (int)Weapon.PrimaryWeapon)
            {
                if(motor.Gun._GunType == 0)
                {
                    //기본
                    if (GameStatuas.gShotCnt >= 30)
                    {
                        xmove = vertical + GameStatuas.gFireRandCamMove_Top[29];
                        ymove = horizontal + UnityEngine.Random.Range(-GameStatuas.gFireRandCamMove_Left[29], GameStatuas.gFireRandCamMove_Right[29]);

                        GameStatuas.gFireRandCamMove_ReturnTop[29] = xmove * 9.0f * GameStatuas.gUIAimSpeed;
                    }
                    else
                    {
                        xmove = vertical + GameStatuas.gFireRandCamMove_Top[GameStatuas.gShotCnt];
                        ymove = horizontal + UnityEngine.Random.Range(-GameStatuas.gFireRandCamMove_Left[GameStatuas.gShotCnt], GameStatuas.gFireRandCamMove_Right[GameStatuas.gShotCnt]);

                        GameStatuas.gFireRandCamMove_ReturnTop[GameStatuas.gShotCnt] = xmove * 9.0f * GameStatuas.gUIAimSpeed;
                    }
                }
                else if (motor.Gun._GunType == 1)
                {
                    //샷건
                    if (_FireSingle == false && _FireCan)
                    {
                        xmove = vertical + GameStatuas.gFireRandCamMove_SG_TopBase;
                        ymove = horizontal;

                        GameStatuas.gFire_SG_ReturnTop = xmove * 9.0f * GameStatuas.gUIAimSpeed;

                        _FireSingle = true;
                        _FireSingleCnt = 10;
                    }
                    else
                    {
                        xmove = vertical;
                        ymove = horizontal;
                    }
                }              
            }                     

            // Running total of pitch added, including the drag. Update's type 0 recovery resets it
            // to 0 once its countdown ends.
            GameStatuas.gFireCamMove_Return += xmove; //멈췄을때 복귀하는 양

            _tpc.h += (ymove * 10.0f) * GameStatuas.gUIAimSpeed;
            _tpc.v += (xmove * 9.0f) * GameStatuas.gUIAimSpeed;
        }

        /// <summary>
        /// Captures the shot count so Update can undo recoil step by step, then clears the shotgun
        /// lock and the fire flag. If the count is 0, the recovery block in Update never runs and
        /// _FireEnd stays true until a later release.
        /// </summary>
        public void InputButtonFire_End(float horizontal, float vertical)
        {       
            _FireEnd = true;
            _FireEndCnt = GameStatuas.gShotCnt;

            _FireSingle = false;

            _wasInputFire = false;
        }


        /// <summary>
        /// Unrestricted aim drag, using the same scaling as the fire handler.
        /// </summary>
        public void InputTouchPad(float horizontal, float vertical)
        {
            _tpc.h += (horizontal * 10.0f) * GameStatuas.gUIAimSpeed;
            _tpc.v += (vertical * 9.0f) * GameStatuas.gUIAimSpeed;
        }

        /// <summary>
        /// Ignored while the other pad owns aiming. Otherwise it aims and takes ownership by
        /// deactivating pad 2; InputTouchPad2 mirrors this.
        /// </summary>
        public void InputTouchPad1(float horizontal, float vertical)
        {
            if (_pad1.isActive == false)
                return;

            _tpc.h += (horizontal * 10.0f) * GameStatuas.gUIAimSpeed;
            _tpc.v += (vertical * 9.0f) * GameStatuas.gUIAimSpeed;


            _pad2.isActive = false;
        }

        public void InputTouchPad2(float horizontal, float vertical)
        {
            if (_pad2.isActive == false)
                return;

            _tpc.h += (horizontal * 10.0f) * GameStatuas.gUIAimSpeed;
            _tpc.v += (vertical * 9.0f) * GameStatuas.gUIAimSpeed;
       

            _pad1.isActive = false;
        }

        /// <summary>
        /// Releasing either pad reactivates both, ending the lockout.
        /// </summary>
        public void InputTouchPad_End(float horizontal, float vertical)
        {
            _pad1.isActive = true;
            _pad2.isActive = true;
        }


        /// <summary>
        /// Toggles the secondary weapon. If it is already selected, the character holsters with
        /// Weapon.None and both button groups are dimmed. Otherwise it is selected, group 1 is
        /// drawn full size and less transparent, and group 2 is dimmed.
        /// </summary>
        public void InputWeapon1()
        {
            CharacterMotor motor = GetComponent<CharacterMotor>();

            if (motor == null)
                return;

            if(motor.CurrentWeapon == (int)Weapon.SecondaryWeapon)
            {
                motor.InputWeapon(Weapon.None);

                mListButton1[0].localScale = new Vector3(0.9f, 0.9f, 1.0f);
                mListButton1[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 64);
                mListButton1[1].GetComponent<Image>().color = new Color32(255, 255, 255, 48);
                mListButton1[2].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
                mListButton1[3].GetComponent<Text>().color = new Color32(255, 255, 255, 96);              

                mListButton2[0].localScale = new Vector3(0.9f, 0.9f, 1.0f);
                mListButton2[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 64);
                mListButton2[1].GetComponent<Image>().color = new Color32(255, 255, 255, 48);
                mListButton2[2].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
                mListButton2[3].GetComponent<Text>().color = new Color32(255, 255, 255, 96);             
            }
            else
            {
                //기본->보조
                motor.InputWeapon(Weapon.SecondaryWeapon);

                mListButton1[0].localScale = new Vector3(1, 1, 1);
                mListButton1[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 150);
                mListButton1[1].GetComponent<Image>().color = new Color32(255, 255, 255, 64);
                mListButton1[2].GetComponent<Text>().color = new Color32(255, 255, 255, 180);
                mListButton1[3].GetComponent<Text>().color = new Color32(255, 255, 255, 180);

                mListButton2[0].localScale = new Vector3(0.9f, 0.9f, 1.0f);
                mListButton2[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 64);
                mListButton2[1].GetComponent<Image>().color = new Color32(255, 255, 255, 48);
                mListButton2[2].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
                mListButton2[3].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
            }
        }

        /// <summary>
        /// Mirror of InputWeapon1 for the primary weapon, highlighting group 2. Selecting the
        /// primary also leaves zoom, restoring the crosshair and hiding the scope, which
        /// InputWeapon1 does not do.
        /// </summary>
        public void InputWeapon2()
        {
            CharacterMotor motor = GetComponent<CharacterMotor>();

            if (motor == null)
                return;

            if (motor.CurrentWeapon == (int)Weapon.PrimaryWeapon)
            {
                motor.InputWeapon(Weapon.None);

                mListButton1[0].localScale = new Vector3(0.9f, 0.9f, 1.0f);
                mListButton1[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 64);
                mListButton1[1].GetComponent<Image>().color = new Color32(255, 255, 255, 48);
                mListButton1[2].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
                mListButton1[3].GetComponent<Text>().color = new Color32(255, 255, 255, 96);

                mListButton2[0].localScale = new Vector3(0.9f, 0.9f, 1.0f);
                mListButton2[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 64);
                mListButton2[1].GetComponent<Image>().color = new Color32(255, 255, 255, 48);
                mListButton2[2].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
                mListButton2[3].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
            }
            else
            {
                //보조->기본
                motor.InputWeapon(Weapon.PrimaryWeapon);

                mListButton1[0].localScale = new Vector3(0.9f, 0.9f, 1.0f);
                mListButton1[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 64);
                mListButton1[1].GetComponent<Image>().color = new Color32(255, 255, 255, 48);
                mListButton1[2].GetComponent<Text>().color = new Color32(255, 255, 255, 96);
                mListButton1[3].GetComponent<Text>().color = new Color32(255, 255, 255, 96);

                mListButton2[0].localScale = new Vector3(1, 1, 1);
                mListButton2[0].GetComponent<TCKButton>().normalColor = new Color32(128, 128, 128, 150);
                mListButton2[1].GetComponent<Image>().color = new Color32(255, 255, 255, 64);
                mListButton2[2].GetComponent<Text>().color = new Color32(255, 255, 255, 180);
                mListButton2[3].GetComponent<Text>().color = new Color32(255, 255, 255, 180);

                if (_wasInputZoom == true)
                {
                    _wasInputZoom = false;
                    _tpc.IsCrosshairEnabled = true;                     
                    _Scope.localPosition = new Vector3(-2000, 0, 0);
                }
            }


        }

        /// <summary>
        /// The per-frame half of the input flow: replay the flags to the motor, run both camera
        /// recoveries, then build and send the movement.
        /// </summary>
        void Update()
        {
            CharacterMotor motor = GetComponent<CharacterMotor>();

            if (motor == null)
                return;

            //--------------------------------------------------------------
            if (_wasSpaceDown)
            {
                motor.InputSpace();
                _wasSpaceDown = false;
            }

            if (_wasInputSquat)
                motor.InputCrouch();

            if (_wasInputFire)            
                motor.InputFire();
            
            if (_wasInputZoom)
            {
                motor.InputZoom();

                // The scope shrink-back only runs while zoomed. If zoom is left mid-shrink, the
                // scale stays enlarged until the next zoom-in resets it to one.
                if(_Scope.localScale.x != 1)
                {
                    if (_Scope.localScale.x < 1.005f)
                        _Scope.localScale = Vector3.one;
                    else
                        _Scope.localScale -= new Vector3(1.2f * Time.deltaTime, 1.2f * Time.deltaTime, 0);
                }
            }
            
            // Recovery undoes one table entry per frame, counting down from the shot count
            // captured at release, with entries above 29 clamped to 29. Example: a release at
            // gShotCnt 5 subtracts Top[5], [4], [3], [2], [1] over five frames, and entry 0 is
            // never subtracted. Only gun type 0 counts it down, and it waits while no gun is held.
            if (_FireEnd && _FireEndCnt > 0)
            {                
                if (motor.Gun != null && motor.Gun._GunType == 0)
                {
                    //카메라의 높이를 마지막 발사된 발수의 높이로 되돌린다.
                    if(_FireEndCnt > 29)
                        _tpc.v -= GameStatuas.gFireRandCamMove_Top[29] * GameStatuas.gFireCamMove_RePower;
                    else
                        _tpc.v -= GameStatuas.gFireRandCamMove_Top[_FireEndCnt] * GameStatuas.gFireCamMove_RePower;

                    // Each step is scaled by gFireCamMove_RePower, so the pitch removed need not
                    // equal the pitch the kicks added, which also included the player's drag.
                    _FireEndCnt--;

                    if (_FireEndCnt <= 0)
                    {
                        GameStatuas.gFireCamMove_Return = 0;
                        _FireEnd = false;
                    }
                }             
            }

            // While the button is still held after the ten shotgun recovery frames, the else
            // branch zeroes the stored return every frame. If release comes first, the countdown
            // still finishes, but the stored return is not zeroed here.
            if( _FireSingle || _FireSingleCnt > 0)
            {
                if(_FireSingleCnt > 0)
                {
                    //카메라의 높이를 마지막 발사된 발수의 높이로 되돌린다.           
                    _tpc.v -= GameStatuas.gFire_SG_ReturnTop * 0.12f;
                    _FireSingleCnt--;                    
                }
                else
                {
                    GameStatuas.gFire_SG_ReturnTop = 0;
                    _FireSingleCnt = 0;
                }
            }
            //--------------------------------------------------------------

            //Read the joystick input.
            float horizontal = TouchControlsKit.TCKInput.GetAxis("MoveJoy", TouchControlsKit.EAxisType.Horizontal);
            float vertical = TouchControlsKit.TCKInput.GetAxis("MoveJoy", TouchControlsKit.EAxisType.Vertical);
            // Stick X and Y map to world X and Z. Below a length of float.Epsilon, the movement
            // direction is left at its default.
            var direction = new Vector3(horizontal, 0f, vertical);

            var movement = new CharacterMovement();

            // Rotate the input direction by the look angle.
            if (direction.magnitude > float.Epsilon)
                movement.Direction = Quaternion.Euler(0, motor.LookAngle, 0) * direction.normalized;

            // For the player the transform is also moved directly, by 0.125 units times
            // gUIMotionSpeed per frame along the rotated direction. There is no Time.deltaTime
            // factor, and this is in addition to the request sent to the motor below.
            if (motor.isPlayer)
                transform.position += (movement.Direction * 0.125f) * GameStatuas.gUIMotionSpeed;   //슬라이더를 이용해서 이동속도 증가.

            // Use half speed while zoomed.
            if (motor.IsZoomed)
                movement.Magnitude = 0.5f;

            //Hack: When armed make the character move slow diagonally (simulate running stances turning weapon toward walking direction).
            else if (motor.Gun != null && RunWhenArmed)
                if (direction.magnitude >= 0.6f)
                    movement.Magnitude = 1;
                else
                    movement.Magnitude = 0.75f;

            else if (direction.magnitude >= 0.6f)
                movement.Magnitude = 1;

            //Hack: When not armed make the character run towards their facing when they're raising their hands.
            else
                movement.Magnitude = 0.75f;

            //Character controller's input exits abruptly when leaving cover.  Keep movement input locked towards cover until input has been constant for a bit.
            if (motor.IsInCover)
            {
                //Start cover timer when entering cover.
                if (!_wasInCover)
                {
                    // Entering cover restarts the timer at 0, and it then grows by frame time. For
                    // 0.5 s the direction is pulled toward cover forward unless it points away.
                    // Input straight out of cover has a dot of -1 and passes unchanged, while no
                    // input becomes cover forward itself.
                    _wasInCover = true;
                    _coverTimer = 0;
                }

                //Add to cover timer while in cover.
                else
                    _coverTimer += Time.deltaTime;

                //If cover timer hasn't elapched and input is not zero and input does not blindly lead into cover..
                if (_coverTimer < 0.5f)
                    if (movement.Direction.magnitude < 0.1f || Vector3.Dot(movement.Direction, motor.Cover.Forward) > -0.1f)
                        //Blend input towards cover.
                        movement.Direction = (movement.Direction + motor.Cover.Forward).normalized;
            }
            else
                _wasInCover = false;

            // Based on the camera direction/position command the character to move.
            motor.InputMovement(movement);
        }
    }
}
