/*
 * Formats both clamped values through m_fix as sign, value, sign and absolute value, optionally
 * prefixed by an arrow for the second value's sign.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [DisallowMultipleComponent]
    public class ValueStaControl : ValueControl
    {
        [SerializeField]
        private bool m_upd;//アップダウンを表現

        public override void drawValue()
        {
            //0は特殊条件なので除外する
            double value1 = m_value1 - aniCount;
            // A max of 0 means no upper limit, so only the min applies; for example, max 0 and
            // value 50 keeps 50.
            if (m_max1 < value1 && m_max1 != 0)
                value1 = m_max1;
            if (m_min1 > value1)
                value1 = m_min1;

            double value2 = m_value2;

            if (m_max2 < value2 && m_max2 != 0)
                value2 = m_max2;
            if (m_min2 > value2)
                value2 = m_min2;

			string sign1 = "+";
			if (value1 < 0) sign1 = "-";

			string sign2 = "+";
			if (value2 < 0) sign2 = "-";

            value2 = Mathf.Abs((int)value2);

            if (m_TextTarget != null)
            {
                string str = string.Empty;
				//maxはいらない
				str = string.Format(m_fix, sign1, (int)value1, sign2, (int)value2);

				string str2 = string.Empty;
				// The arrow follows the raw m_value2, not the clamped one, so with min 0 and
				// m_value2 -3 it points down while 0 is shown.
				if (m_upd)
				{
					//色付きの矢印を表示
					if (m_value2 > 0)        str2 = "<color=cyan>↑</color>";
					else if (m_value2 < 0)   str2 = "<color=red>↓</color>";
				}
				m_TextTarget.text = str2 + str;
            }
        }
    }
}
