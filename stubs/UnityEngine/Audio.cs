// Stand-in for the Unity engine's audio: sources, clips and the listener keep state only; nothing
// is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        private bool paused;

        /// <summary>
        /// Here isPlaying stays true until Stop or Pause. In Unity it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale) => isPlaying = true;

        public void Stop() => isPlaying = paused = false;

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
