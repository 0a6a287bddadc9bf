// Plain stand-in for the TextMesh Pro asset (TMPro), written from the game's callers:
// only TextMeshProUGUI is used, for its text, color (from Graphic), fontSize, maxVisibleCharacters and enabled.
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>UI text component; holds its text and font size (no glyph rendering here).</summary>
    public class TextMeshProUGUI : MaskableGraphic
    {
        string m_text = string.Empty;
        float m_fontSize = 36f;

        public virtual string text
        {
            get { return m_text; }
            set { value = value ?? string.Empty; if (m_text == value) return; m_text = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; SetVerticesDirty(); } }

        /// <summary>How many characters of the text are shown (the typewriter effect).</summary>
        public int maxVisibleCharacters = 99999;
    }
}
