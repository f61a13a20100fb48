using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    // Settings saved by the menus' own handlers come back on the next launch.
    [Fact]
    public void SavedSettingsComeBackOnNextLaunch()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Setting Open_SetMenu", "slide AimSpeed 0.9",
            "slide SEVolume 0.25", "tap Lang Press_Lang_Eng");

        Play.Relaunch();

        Assert.Equal(1.4f, GameStatuas.gUIAimSpeed, 4);
        Assert.Equal(0.25f, GameStatuas.gAudioVol_SE);
        Assert.Equal(1, GameStatuas.gLangFlag);
        Assert.Equal("R u s h", Play.Get<Text>("Lang_0").text);
    }

    // The title tap opens mode select on Rush; the ad shows once the counter runs out, and
    // the counter then starts over.
    [Fact]
    public void TitleTapOpensModeSelectAndShowsAdByCounter()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title");
        Assert.Equal(-2000, Play.X("Title"));
        Assert.Equal(0, Play.X("ModeSelect"));
        Assert.Equal(0, Play.X("Mode_Annihilate"));
        Assert.DoesNotContain("ad: interstitial shown", Play.Output.ToString());

        Play.Do("tap Manager_Top Press_Title", "tap Manager_Top Press_Title", "tap Manager_Top Press_Title");
        Assert.Contains("ad: interstitial shown", Play.Output.ToString());
        Assert.Equal(3, GameStatuas.gADShowCnt);
        Play.Do("tap Manager_Top Press_Title");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Output.ToString(), "ad: interstitial shown"));
    }

    // A tab shows its panel only and moves its button out.
    [Fact]
    public void ModeTabsSwitchPanels()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Manager_Top Press_Button_Indoor");
        Assert.Equal(0, Play.X("Mode_Indoor"));
        Assert.Equal(-2000, Play.X("Mode_Annihilate"));
        Assert.Equal(-260, Play.X("Button_Indoor"));
        Assert.Equal(-280, Play.X("Button_Annihilate"));
        Assert.Contains("準備中です", Play.Get<Text>("Lang_21").text);
    }

    // The Rush choices pick the scene and set time and enemy fire.
    [Fact]
    public void RushMenuStartsChosenStage()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Start_Annihilate Press_TimeSelect_90",
            "tap Start_Annihilate Press_EnemySelect_OFF", "tap Start_Annihilate Press_MapObjSelect_OFF",
            "tap Start_Annihilate Press_Start");

        Assert.Equal("AT_01_Annihilate_non", Application.loadedLevelName);
        Assert.Equal(1, GameStatuas.gModeType);
        Assert.Equal(90, GameStatuas.gModeTime);
        Assert.False(GameStatuas.gModeEnemyAtk);
        Assert.Equal("90.00", Play.Get<Text>("CountTime").text);
    }

    // The Stairs choices pick one of four scenes; the result tap comes back to the Stairs tab.
    [Theory]
    [InlineData("Press_Turn_Right", "Press_Stairs_Up", "AT_02_Goal")]
    [InlineData("Press_Turn_Right", "Press_Stairs_Down", "AT_02_Goal_Down")]
    [InlineData("Press_Turn_Left", "Press_Stairs_Up", "AT_02_Goal_Left_Up")]
    [InlineData("Press_Turn_Left", "Press_Stairs_Down", "AT_02_Goal_Left_Down")]
    public void StairsMenuStartsChosenStage(string turn, string stairs, string scene)
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Manager_Top Press_Button_TheStairs",
            "tap Start_Goal " + turn, "tap Start_Goal " + stairs, "tap Start_Goal Press_EnemySelect_OFF",
            "tap Start_Goal Press_Start");

        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(2, GameStatuas.gModeType);
        Assert.False(GameStatuas.gModeEnemyAtk);

        Play.Do("tap Manager TapResult");
        Assert.Equal("AT_00_Top", Application.loadedLevelName);
        Assert.Equal(0, Play.X("Mode_TheStairs"));
        Assert.Equal(0, GameStatuas.gModeType);
    }
}
