/*
 * Shows the max and the clamped first value as two fill images, each floored and divided by
 * m_SpMax.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [DisallowMultipleComponent]
    public class ValueSpControl : ValueControl
    {
        [SerializeField]
        protected UnityEngine.UI.Image m_ImageTarget1;

        [SerializeField]
        protected UnityEngine.UI.Image m_ImageTarget2;

        /// <summary>
        /// Divisor for both fills: the number of whole units a full image stands for.
        /// </summary>
        [SerializeField]
        protected int m_SpMax;

        public override void drawValue()
        {
            double value = m_value1;

            if (m_max1 < value) value = m_max1;
            if (m_min1 > value) value = m_min1;

            if (m_ImageTarget1 != null)
            {
                // Example: m_SpMax 10, max 6 and value 3.7 give fills 0.6 and 0.3.
                m_ImageTarget1.fillAmount = (float)(Math.Floor(m_max1) / m_SpMax);
            }
            if (m_ImageTarget2 != null)
            {
                m_ImageTarget2.fillAmount = (float)(Math.Floor(value) / m_SpMax);
            }
        }
    }
}
