/*
 * Plays whole stages through the Play helpers, from the title menu or a direct start, to their
 * endings. A Rush stage is run to time up and to player death, and a Stairs stage to its goal. The
 * tests read staging and timer texts, result screen values, GameStatuas score counters and the
 * enemies kept under Manager.
 */
using System.Collections.Generic;
using CoverShooter;
using UnityEngine;
using Xunit;

public class StageTests
{
    static CharacterHealth PlayerHealth { get { return Play.Get<CharacterHealth>("Player"); } }

    /// <summary>
    /// Builds a new list of Manager's direct children on each call, so an earlier result stays a
    /// snapshot to compare later lists against.
    /// </summary>
    static List<Transform> Enemies()
    {
        Transform manager = GameObject.Find("Manager").transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < manager.childCount; i++) list.Add(manager.GetChild(i));
        return list;
    }

    // Countdown, enemies kept at five, a kill replaced, time up, results, back to mode select.
    [Fact]
    public void RushPlaysToTimeUpAndShowsResults()
    {
        Play.Install();
        // Picks 30 seconds and enemy fire off from the menus and starts. After 1.1 seconds the
        // staging text reads the countdown digit 2.
        Play.Do("tap Manager_Top Press_Title", "tap Start_Annihilate Press_TimeSelect_30",
            "tap Start_Annihilate Press_EnemySelect_OFF", "tap Start_Annihilate Press_Start", "wait 1.1");
        Assert.Equal("2", Play.Text("Staging"));
        Play.Do("wait 2.1");
        List<Transform> first = Enemies();
        Assert.Equal(5, first.Count);

        // Five shots aimed one unit above the first enemy's position must count at least one kill
        // and at least ten hits.
        Play.Shoot(first[0].position + Vector3.up, 5);
        Assert.True(GameStatuas.gScoreEnemyNum >= 1);
        Assert.True(GameStatuas.gScoreShotHitCntAll >= 10);
        Play.Do("wait 4");
        Assert.Equal(5, Enemies().Count);
        // Four seconds later the count is back to five, and at least one enemy of the first
        // snapshot is no longer under Manager.
        Assert.Contains(first, e => !Enemies().Contains(e));

        Play.Do("wait 22");
        Assert.Equal("Time    UP", Play.Text("Staging"));
        Assert.Equal("00.00", Play.Text("CountTime"));
        Play.Do("wait 1.2");
        Assert.Equal(0, Play.X("Result"));
        Assert.Equal(GameStatuas.gScoreEnemyNum.ToString(), Play.Text("ResultEnemyNum"));
        Assert.Equal(GameStatuas.gScoreShotNumAll.ToString(), Play.Text("ResultShotNum"));
        Assert.Equal(GameStatuas.gScoreShotHitCntAll.ToString(), Play.Text("ResultShotHit"));
        // Hits over shots as a percentage with two decimals, for example 12 hits of 48 shots gives
        // 25.00 %.
        Assert.Equal((100f * GameStatuas.gScoreShotHitCntAll / GameStatuas.gScoreShotNumAll).ToString("N2") + " %", Play.Text("ResultHitPercent"));
        Assert.Equal(100, PlayerHealth.Health);

        // Tapping the results returns to the AT_00_Top level, where ModeSelect reads 0.
        Play.Do("tap Manager TapResult");
        Assert.Equal("AT_00_Top", Application.loadedLevelName);
        Assert.Equal(0, Play.X("ModeSelect"));
    }

    // With enemy fire on, the player is worn down and the stage ends in death.
    [Fact]
    public void RushEndsWhenPlayerDies()
    {
        Play.Install();
        Play.Rush(true);
        Play.Do("wait 3");
        Assert.True(PlayerHealth.Health < 100);
        // Waits at most 50 more seconds, stopping once health reaches 0, so a player who never
        // dies ends the loop and fails the next assertion.
        for (int i = 0; i < 50 && PlayerHealth.Health > 0; i++) Play.Do("wait 1");
        Assert.Equal(0, PlayerHealth.Health);
        Assert.Equal("You    Dead", Play.Text("Staging"));
        Assert.Equal(-0.35f, GameObject.Find("Player").transform.position.y, 3);
        Play.Do("wait 1.2");
        Assert.Equal(0, Play.X("Result"));
    }

    // The timer counts up until the player walks into the goal.
    [Fact]
    public void StairsClearsAtGoal()
    {
        Play.Install();
        Play.Stairs(false);
        Play.Do("wait 1");
        // After one second the timer text reads between 1 and 1.5, so it counts up from zero.
        Assert.InRange(float.Parse(Play.Text("CountTime")), 1, 1.5f);
        // Holds the stick at (0.55, 0.83) for three seconds, which must reach the goal and stop
        // the timer between 1.5 and 4.
        Play.Do("joy 0.55 0.83", "wait 3");
        Assert.Equal("CLEAR", Play.Text("Staging"));
        Assert.InRange(float.Parse(Play.Text("CountTime")), 1.5f, 4);
        Play.Do("wait 1.2");
        Assert.Equal(0, Play.X("Result"));
        Assert.Equal(100, PlayerHealth.Health);
    }
}
