/*
 * Remembers the last Selectable chosen inside a group. When the group object itself receives
 * selection, it moves the selection on to that remembered Selectable one frame later. SetSelect
 * records a choice and raises OnSelectEvent, while SetSelectSelectable records one and selects it
 * immediately without raising the event.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// リストなどの中で最後に選択されたSelectableを覚える
    /// 自分が選択されたら覚えているSelectableへフォーカスを移す
    /// </summary>
    [AddComponentMenu("Core/Expander/Navigation/SelectedEventExpander")]
    [DisallowMultipleComponent]
    public class SelectedEventExpander : MonoBehaviour, ISelectHandler
    {
        /// <summary>
        /// リストの外へのナビゲーション
        /// </summary>
        [SerializeField]
        private Navigation m_Navigation;

        [SerializeField]
        private Selectable m_SelectSelectable;

        [SerializeField]
        private ExpanderButtonEvent m_OnSelectEvent = new ExpanderButtonEvent();

        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }

        /// <summary>
        /// 最後に選択されたSelectable
        /// </summary>
        public Selectable SelectSelectable { get { return m_SelectSelectable; } set { m_SelectSelectable = value; } }

        /// <summary>
        /// 中のSelectableが選択された時のイベント
        /// </summary>
        public ExpanderButtonEvent OnSelectEvent { get { return m_OnSelectEvent; } }

        /// <summary>
        /// 中のSelectableが選択された
        /// </summary>
        public void SetSelect(Selectable s)
        {
            if (s == null) return;
            m_SelectSelectable = s;
            // When the chosen object has no Expander, the event carries button index -1 and no
            // data.
            var ex = s.GetComponent<ExpanderEventBase>();
            m_OnSelectEvent.Invoke(new ButtonEventData(s.gameObject, null, null,
                ex != null ? ex.buttonIndex : -1, ex != null ? new[] { ex.expanderData } : null));
        }

        /// <summary>
        /// 指定のオブジェクトを選択状態にする
        /// </summary>
        public void SetSelectSelectable(GameObject g)
        {
            if (g == null) return;
            var s = g.GetComponent<Selectable>();
            if (s == null) return;
            m_SelectSelectable = s;
            // The EventSystem selection changes only when an EventSystem exists; the remembered
            // Selectable is stored either way.
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(g);
        }

        /// <summary>
        /// 自分が選択されたら覚えているものを選択し直す
        /// </summary>
        public void OnSelect(BaseEventData eventData)
        {
            // Nothing happens when nothing is remembered, when the remembered Selectable sits on
            // this same object, or when this component is inactive.
            if (m_SelectSelectable != null && m_SelectSelectable.gameObject != gameObject && isActiveAndEnabled)
            {
                StartCoroutine(SelectNext(m_SelectSelectable.gameObject));
            }
        }

        /// <summary>
        /// 選択イベント中は選択し直せないので次のフレームで行う
        /// </summary>
        IEnumerator SelectNext(GameObject g)
        {
            yield return null;
            // The target is checked again after the wait because it may have been destroyed or
            // hidden during that frame.
            if (g != null && g.activeInHierarchy && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(g);
            }
        }
    }
}
