/*
 * Generic base that binds an Expander to one Selectable of type T and an optional TextMeshPro
 * label, and routes the event base's enabled check through that Selectable's interactable state.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// uGUIのSelectableを拡張する基底
    /// </summary>
    public abstract class ExpanderBase<T> : ExpanderEventBase where T : Selectable
    {
        /// <summary>
        /// 対象のSelectable
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        protected T m_ButtonTarget;

        /// <summary>
        /// ラベル
        /// </summary>
        [SerializeField]
        [SetComponent("Text")]
        protected TextMeshProUGUI m_LabelTarget;

        public T ButtonTarget
        {
            get
            {
                // Falls back to a GetComponent lookup when the serialized reference is empty, and
                // caches the result.
                if (m_ButtonTarget == null) m_ButtonTarget = GetComponent<T>();
                return m_ButtonTarget;
            }
        }

        public TextMeshProUGUI MLabelTarget { get { return m_LabelTarget; } }

        /// <summary>
        /// interactable
        /// </summary>
        public bool interactable
        {
            get { return ButtonTarget.interactable; }
            set { ButtonTarget.interactable = value; }
        }

        /// <summary>
        /// While this returns false, the event base drops click and enter events.
        /// </summary>
        protected override bool GetTargetEnabled()
        {
            return ButtonTarget != null && ButtonTarget.IsInteractable();
        }
    }
}
