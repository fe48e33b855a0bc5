// Stand-in for UnityEngine.AudioSource (Unity engine): keeps its settings and play state; makes no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;
        private float end;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        /// <summary>From Play on; a non-looping source stops once its clip's length has passed (unscaled time).</summary>
        public bool isPlaying => playing && (loop || Time.unscaledTime <= end);

        public void Play()
        {
            playing = true;
            end = Time.unscaledTime + (clip == null ? 0f : clip.length);
        }
    }
}
