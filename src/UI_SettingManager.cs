/*
 * Lets the player rearrange on-screen UI elements across four layout slots, where slot 0 holds a
 * fixed default layout. The Press_Set_* methods choose a slot in GameStatuas.gUISelect, recolour
 * the slot labels and call Load_Set_Dat. Load_Set_Dat reads that slot's float array from ES2
 * storage into GameStatuas.gUICustom and applies it to every element in mListUI. While editing,
 * UI_Status elements select and drag themselves, and Update scales the selected element with a
 * two-finger pinch. Save_Set_Dat copies the transforms back into gUICustom and storage, which
 * holds four floats per element, so gUICustom needs at least four times mListUI.Count entries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_SettingManager : MonoBehaviour
{
    /// <summary>
    /// Elements being laid out; element i owns gUICustom[i*4] through gUICustom[i*4+3], and
    /// Reset_Set_Dat expects at least nine of them.
    /// </summary>
    public List<UI_Status> mListUI;

    /// <summary>
    /// Element that pinch scaling acts on; UI_Status.UI_Press sets it and UI_SelectClear sets it
    /// back to null.
    /// </summary>
    public UI_Status selectUI;

    /// <summary>
    /// Finger distance captured when the second touch begins; it stays fixed while the fingers
    /// move, so every frame's delta is measured from the start of the pinch.
    /// </summary>
    private float pinchDist = 0;

    /// <summary>
    /// True while two or more touches are down; while it is set, UI_SelectClear does nothing, so
    /// the current selection survives a pinch.
    /// </summary>
    private bool isPinch = false;

    /// <summary>
    /// Slot labels indexed by slot number 0 to 3; the chosen slot is shown white and the rest
    /// black, so four entries are required.
    /// </summary>
    public List<Text> mListSet;

    public Manager_Audio mAudioManager;

    void Update()
    {
        if (GameStatuas.gIsUISetting)
        {
            // Slot 0 is the fixed default layout, so neither pinching nor any other editing
            // happens there.
            if (GameStatuas.gUISelect == 0)
            {
                return;
            }
                //ピンチ
            if (Input.touchCount >= 2)
            {
                isPinch = true;

                Touch touch0 = Input.GetTouch(0);
                Touch touch1 = Input.GetTouch(1);

                if (touch1.phase == TouchPhase.Began)
                {
                    pinchDist = Vector2.Distance(touch0.position, touch1.position);
                }
                else if (touch0.phase == TouchPhase.Moved && touch1.phase == TouchPhase.Moved && selectUI != null)
                {
                    float dist = Vector2.Distance(touch0.position, touch1.position);
                    // This equals (dist - pinchDist) * 0.0001 and is added again on every frame
                    // the fingers move. For example, spreading the fingers from 200 to 300 pixels
                    // adds 0.01 to each axis per frame, and pinching inward shrinks the element.
                    float delta = (pinchDist - dist) * -0.0001f;
                    float scaleX = selectUI.transform.localScale.x + delta;
                    float scaleY = selectUI.transform.localScale.y + delta;
                    // Each axis is clamped separately to the range 0.1 to 20.
                    if (scaleX > 20)
                    {
                        scaleX = 20.0f;
                    }
                    else if (scaleX < 0.1f)
                    {
                        scaleX = 0.1f;
                    }
                    if (scaleY > 20)
                    {
                        scaleY = 20.0f;
                    }
                    else if (scaleY < 0.1f)
                    {
                        scaleY = 0.1f;
                    }
                    if (selectUI!=null)
                    {
                        selectUI.transform.localScale = new Vector3(scaleX, scaleY, 1.0f);
                    }
                }
            }
            else
            {
                isPinch = false;
            }
        }	
    }

    public void UI_SelectClear()
    {
        // Skipped during a pinch so the element being scaled keeps its selection.
        if (!isPinch)
        {
            for (int i = 0; i < mListUI.Count; i++)
            {
                mListUI[i].SelectClear();
            }
            selectUI = null;
        }
    }


    //=======================

    public void Press_Set_Default()
    {
        // The slot must be set before Load_Set_Dat, because the storage key is built from
        // gUISelect.
        GameStatuas.gUISelect = 0;

        mListSet[0].color = new Color(1.0f,1.0f,1.0f,1.0f);
        mListSet[1].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[2].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[3].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        Load_Set_Dat();

        // Deselects everything after loading, so no element from the previous slot's layout stays
        // selected.
        UI_SelectClear();

        mAudioManager.SE_Play_OK();
    }

    public void Press_Set_Set1()
    {
        GameStatuas.gUISelect = 1;

        mListSet[0].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[1].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        mListSet[2].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[3].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        Load_Set_Dat();

        UI_SelectClear();

        mAudioManager.SE_Play_OK();

    }

    public void Press_Set_Set2()
    {
        GameStatuas.gUISelect = 2;

        mListSet[0].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[1].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[2].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        mListSet[3].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        Load_Set_Dat();

        UI_SelectClear();

        mAudioManager.SE_Play_OK();

    }

    public void Press_Set_Set3()
    {
        GameStatuas.gUISelect = 3;

        mListSet[0].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[1].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[2].color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        mListSet[3].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        Load_Set_Dat();

        UI_SelectClear();

        mAudioManager.SE_Play_OK();

    }


    //==============================
    //データの読み込み
    //==============================
    private void Load_Set_Dat()
    {
        // Each slot has its own key ending in its number; slot 2, for example, uses tag
        // UICustom_Set2.
        if (ES2.Exists("GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString()))
        {
            GameStatuas.gUICustom = ES2.LoadArray<float>("GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString());
        }
        else
        {
            // If no data is stored, the default slot saves the default layout as its data.
            // Other slots fall back to the reset positions.
            if (GameStatuas.gUISelect == 0)
            {
                // Clone gives a separate array, so later writes into gUICustom leave gUICustomBase
                // unchanged.
                GameStatuas.gUICustom = (float[])GameStatuas.gUICustomBase.Clone();
                ES2.Save<float>(GameStatuas.gUICustom, "GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString());
            }
            else
            {
                // Reset_Set_Dat places the elements and, through Save_Set_Dat, copies them into
                // gUICustom and stores them under this slot, so the loop below applies the reset
                // values.
                Reset_Set_Dat();
            }
        }

        // Stores the chosen slot number under its own key, separate from the layout data.
        ES2.Save<int>(GameStatuas.gUISelect,"GameStatuas?tag=UISelect");

        for (int i = 0; i < mListUI.Count; i++)
        {
            // Element i reads x, y, scale x and scale y from indices i*4 to i*4+3; element 2, for
            // example, uses indices 8 to 11.
            mListUI[i].transform.localPosition = new Vector3(GameStatuas.gUICustom[(i * 4)],
                                                                GameStatuas.gUICustom[(i * 4) + 1],
                                                                0.0f);

            mListUI[i].transform.localScale = new Vector3(GameStatuas.gUICustom[(i * 4) + 2],
                                                                GameStatuas.gUICustom[(i * 4) + 3],
                                                                1.0f);
        }
    }

    //データの保存
    public void Save_Set_Dat()
    {
        // Slot 0 is never written here, so its stored layout stays the default.
        if (GameStatuas.gUISelect == 0)
        {
            return;
        }

        for (int i = 0; i < mListUI.Count; i++)
        {
            GameStatuas.gUICustom[(i * 4)] = mListUI[i].transform.localPosition.x;
            GameStatuas.gUICustom[(i * 4) + 1] = mListUI[i].transform.localPosition.y;

            GameStatuas.gUICustom[(i * 4) + 2] = mListUI[i].transform.localScale.x;
            GameStatuas.gUICustom[(i * 4) + 3] = mListUI[i].transform.localScale.y;

        }
        ES2.Save<float>(GameStatuas.gUICustom, "GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString());

        mAudioManager.SE_Play_OK();

    }

    //データリセット
    public void Reset_Set_Dat()
    {
        // Fixed reset layout for the first nine elements at unit scale; any element past index 8
        // keeps its current transform.
        mListUI[0].transform.localPosition = new Vector3(-280.0f, -110.0f, 0.0f);
        mListUI[0].transform.localScale = Vector3.one;

        mListUI[1].transform.localPosition = new Vector3(-310.0f, 0.0f, 0.0f);
        mListUI[1].transform.localScale = Vector3.one;

        mListUI[2].transform.localPosition = new Vector3(230.0f, -70.0f, 0.0f);
        mListUI[2].transform.localScale = Vector3.one;

        mListUI[3].transform.localPosition = new Vector3(350.0f, -110.0f, 0.0f);
        mListUI[3].transform.localScale = Vector3.one;

        mListUI[4].transform.localPosition = new Vector3(350.0f, -30.0f, 0.0f);
        mListUI[4].transform.localScale = Vector3.one;

        mListUI[5].transform.localPosition = new Vector3(250.0f, -180.0f, 0.0f);
        mListUI[5].transform.localScale = Vector3.one;

        mListUI[6].transform.localPosition = new Vector3(150.0f, -180.0f, 0.0f);
        mListUI[6].transform.localScale = Vector3.one;

        mListUI[7].transform.localPosition = new Vector3(-55.0f, -195.0f, 0.0f);
        mListUI[7].transform.localScale = Vector3.one;

        mListUI[8].transform.localPosition = new Vector3(60.0f, -195.0f, 0.0f);
        mListUI[8].transform.localScale = Vector3.one;

        // Copies the reset layout into gUICustom and storage; for slot 0 this call returns without
        // doing anything.
        Save_Set_Dat();

    }

}
