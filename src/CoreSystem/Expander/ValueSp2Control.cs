/*
 * Draws the first value as a row of segments. Each image is shown only when its index is below the
 * floor of the max. Each bar is full when the value exceeds its index and empty otherwise.
 * m_BarTarget is indexed in the same loop, so it needs at least as many entries as m_ImageTarget.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueSp2Control")]
    [DisallowMultipleComponent]
    public class ValueSp2Control : ValueControl
    {
        [SerializeField]
        protected UnityEngine.UI.Image[] m_ImageTarget;

        [SerializeField]
        protected UnityEngine.UI.Image[] m_BarTarget;

        public override void drawValue()
        {
            double value = m_value1;

            if (m_max1 < value) value = m_max1;
            if (m_min1 > value) value = m_min1;

            int iValue = (int)Mathf.Floor((float)m_value1);
            for (int iCnt = 0; iCnt < m_ImageTarget.Length; ++iCnt)
            {
                if (m_ImageTarget[iCnt] == null)
                    continue;

                bool bShow = iCnt < Mathf.Floor((float)m_max1);
                if (m_value1 > iCnt)
                {
                    m_BarTarget[iCnt].fillAmount = 1;
                }
                else
                {
                    m_BarTarget[iCnt].fillAmount = 0;
                }

                m_ImageTarget[iCnt].gameObject.SetActive(bShow);
            }

            // Example: value 2.5 fills bars 0 and 1 and sets bar 2 to 0.5; a negative value floors
            // below 0 and skips this step.
            if (iValue >= 0 && iValue < m_BarTarget.Length)
                m_BarTarget[iValue].fillAmount = (float)(m_value1 % 1);

        }
    }
}
