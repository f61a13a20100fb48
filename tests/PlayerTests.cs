/*
 * Checks the player's touch controls by feeding command strings (joystick settings, taps and
 * waits) to the Play helpers. Each test installs afresh and starts a Rush or Stairs stage with
 * enemy fire off. It then reads the camera's h and v, the motor's state, the guns and the named
 * scene objects to see what each input did. Output text is searched as well, to catch exceptions
 * raised along the way.
 */
using CoverShooter;
using TouchControlsKit;
using UnityEngine;
using Xunit;

// The player's touch controls.
public class PlayerTests
{
    /// <summary>
    /// Looked up on every use, so both follow whatever objects the current scene holds.
    /// </summary>
    static ThirdPersonCamera View { get { return Play.Get<ThirdPersonCamera>("Camera"); } }
    static CharacterMotor Motor { get { return Play.Get<CharacterMotor>("Player"); } }

    // The joystick walks along the view; each aim pad turns the view and locks out the other.
    [Fact]
    public void JoystickWalksAndPadsAim()
    {
        Play.Install();
        Play.Rush(false);
        Transform player = GameObject.Find("Player").transform;
        // One second of full forward stick from the start walks 9 to 10 units along +z with no
        // drift in x.
        Play.Do("joy 0 1", "wait 1", "joy 0 0");
        Assert.InRange(player.position.z, 9, 10);
        Assert.Equal(0, player.position.x, 3);

        // Pad input (1, 0.5) leaves h at 10 and v at 4.5, that is 1×10 and 0.5×9.
        Play.Do("tap Player InputTouchPad1 1 0.5");
        Assert.Equal(10, View.h, 3);
        Assert.Equal(4.5f, View.v, 3);
        // While the first pad is still held, input on the second pad leaves h unchanged at 10.
        Play.Do("tap Player InputTouchPad2 1 0");
        Assert.Equal(10, View.h, 3);
        // Once the first pad ends, the second pad's x of 8 adds 80, so h goes from 10 to 90.
        Play.Do("tap Player InputTouchPad_End 0 0", "tap Player InputTouchPad2 8 0");
        Assert.Equal(90, View.h, 3);
        Assert.False(Play.Get<TCKTouchpad>("Pad1").isActive);

        float z = player.position.z;
        // With h at 90, the same forward stick now walks along +x, and z stays where it was.
        Play.Do("joy 0 1", "wait 1", "joy 0 0");
        Assert.InRange(player.position.x, 9, 10);
        Assert.Equal(z, player.position.z, 3);
    }

    // Fire kicks the view up, release brings it back one table entry a frame; the zoom scope hides
    // while a reload runs.
    [Fact]
    public void FireKicksAndRecoversZoomHidesForReload()
    {
        Play.Install();
        Play.Rush(false);
        Gun rifle = Play.Get<Gun>("Rifle");
        Play.Do("tap Player InputButtonZoom");
        Assert.Equal(0, Play.X("Scope"));
        Assert.False(View.IsCrosshairEnabled);
        Assert.True(Motor.IsZoomed);

        Play.Do("tap Player InputButtonFire_Right 0 0");
        float kicked = View.v;
        // The first shot raises v by table entry 0 times 9.
        Assert.Equal(GameStatuas.gFireRandCamMove_Top[0] * 9, kicked, 3);
        Play.Do("wait 0.5");
        int shots = GameStatuas.gShotCnt;
        Assert.InRange(shots, 3, 5);
        float recovery = 0;
        // Sums entries from index shots down to 1. For example, 4 shots adds entries 4, 3, 2 and
        // 1, and this is the drop expected once fire ends.
        for (int k = shots; k > 0; k--) recovery += GameStatuas.gFireRandCamMove_Top[k];
        Play.Do("tap Player InputButtonFire_End 0 0", "wait 0.5");
        Assert.Equal(kicked - recovery, View.v, 3);
        Assert.Equal(0, GameStatuas.gShotCnt);

        // Scope reads -2000 while the reload runs, and reads 0 again after 1.6 seconds with the
        // clip full.
        Play.Do("tap Player InputButtonReload");
        Assert.Equal(-2000, Play.X("Scope"));
        Play.Do("wait 1.6");
        Assert.Equal(0, Play.X("Scope"));
        Assert.Equal(rifle.ClipSize, rifle.Clip);
        Play.Do("tap Player InputButtonZoom");
        Assert.Equal(-2000, Play.X("Scope"));
        Assert.True(View.IsCrosshairEnabled);
    }

    // Crouch toggles, a jump comes back down, and each weapon button picks or holsters its gun.
    [Fact]
    public void CrouchJumpAndWeaponButtons()
    {
        Play.Install();
        Play.Stairs(false);
        Transform player = GameObject.Find("Player").transform;
        Play.Do("tap Player InputButtonSquat");
        Assert.True(Motor.IsCrouching);
        Play.Do("tap Player InputButtonSquat");
        Assert.False(Motor.IsCrouching);
        // Within 0.2 seconds the jump is above 0.3, and one second later the player stands at
        // exactly 0.
        Play.Do("tap Player InputButtonJump", "wait 0.2");
        Assert.True(player.position.y > 0.3f);
        Play.Do("wait 1");
        Assert.Equal(0, player.position.y, 3);

        Assert.Equal("Rifle", Motor.Gun.name);
        // The chosen slot's scale reads 1 and the other slot's 0.9.
        Play.Do("tap Player InputWeapon2");
        Assert.Equal("Shotgun", Motor.Gun.name);
        Assert.Equal(1, GameObject.Find("Weapon2").transform.localScale.x);
        Assert.Equal(0.9f, GameObject.Find("Weapon1").transform.localScale.x);
        Play.Do("tap Player InputButtonZoom");
        Assert.Equal(-2000, Play.X("Scope"));
        // Tapping the button of the gun in hand holsters it, leaving Gun null, and drops its slot
        // to 0.9.
        Play.Do("tap Player InputWeapon2");
        Assert.Null(Motor.Gun);
        Assert.Equal(0.9f, GameObject.Find("Weapon2").transform.localScale.x);
        Play.Do("tap Player InputWeapon1");
        Assert.Equal("Rifle", Motor.Gun.name);

        // Holstered: zoom still toggles, and recovery after a burst does not stop the walk.
        Play.Do("tap Player InputButtonZoom", "tap Player InputWeapon1", "tap Player InputButtonZoom");
        Assert.Equal(-2000, Play.X("Scope"));
        Assert.True(View.IsCrosshairEnabled);
        // The rifle is drawn, fired for half a second, released and holstered again before the
        // walk. So the recovery after the burst runs with no gun held.
        Play.Do("tap Player InputWeapon1", "tap Player InputButtonFire_Right 0 0", "wait 0.5",
            "tap Player InputButtonFire_End 0 0", "tap Player InputWeapon1", "joy 0 1", "wait 0.5", "joy 0 0");
        Assert.True(player.position.z > 3);
        // The text gathered in Play.Output must not contain this exception anywhere in the
        // holstered sequence.
        Assert.DoesNotContain("NullReferenceException", Play.Output.ToString());
    }
}
