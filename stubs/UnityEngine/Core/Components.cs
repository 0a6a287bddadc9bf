// Plain stand-in for the Unity engine's API (written from the game's callers):
// built-in components (Camera, Canvas, CanvasGroup, Renderer, SpriteRenderer, AudioSource). Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;

        float HalfHeightAt(float dist) => orthographic ? orthographicSize : dist * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = HalfHeightAt(local.z);
            if (hh == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / (hh * aspect) * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
    }

    public sealed class Canvas : Behaviour
    {
    }

    /// <summary>Alpha and interaction switches for a UI subtree (nothing is drawn; callers read them back).</summary>
    public sealed class CanvasGroup : Behaviour
    {
        float m_alpha = 1f;
        public float alpha { get => m_alpha; set => m_alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        /// <summary>Unity hands each renderer its own copy of the shared material on first access.</summary>
        public Material material
        {
            get
            {
                if (m_materials.Length == 0) m_materials = new[] { new Material(Shader.Find("Sprites/Default")) };
                else if (!m_ownsMaterial && m_materials[0] != null) m_materials[0] = new Material(m_materials[0]);
                m_ownsMaterial = true;
                return m_materials[0];
            }
            set { sharedMaterial = value; m_ownsMaterial = true; }
        }
        bool m_ownsMaterial;
        public Material sharedMaterial
        {
            get => m_materials.Length > 0 ? m_materials[0] : null;
            set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; m_ownsMaterial = false; }
        }
        internal override void ResetAfterClone() { base.ResetAfterClone(); m_materials = (Material[])m_materials.Clone(); m_ownsMaterial = false; }
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public class SpriteRenderer : Renderer
    {
        Sprite m_sprite;
        Vector2 m_size;
        public Sprite sprite { get => m_sprite; set { m_sprite = value; if (value != null && drawMode == SpriteDrawMode.Simple) m_size = value.bounds.size; } }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get => m_size; set => m_size = value; }
    }

    /// <summary>Plays nothing; keeps its settings and reports isPlaying for the clip's length (by Time.unscaledTime), or while looping.</summary>
    public sealed class AudioSource : Behaviour
    {
        bool m_playing, m_paused;
        float m_startTime, m_pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        /// <summary>
        /// The value is only stored here: nothing starts the clip when the object wakes, whereas
        /// Unity plays the clip at that point when this is true.
        /// </summary>
        public bool playOnAwake { get; set; } = true;

        float Elapsed => (m_paused ? m_pausedAt : Time.unscaledTime) - m_startTime;
        float ClipSeconds => clip == null ? 0f : clip.length / Math.Max(0.01f, Math.Abs(pitch));
        public bool isPlaying => m_playing && !m_paused && clip != null && (loop || Elapsed < ClipSeconds);

        public void Play() { m_playing = true; m_paused = false; m_startTime = Time.unscaledTime; }
        public void PlayDelayed(float delay) { Play(); m_startTime += delay; }
        public void Stop() { m_playing = false; m_paused = false; }
    }

    /// <summary>A light's settings (nothing is lit).</summary>
    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
    }
}
