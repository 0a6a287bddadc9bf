// Plain stand-in for Unity's UnityEngine.Video (VideoPlayer, VideoClip), written from the game's callers.
// No frames are decoded: a playing VideoPlayer advances its time by the frame's unscaled delta, and at
// the clip's length it raises loopPointReached (then wraps if looping, else stops).
using System;
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }

    public sealed class VideoClip : Object
    {
        public VideoClip() { }
        public double length { get; internal set; }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event EventHandler seekCompleted;

        static readonly List<VideoPlayer> s_Active = new List<VideoPlayer>();

        VideoClip m_Clip;
        string m_Url = "";
        double m_Time;
        bool m_Playing, m_Paused, m_Prepared, m_PendingPrepared, m_PendingStarted;

        public VideoSource source { get; set; } = VideoSource.VideoClip;
        public VideoClip clip { get { return m_Clip; } set { if (m_Clip == value) return; Stop(); m_Clip = value; } }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;

        /// <summary>Length in seconds: the clip's, or 0 for a URL (nothing is decoded to know it).</summary>
        public double length { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.length : 0.0; } }

        public double time
        {
            get { return m_Time; }
            set { m_Time = Math.Max(0.0, Math.Min(value, length > 0 ? length : value)); seekCompleted?.Invoke(this); }
        }

        bool HasContent { get { return source == VideoSource.VideoClip ? m_Clip != null : !string.IsNullOrEmpty(m_Url); } }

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
