/*
 * Carries the details of an Expander UI event (source object, drop target, pointer data, button
 * index and attached ExpanderData) to handlers of ExpanderButtonEvent. ExpanderButtonEvent hides
 * the listener methods of UnityEvent to keep its own list of runtime listeners, so IsEvent can
 * tell whether any persistent or runtime handler is attached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Expanderのイベントで渡すデータ
    /// </summary>
    public class ButtonEventData
    {
        /// <summary>
        /// イベントを起こしたオブジェクト
        /// </summary>
        public GameObject selectTarget;
        /// <summary>
        /// ドロップ先（ドラッグの相手）
        /// </summary>
        public GameObject selectTargetDrop;
        /// <summary>
        /// 元のイベント (ポインター以外のイベントではnull)
        /// </summary>
        public PointerEventData eventData;
        /// <summary>
        /// ボタン番号
        /// </summary>
        public int buttonIndex;
        /// <summary>
        /// 付属データ
        /// </summary>
        public ExpanderData[] expanderData;

        public ButtonEventData(GameObject selectTarget, GameObject selectTargetDrop, BaseEventData eventData, int buttonIndex, ExpanderData[] expanderData)
        {
            this.selectTarget = selectTarget;
            this.selectTargetDrop = selectTargetDrop;
            // The 'as' cast leaves eventData null for events that are not pointer events.
            this.eventData = eventData as PointerEventData;
            this.buttonIndex = buttonIndex;
            this.expanderData = expanderData;
        }
    }

    /// <summary>
    /// ButtonEventDataを渡すイベント
    /// </summary>
    [Serializable]
    public class ExpanderButtonEvent : UnityEvent<ButtonEventData>
    {
        /// <summary>
        /// 実行時に追加されたリスナー
        /// </summary>
        [NonSerialized]
        private List<UnityAction<ButtonEventData>> _listeners = new List<UnityAction<ButtonEventData>>();

        /// <summary>
        /// 呼び出し先があるか
        /// </summary>
        public bool IsEvent { get { return GetPersistentEventCount() > 0 || _listeners.Count > 0; } }

        /// <summary>
        /// This is 'new', not an override, so a call made through a
        /// UnityEvent&lt;ButtonEventData&gt; reference skips the list and IsEvent will not count
        /// that listener.
        /// </summary>
        public new void AddListener(UnityAction<ButtonEventData> call)
        {
            base.AddListener(call);
            // Null is passed to the base method but never stored, so it cannot make IsEvent true.
            if (call != null) _listeners.Add(call);
        }

        public new void RemoveListener(UnityAction<ButtonEventData> call)
        {
            base.RemoveListener(call);
            // Drops every equal entry, so a listener added twice is gone from the list after one
            // removal.
            _listeners.RemoveAll(a => a.Equals(call));
        }

        public new void RemoveAllListeners()
        {
            base.RemoveAllListeners();
            _listeners.Clear();
        }
    }
}
