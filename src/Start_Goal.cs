/*
 * Uses the same animated-menu pattern for the stairs mode, with three two-way choices: turn
 * direction, destination up or down, and enemy fire. Each flag pairs with two images, where alpha
 * 1 marks the selected one, and Start sets right, up and fire on. Press_Start stores type 2 and
 * the fire flag, then picks one of four scenes. No time limit is written, so gModeTime keeps
 * whatever value it held.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Start_Goal : MonoBehaviour {
	public	List<Sprite> mListAnimSpr;
	public	Image	mImgAnim;
	private float	cnt;
	public	int		mKomaNow;
	public	float	wait = 0.1f;
	
	public	List<Image> mListImgTurn;
	public	List<Image> mListImgGoal;
	public	List<Image> mListImgEnemy;

	public	bool	mStairsTurn		= true;
	public	bool	mStairsGoal		= true;
	public	bool	mEnemyIsAtk		= true;
	
	void Start () {
		Press_Turn_Right ();
		Press_Stairs_Up ();
		Press_EnemySelect_ON ();

		mImgAnim.sprite	= mListAnimSpr [0];
		cnt				= 0;
	}
	
	void Update () {
		// The animation advances only while the parent's x is exactly 0.
		if (this.transform.parent.position.x != 0) {
			return;
		}
		
		// Swaps the sprite every wait seconds and wraps mKomaNow to 0 after the last sprite.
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
	
	public void Press_Turn_Right () {
		mStairsTurn = true;
		mListImgTurn [0].color	= new Vector4 (1, 1, 1, 1);
		mListImgTurn [1].color	= new Vector4 (1, 1, 1, 0);
	}
	public void Press_Turn_Left () {
		mStairsTurn = false;
		mListImgTurn [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgTurn [1].color	= new Vector4 (1, 1, 1, 1);
	}
	public void Press_Stairs_Up () {
		mStairsGoal = true;
		mListImgGoal [0].color	= new Vector4 (1, 1, 1, 1);
		mListImgGoal [1].color	= new Vector4 (1, 1, 1, 0);
	}
	public void Press_Stairs_Down () {
		mStairsGoal = false;
		mListImgGoal [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgGoal [1].color	= new Vector4 (1, 1, 1, 1);
	}
	public void Press_EnemySelect_ON () {
		mEnemyIsAtk = true;
		mListImgEnemy [0].color	= new Vector4 (1, 1, 1, 1);
		mListImgEnemy [1].color	= new Vector4 (1, 1, 1, 0);
	}
	public void Press_EnemySelect_OFF () {
		mEnemyIsAtk = false;
		mListImgEnemy [0].color	= new Vector4 (1, 1, 1, 0);
		mListImgEnemy [1].color	= new Vector4 (1, 1, 1, 1);
	}
	
	public void Press_Start () {
		GameStatuas.gModeType		= 2;
		GameStatuas.gModeEnemyAtk	= mEnemyIsAtk;
		
		// Scene mapping: right with up gives AT_02_Goal, right with down AT_02_Goal_Down, left
		// with up AT_02_Goal_Left_Up, and left with down AT_02_Goal_Left_Down.
		if (mStairsTurn == true) {
			if (mStairsGoal == true) {
				Application.LoadLevel ("AT_02_Goal");
			} else {
				Application.LoadLevel ("AT_02_Goal_Down");
			}
		} else {
			if (mStairsGoal == true) {
				Application.LoadLevel ("AT_02_Goal_Left_Up");
			} else {
				Application.LoadLevel ("AT_02_Goal_Left_Down");
			}
		}
	}
}
