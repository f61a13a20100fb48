using UnityEngine;
using CoverShooter;

/// <summary>
/// A place where the survival stage makes its enemies.
/// </summary>
public class EnemySpawnPoint : MonoBehaviour {
	public	GameObject	mPrefabEnemy;

	/// <summary>
	/// Makes one enemy here, firing or not as chosen in the menu, as Spawn_Enemy does.
	/// </summary>
	public GameObject EnemyInstance () {
		GameObject enemy = (GameObject)Instantiate (mPrefabEnemy, transform.position, transform.rotation);
		enemy.GetComponent<AIController> ().Behaviour.CanFire = GameStatuas.gModeEnemyAtk;
		return enemy;
	}
}
