using System.Globalization;
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The settings menu and its editors, in the title and in a stage.
public class SettingsTests
{
    static float Y(string name) { return GameObject.Find(name).transform.localPosition.y; }

    static Vector3 Scale(string name) { return GameObject.Find(name).transform.localScale; }

    // The menu hides the mode menu or the touch controls and brings them back; sliders are
    // saved and applied.
    [Fact]
    public void SettingsMenuSavesAndAppliesSliders()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Setting Open_SetMenu");
        Assert.Equal(0, Play.X("SetMenu"));
        Assert.Equal(-2000, Play.X("ModeSelect"));
        Play.Do("slide AimSpeed 0.7", "slide BGMVolume 0.4", "tap Setting Close_SetMenu");
        Assert.Equal(0, Play.X("ModeSelect"));
        Assert.Equal(-2000, Play.X("SetMenu"));
        Assert.Equal(0.4f, Play.Get<AudioSource>("BGM").volume);

        Play.Rush(false);
        Assert.Equal(0.4f, Play.Get<AudioSource>("BGM").volume);
        Play.Do("tap Setting Open_SetMenu");
        Assert.Equal(-2000, Play.X("PlayInput"));
        Assert.Equal(1400, Y("SettingButton"));
        Assert.Equal(0.7f, Play.Get<Slider>("AimSpeed").value, 4);
        Play.Do("slide MotionSpeed 1", "slide SEVolume 0.5", "tap Setting Close_SetMenu");
        Assert.Equal(0, Play.X("PlayInput"));
        Assert.Equal(140, Y("SettingButton"));
        Assert.Equal(0.5f, Play.Get<AudioSource>("SE").volume);

        Play.Do("tap Player InputTouchPad1 1 0", "joy 0 1", "wait 1", "joy 0 0");
        Assert.Equal(12, Play.Get<ThirdPersonCamera>("Camera").h, 3);
        Assert.InRange(GameObject.Find("Player").transform.position.z, 13, 14);

