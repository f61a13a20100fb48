using CoverShooter;
using UnityEngine;
using Xunit;

// The gun's rules, on the player's guns in a stage.
public class GunTests
{
    static float Spread(Gun gun) { return Vector3.Distance(gun.Direction, gun.TargetDirection); }

    // From the 30th shot on, entry 29 of the spread table is used, of set 1 for button 1's gun and
    // of set 2 for button 2's.
    [Fact]
    public void SpreadPastThirtyShotsUsesLastEntryOfItsSet()
    {
        Play.Install();
        Play.Rush(false);
        Play.Do("tap Player InputButtonFire_Right 0 0", "tap Player InputButtonFire_End 0 0", "tap Player InputWeapon2",
            "tap Player InputButtonFire_Right 0 0", "tap Player InputButtonFire_End 0 0", "tap Player InputWeapon1");
        GameStatuas.gFireRandVec_Top = new float[30];
        GameStatuas.gFireRandVec_Top[29] = 0.5f;
        GameStatuas.gFireRandVec_Top_2 = new float[30];
        Gun rifle = Play.Get<Gun>("Rifle");

        GameStatuas.gShotCnt = 28;
        Assert.Equal(0, Spread(rifle), 4);
        GameStatuas.gShotCnt = 45;
        Assert.True(Spread(rifle) > 0.01f);

        Play.Do("tap Player InputWeapon2");
        GameStatuas.gShotCnt = 45;
        Assert.Equal(0, Spread(Play.Get<Gun>("Carbine")), 4);
    }

    // One shotgun pull fires gFire_SG_Num pellets for one round and kicks the view, which ten
    // frames take back 1.2 times; the next pull waits gFire_SG_Rate.
    [Fact]
    public void ShotgunFiresPelletsForOneRound()
    {
        Play.Install();
        Play.Stairs(false);
        Gun shotgun = Play.Get<Gun>("Shotgun");
        Play.Do("tap Player InputWeapon2", "tap Player InputButtonFire_Right 0 0");
        Assert.Equal(GameStatuas.gFire_SG_Num, GameStatuas.gScoreShotNumAll);
        Assert.Equal(shotgun.ClipSize - 1, shotgun.Clip);
        float kick = GameStatuas.gFireRandCamMove_SG_TopBase * 9;
        Assert.Equal(kick * 0.88f, Play.Get<ThirdPersonCamera>("Camera").v, 3);
        Play.Do("wait 0.5");
        Assert.Equal(kick * -0.2f, Play.Get<ThirdPersonCamera>("Camera").v, 3);
        Assert.Equal(GameStatuas.gFire_SG_Num, GameStatuas.gScoreShotNumAll);
        Play.Do("wait 0.4");
        Assert.Equal(2 * GameStatuas.gFire_SG_Num, GameStatuas.gScoreShotNumAll);
    }

    // Player bullets do Damage × gPlayerDamage, enemy bullets Damage × gEnemyDamage.
    [Fact]
    public void DamageIsScaledForPlayerAndEnemies()
    {
        Play.Install();
        GameStatuas.gPlayerDamage = 2;
        GameStatuas.gEnemyDamage = 0.25f;
        Play.Rush(true);
        Transform enemies = GameObject.Find("Manager").transform;
        Play.Shoot(enemies.GetChild(0).position + Vector3.up, 1);

        float player = Play.Get<CharacterHealth>("Player").Health;
        Assert.InRange(player, 1, 99);
        Assert.Equal(0, (100 - player) % 2.5f);
        float lost = 0;
        for (int i = 0; i < enemies.childCount; i++)
        {
            float health = enemies.GetChild(i).GetComponent<CharacterHealth>().Health;
            Assert.Equal(0, (100 - health) % 20);
            lost += 100 - health;
        }
        Assert.True(lost >= 20);
    }

    // An enemy fires a shotgun-type gun too, without a controller of its own.
    [Fact]
    public void EnemyFiresShotgunTypeGun()
    {
        Play.Install();
        Play.Stairs(true);
        Gun gun = Play.Get<Gun>("GuardGun");
        gun._GunType = 1;
        int clip = gun.Clip;
        Play.Do("wait 3");
        Assert.True(gun.Clip < clip);
        Assert.DoesNotContain("NullReferenceException", Play.Output.ToString());
    }

    // An empty clip fires nothing; a reload fills it and starts the spread table over.
    [Fact]
    public void EmptyClipFiresNothingUntilReload()
    {
        Play.Install();
        Play.Rush(false);
        Gun rifle = Play.Get<Gun>("Rifle");
        Play.Do("tap Player InputButtonFire_Right 0 0", "wait 5");
        Assert.Equal(0, rifle.Clip);
        Assert.Equal(rifle.ClipSize, GameStatuas.gScoreShotNumAll);
        Play.Do("wait 1");
        Assert.Equal(rifle.ClipSize, GameStatuas.gScoreShotNumAll);

        Play.Do("tap Player InputButtonFire_End 0 0", "tap Player InputButtonReload", "wait 1.6");
        Assert.Equal(rifle.ClipSize, rifle.Clip);
        Assert.Equal(0, GameStatuas.gShotCnt);
    }

    // Firing builds recoil that decays to rest after the last shot; the laser lights while aiming.
    [Fact]
    public void RecoilDecaysAndLaserLightsWhileAiming()
    {
        Play.Install();
        Play.Rush(false);
        Gun rifle = Play.Get<Gun>("Rifle");
        Material laser = Play.Get<LineRenderer>("Rifle").material;
        Play.Do("tap Player InputButtonFire_Right 0 0", "wait 0.4");
        Assert.True(rifle.RecoilShift.magnitude > 0);
        Assert.True(laser.color.a > 0.9f);

        Play.Do("tap Player InputButtonFire_End 0 0", "wait 0.5");
        Assert.Equal(0, rifle.RecoilShift.magnitude);
        Assert.Equal(0, laser.color.a);
    }
}
