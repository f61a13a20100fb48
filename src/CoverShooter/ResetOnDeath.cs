/*
 * After a death, waits Delay seconds in a coroutine, then restores Health to 100 and marks the
 * CharacterMotor alive on the same object.
 */
using UnityEngine;
using System.Collections;

namespace CoverShooter
{
    public class ResetOnDeath : MonoBehaviour
    {
        [Tooltip("Time in seconds to reset the level after character's death")]
        public float Delay = 3.0f;

        public void OnDead()
        {
            StartCoroutine(delayedReset());
        }

        IEnumerator delayedReset()
        {
            yield return new WaitForSeconds(Delay);
			GetComponent<CharacterHealth>().Health = 100;
			GetComponent<CharacterMotor>().IsAlive = true;
        }

        void OnValidate()
        {
            // Clamps negative inspector values to zero.
            Delay = Mathf.Max(0, Delay);
        }
    }
}
