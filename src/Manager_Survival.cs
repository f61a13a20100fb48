/*
 * Runs a countdown-timed survival round. Start hides the result panel, lays out the on-screen
 * controls, loads the time limit from GameStatuas.gModeTime, zeroes the shared score counters and
 * starts the StagingStart countdown. While mIsPlay is set, Update counts mTime down and ends the
 * round through StagingEnd on time-out or on the player's death. It also keeps spawning enemies
 * until this object has mEnemyNum children. StagingEnd shows the GameStatuas scores, and TapResult
 * loads the top scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Manager_Survival : MonoBehaviour
{
    public bool isMapNon;

    /// <summary>
    /// Target child count of this object. Update spawns at random points until childCount reaches
    /// it, and every child of this transform counts toward it.
    /// </summary>
    public int mEnemyNum = 5;
    public List<EnemySpawnPoint> mListEnemyPoint;

    public Text mTextStaging;
    public Text mTextCountTime;
	public float mTime;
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

    // オーディオマネージャー
    public Manager_Audio mAudioManager;

	void Start ()
    {
        // リザルト
        mUIResult.transform.localPosition = new Vector3(-2000, 0f, 0f);

        // 操作UI設定
        SetPlayInputUI();

        // 制限時間設定
        mTime = GameStatuas.gModeTime;

        // スコアステータス初期化
        GameStatuas.gScoreEnemyNum = 0;
        GameStatuas.gScoreShotNumAll = 0;
        GameStatuas.gScoreShotHitCntAll = 0;

        mIsPlay = false;
		StartCoroutine("StagingStart");
	}

	void Update ()
	{
		// Requiring mTime > 0 stops the whole block, respawning included, once time has run out.
		if(mTime > 0 && mIsPlay)
		{
            mTime -= Time.deltaTime;
			// Checked again after the subtraction, so the frame that crosses zero takes the
			// time-up branch: e.g. 0.01 left minus a 0.02 s frame gives -0.01.
			if(mTime > 0)
			{
				mTextCountTime.text = mTime.ToString("N2");

                // プレイヤー死亡
                if(mPlayerHealth.Health <= 0)
                {
                    mUISetting.Close_SetMenu();
                    mTextStaging.text = "You    Dead";
                    mTextStaging.color = new Color(1f, 1f, 1f, 1f);
                    mTextStaging.rectTransform.localPosition = Vector3.zero;
                    mIsPlay = false;
                    StartCoroutine("StagingEnd");
                }
			}

            // タイマー0 = ゲーム終了
			else
			{
                mUISetting.Close_SetMenu();
                // Shows a fixed 00.00 instead of the negative remainder.
                mTextCountTime.text = "00.00";
                mTextStaging.text = "Time    UP";
                mTextStaging.color = new Color(1f, 1f, 1f, 1f);
                mTextStaging.rectTransform.localPosition = Vector3.zero;
                mIsPlay = false;
                StartCoroutine("StagingEnd");
			}

            // プレハブリスポーン
            while(transform.childCount < mEnemyNum)
			{
				// Integer Random.Range excludes the maximum, so rand is 0..Count-1; with an empty
				// list it returns 0 and the index throws.
				int rand = Random.Range(0, mListEnemyPoint.Count);
				GameObject enemy = mListEnemyPoint[rand].EnemyInstance();
				enemy.transform.parent = transform;
			}
		}
	}

    /// <summary>
    /// Same countdown as the goal mode, but the timer text shows the full limit while it waits,
    /// e.g. 60.00 for a 60 second mode.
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

    /// <summary>
    /// Hides the crosshair and plays the end sound, then after 1.1 seconds fades the texts and
    /// fills the result panel.
    /// </summary>
    IEnumerator StagingEnd()
    {
        mTPC.IsCrosshairEnabled = false;
        mAudioManager.SE_Play_Pi();
        yield return new WaitForSeconds(1.1f);
        mTextStaging.color = new Color(1f, 1f, 1f, 0f);
        mTextCountTime.color = new Color(1f, 1f, 1f, 0f);
        
        // リザルト表示
        mUITextEnemyNum.text = GameStatuas.gScoreEnemyNum.ToString();
        mUITextShotNum.text = GameStatuas.gScoreShotNumAll.ToString();
        mUITextShotHit.text = GameStatuas.gScoreShotHitCntAll.ToString();
        // Avoids dividing by zero; e.g. 5 hits of 20 shots gives 0.25 × 100 = 25.00 %.
        if(GameStatuas.gScoreShotNumAll > 0)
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
    /// Reads four floats per control from gUICustom (x, y, scale x, scale y), after replacing it
    /// with the ES2 save for the selected set when one exists.
    /// </summary>
    public void SetPlayInputUI()
    {
        if(ES2.Exists("GameStatuas?tag=UICustom_Set" + GameStatuas.gUISelect.ToString()))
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