        Play.Relaunch();
        Assert.Equal(1.5f, GameStatuas.gUIMotionSpeed, 4);
        Assert.Equal(0.5f, GameStatuas.gAudioVol_SE);
    }

    // A slot's controls are selected, dragged within bounds, pinched and saved; the stage's
    // controls take that slot at start and again when the menu closes. Default is never written.
    [Fact]
    public void TouchLayoutSlotsReachTheStage()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Setting Open_SetMenu", "tap Setting Open_SetUI",
            "tap Custom_2 UI_Press", "tap Custom_2 UI_Drag 1 1", "tap SetUI Save_Set_Dat");
        Assert.Equal(230, Play.X("Custom_2"));

        Play.Do("tap SetUI Press_Set_Set1", "tap Custom_2 UI_Press", "tap Custom_2 UI_Drag -2 1");
        Assert.Equal(new Color(1, 1, 1, 1), Play.Get<Text>("Lang_34").color);
        Assert.Equal(new Color(0, 0, 0, 1), Play.Get<Text>("Lang_33").color);
        Assert.Equal(150, Play.X("Custom_2"));
        Assert.Equal(-30, Y("Custom_2"));
        Play.Do("tap Custom_3 UI_Press", "tap Custom_3 UI_Drag 10 10",
            "touch began 0 0 100 0", "touch moved 0 0 300 0", "touch none", "tap SetUI Save_Set_Dat");
        Assert.Equal(0.5882353f, Play.Get<Image>("Custom_2").color.a);
        Assert.Equal(400, Play.X("Custom_3"));
        Assert.Equal(230, Y("Custom_3"));
        Assert.Equal(1.02f, Scale("Custom_3").x, 4);

        Play.Do("tap SetUI Press_Set_Default");
        Assert.Equal(230, Play.X("Custom_2"));
        Play.Do("tap SetUI Press_Set_Set1", "tap Setting Open_SetMenu", "tap Setting Close_SetMenu");
        Play.Rush(false);
        Assert.Equal(150, Play.X("Fire"));
        Assert.Equal(400, Play.X("Jump"));
        Assert.Equal(1.02f, Scale("Jump").y, 4);

        Play.Do("tap Setting Open_SetMenu", "tap Setting Open_SetUI", "tap SetUI Reset_Set_Dat", "tap Setting Close_SetMenu");
        Assert.Equal(230, Play.X("Fire"));
        Assert.Equal(1, Scale("Jump").y);
        Play.Do("tap Setting Open_SetMenu", "tap Setting Open_SetUI", "tap SetUI Press_Set_Default");
        Assert.Equal(-280f, ES2.LoadArray<float>("GameStatuas?tag=UICustom_Set0")[0]);

        // Default chosen for the first time after a slot was edited still takes the default layout.
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap SetUI Press_Set_Set1", "tap Custom_2 UI_Press",
            "tap Custom_2 UI_Drag -2 1", "tap SetUI Save_Set_Dat", "tap SetUI Press_Set_Default");
        Assert.Equal(230, Play.X("Custom_2"));
        Assert.Equal(230f, ES2.LoadArray<float>("GameStatuas?tag=UICustom_Set0")[8]);
    }

    // Typed values go to the selected set and its file; a non-number changes nothing; a reset
    // restores the base values, and an edit after it reaches neither the base nor the other set.
    [Fact]
    public void RecoilEditorSavesTypedValuesAndResets()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Setting Open_SetMenu", "tap Setting Open_SetRecoil",
            "type h_Top_0 0.5", "type h_Left_3 x");
        Assert.Equal(0.5f, GameStatuas.gFireRandCamMove_Top[0]);
        Assert.Equal(0.5f, ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Top")[0]);
        Assert.Equal(0.01f, GameStatuas.gFireRandCamMove_Left[3]);
        Assert.Equal(0.01f, ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Left")[3]);
        Assert.Contains("FormatException", Play.Output.ToString());

        Play.Do("tap SetRecoil Press_Set2", "type d_Top_4 0.9", "tap SetRecoil Press_Reset");
        Assert.Equal("0.008", Play.Get<InputField>("d_Top_4").text);
        Play.Do("type d_Top_4 0.7", "tap SetRecoil Press_Reset");
        Assert.Equal("0.008", Play.Get<InputField>("d_Top_4").text);
        Play.Do("type d_Top_4 0.7", "tap SetRecoil Press_Set1", "tap SetRecoil Press_Reset", "tap SetRecoil Press_Set2");
        Assert.Equal("0.700", Play.Get<InputField>("d_Top_4").text);
        Play.Do("tap SetRecoil Press_Set1");
        Assert.Equal("0.008", Play.Get<InputField>("d_Top_4").text);
        Play.Do("type h_Top_0 0.5");

        Play.Relaunch();
        Assert.Equal(0.7f, GameStatuas.gFireRandVec_Top_2[4]);
        Play.Rush(false);
        Play.Do("tap Player InputButtonFire_Right 0 0");
        Assert.Equal(4.5f, Play.Get<ThirdPersonCamera>("Camera").v, 3);
    }

    // The switch rewrites the texts, lights its image and is saved; a scene started later is
    // in English from its first frame.
    [Fact]
    public void LanguageSwitchRewritesTextsAndCarriesOn()
    {
        Play.Install();
        Play.Do("tap Manager_Top Press_Title", "tap Setting Open_SetMenu", "tap Lang Press_Lang_Eng");
        Assert.Equal("Destination", Play.Text("Lang_15"));
        Assert.Equal("Accuracy", Play.Text("Lang_52"));
        Assert.Equal(1, Play.Get<Image>("LangEN").color.a);
        Assert.Equal(0, Play.Get<Image>("LangJP").color.a);
        Assert.Equal(1, ES2.Load<int>("GameStatuas?tag=LangFlag"));

        Play.Do("tap Lang Press_Lang_JP");
        Assert.Equal("目的地", Play.Text("Lang_15"));
        Play.Do("tap Lang Press_Lang_Eng", "tap Setting Close_SetMenu", "tap Start_Annihilate Press_Start");
        Assert.Equal("Enemy Killed", Play.Text("Lang_49"));
    }
}
