/*
 * Shows the first value left-aligned in three columns, followed by a coloured arrow and the size
 * of its difference from the second value; for example, 10 and 13 give "10  ↑3" in cyan, and both
 * zero gives empty text.
 */
using UnityEngine;

namespace CoreSystem.Expander
{
    [DisallowMultipleComponent]
    public class ValueSta2Control : ValueControl
    {
        public override void drawValue()
        {
			double value1 = m_value1 - aniCount;
			double value2 = m_value2;

            if (m_TextTarget != null)
            {
		        int var1 = (int)value1;
		        int var2 = (int)value2 - var1;

		        string str = "{0,-3}";
		        if (var2 > 0)               str = "{0,-3} <color=cyan>↑{1}</color>";
		        else if (var2 < 0)          str = "{0,-3} <color=red>↓{1}</color>";
		        else if(var1==0&&var2==0)	str = string.Empty;
		        m_TextTarget.text = string.Format(str, var1, Mathf.Abs(var2));
            }
        }
    }
}
