/*
 * Holds state shared across scenes as static fields: mode choice, ad counter, language, sliders,
 * touch layout, score, damage scales, and two editable recoil sets. Defaults live in the *Base
 * arrays, and every working array starts as its own clone, so an edit never reaches a default or
 * the other set. Load_StartApp overwrites each value that has a saved copy, and only then raises
 * gIsDatLoad.
 */
using UnityEngine;

/// <summary>
/// Values shared by every scene. Static, so they survive scene loads; the settings are saved
/// through ES2 under "GameStatuas?tag=..." and read back by Load_StartApp.
/// </summary>
public static class GameStatuas {
	/// <summary>
	/// Load_StartApp sets this only as its last step, after every saved value has been read.
	/// </summary>
	public	static	bool	gIsDatLoad		= false;

	// 0 はタイトル、1 はラッシュ、2 は階段
	public	static	int		gModeType		= 0;
	public	static	float	gModeTime		= 60;
	public	static	bool	gModeEnemyAtk	= true;

	// タイトルをタップした回数が 0 になると広告を表示する
	public	const	int		gADShowInterval	= 3;
	public	static	int		gADShowCnt		= gADShowInterval;

	// 0 は日本語、1 は英語
	public	static	int		gLangFlag		= 0;

	public	static	float	gUIAimSpeed		= 1.0f;
	public	static	float	gUIMotionSpeed	= 1.0f;
	public	static	float	gAudioVol_BGM	= 1.0f;
	public	static	float	gAudioVol_SE	= 1.0f;

	// 操作UI: 0 はデフォルト、1〜3 は保存セット。9 個のコントロールを x, y, scale x, scale y で持つ
	public	static	int		gUISelect		= 0;
	public	static	bool	gIsUISetting	= false;
	/// <summary>
	/// Nine controls × four values = 36 floats; for example, control 0 defaults to position (-280,
	/// -110) at scale 1.
	/// </summary>
	public	static	float[]	gUICustomBase	= {
		-280f, -110f, 1f, 1f,	-310f, 0f, 1f, 1f,		230f, -70f, 1f, 1f,
		350f, -110f, 1f, 1f,	350f, -30f, 1f, 1f,		250f, -180f, 1f, 1f,
		150f, -180f, 1f, 1f,	-55f, -195f, 1f, 1f,	60f, -195f, 1f, 1f
	};
	public	static	float[]	gUICustom		= (float[])gUICustomBase.Clone ();

	// スコア
	public	static	int		gScoreEnemyNum		= 0;
	public	static	int		gScoreShotNumAll	= 0;
	public	static	int		gScoreShotHitCntAll	= 0;

	// 弾のダメージ倍率
	public	static	float	gPlayerDamage	= 1.0f;
	public	static	float	gEnemyDamage	= 0.5f;

	// 連射カウント: 集弾と反動の表の添字
	public	static	int		gShotCnt		= 0;

	// 反動設定: 0 はセット１、1 はセット２
	public	static	int		gSelectSetNum	= 0;

	// 集弾と反動の初期値 (30 連射分)
	public	static	float[]	gFireRandVec_TopBase		= {
		0f, 0.002f, 0.004f, 0.006f, 0.008f, 0.01f, 0.012f, 0.014f, 0.016f, 0.018f,
		0.02f, 0.022f, 0.024f, 0.026f, 0.028f, 0.03f, 0.032f, 0.034f, 0.036f, 0.038f,
		0.04f, 0.042f, 0.044f, 0.046f, 0.048f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f
	};
	/// <summary>
	/// gShotCnt indexes these tables: gShotCnt 11 reads 0.06 here and 0.022 from
	/// gFireRandVec_TopBase.
	/// </summary>
	public	static	float[]	gFireRandCamMove_TopBase	= {
		0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f,
		0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f,
		0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f
	};
	public	static	float[]	gFireRandCamMove_LeftBase	= {
		0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f,
		0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f,
		0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f
	};
	/// <summary>
	/// This is a separate copy of the left defaults, so right and left start equal but change
	/// independently.
	/// </summary>
	public	static	float[]	gFireRandCamMove_RightBase	= (float[])gFireRandCamMove_LeftBase.Clone ();

