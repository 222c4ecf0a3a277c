// Stand-in for Unity's UnityEngine.AudioSource and AudioListener: play state and settings; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;

        public void Stop() => isPlaying = false;

        private void OnDisable() => isPlaying = false;
    }

    public sealed class AudioListener : Behaviour { }
}
