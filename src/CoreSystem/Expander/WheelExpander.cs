/*
 * Turns mouse-wheel movement into two inspector events while isWheelEnable is set. A vertical
 * scroll delta below −0.1 invokes m_OnWheelUp and one above 0.1 invokes m_OnWheelDown, so smaller
 * deltas are ignored. Each firing is also logged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
    /// <summary>
    /// マウスホイールの制御を行う
    /// </summary>
    [AddComponentMenu("Core/Expander/Button/WheelExpander")]
    [DisallowMultipleComponent]
    public class WheelExpander : MonoBehaviour, IScrollHandler
    {
        /// <summary>
        /// ターゲット親
        /// </summary>
        [SerializeField]
        protected GameObject m_ParentControl;

        [SerializeField]
        protected UnityEvent m_OnWheelUp;
        [SerializeField]
        protected UnityEvent m_OnWheelDown;

        /// <summary>
        /// WheelButton 有効化
        /// </summary>
        public bool isWheelEnable = true;

        private void Update()
        {
        }

        /// <summary>
        /// スクロールイベント
        /// </summary>
        public void OnScroll(PointerEventData eventData)
        {
            if (isWheelEnable)
            {
                if (eventData.scrollDelta.y < -0.1f)
                {
                    m_OnWheelUp.Invoke();
                    Debug.Log("m_OnWheelUp");
                }
                else if (eventData.scrollDelta.y > 0.1f)
                {
                    m_OnWheelDown.Invoke();
                    Debug.Log("m_OnWheelDown");
                }
            }
        }
    }
}