	// セット１
	public	static	float[]	gFireRandVec_Top			= (float[])gFireRandVec_TopBase.Clone ();
	/// <summary>
	/// Editing set 1 changes neither set 2 nor the defaults, because each array is its own clone.
	/// </summary>
	public	static	float[]	gFireRandCamMove_Top		= (float[])gFireRandCamMove_TopBase.Clone ();
	public	static	float[]	gFireRandCamMove_Left		= (float[])gFireRandCamMove_LeftBase.Clone ();
	public	static	float[]	gFireRandCamMove_Right		= (float[])gFireRandCamMove_RightBase.Clone ();

	// セット２
	public	static	float[]	gFireRandVec_Top_2			= (float[])gFireRandVec_TopBase.Clone ();
	public	static	float[]	gFireRandCamMove_Top_2		= (float[])gFireRandCamMove_TopBase.Clone ();
	public	static	float[]	gFireRandCamMove_Left_2		= (float[])gFireRandCamMove_LeftBase.Clone ();
	public	static	float[]	gFireRandCamMove_Right_2	= (float[])gFireRandCamMove_RightBase.Clone ();

	// 発射ごとのカメラの上がり量と、指を離した時に戻す量
	public	static	float[]	gFireRandCamMove_ReturnTop	= new float[30];
	public	static	float	gFireCamMove_Return			= 0;
	public	static	float	gFireCamMove_RePower		= 1.0f;

	// ショットガン
	public	static	int		gFire_SG_Num				= 8;
	public	static	float	gFire_SG_Rate				= 0.8f;
	public	static	float	gFireRandVec_SG_TopBase		= 0.08f;
	public	static	float	gFireRandCamMove_SG_TopBase	= 0.5f;
	public	static	float	gFire_SG_ReturnTop			= 0;

	/// <summary>
	/// First launch: every saved value that exists replaces its default. The layout slot is read
	/// before that slot's layout.
	/// </summary>
	public static void Load_StartApp () {
		// Each load keeps the current value when its tag is absent, so a first run leaves every
		// default in place.
		gLangFlag		= Load ("LangFlag", gLangFlag);
		gUIAimSpeed		= Load ("UIAimSpeed", gUIAimSpeed);
		gUIMotionSpeed	= Load ("UIMotionSpeed", gUIMotionSpeed);
		gAudioVol_BGM	= Load ("AudioVol_BGM", gAudioVol_BGM);
		gAudioVol_SE	= Load ("AudioVol_SE", gAudioVol_SE);
		// gUISelect is read first because the layout key names it: slot 2 reads "UICustom_Set2".
		gUISelect		= Load ("UISelect", gUISelect);
		gUICustom		= LoadArray ("UICustom_Set" + gUISelect.ToString (), gUICustom);

		// A saved array replaces the default whole, whatever its length.
		gFireRandVec_Top			= LoadArray ("FireRandVec_Top", gFireRandVec_Top);
		gFireRandCamMove_Top		= LoadArray ("FireRandCamMove_Top", gFireRandCamMove_Top);
		gFireRandCamMove_Right		= LoadArray ("FireRandCamMove_Right", gFireRandCamMove_Right);
		gFireRandCamMove_Left		= LoadArray ("FireRandCamMove_Left", gFireRandCamMove_Left);
		gFireRandVec_Top_2			= LoadArray ("FireRandVec_Top_2", gFireRandVec_Top_2);
		gFireRandCamMove_Top_2		= LoadArray ("FireRandCamMove_Top_2", gFireRandCamMove_Top_2);
		gFireRandCamMove_Right_2	= LoadArray ("FireRandCamMove_Right_2", gFireRandCamMove_Right_2);
		gFireRandCamMove_Left_2		= LoadArray ("FireRandCamMove_Left_2", gFireRandCamMove_Left_2);

		gIsDatLoad = true;
	}

	static T Load<T> (string tag, T value) {
		// Exists is checked first, so a missing tag falls back to value instead of reaching
		// ES2.Load.
		if (ES2.Exists ("GameStatuas?tag=" + tag)) {
			return ES2.Load<T> ("GameStatuas?tag=" + tag);
		}
		return value;
	}

	static float[] LoadArray (string tag, float[] value) {
		if (ES2.Exists ("GameStatuas?tag=" + tag)) {
			return ES2.LoadArray<float> ("GameStatuas?tag=" + tag);
		}
		return value;
	}
}
