/*
 * Renders a pair of clamped values as text, colouring the marked part of the format string by the
 * sign of the first value. drawValue clamps and converts the values, picks a colour, replaces the
 * <c> and </c> markers in m_fix with rich-text colour tags and passes the result to GetStringP.
 */
using UnityEngine;
using System;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueSetColorControl")]
    [DisallowMultipleComponent]
    public class ValueSetColorControl : ValueSetControl
    {
        /// <summary>
        /// Colours chosen by the sign of the clamped first value: plus when above 0, minus when
        /// below, zero at exactly 0.
        /// </summary>
        [SerializeField]
        protected Color _colorPlus = Color.blue;
        [SerializeField]
        protected Color _colorZero = Color.white;
        [SerializeField]
        protected Color _colorMinus = Color.red;

        public override void drawValue()
        {
            double var1 = GetClamp(m_value1-aniCount, m_min1, m_max1);
            double var2 = GetClamp(m_value2, m_min2, m_max2);

            //0の場合は非表示(デバッグ用なので将来的になくなる)
            bool bZero = (m_zeroNone && var1 == 0 && var2 == 0) ? true : false;

            if (m_TextTarget != null)
            {
                m_TextTarget.text = String.Empty;

                //0の場合は設定?
                if (m_targetImage != null) m_targetImage.enabled = !bZero;

                int var1_int = GetInt(var1);
                int max1_int = GetInt(max1);
                int var2_int = GetInt(var2);
                int max2_int = GetInt(m_max2);

                if (plusOne)
                {
                    var1_int++;
                    max1_int++;
                    var2_int++;
                    max2_int++;
                }

                // The zero colour is the default, so the markers are always replaced by a colour
                // tag; for example var1 -2 with the default minus colour gives <color=#FF0000FF>.
                string htmlcolor = ColorUtility.ToHtmlStringRGBA(_colorZero);
                if (var1 > 0)
                {
                    htmlcolor = ColorUtility.ToHtmlStringRGBA(_colorPlus);
                }
                else if (var1 < 0)
                {
                    htmlcolor = ColorUtility.ToHtmlStringRGBA(_colorMinus);
                }
                
                string str = m_fix;
                if (!String.IsNullOrEmpty(m_fix))
                {
                    str = m_fix.Replace("<c>", "<color=#" + htmlcolor + ">");
                    str = str.Replace("</c>", "</color>");
                }

                m_TextTarget.text = GetStringP(str, var1_int, max1_int, var2_int, max2_int, m_mode);

            }
        }
    }
}
