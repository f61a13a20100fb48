/*
 * Revives one enemy in place instead of replacing it. ChildIsDead waits mTimeRespawn seconds,
 * refills mChildHealth to MaxHealth and clears mIsDead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoverShooter;

public class Spawn_Enemy_Goal : MonoBehaviour {
	public	CharacterHealth			mChildHealth;
	
	public	float					mTimeRespawn	= 3;
	public	bool					mIsDead			= false;

	public void ChildIsDead () {
		mIsDead = true;
		StartCoroutine (ChildReSpawn ());
	}
	IEnumerator ChildReSpawn () {
		yield return new WaitForSeconds (mTimeRespawn);
		mChildHealth.Health = mChildHealth.MaxHealth;
		
		mIsDead = false;
	}
}
