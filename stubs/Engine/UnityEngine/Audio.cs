// Stand-in for Unity's UnityEngine.AudioSource and AudioListener: settings only; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public void Play() { }

        public void Pause() { }

        public void Stop() { }
    }

    public sealed class AudioListener : Behaviour { }
}
