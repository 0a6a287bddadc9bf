// Plain stand-in for the Unity engine's API (written from the game's callers):
// asset types (ScriptableObject, TextAsset, textures, sprites, materials, shaders, audio clips).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public ScriptableObject() { }
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>Creates it and sends Awake and OnEnable, as Unity does.</summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
            return so;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }
        public byte[] bytes => m_bytes;
        /// <summary>The bytes as UTF-8 (a byte-order mark is dropped).</summary>
        public string text
        {
            get
            {
                int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
            }
        }
        public override string ToString() => text;
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, ETC_RGB4 = 34, ETC2_RGBA8 = 47, ASTC_4x4 = 48 }

    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get => m_width; set => m_width = value; }
        public virtual int height { get => m_height; set => m_height = value; }
    }

    /// <summary>Pixels kept in memory as Color32. LoadImage reads PNG (8-bit RGB/RGBA decoded; other PNGs and JPEGs: size only);
    /// EncodeToPNG writes a real PNG; EncodeToJPG writes PNG bytes too (no JPEG encoder here).</summary>
    public class Texture2D : Texture
    {
        Color32[] m_pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { format = textureFormat; Alloc(width, height); }

        void Alloc(int w, int h) { m_width = Math.Max(0, w); m_height = Math.Max(0, h); m_pixels = new Color32[m_width * m_height]; }

        void Fill(Color32 c) { for (int i = 0; i < m_pixels.Length; i++) m_pixels[i] = c; }

        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = c; }
        public Color[] GetPixels() => Array.ConvertAll(m_pixels, c => (Color)c);
        /// <summary>
        /// Copies only as many colours as both arrays hold, so a short array leaves the remaining
        /// pixels unchanged; Unity rejects an array smaller than width times height with an error.
        /// </summary>
        public void SetPixels(Color[] colors) { for (int i = 0; i < m_pixels.Length && i < colors.Length; i++) m_pixels[i] = colors[i]; }
        /// <summary>
        /// Does nothing here, since nothing is drawn; in Unity it uploads the changed pixels to the
        /// GPU.
        /// </summary>
        public void Apply() { }
        public void Reinitialize(int width, int height) => Alloc(width, height);
        /// <summary>Reads from the active render target: there is no renderer, so the pixels become black.</summary>
        public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int j = 0; j < (int)source.height; j++) for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.black);
        }

        public bool LoadImage(byte[] data) => LoadImage(data, false);
        /// <summary>
        /// markNonReadable is ignored here, so the pixels stay readable; in Unity it drops the CPU
        /// copy of the pixels, and later pixel reads fail.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            // On failure the texture is left as it was here; Unity replaces it with a small red
            // question-mark image.
            if (data == null || data.Length < 24) return false;
            if (ImageCodec.TryDecodePng(data, out int w, out int h, out var px))
            {
                m_width = w; m_height = h; m_pixels = px ?? new Color32[w * h];
                return true;
            }
            // A JPEG gives only its size here and is filled with flat mid-grey, whereas Unity
            // decodes its pixels.
            if (ImageCodec.TryReadJpegSize(data, out w, out h)) { Alloc(w, h); Fill(new Color32(128, 128, 128, 255)); return true; }
            return false;
        }
        public byte[] EncodeToPNG() => ImageCodec.EncodePng(m_width, m_height, m_pixels);
        public byte[] EncodeToJPG() => EncodeToPNG();
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth) { m_width = width; m_height = height; this.depth = depth; }
    }

    public struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 extents { get; set; }
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get => extents * 2f; set => extents = value * 0.5f; }
    }

    public enum SpriteMeshType { FullRect, Tight }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        /// <summary>
        /// The bounds are always centred on zero here, whatever the pivot; in Unity the centre
        /// moves with the pivot, so a sprite pivoted at its bottom-left corner is centred at half
        /// its size.
        /// </summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f));
        public Sprite() { }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };
    }

    public class Shader : Object
    {
        public Shader() { }
        /// <summary>A shader object with that name (there are no real shaders).</summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    /// <summary>Keeps the properties it is given, so what is set can be read back.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            m_props = new Dictionary<string, object>(source.m_props); m_keywords = new HashSet<string>(source.m_keywords);
        }
        internal override void ResetAfterClone() { base.ResetAfterClone(); }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Vector2 mainTextureOffset { get; set; }

        T Get<T>(string n, T def) => m_props.TryGetValue(n, out var v) && v is T t ? t : def;
        public void SetFloat(string name, float value) => m_props[name] = value;
        public float GetFloat(string name) => Get(name, 0f);
        public void SetColor(string name, Color value) => m_props[name] = value;
        public void SetVector(string name, Vector4 value) => m_props[name] = value;
        public void SetTexture(string name, Texture value) => m_props[name] = value;
    }

    /// <summary>Silent clip: only its length (samples / frequency) matters here.</summary>
    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
    }
}
