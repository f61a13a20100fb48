/*
 * Runs one round of a mode that ends at a goal or on the player's death. Start hides the result
 * panel, lays out the on-screen controls, zeroes the shared GameStatuas score counters, sets
 * whether enemies may fire, and starts the StagingStart countdown. Once the countdown sets
 * mIsPlay, Update counts time upward and watches player health. Death, or a call to Goal_End,
 * clears mIsPlay and starts StagingEnd, which shows the GameStatuas scores on the result panel;
 * TapResult then loads the top scene. Hidden panels are moved to x = -2000 rather than disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Manager_Goal : MonoBehaviour
{
    public List<Transform> mListEnemyPoint;

    public Text mTextStaging;
    public Text mTextCountTime;
	/// <summary>
	/// Elapsed play time in seconds; Start does not reset it, so it counts up from the value set in
	/// the inspector.
	/// </summary>
	public float mTime;
    /// <summary>
    /// Gate for Update: false during the countdown and after the round ends, so the timer and the
    /// death check run only in between.
    /// </summary>
    public bool mIsPlay;

    // リザルト
    public RectTransform mUIResult;
    public Text mUITextEnemyNum;
    public Text mUITextShotNum;
    public Text mUITextShotHit;
    public Text mUITextHitPercent;

    // セッティング
    public Open_Setting mUISetting;

    // 操作UI
    public List<RectTransform> mListPlayInput;

    // プレイヤー体力
    public CoverShooter.CharacterHealth mPlayerHealth;

    // カメラ
    public CoverShooter.ThirdPersonCamera mTPC;

    // エネミー
    public List<CoverShooter.AIController> mListEnemy;

    // オーディオマネージャー
    public Manager_Audio mAudioManager;

	void Start ()
    {
        // リザルト
        mUIResult.transform.localPosition = new Vector3(-2000, 0f, 0f);

        // 操作UI設定
        SetPlayInputUI();

        // ステータス初期化
        GameStatuas.gScoreEnemyNum = 0;
        GameStatuas.gScoreShotNumAll = 0;
        GameStatuas.gScoreShotHitCntAll = 0;

        // エネミー発過有無
        if (GameStatuas.gModeEnemyAtk)
        {
            // Copies the enemy-attack mode onto each listed enemy's Behaviour.CanFire before the
            // countdown begins.
            for (int i = 0; i < mListEnemy.Count; i++)
            {
                mListEnemy[i].Behaviour.CanFire = true;
            }
        }
        else
        {
            for (int i = 0; i < mListEnemy.Count; i++)
            {
                mListEnemy[i].Behaviour.CanFire = false;
            }
        }

        mIsPlay = false;
		// Started by name, so renaming StagingStart breaks this call without a compile error.
		StartCoroutine("StagingStart");
	}

	void Update ()
	{
		if(mIsPlay)
		{
            mTime += Time.deltaTime;
			mTextCountTime.text = mTime.ToString("N2");

            // プレイヤー死亡
            if (mPlayerHealth.Health <= 0)
            {
                // Clearing mIsPlay in this branch keeps it from running again on later frames, so
                // StagingEnd starts once per death.
                mUISetting.Close_SetMenu();
                mTextStaging.text = "You    Dead";
                mTextStaging.color = new Color(1f, 1f, 1f, 1f);
                mTextStaging.rectTransform.localPosition = Vector3.zero;
                mIsPlay = false;
                StartCoroutine("StagingEnd");
            }
        }
	}

    /// <summary>
    /// Public entry that ends the round as a clear, showing CLEAR centred at full opacity before
    /// the shared StagingEnd sequence.
    /// </summary>
    public void Goal_End()
    {
        mTextStaging.text = "CLEAR";
        mTextStaging.color = new Color(1f, 1f, 1f, 1f);
        mTextStaging.rectTransform.localPosition = Vector3.zero;
        mIsPlay = false;
        StartCoroutine("StagingEnd");
    }

    /// <summary>
    /// Equips weapon slot 1, shows 3, 2, 1 a second apart, sets mIsPlay at "Start", then half a
    /// second later moves the text off-screen and makes it transparent.
    /// </summary>
    IEnumerator StagingStart()
	{
        mPlayerHealth.gameObject.GetComponent<CoverShooter.ThirdPersonController>().InputWeapon1();
        mAudioManager.SE_Play_CountDown();
        mTextStaging.text = "3";
        mTextStaging.color = new Color(1f, 1f, 1f, 1f);
        mTextCountTime.text = mTime.ToString("N2");
        mTextCountTime.color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(1.0f);
        mTextStaging.text = "2";
        yield return new WaitForSeconds(1.0f);
        mTextStaging.text = "1";
        yield return new WaitForSeconds(1.0f);
        mTextStaging.text = "Start";
        mIsPlay = true;
        yield return new WaitForSeconds(0.5f);
        mTextStaging.rectTransform.localPosition = new Vector3(-2000f, 0f, 0f);
        mTextStaging.color = new Color(1f, 1f, 1f, 0f);
    }

    IEnumerator StagingEnd()
    {
        // Hides the crosshair at once; the results appear only after the 1.1 second pause.
        mTPC.IsCrosshairEnabled = false;
        mAudioManager.SE_Play_Pi();
        yield return new WaitForSeconds(1.1f);
        mTextStaging.color = new Color(1f, 1f, 1f, 0f);
        mTextCountTime.color = new Color(1f, 1f, 1f, 0f);

        // リザルト表示
        mUITextEnemyNum.text = GameStatuas.gScoreEnemyNum.ToString();
        mUITextShotNum.text = GameStatuas.gScoreShotNumAll.ToString();
        mUITextShotHit.text = GameStatuas.gScoreShotHitCntAll.ToString();
        // Guards against dividing by zero when no shots were fired; the float cast keeps the
        // fraction, e.g. 12 hits of 40 shots gives 0.3 × 100 = 30.00 %.
        if (GameStatuas.gScoreShotNumAll > 0)
        {
            mUITextHitPercent.text = ((float)GameStatuas.gScoreShotHitCntAll / GameStatuas.gScoreShotNumAll * 100f).ToString("N2") + " %";
        }
        else
        {
            mUITextHitPercent.text = "0 %";
        }
        mUIResult.transform.localPosition = Vector3.zero;
    }

    public void TapResult()
    {
        mAudioManager.SE_Play_OK();
        Application.LoadLevel("AT_00_Top");
    }

    /// <summary>
    /// Loads the layout saved for set gUISelect if ES2 has one, otherwise keeps the current
    /// gUICustom. gUICustom is read as four floats per control (x, y, scale x, scale y), so it
    /// needs at least 4 × mListPlayInput.Count values; e.g. control 2 reads indices 8 to 11.
    /// Open_Setting also calls this by name after the settings menu closes.
    /// </summary>
    public void SetPlayInputUI()
    {
        if (ES2.Exists("GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString()))
        {
            GameStatuas.gUICustom = ES2.LoadArray<float>("GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString());
        }
        for (int i = 0; i < mListPlayInput.Count; i++)
        {
            mListPlayInput[i].transform.localPosition = new Vector3(GameStatuas.gUICustom[(i * 4)], GameStatuas.gUICustom[(i * 4) + 1], 0f);
            mListPlayInput[i].transform.localScale = new Vector3(GameStatuas.gUICustom[(i * 4) + 2], GameStatuas.gUICustom[(i * 4) + 3], 1f);
        }
    }
}
