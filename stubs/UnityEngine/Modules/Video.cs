// Plain stand-in for Unity's UnityEngine.Video (VideoPlayer, VideoClip), written from the game's callers.
// No frames are decoded: a playing VideoPlayer advances its time by the frame's unscaled delta, and at
// the clip's length it raises loopPointReached (then wraps if looping, else stops).
using System;
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }
    public enum VideoTimeReference { Freerun = 0, InternalTime = 1, ExternalTime = 2 }

    public sealed class VideoClip : Object
    {
        public VideoClip() { }
        /// <summary>For asset loaders: a clip of the given length in seconds.</summary>
        public VideoClip(string name, double length, double frameRate = 30.0, uint width = 0, uint height = 0)
        {
            this.name = name;
            this.length = length;
            this.frameRate = frameRate;
            this.width = width;
            this.height = height;
        }
        public string originalPath { get; internal set; } = "";
        public double length { get; internal set; }
        public double frameRate { get; internal set; } = 30.0;
        public ulong frameCount { get { return (ulong)Math.Round(length * frameRate); } }
        public uint width { get; internal set; }
        public uint height { get; internal set; }
        public ushort audioTrackCount { get { return 1; } }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
        public delegate void TimeEventHandler(VideoPlayer source, double seconds);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event EventHandler frameDropped;
        public event ErrorEventHandler errorReceived;
        public event EventHandler seekCompleted;
        public event TimeEventHandler clockResyncOccurred;
        public event FrameReadyEventHandler frameReady;

        static readonly List<VideoPlayer> s_Active = new List<VideoPlayer>();

        VideoClip m_Clip;
        string m_Url = "";
        double m_Time;
        bool m_Playing, m_Paused, m_Prepared, m_PendingPrepared, m_PendingStarted;
        readonly Dictionary<ushort, AudioSource> m_AudioTargets = new Dictionary<ushort, AudioSource>();
        readonly Dictionary<ushort, float> m_DirectVolume = new Dictionary<ushort, float>();
        readonly Dictionary<ushort, bool> m_DirectMute = new Dictionary<ushort, bool>();

        public VideoSource source { get; set; } = VideoSource.VideoClip;
        public VideoClip clip { get { return m_Clip; } set { if (m_Clip == value) return; Stop(); m_Clip = value; } }
        public string url { get { return m_Url; } set { if (m_Url == value) return; Stop(); m_Url = value ?? ""; } }
        public bool playOnAwake { get; set; } = true;
        public bool waitForFirstFrame { get; set; } = true;
        public bool isLooping { get; set; }
        public bool skipOnDrop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public bool sendFrameReadyEvents { get; set; }
        public VideoTimeReference timeReference { get; set; }
        public double externalReferenceTime { get; set; }
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.CameraFarPlane;
        public RenderTexture targetTexture { get; set; }
        public Camera targetCamera { get; set; }
        public float targetCameraAlpha { get; set; } = 1f;
        public Renderer targetMaterialRenderer { get; set; }
        public string targetMaterialProperty { get; set; } = "_MainTex";
        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitHorizontally;
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.AudioSource;
        public ushort controlledAudioTrackCount { get; set; } = 1;
        public Texture texture { get { return targetTexture; } }

        public bool isPrepared { get { return m_Prepared; } }
        public bool isPlaying { get { return m_Playing; } }
        public bool isPaused { get { return m_Paused; } }
        public bool canSetTime { get { return true; } }
        public bool canSetPlaybackSpeed { get { return true; } }
        public bool canStep { get { return true; } }

        /// <summary>Length in seconds: the clip's, or 0 for a URL (nothing is decoded to know it).</summary>
        public double length { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.length : 0.0; } }
        public double frameRate { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.frameRate : 0.0; } }
        public ulong frameCount { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.frameCount : 0UL; } }
        public uint width { get { return m_Clip != null ? m_Clip.width : 0; } }
        public uint height { get { return m_Clip != null ? m_Clip.height : 0; } }

        public double time
        {
            get { return m_Time; }
            set { m_Time = Math.Max(0.0, Math.Min(value, length > 0 ? length : value)); seekCompleted?.Invoke(this); }
        }
        public long frame
        {
            get { return (long)Math.Floor(m_Time * frameRate); }
            set { time = frameRate > 0 ? value / frameRate : 0.0; }
        }

        bool HasContent { get { return source == VideoSource.VideoClip ? m_Clip != null : !string.IsNullOrEmpty(m_Url); } }

        public void Prepare()
        {
            if (m_Prepared || !HasContent) return;
            m_PendingPrepared = true;
            Track();
        }

        public void Play()
        {
            if (!HasContent) return;
            if (!m_Prepared) m_PendingPrepared = true;
            if (!m_Playing) m_PendingStarted = !m_Paused;
            m_Playing = true;
            m_Paused = false;
            Track();
        }

        public void Pause()
        {
            if (!HasContent) return;
            if (!m_Prepared) m_PendingPrepared = true;
            m_Playing = false;
            m_Paused = true;
            Track();
        }

        public void Stop()
        {
            m_Playing = m_Paused = m_Prepared = m_PendingPrepared = m_PendingStarted = false;
            m_Time = 0.0;
            s_Active.Remove(this);
        }

        public void StepForward() { if (frameRate > 0) time = m_Time + 1.0 / frameRate; }

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { m_AudioTargets[trackIndex] = source; }
        public AudioSource GetTargetAudioSource(ushort trackIndex) { m_AudioTargets.TryGetValue(trackIndex, out var s); return s; }
        public void SetDirectAudioVolume(ushort trackIndex, float volume) { m_DirectVolume[trackIndex] = Mathf.Clamp01(volume); }
        public float GetDirectAudioVolume(ushort trackIndex) { return m_DirectVolume.TryGetValue(trackIndex, out var v) ? v : 1f; }
        public void SetDirectAudioMute(ushort trackIndex, bool mute) { m_DirectMute[trackIndex] = mute; }
        public bool GetDirectAudioMute(ushort trackIndex) { return m_DirectMute.TryGetValue(trackIndex, out var m) && m; }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public bool IsAudioTrackEnabled(ushort trackIndex) { return true; }

        void Track()
        {
            if (!s_Active.Contains(this)) s_Active.Add(this);
            SceneManagement.SceneManager.EnsureRunner();
        }

        // Called once per frame by the modules runner.
        internal static void TickAll(float dt)
        {
            foreach (var vp in s_Active.ToArray())
            {
                if (vp == null) { s_Active.Remove(vp); continue; }
                if (!vp.isActiveAndEnabled) continue;   // a disabled player does not advance
                vp.Tick(dt);
            }
        }

        void Tick(float dt)
        {
            if (m_PendingPrepared) { m_PendingPrepared = false; m_Prepared = true; prepareCompleted?.Invoke(this); }
            if (!m_Playing) { if (!m_Paused) s_Active.Remove(this); return; }
            if (m_PendingStarted) { m_PendingStarted = false; started?.Invoke(this); return; }
            m_Time += dt * playbackSpeed;
            if (m_Time >= length)
            {
                loopPointReached?.Invoke(this);
                if (!m_Playing) return;            // a handler stopped or paused it
                if (isLooping && length > 0) m_Time %= length;
                else { m_Time = length; m_Playing = false; s_Active.Remove(this); }
            }
        }
    }
}
