// Stand-in for Unity's audio (Unity is not available here; there is no sound): an AudioSource holds
// its clip, volume, mute, loop and whether it plays; each sound started is reported to the start.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float volumeValue = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        bool playing, paused;

        /// <summary>The clip of the last one-shot sound, for tests. Not a Unity API.</summary>
        public AudioClip lastOneShot { get; private set; }

        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = Mathf.Clamp01(value); }
        }

        public bool isPlaying { get { return playing && !paused; } }

        static string ClipName(AudioClip c) { return c == null ? "no clip" : c.name ?? "clip"; }

        void Awake()
        {
            if (playOnAwake && clip != null) Play();
        }

        public void Play()
        {
            playing = true;
            paused = false;
            if (!mute) Engine.Report("sound: " + name + " plays " + ClipName(clip) + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
            if (!mute) Engine.Report("sound: " + name + " plays " + ClipName(clip));
        }

        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
    }
}
