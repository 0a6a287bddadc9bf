/*
 * Slider wrapper on ExpanderBase that switches off click, pointer-enter and pointer-exit handling,
 * leaving the base behaviour otherwise unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Sliderオブジェクトの制御を行う
    /// </summary>
    [AddComponentMenu("Core/Expander/SliderExpander")]
    [RequireComponent(typeof(UnityEngine.UI.Slider))]
    [DisallowMultipleComponent]
    public class SliderExpander : ExpanderBase<Slider>
    {
        public override void ResetControlComponents()
        {
            m_enableClick = false;
            m_enableEnter = false;
            m_enableExit = false;

        }
    }
}
