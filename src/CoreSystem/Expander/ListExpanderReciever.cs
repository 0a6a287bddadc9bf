/*
 * ListExpander attaches this component to each pooled item. It keeps the owning list, the data
 * index the item shows and a direction tag. When the item is selected, it hands the item's
 * Selectable to the owner's SetSelect.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// データ参照補助
    /// </summary>
    [DisallowMultipleComponent]
    public class ListExpanderReciever : MonoBehaviour, ISelectHandler
    {
        private ListExpander _reciever;
        private RectTransform _rectTransform;
        public ListExpander.SelectDirect selectDirection;

        /// <summary>
        /// -1 means the item shows no data; ListExpander rewrites it on every rebind.
        /// </summary>
        public int listIndex = -1;

        public void Set(ListExpander o)
        {
            _reciever = o;
            _rectTransform = GetComponent<RectTransform>();
        }

        public void OnSelect(BaseEventData eventData)
        {
            // Nothing happens until Set has been called.
            if (_reciever != null)
            {
                var v = GetComponent<Selectable>();
                _reciever.SetSelect(v);
            }

        }

        private Selectable GetSelectDirection(Selectable s)
        {
            if (s == null) return null;

            // Maps the tag to the matching navigation neighbour; none and fit return the item
            // itself.
            switch (selectDirection)
            {
                case ListExpander.SelectDirect.up: return s.navigation.selectOnUp;
                case ListExpander.SelectDirect.down: return s.navigation.selectOnDown;
                case ListExpander.SelectDirect.left: return s.navigation.selectOnLeft;
                case ListExpander.SelectDirect.right: return s.navigation.selectOnRight;
                default: return s;

            }
        }


        IEnumerator ThrowEventInvoke(Selectable sc)
        {
            // Waits for the end of the frame, then asks the owner to scroll by this item's
            // direction.
            yield return new WaitForEndOfFrame();
            _reciever.SetDataUpperEvent(selectDirection);
        }

    }
}
