/*
 * Drives a Stairs stage through the Play helpers and checks its enemies. Each test installs afresh
 * and starts the stage with enemy fire on or off. It then reads components off named scene
 * objects, advances time with wait commands and asserts on the state left behind.
 */
using CoverShooter;
using UnityEngine;
using Xunit;

// The enemies of a Stairs stage.
public class EnemyTests
{
    // Enemies in the scene and those a spawner makes fire only when the menu said so.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void EnemiesFireAsChosen(bool enemyFire)
    {
        Play.Install();
        Play.Stairs(enemyFire);
        // Covers all three sources of enemies: the two placed in the scene and the child that
        // EnemySpawner holds in mChild.
        Assert.Equal(enemyFire, Play.Get<AIController>("GoalEnemy").Behaviour.CanFire);
        Assert.Equal(enemyFire, Play.Get<AIController>("Guard").Behaviour.CanFire);
        Assert.Equal(enemyFire, Play.Get<Spawn_Enemy>("EnemySpawner").mChild.GetComponent<AIController>().Behaviour.CanFire);
        Play.Do("wait 3");
        // After three seconds of play the player must be below 100 health exactly when enemies may
        // fire.
        Assert.Equal(enemyFire, Play.Get<CharacterHealth>("Player").Health < 100);
    }

    // Spawn_Enemy replaces its dead enemy, Spawn_Enemy_Goal refills its own, ResetOnDeath revives.
    [Fact]
    public void DeadEnemiesComeBackEachTheirWay()
    {
        Play.Install();
        Play.Stairs(false);
        Spawn_Enemy spawner = Play.Get<Spawn_Enemy>("EnemySpawner");
        GameObject first = spawner.mChild;
        CharacterHealth held = Play.Get<CharacterHealth>("GoalEnemy");
        CharacterHealth guard = Play.Get<CharacterHealth>("Guard");
        Play.Kill(first);
        Play.Kill(held.gameObject);
        Play.Kill(guard.gameObject);
        Assert.True(spawner.mIsDead);
        Assert.True(Play.Get<Spawn_Enemy_Goal>("EnemyRefill").mIsDead);
        Assert.False(guard.GetComponent<CharacterMotor>().IsAlive);

        // At 3.1 seconds the held goal enemy is back at MaxHealth and the guard is at 100, and
        // Guard can still be found by name.
        Play.Do("wait 3.1");
        Assert.Equal(held.MaxHealth, held.Health);
        Assert.True(held.GetComponent<CharacterMotor>().IsAlive);
        Assert.Equal(100, guard.Health);
        Assert.True(guard.GetComponent<CharacterMotor>().IsAlive);
        Assert.NotNull(GameObject.Find("Guard"));

        Play.Do("wait 1");
        Assert.Null(GameObject.Find("Enemy(Clone)"));
        Play.Do("wait 3");
        // After 7.1 seconds in all, the spawner holds a new child that points back to it and faces
        // down negative z.
        Assert.NotSame(first, spawner.mChild);
        Assert.False(spawner.mIsDead);
        Assert.Same(spawner, spawner.mChild.GetComponent<AIController>().mParentSpawan);
        Assert.Equal(-1, spawner.mChild.transform.forward.z, 3);
    }
}
