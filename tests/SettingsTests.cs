using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name, typeof(RectTransform)).AddComponent<T>();
    }

    // Job 1: settings saved by the scripts' own handlers come back on the next launch.
    [Fact]
    public void SavedSettingsComeBackOnLaunch()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Manager_Audio audio = Make<Manager_Audio>("Audio");
        audio.mBGM = Make<AudioSource>("BGM");
        audio.mSE = Make<AudioSource>("SE");
        Open_Setting setting = Make<Open_Setting>("Setting");
        setting.mAudioManager = audio;
        setting.mSliderAimSpeed = Make<Slider>("Aim");
        setting.mSliderAudioVol_SE = Make<Slider>("SE");
        UI_Lang lang = Make<UI_Lang>("Lang");
        lang.mListImgSw = new List<Image> { Make<Image>("JP"), Make<Image>("EN") };
        lang.mListText = new List<Text>();
        for (int i = 0; i < 53; i++) lang.mListText.Add(Make<Text>("Text" + i));

        setting.mSliderAimSpeed.value = 0.9f;
        setting.Slider_AimSpeed();
        setting.mSliderAudioVol_SE.value = 0.25f;
        setting.Slider_Audio_SE();
        lang.Press_Lang_Eng();

        GameStatuas.gUIAimSpeed = 1;
        GameStatuas.gAudioVol_SE = 1;
        GameStatuas.gLangFlag = 0;
        GameStatuas.gIsDatLoad = false;
        GameStatuas.Load_StartApp();

        Assert.Equal(1.4f, GameStatuas.gUIAimSpeed, 4);
        Assert.Equal(0.25f, GameStatuas.gAudioVol_SE);
        Assert.Equal(1, GameStatuas.gLangFlag);
        Assert.True(GameStatuas.gIsDatLoad);
    }
}
