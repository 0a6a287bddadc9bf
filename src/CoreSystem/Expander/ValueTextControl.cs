/*
 * Writes m_text to the target, optionally turning semicolons into line breaks or removing them,
 * and inserts it into m_fix when that contains {0}.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueTextControl")]
    [DisallowMultipleComponent]
    public class ValueTextControl : ValueControl
    {
        [SerializeField] protected bool m_split;//セミコロンを改行に
        [SerializeField] protected bool _Replace;//セミコロンを空白に

        public override void drawValue()
        {
            string strmyText = m_text;
            if (m_split)
            {
                //分割する前に後尾のセミコロンを削る
                strmyText = strmyText.EndsWith(";") ? strmyText.TrimEnd(';') : strmyText;
                // Trailing semicolons are all trimmed first, so no empty last line appears:
                // "a;b;;" becomes a and b on two lines.
                strmyText = strmyText.Replace(";", Environment.NewLine);
            }
            if(_Replace)
            {
                // When run after the split, no semicolons remain, so this only trims surrounding
                // whitespace, including leading or trailing line breaks.
                strmyText = strmyText.Replace(";","");//全部のコロンを削って
                strmyText = strmyText.TrimEnd();//後方空白削る
                strmyText = strmyText.TrimStart();//先方空白削る
            }
            if (m_TextTarget != null)
            {
                if (!string.IsNullOrEmpty(m_fix) && m_fix.IndexOf("{0}") != -1)
                {
                    m_TextTarget.text = string.Format(m_fix, strmyText);
                }
                else
                {
                    m_TextTarget.text = strmyText;
                }
            }
        }
    }
}
