// Stand-in for the character asset's health (CoverShooter.CharacterHealth), written from its
// callers: OnHit takes damage; at 0 the motor dies and "OnDead" is sent; Health set above 0 again
// revives it.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float Health = 100;
        public float MaxHealth = 100;

        bool _isDead;

        void Update()
        {
            if (_isDead && Health > 0)
            {
                _isDead = false;
                GetComponent<CharacterMotor>().IsAlive = true;
            }
        }

        public void OnHit(Hit hit)
        {
            if (Health <= 0)
                return;

            Health = Mathf.Max(0, Health - hit.Damage);
            if (Health <= 0)
            {
                _isDead = true;
                GetComponent<CharacterMotor>().IsAlive = false;
                gameObject.SendMessage("OnDead", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
