// Plain stand-in for the Unity engine's API (written from the game's callers):
// particles, legacy Animation, colliders, Graphics, QualitySettings, SystemInfo. Nothing is simulated or drawn;
// playing states last for their stated duration (by Time.time) so waits on them end.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        float m_startTime = float.NegativeInfinity;
        bool m_playing;
        internal float m_duration = 5f;
        internal bool m_loop;

        public struct MainModule
        {
            readonly ParticleSystem m_ps;
            internal MainModule(ParticleSystem ps) { m_ps = ps; }
            /// <summary>
            /// The setter takes a new duration at any time here; Unity refuses to change the
            /// duration while the system is playing and logs an error instead.
            /// </summary>
            public float duration { get => m_ps.m_duration; set => m_ps.m_duration = value; }
        }
        public MainModule main => new MainModule(this);
        public bool isPlaying => m_playing && (m_loop || Time.time - m_startTime < m_duration);
        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            m_playing = true; m_startTime = Time.time;
            if (withChildren) foreach (var c in GetComponentsInChildren<ParticleSystem>(true)) if (c != this) c.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            m_playing = false;
            if (withChildren) foreach (var c in GetComponentsInChildren<ParticleSystem>(true)) if (c != this) c.Stop(false);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider
    {
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal float m_start = float.NegativeInfinity;
        internal bool m_playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
        public float length => clip != null ? clip.length : 0f;
        public float time { get => m_playing ? (Time.time - m_start) * speed : 0f; set => m_start = Time.time - value / (speed == 0f ? 1f : speed); }
        public WrapMode wrapMode { get; set; }
        internal bool IsPlaying => m_playing && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || (clip != null && clip.wrapMode == WrapMode.Loop) || time < length);
    }

    /// <summary>Legacy animation player: clips are added by name (AddClip); Play runs the clip's length on Time.time.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        public bool isPlaying { get { foreach (var s in m_states.Values) if (s.IsPlaying) return true; return false; } }
        public AnimationState this[string name] => m_states.TryGetValue(name, out var s) ? s : null;
        public void AddClip(AnimationClip clip, string newName) { m_states[newName] = new AnimationState { clip = clip, name = newName }; }
        public bool Play(string animation) => PlayState(animation, null);
        bool PlayState(string name, AnimationClip c)
        {
            if (!m_states.TryGetValue(name, out var s))
            {
                if (c == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
                AddClip(c, name); s = m_states[name];
            }
            foreach (var o in m_states.Values) o.m_playing = false;
            s.m_playing = true; s.m_start = Time.time;
            return true;
        }
        public void Stop() { foreach (var s in m_states.Values) s.m_playing = false; }
        public IEnumerator GetEnumerator() => new List<AnimationState>(m_states.Values).GetEnumerator();
    }

    public static class Graphics
    {
        /// <summary>Nothing is drawn here: Blit does nothing.</summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class QualitySettings
    {
        public static string[] names { get; set; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int s_level = 5;
        public static int GetQualityLevel() => s_level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = Mathf.Clamp(index, 0, names.Length - 1); }
    }

    /// <summary>Describes the machine this runs on (the OS from .NET; no graphics device).</summary>
    public static class SystemInfo
    {
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
        public static string graphicsDeviceName => "Null Device";
        public static int graphicsMemorySize => 0;
    }
}

namespace UnityEngine.Rendering
{
    // Used only as the type of SystemInfo.graphicsDeviceType.
    public enum GraphicsDeviceType { Direct3D11 = 2, Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, Metal = 16, OpenGLCore = 17, Direct3D12 = 18, Vulkan = 21 }
}
