/*
 * Shows a value as a row of block Images. Blocks at or beyond max1 are hidden, and the rest are
 * colored enabled or disabled from value1. With swap set, only the block whose index equals value1
 * is lit.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBlockControl")]
    [DisallowMultipleComponent]
    public class ValueBlockControl : ValueControl
    {

        #region フィールド

        [SerializeField]
        bool _swap;

        [SerializeField]
        Image[] _blocks;

        [SerializeField]
        Color _enabledColor = Color.white;

        [SerializeField]
        Color _disabledColor = Color.black;

        #endregion

        #region プロパティ

        public Color enabledColor
        {
            get { return _enabledColor; }
        }

        public Color disabledColor
        {
            get { return _disabledColor; }
        }

        public bool swap
        {
            get { return _swap; }
        }

        public Image[] blocks
        {
            get { return _blocks; }
        }

        #endregion

        public override void drawValue()
        {
            double count = GetClamp(m_value1 - aniCount, m_min1, m_max1);

            for (int i = 0; i < _blocks.Length; i++)
            {
                if (_blocks[i] != null)
                {
                    // Block i stays visible only while i < max1, so max 5 shows blocks 0 to 4 of a
                    // longer array.
                    _blocks[i].gameObject.SetActive(i < m_max1);
                    if (_swap)
                    {
                        // Exact comparison, so a fractional value1 lights no block.
                        _blocks[i].color = i == m_value1 ? _enabledColor : _disabledColor;
                    }
                    else
                    {
                        // Uses the raw value1, not the animated count. Value 3 lights blocks 0, 1
                        // and 2, and 2.5 lights the same three.
                        _blocks[i].color = i < m_value1 ? _enabledColor : _disabledColor;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles every block's GameObject whatever max1 is; the next drawValue applies the max1
        /// visibility again.
        /// </summary>
        public void SetActive(bool b)
        {
            for (int i = 0; i < _blocks.Length; i++)
            {
                blocks[i].gameObject.SetActive(b);
            }
        }
    }
}
