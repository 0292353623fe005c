// Stand-in for Unity's audio: an AudioSource plays its clip silently, for the clip's length in game time.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public partial class AudioSource
    {
        public AudioClip clip;
        float end = -1;

        public bool isPlaying { get { return clip && Time.time < end; } }
        public void Play() { if (clip) end = Time.time + clip.length; }
    }
}
