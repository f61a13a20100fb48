/*
 * Keeps one AI enemy at this spawner's position. Start creates it and hands its AIController a
 * link back here. ChildIsDead then destroys the body after mTimeDestroy seconds and spawns a new
 * one mTimeRespawn seconds later, for 7 seconds in all with the defaults.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoverShooter;

public class Spawn_Enemy : MonoBehaviour {
	public	GameObject				mPrefabEnemy;
	public	GameObject				mChild;
	public	float					mAngleY;

	public	float					mTimeRespawn	= 3;
	public	float					mTimeDestroy	= 4;
	public	bool					mIsDead			= false;

	void Start () {
		ChildInstance ();
	}

	public void ChildInstance () {
		// The rotation is written onto the prefab itself, so it stays set for every later
		// instance.
		mPrefabEnemy.transform.rotation = Quaternion.Euler (0, mAngleY, 0);
		mChild = (GameObject)Instantiate (mPrefabEnemy, transform.position, mPrefabEnemy.transform.rotation);
		AIController ai_con = mChild.GetComponent<AIController> ();
		ai_con.mParentSpawan = this;
		// Enemy fire is read from GameStatuas on each spawn, so a changed setting applies from the
		// next respawn.
		ai_con.Behaviour.CanFire = GameStatuas.gModeEnemyAtk;

		mIsDead = false;
	}
	public void ChildIsDead () {
		mIsDead = true;
		// Each call starts its own coroutine.
		StartCoroutine (ChildReSpawn ());
	}
	IEnumerator ChildReSpawn () {
		yield return new WaitForSeconds (mTimeDestroy);
		Destroy (mChild);

		yield return new WaitForSeconds (mTimeRespawn);
		ChildInstance ();
	}
}
