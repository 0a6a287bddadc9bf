/*
 * Base for the Expander components. It receives pointer click, submit, select, enter and exit
 * events, filters them through active, enabled and per-event flags, and re-raises them as
 * ExpanderButtonEvent calls carrying a ButtonEventData. Click and select also record the source
 * object in static fields that every Expander instance shares, and the drag code reads and writes
 * those fields too.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Expanderのイベント基底
    /// 選択中のオブジェクトは全Expanderで共有する
    /// </summary>
    public class ExpanderEventBase : CoreMonoBehaviour,
        IPointerClickHandler, ISubmitHandler, ISelectHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// 選択中（ドラッグ中）のオブジェクト
        /// </summary>
        public static GameObject selectTarget;
        /// <summary>
        /// ドロップ先のオブジェクト
        /// </summary>
        public static GameObject selectTargetDrop;
        /// <summary>
        /// フォーカスを戻す時に使う最後の選択オブジェクト
        /// </summary>
        public static GameObject backupSelectTarget;

        /// <summary>
        /// ボタン番号
        /// </summary>
        public int buttonIndex = 0;

        /// <summary>
        /// Per-event switches; clicks and submits share m_enableClick.
        /// </summary>
        [SerializeField]
        protected bool m_enableClick = true;
        [SerializeField]
        protected bool m_enableEnter = true;
        [SerializeField]
        protected bool m_enableExit = true;

        /// <summary>
        /// Filled lazily by expanderData, which may add the component at runtime.
        /// </summary>
        [SerializeField]
        protected ExpanderData m_expanderData;

        [SerializeField]
        protected ExpanderButtonEvent m_OnClick = new ExpanderButtonEvent();
        [SerializeField]
        protected ExpanderButtonEvent m_OnSelect = new ExpanderButtonEvent();
        [SerializeField]
        protected ExpanderButtonEvent m_OnEnter = new ExpanderButtonEvent();
        [SerializeField]
        protected ExpanderButtonEvent m_OnExit = new ExpanderButtonEvent();

        /// <summary>
        /// イベントの有効（選択済みのタブなどで止める）
        /// </summary>
        protected bool enabledEvent = true;

        /// <summary>
        /// クリックの有効
        /// </summary>
        public bool enableClick { get { return m_enableClick; } set { m_enableClick = value; } }

        /// <summary>
        /// 付属データ（無ければ付ける）
        /// </summary>
        public ExpanderData expanderData
        {
            get
            {
                if (m_expanderData == null)
                {
                    // An existing ExpanderData on the same object is reused before a new one is
                    // added, which keeps the DisallowMultipleComponent rule on it.
                    m_expanderData = GetComponent<ExpanderData>();
                    if (m_expanderData == null) m_expanderData = gameObject.AddComponent<ExpanderData>();
                }
                return m_expanderData;
            }
        }

        /// <summary>
        /// 有効か
        /// </summary>
        public bool IsActive()
        {
            return isActiveAndEnabled;
        }

        /// <summary>
        /// 対象の操作が可能か
        /// </summary>
        protected virtual bool GetTargetEnabled()
        {
            return true;
        }

        /// <summary>
        /// イベントデータを作る
        /// </summary>
        protected ButtonEventData CreateEventData(BaseEventData eventData)
        {
            // Building event data always reads expanderData, so raising any event can add an
            // ExpanderData component to this object.
            return new ButtonEventData(gameObject, null, eventData, buttonIndex, new[] { expanderData });
        }

        /// <summary>
        /// クリック
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Right and middle clicks are ignored.
            if (eventData.button != PointerEventData.InputButton.Left) return;
            OnClick(eventData);
        }

        /// <summary>
        /// 決定キー
        /// </summary>
        public virtual void OnSubmit(BaseEventData eventData)
        {
            OnClick(eventData);
        }

        protected void OnClick(BaseEventData eventData)
        {
            // A click needs the component active, events not suspended, clicks allowed and the
            // target interactable; otherwise neither the shared selectTarget nor the event
            // changes.
            if (!IsActive() || !enabledEvent || !m_enableClick || !GetTargetEnabled()) return;
            selectTarget = gameObject;
            m_OnClick.Invoke(CreateEventData(eventData));
        }

        /// <summary>
        /// 選択
        /// </summary>
        public virtual void OnSelect(BaseEventData eventData)
        {
            // The shared selection is updated before the active check, so even an inactive
            // component records itself as selected.
            selectTarget = gameObject;
            backupSelectTarget = gameObject;
            if (!IsActive()) return;
            m_OnSelect.Invoke(CreateEventData(eventData));
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            // Enter is suppressed on a non-interactable target while exit below is not, so an exit
            // can arrive without a matching enter.
            if (!IsActive() || !m_enableEnter || !GetTargetEnabled()) return;
            m_OnEnter.Invoke(CreateEventData(eventData));
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            if (!IsActive() || !m_enableExit) return;
            m_OnExit.Invoke(CreateEventData(eventData));
        }
    }
}
