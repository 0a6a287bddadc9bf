// Plain stand-in for Unity's UnityEngine.UI (uGUI) graphics: Graphic, MaskableGraphic, Image, RawImage, Text.
// Written from the game's callers. Values are kept in real fields; nothing is drawn.
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultUI;
        // Shared material used when none is set, like Unity's "UI/Default".
        public static Material defaultGraphicMaterial
        {
            get { if (s_DefaultUI == null) { s_DefaultUI = new Material(Shader.Find("UI/Default")); s_DefaultUI.name = "Default UI Material"; } return s_DefaultUI; }
        }

        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
        }
        /// <summary>
        /// This stub returns null. Unity's Graphic returns its shared white texture here.
        /// </summary>
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform ?? GetComponent<RectTransform>(); } }

        // Rendering bookkeeping only: there is no mesh or canvas rebuild here.
        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1.0f;

        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get { return activeSprite; } set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public override Texture mainTexture { get { return activeSprite != null ? activeSprite.texture : null; } }

        // Size the RectTransform to the sprite's pixel size, as Unity does.
        public override void SetNativeSize()
        {
            var s = activeSprite;
            var rt = rectTransform;
            if (s == null || rt == null) return;
            rt.anchorMax = rt.anchorMin;
            // This uses the sprite rect's raw pixel size. Unity divides that size by the image's
            // pixelsPerUnit (the sprite's pixels per unit over the canvas reference pixels per
            // unit). Results therefore match Unity only when that ratio is 1.
            rt.sizeDelta = new Vector2(s.rect.width, s.rect.height);
            SetAllDirty();
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetMaterialDirty(); } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture { get { return m_Texture; } }

        public override void SetNativeSize()
        {
            var tex = mainTexture;
            var rt = rectTransform;
            if (tex == null || rt == null) return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(Mathf.RoundToInt(tex.width * uvRect.width), Mathf.RoundToInt(tex.height * uvRect.height));
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] float m_LineSpacing = 1f;
        [SerializeField] bool m_RichText = true;

        public virtual string text { get { return m_Text; } set { value = value ?? string.Empty; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetVerticesDirty(); } }

        // No font rasterizer here: size is estimated from the characters, half an em for
        // half-width characters and a full em for others, one fontSize*lineSpacing per line.
        public virtual float preferredWidth
        {
            get
            {
                float best = 0f;
                foreach (var line in VisibleText().Split('\n'))
                {
                    float w = 0f;
                    foreach (char c in line) w += (c < 0x2E80 || (c >= 0xFF61 && c <= 0xFFDC)) ? 0.5f : 1f;
                    if (w > best) best = w;
                }
                return best * m_FontSize;
            }
        }
        public virtual float preferredHeight
        {
            get { var t = VisibleText(); return t.Length == 0 ? 0f : t.Split('\n').Length * m_FontSize * m_LineSpacing; }
        }

        string VisibleText()
        {
            var s = m_Text ?? string.Empty;
            if (!m_RichText || s.IndexOf('<') < 0) return s;
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '<')
                {
                    int close = s.IndexOf('>', i);
                    if (close > i && IsTag(s.Substring(i + 1, close - i - 1))) { i = close; continue; }
                }
                sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static bool IsTag(string inner)
        {
            var t = inner.TrimStart('/').ToLowerInvariant();
            return t == "b" || t == "i" || t.StartsWith("size") || t.StartsWith("color") || t.StartsWith("material") || t.StartsWith("quad");
        }

        public override string ToString() { return m_Text; }
    }
}
