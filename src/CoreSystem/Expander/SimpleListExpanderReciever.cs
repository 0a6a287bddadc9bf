/*
 * Attached to each list slot. When the EventSystem selects the slot, it reports itself to its
 * owning SimpleListExpander so the list records the slot and redraws, then passes the slot's
 * Selectable to the list's selection helper.
 */
using CoreSystem.SoundManager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// リストに存在する個別セレクトに貼るスクリプト
    /// </summary>
    [AddComponentMenu("Core/Expander/List/SimpleListExpanderReciever")]
    [DisallowMultipleComponent]
    public class SimpleListExpanderReciever : MonoBehaviour, ISelectHandler
    {
        private SimpleListExpander _reciever;

        public SimpleListExpander.SelectDirect selectDirection;

        /// <summary>
        /// listIndex is the data item currently drawn here and is rewritten on each redraw. Index
        /// is the fixed slot position. Both stay −1 until CreatBuff sets them.
        /// </summary>
        public int listIndex = -1;
        public int Index = -1;

        public void Set(SimpleListExpander o)
        {
            _reciever = o;
        }

        public void OnSelect(BaseEventData eventData)
        {
            // Before Set is called, selection is ignored.
            if (_reciever != null)
            {
                Selectable s = GetComponent<Selectable>();
                _reciever.OnSelect(this);
                _reciever.selectedEventExpander.SetSelect(s);
            }
        }

        /// <summary>
        /// Returns the neighbour in the direction of selectDirection; fit and none give s itself,
        /// and a null s gives null.
        /// </summary>
        private Selectable GetSelectDirection(Selectable s)
        {
            if (s == null) return null;

            switch (selectDirection)
            {
                case SimpleListExpander.SelectDirect.up:
                    return s.navigation.selectOnUp;
                case SimpleListExpander.SelectDirect.down:
                    return s.navigation.selectOnDown;
                case SimpleListExpander.SelectDirect.left:
                    return s.navigation.selectOnLeft;
                case SimpleListExpander.SelectDirect.right:
                    return s.navigation.selectOnRight;
                default:
                    return s;
            }
        }
    }
}
