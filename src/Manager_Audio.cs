using UnityEngine;

/// <summary>
/// BGM and sound effects of a scene. The saved volumes are applied at start; the effects play on
/// mSE.
/// </summary>
public class Manager_Audio : MonoBehaviour
{
    public AudioSource mBGM;
    public AudioSource mSE;

    public AudioClip mClipCountDown;
    public AudioClip mClipPi;
    public AudioClip mClipOK;

    void Start()
    {
        mBGM.volume = GameStatuas.gAudioVol_BGM;
        mSE.volume = GameStatuas.gAudioVol_SE;
        mBGM.Play();
    }

    public void SE_Play_CountDown()
    {
        mSE.PlayOneShot(mClipCountDown);
    }

    public void SE_Play_Pi()
    {
        mSE.PlayOneShot(mClipPi);
    }

    public void SE_Play_OK()
    {
        mSE.PlayOneShot(mClipOK);
    }
}
