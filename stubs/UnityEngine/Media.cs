// Stand-in for the Unity engine's sound and drawing types (UnityEngine). Sound and drawing are
// devices: an AudioSource prints what it plays, a LineRenderer keeps its points.
namespace UnityEngine
{
    // A blank placeholder clip: only its name.
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() { Debug.Log("sound: " + gameObject.name + " plays " + (clip == null ? "nothing" : clip.name) + " at volume " + volume.ToString("0.##")); }

        public void PlayOneShot(AudioClip sound) { Debug.Log("sound: " + (sound == null ? "nothing" : sound.name) + " at volume " + volume.ToString("0.##")); }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        public Material material;
        // One material here: the engine's copy on first read of material is not modelled.
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    // A blank placeholder image: only its name.
    public class Sprite : Object
    {
    }
}
