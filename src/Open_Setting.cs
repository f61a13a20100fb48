/*
 * Opens, closes and switches the settings panels, and writes slider changes to GameStatuas and ES2
 * storage. gModeType decides what the menu covers. At 0 it swaps places with the mode menu. At any
 * other value it hides the in-game controls while open, restores them on close, and asks
 * mModeManager to rerun SetPlayInputUI so a new layout takes effect. Open_SetMenu returns to the
 * main page through Open_Set, while Open_SetUI and Open_SetRecoil switch to the layout and recoil
 * pages. Every handler plays the OK sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Open_Setting : MonoBehaviour
{
    public RectTransform mTransPlayInput;
    public RectTransform mTransPlayInputSetButton;
    public RectTransform mTransModeMenu;
    public RectTransform mTransSetMenu;
    public RectTransform mTransSetting;
    public RectTransform mTransSetUI;
    public UI_SettingManager mTransSetUIManager;
    public RectTransform mTransSetRecoil;
    public UI_RecoileManager mRecoileManager;
    public List<RectTransform> mListButton;

    public Slider mSliderAimSpeed;
    public Slider mSliderMotionSpeed;
    
    public Slider mSliderAudioVol_BGM;
    public Slider mSliderAudioVol_SE;
    
    public GameObject mModeManager;
	
	// オーディオマネージャー
	public Manager_Audio mAudioManager;
	
    public void Open_SetMenu()
    {
        Open_Set();
        mTransSetMenu.localPosition = new Vector3(0f, 0f, 0f);
        if(GameStatuas.gModeType == 0)
        {
            mTransModeMenu.localPosition = new Vector3(-2000f, 0f, 0f);
        }
        else
        {
            mTransPlayInput.localPosition = new Vector3(-2000f, 0f, 0f);
            // The set button is moved far up to y 1400 rather than hidden; Close_SetMenu puts it
            // back at y 140.
            mTransPlayInputSetButton.localPosition = new Vector3(345f, 1400f, 0f);
        }
    }

    public void Close_SetMenu()
    {
        mAudioManager.SE_Play_OK();
        mTransSetMenu.localPosition = new Vector3(-2000f, 0f, 0f);
        if (GameStatuas.gModeType == 0)
        {
            mTransModeMenu.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            mTransPlayInput.localPosition = new Vector3(0f, 0f, 0f);
            mTransPlayInputSetButton.localPosition = new Vector3(345f, 140f, 0f);
            // SendMessage calls SetPlayInputUI by name on mModeManager's components, such as
            // Manager_Goal or Manager_Survival, so an edited layout is reloaded.
            mModeManager.SendMessage("SetPlayInputUI");
        }
    }

    public void Open_Set()
    {
        mListButton[0].localPosition = new Vector3(-260f, 137f, 0f);
        mListButton[1].localPosition = new Vector3(-280f, 62f, 0f);
        mListButton[2].localPosition = new Vector3(-280f, -13f, 0f);

        // The sliders hold speed minus 0.5, and the slider handlers add it back: e.g. a speed of
        // 1.2 shows as 0.7. Both offsets must stay equal.
        mSliderAimSpeed.value = GameStatuas.gUIAimSpeed - 0.5f;
        mSliderMotionSpeed.value = GameStatuas.gUIMotionSpeed - 0.5f;

        mSliderAudioVol_BGM.value = GameStatuas.gAudioVol_BGM;
        mSliderAudioVol_SE.value = GameStatuas.gAudioVol_SE;

        // gIsUISetting is true only while the layout page is open.
        GameStatuas.gIsUISetting = false;
        mTransSetting.localPosition = new Vector3(0f, 0f, 0f);
        mTransSetUI.localPosition = new Vector3(-2000f, 0f, 0f);
        mTransSetRecoil.localPosition = new Vector3(-2000f, 0f, 0f);
        mAudioManager.SE_Play_OK();
    }

    /// <summary>
    /// gUISelect 1 to 3 opens that saved set in the layout editor; any other value opens the
    /// default layout.
    /// </summary>
    public void Open_SetUI()
    {
        if(GameStatuas.gUISelect == 1)
        {
            mTransSetUIManager.Press_Set_Set1();
        }
        else if(GameStatuas.gUISelect == 2)
        {
            mTransSetUIManager.Press_Set_Set2();
        }
        else if (GameStatuas.gUISelect == 3)
        {
            mTransSetUIManager.Press_Set_Set3();
        }
        else
        {
            mTransSetUIManager.Press_Set_Default();
        }
        GameStatuas.gIsUISetting = true;
        mTransSetMenu.localPosition = new Vector3(-2000f, 0f, 0f);
        mTransSetUI.localPosition = new Vector3(0f, 0f, 0f);
        mTransSetRecoil.localPosition = new Vector3(-2000f, 0f, 0f);
        mAudioManager.SE_Play_OK();
    }

    public void Open_SetRecoil()
    {
        GameStatuas.gIsUISetting = false;
        // During play, the controls are shown while the recoil page is open.
        if (GameStatuas.gModeType != 0)
        {
            mTransPlayInput.localPosition = new Vector3(0f, 0f, 0f);
        }
        mTransSetMenu.localPosition = new Vector3(-2000f, 0f, 0f);
        mTransSetUI.localPosition = new Vector3(-2000f, 0f, 0f);
        mTransSetRecoil.localPosition = new Vector3(0f, 0f, 0f);
        // The recoil page always opens on set 1.
        mRecoileManager.Press_Set1();
        mAudioManager.SE_Play_OK();
    }

    /// <summary>
    /// Stores the slider value plus 0.5, then saves it under its ES2 tag.
    /// </summary>
    public void Slider_AimSpeed()
    {
        GameStatuas.gUIAimSpeed = mSliderAimSpeed.value + 0.5f;
        ES2.Save(GameStatuas.gUIAimSpeed, "GameStatuas?tag=UIAimSpeed");
        mAudioManager.SE_Play_OK();
    }

    public void Slider_MotionSpeed()
    {
        GameStatuas.gUIMotionSpeed = mSliderMotionSpeed.value + 0.5f;
        ES2.Save(GameStatuas.gUIMotionSpeed, "GameStatuas?tag=UIMotionSpeed");
        mAudioManager.SE_Play_OK();
    }

    public void Slider_Audio_BGM()
    {
        GameStatuas.gAudioVol_BGM = mSliderAudioVol_BGM.value;
        ES2.Save(GameStatuas.gAudioVol_BGM, "GameStatuas?tag=AudioVol_BGM");
        // Applies the new volume to the BGM source at once, as well as saving it.
        mAudioManager.mBGM.volume = GameStatuas.gAudioVol_BGM;
        mAudioManager.SE_Play_OK();
    }

    public void Slider_Audio_SE()
    {
        GameStatuas.gAudioVol_SE = mSliderAudioVol_SE.value;
        ES2.Save(GameStatuas.gAudioVol_SE, "GameStatuas?tag=AudioVol_SE");
        mAudioManager.mSE.volume = GameStatuas.gAudioVol_SE;
        mAudioManager.SE_Play_OK();
    }
}
