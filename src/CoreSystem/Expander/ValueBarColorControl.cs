/*
 * Draws a ValueControl value as a filled Image that switches color when full, and a background
 * Image that switches color when the fill is low. It can also write "value/max" text. Drawing uses
 * the value minus the running count-up offset, so animated changes show on the bar.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBarColorControl")]
    [DisallowMultipleComponent]
    public class ValueBarColorControl : ValueControl
    {

        #region フィールド

        [SerializeField]
        protected Image _ImageTarget;

        [SerializeField]
        protected Image _ImageBackTarget;

        [SerializeField]
        protected Color _colorMax = new Color(0, 0.6f, 1, 1);

        [SerializeField]
        protected Color _colorNow = new Color(0, 1, 0.5f, 1);

        /// <summary>
        /// Not serialized, so it stays 0.25 unless a subclass changes it. It is compared against
        /// the fill fraction, not against the raw value.
        /// </summary>
        protected float _backMin = 0.25f;

        [SerializeField]
        protected Color _colorBack = new Color(0.25f, 0.25f, 0.25f, 1);

        [SerializeField]
        protected Color _colorBackMin = new Color(1, 0, 0, 1);
        #endregion

        #region プロパティ

        public Image ImageTarget
        {
            get { return _ImageTarget; }
        }

        public Image ImageBackTarget
        {
            get { return _ImageBackTarget; }
        }

        public Color colorMax
        {
            get { return _colorMax; }
        }

        public Color colorNow
        {
            get { return _colorNow; }
        }

        public float backMin
        {
            get { return _backMin; }
        }

        public Color colorBack
        {
            get { return _colorBack; }
        }

        public Color colorBackMin
        {
            get { return _colorBackMin; }
        }

        #endregion

        #region action
        public override void drawValue()
        {
            // Subtracting aniCount gives the count-up value currently on screen, and the clamp
            // keeps it inside min1..max1.
            double count = GetClamp(m_value1 - aniCount, m_min1, m_max1);

            if (m_TextTarget != null)
            {
                m_TextTarget.text = GetString(m_fix, GetInt(count), GetInt(m_max1), 0, 0);
            }


            // Fill fraction: count 20 with max 100 gives 0.2, which is below the 0.25 threshold
            // and selects colorBackMin for the background.
            float value = (float)(count / m_max1);

            if (_ImageTarget != null)
            {
                _ImageTarget.fillAmount = value;
                // The full color needs exact equality with max1. Because count is already clamped,
                // any value above max also gets it.
                _ImageTarget.color = count == m_max1 ? _colorMax : _colorNow;
            }

            if (_ImageBackTarget != null)
            {
                _ImageBackTarget.color = value < _backMin ? _colorBackMin : _colorBack;
            }
        }
        #endregion
    }
}
