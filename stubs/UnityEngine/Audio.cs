// Stand-in for the Unity engine's audio: clips, sources and the listener. Nothing is played; the
// listener's volume and enabled state keep their values.
namespace UnityEngine
{
    public sealed class AudioClip : Object { }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }

        public void Play() { }

        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
