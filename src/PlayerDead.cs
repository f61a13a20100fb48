/*
 * On death, raises the capsule collider's centre to y 1.6 and lowers the object by 0.35 units.
 */
using UnityEngine;

public class PlayerDead : MonoBehaviour
{

    public void OnDead()
    {
        GetComponent<CapsuleCollider>().center = new Vector3(0.0f, 1.6f, 0.0f);
        transform.position = new Vector3(transform.position.x, transform.position.y - 0.35f, transform.position.z);
    }
}
