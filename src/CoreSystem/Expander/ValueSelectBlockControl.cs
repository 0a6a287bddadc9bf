/*
 * Highlights one block Image in a set by using value1 as an index. Swap inverts this, so every
 * block except the selected one gets the enabled color. Unlike ValueBlockControl, blocks are never
 * hidden by max1 and the animated count is not used.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueSelectBlockControl")]
    [DisallowMultipleComponent]
    public class ValueSelectBlockControl : ValueControl
    {
        #region フィールド

        [SerializeField]
        bool _swap;

        [SerializeField]
        Image[] _blocks;

        [SerializeField]
        Color _enabledColor = Color.white;

        [SerializeField]
        Color _disabledColor = Color.gray;

        [SerializeField]
        bool _single = true;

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

        public bool single
        {
            get { return _single; }
        }

        public Image[] blocks
        {
            get { return _blocks; }
        }

        #endregion

        public override void drawValue()
        {
            if (_blocks != null)
            {
                for (int i = 0; i < _blocks.Length; i++)
                {
                    if (_blocks[i] != null)
                    {
                        if (_swap)
                        {
                            // With value 2 and four blocks, swap gives blocks 0, 1 and 3 the
                            // enabled color and block 2 the disabled one.
                            _blocks[i].color = i != m_value1 ? _enabledColor : _disabledColor;
                        }
                        else
                        {
                            // Exact comparison, so a fractional or out-of-range value1 leaves
                            // every block with the disabled color.
                            _blocks[i].color = i == m_value1 ? _enabledColor : _disabledColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides all blocks at once and leaves their colors untouched.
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
