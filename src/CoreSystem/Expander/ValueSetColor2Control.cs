/*
 * Renders a pair of clamped values as text through a format string, colouring the marked part by
 * which configured range the first value falls in. drawValue clamps the values, converts them to
 * ints, picks the colour of the first matching zone, turns the <c> and </c> markers in m_fix into
 * rich-text colour tags, and passes the result to GetStringP.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueSetColor2Control")]
    [DisallowMultipleComponent]
    public class ValueSetColor2Control : ValueSetControl
    {
        /// <summary>
        /// One inclusive range, with x as the lower and y as the upper bound, paired with the
        /// colour used when the first value lies inside it.
        /// </summary>
        [Serializable]
        class Zones
        {
            public Vector2 zone = Vector2.zero;
            public Color color = Color.white;
        }

        [SerializeField]
        List<Zones> _zonelist = new List<Zones>();

        public override void drawValue()
        {
            double var1 = GetClamp(m_value1 - aniCount, m_min1, m_max1);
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
                int max2_int = GetInt(max2);

                if (plusOne)
                {
                    var1_int++;
                    max1_int++;
                    var2_int++;
                    max2_int++;
                }

                string strColor = String.Empty;
                // Zones are tested in list order against the clamped double, not the int, and the
                // first match wins; with zone (0,10) white and var1 5 the tag becomes
                // <color=#FFFFFFFF>.
                for (int i = 0; i < _zonelist.Count; ++i)
                {
                    var zone = _zonelist[i];
                    if (var1 >= zone.zone.x && var1 <= zone.zone.y)
                    {
                        strColor = ColorUtility.ToHtmlStringRGBA(zone.color);
                        break;
                    }
                }

                string str = m_fix;
                if (!String.IsNullOrEmpty(m_fix))
                {
                    // With no matching zone the markers are stripped, so no colour tag remains.
                    if (String.IsNullOrEmpty(strColor))
                        str = m_fix.Replace("<c>", String.Empty).Replace("</c>", String.Empty);
                    else
                    {
                        str = m_fix.Replace("<c>", "<color=#" + strColor + ">").Replace("</c>", "</color>");
                    }
                }

                m_TextTarget.text = GetStringP(str, var1_int, max1_int, var2_int, max2_int, m_mode);

            }
        }
    }
}
