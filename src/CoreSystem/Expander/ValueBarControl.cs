/*
 * Shows a ValueControl value as an Image fill that is a fraction of max1, with optional text built
 * from m_fix.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBarControl")]
    [DisallowMultipleComponent]
    public class ValueBarControl : ValueControl
    {
        #region フィールド

        [SerializeField]
        protected Image m_ImageTarget;

        #endregion

        #region プロパティ

        public Image ImageTarget
        {
            get { return m_ImageTarget; }
        }

        #endregion

        #region action
        public override void drawValue()
        {
            // The drawn count trails value1 by aniCount while a count-up runs and is clamped to
            // min1..max1.
            double count = GetClamp(m_value1 - aniCount, m_min1, m_max1);

            if (m_TextTarget != null)
            {
                m_TextTarget.text = GetString(m_fix, GetInt(count), GetInt(m_max1), 0, 0);
            }


            if (m_ImageTarget != null)
            {
                // Count 37.6 with max 100 fills 0.376, while the floored text for "{0}" reads 37.
                m_ImageTarget.fillAmount = (float)(count / m_max1);
            }
        }
        #endregion
    }
}
