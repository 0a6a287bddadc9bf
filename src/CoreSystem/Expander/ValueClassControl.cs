/*
 * Maps value1 to a class label and color by comparing it against a list of thresholds, and writes
 * both to the main text target. The three lists are matched by index, and a shorter name or color
 * list leaves the default at indices it lacks.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueClassControl")]
    [DisallowMultipleComponent]
    public class ValueClassControl : ValueControl
    {
        [SerializeField]
        List<string> m_ClassName;

        [SerializeField]
        List<int> m_ClassNum;

        [SerializeField]
        List<Color> m_ClassColor;

        #region action
        public override void drawValue()
        {

            double count = m_value1;

            // A max of 0 turns the upper clamp off; the lower bound always applies.
            if (m_max1 < count && m_max1 != 0) count = m_max1;
            if (m_min1 > count) count = m_min1;

            double count2 = m_value2;

            if (m_max2 < count2 && m_max2 != 0) count2 = m_max2;
            if (m_min2 > count2) count2 = m_min2;

            if (m_TextTarget != null)
            {
                Color color = Color.white;
                string str = string.Empty;
                // The loop never stops early, so the last index whose threshold exceeds count
                // wins. With thresholds 10, 50, 100 and count 30 it selects index 2. If no
                // threshold exceeds count, the text is empty and the color white.
                for (int i = 0; i < m_ClassNum.Count; i++)
                {
                    if (count < m_ClassNum[i])
                    {
                        if (i < m_ClassName.Count)
                        {
                            str = m_ClassName[i];
                        }
                        if (i < m_ClassColor.Count)
                        {
                            color = m_ClassColor[i];
                        }
                    }
                }
                m_TextTarget.text = str;
                m_TextTarget.color = color;
            }
        }
        #endregion
    }
}
