/*
 * Clamps the two values and turns them into ints, shifted up by one when plusOne is set. It writes
 * the text through GetStringP, which receives both these display ints and the raw unclamped values
 * with their limits. It then raises _OnDrawEvent with itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
    [System.Serializable]
    public class ValueSetControlEvent : UnityEvent<ValueSetControl> { }

    [AddComponentMenu("Core/Value/valueSetControl")]
    [DisallowMultipleComponent]
    public class ValueSetControl : ValueControl
    {
        /// <summary>
        /// Inspector-assigned callbacks invoked at the end of this class's drawValue; the
        /// subclasses shown override drawValue without calling base, so they do not raise it.
        /// </summary>
        [SerializeField]
        private ValueSetControlEvent _OnDrawEvent;

        public override void drawValue()
        {
            double var1 = GetClamp(m_value1 - aniCount, m_min1, m_max1);
            double var2 = GetClamp(m_value2, m_min2, m_max2);

            //0の場合は非表示(デバッグ用なので将来的になくなる)
            bool bZero = (m_zeroNone && var1 == 0 && var2 == 0) ? true : false;

            if (m_TextTarget != null)
            {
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

                m_TextTarget.text = GetStringP(m_fix, var1_int, max1_int, var2_int, max2_int, GetInt(m_value1), GetInt(m_min1), GetInt(m_max1), GetInt(m_value2), GetInt(m_min2), GetInt(m_max2), m_mode);
            }

            // The event fires even when m_TextTarget is unset.
            if (_OnDrawEvent != null)
            {
                _OnDrawEvent.Invoke(this);
            }

        }
    }
}
