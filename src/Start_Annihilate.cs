/*
 * Drives a mode-setup menu that plays a looping sprite animation while its parent sits at x = 0.
 * It holds three option groups (time limit, enemy fire, map obstacles), each showing its choice by
 * image alpha. Start applies 60 seconds, fire on and obstacles on, so fields and visuals agree
 * from the first frame. Press_Start copies the choices into GameStatuas and loads a scene with or
 * without obstacles.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Start_Annihilate : MonoBehaviour {
	public	List<Sprite> mListAnimSpr;
	public	Image	mImgAnim;
	/// <summary>
	/// Seconds remaining until the next sprite change.
	/// </summary>
	private float	cnt;
	public	int		mKomaNow;
	public	float	wait = 0.1f;
	
	public	List<Image> mListImgTime;
	public	List<Image> mListImgeEnemy;
	public	List<Image> mListImgMapObj;

	public	float	mTimeSelect		= 60;
	public	bool	mEnemyIsAtk		= true;
	public	bool	mIsMapObj		= true;
	
	void Start () {
		Press_TimeSelect_60 ();
		Press_EnemySelect_ON ();
		Press_MapObjSelect_ON ();

		mImgAnim.sprite	= mListAnimSpr [0];
		cnt				= 0;
	}
	
	void Update () {
		// The comparison is exact, so any horizontal offset of the parent pauses the animation,
		// and it resumes at the same frame.
		if (this.transform.parent.position.x != 0) {
			return;
		}

		// The frame that swaps the sprite skips the deltaTime subtraction. At about 0.016 s per
		// frame and wait 0.1, a swap comes roughly every 7 frames. With 4 sprites, mKomaNow runs
		// 0, 1, 2, 3, 0.
		if (cnt <= 0) {
			mImgAnim.sprite	= mListAnimSpr [mKomaNow];
			mKomaNow++;
			if (mKomaNow >= mListAnimSpr.Count) {
				mKomaNow = 0;
			}
			cnt = wait;
		} else {
			cnt -= Time.deltaTime;
		}
	}
	
	public void Press_TimeSelect_30 () {
		// Alpha 1 shows the selected entry and alpha 0 hides the others, so this list needs at
		// least three images.
		mListImgTime [0].color	= new Vector4 (1, 1, 1, 1);
		mListImgTime [1].color	= new Vector4 (1, 1, 1, 0);
		mListImgTime [2].color	= new Vector4 (1, 1, 1, 0);
		
		mTimeSelect			= 30;
	}
	public void Press_TimeSelect_60 () {
		mListImgTime [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgTime [1].color	= new Vector4 (1, 1, 1, 1);
		mListImgTime [2].color	= new Vector4 (1, 1, 1, 0);
		
		mTimeSelect			= 60;
	}
	public void Press_TimeSelect_90 () {
		mListImgTime [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgTime [1].color	= new Vector4 (1, 1, 1, 0);
		mListImgTime [2].color	= new Vector4 (1, 1, 1, 1);
		
		mTimeSelect			= 90;
	}
	public void Press_EnemySelect_ON () {
		mListImgeEnemy [0].color	= new Vector4 (1, 1, 1, 1);
		mListImgeEnemy [1].color	= new Vector4 (1, 1, 1, 0);
		
		mEnemyIsAtk			= true;
	}
	public void Press_EnemySelect_OFF () {
		mListImgeEnemy [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgeEnemy [1].color	= new Vector4 (1, 1, 1, 1);
		
		mEnemyIsAtk			= false;
	}
	public void Press_MapObjSelect_ON () {
		mListImgMapObj [0].color	= new Vector4 (1, 1, 1, 1);
		mListImgMapObj [1].color	= new Vector4 (1, 1, 1, 0);
		
		mIsMapObj			= true;
	}
	public void Press_MapObjSelect_OFF () {
		mListImgMapObj [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgMapObj [1].color	= new Vector4 (1, 1, 1, 1);
		
		mIsMapObj			= false;
	}
	
	/// <summary>
	/// Type 1 identifies this mode. mIsMapObj only picks the scene and is not stored in
	/// GameStatuas.
	/// </summary>
	public void Press_Start () {
		GameStatuas.gModeType		= 1;
		GameStatuas.gModeTime		= mTimeSelect;
		GameStatuas.gModeEnemyAtk	= mEnemyIsAtk;

		if (mIsMapObj == true) {
			Application.LoadLevel ("AT_01_Annihilate");
		} else {
			Application.LoadLevel ("AT_01_Annihilate_non");
		}
	}
}
