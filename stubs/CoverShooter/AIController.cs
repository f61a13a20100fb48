// Stand-in for the character asset's enemy AI (CoverShooter.AIController), written from its
// callers: while alive and allowed to fire it aims at the player and fires in short bursts.
using UnityEngine;

namespace CoverShooter
{
    public struct AIBehaviour
    {
        public bool CanFire;
    }

    public class AIController : MonoBehaviour
    {
        public AIBehaviour Behaviour = new AIBehaviour { CanFire = true };
        public Spawn_Enemy mParentSpawan;

        public float BurstPeriod = 2;
        public float BurstTime = 0.5f;
        // Seconds a dead enemy that no spawner takes back stays before it is removed.
        public float RemoveDelay = 4;

        float _timer;

        void Update()
        {
            CharacterMotor motor = GetComponent<CharacterMotor>();
            if (!motor.IsAlive || !Behaviour.CanFire || motor.Gun == null)
                return;

            foreach (CharacterMotor other in FindObjectsOfType<CharacterMotor>())
                if (other.isPlayer && other.IsAlive)
                {
                    motor.AimTarget = other.transform.position + Vector3.up * 1.2f;
                    _timer += Time.deltaTime;
                    if (motor.Gun.IsClipEmpty)
                        motor.InputReload();
                    else if (_timer % BurstPeriod < BurstTime)
                        motor.InputFire();
                }
        }

        // Whoever made this enemy takes it back: its Spawn_Enemy, or a Spawn_Enemy_Goal above it;
        // otherwise, unless it resets itself, it is removed.
        public void OnDead()
        {
            Spawn_Enemy_Goal holder = transform.parent == null ? null : transform.parent.GetComponent<Spawn_Enemy_Goal>();
            if (mParentSpawan != null)
                mParentSpawan.ChildIsDead();
            else if (holder != null)
                holder.ChildIsDead();
            else if (GetComponent<ResetOnDeath>() == null)
                Destroy(gameObject, RemoveDelay);
        }
    }
}
