using UnityEngine;

/// <summary>
/// The goal of a stairs stage: the player reaching it during play clears the stage.
/// </summary>
public class Goal_Area : MonoBehaviour
{
    public Manager_Goal mManager;

    void OnTriggerEnter(Collider other)
    {
        if (mManager.mIsPlay && other.GetComponent<CoverShooter.ThirdPersonController>() != null)
        {
            mManager.Goal_End();
        }
    }
}
