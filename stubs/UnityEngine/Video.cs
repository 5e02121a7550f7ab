// Stand-in for Unity's video player (UnityEngine.Video): a clip has a length and a frame rate;
// playing advances the time each frame until the clip ends. No picture is decoded. Not Unity's code.
namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public enum VideoAudioOutputMode { None, AudioSource, Direct, APIOnly }

    public class VideoClip : Object
    {
        public double length;
        public double frameRate = 30;
    }

    public class VideoPlayer : Behaviour
    {
        bool prepareRequested;

        public bool playOnAwake = true;
        public VideoSource source;
        public VideoClip clip;
        public VideoAudioOutputMode audioOutputMode;
        public float playbackSpeed = 1f;
        public double time;

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        /// <summary>Exists once the clip is prepared: the frame the player draws into.</summary>
        public Texture texture { get; private set; }

        public long frame
        {
            get => clip == null ? 0 : (long)(time * clip.frameRate);
            set => time = clip == null ? 0 : value / clip.frameRate;
        }

        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

        /// <summary>Preparation finishes on the next frame.</summary>
        public void Prepare() => prepareRequested = true;

        public void Play()
        {
            if (clip == null) return;
            Prepared();
            if (time >= clip.length) time = 0;
            isPlaying = true;
        }

        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        void Prepared()
        {
            prepareRequested = false;
            isPrepared = clip != null;
            if (isPrepared && texture == null) texture = new Texture2D(1, 1) { name = clip.name };
        }

        internal override void Tick()
        {
            if (prepareRequested) Prepared();
            if (!isPlaying || !enabled) return;
            time += Time.deltaTime * playbackSpeed;
            if (time >= clip.length)
            {
                time = clip.length;
                isPlaying = false;
            }
        }
    }
}
