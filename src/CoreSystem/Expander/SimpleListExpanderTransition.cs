/*
 * Invisible Selectable that CreatBuff places above the top row or below the bottom row. Navigating
 * onto it either scrolls the list one line in its direction or, at the edge, moves focus to the
 * list's configured outside neighbour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// SimpleListExpanderが一番上に向かい仮設定するスクリプト
    /// </summary>
    [AddComponentMenu("Core/Expander/List/SimpleListExpanderTransition")]
    [DisallowMultipleComponent]
    public class SimpleListExpanderTransition : Selectable
    {
        public SimpleListExpander.SelectDirect selectDirect;
        public SimpleListExpander coreSimpleList;

        new void Update()
        {
        }

        public void SetInit(SimpleListExpander c)
        {
            // No visual transition and no navigation of its own, so it only acts as a target.
            transition = Transition.None;
            Navigation n;
            n = new Navigation();
            n.mode = Navigation.Mode.None;
            navigation = n;
            coreSimpleList = c;
        }

        public override void OnSelect(BaseEventData eventData)
        {
            // Focus goes back to the list object unless the list is at its edge and has a
            // neighbour in that direction.
            GameObject o =this.coreSimpleList.gameObject;

            if (selectDirect == SimpleListExpander.SelectDirect.up)
            {
                if (coreSimpleList.IsStart)
                {
                    o = coreSimpleList.NavigationUp != null? coreSimpleList.NavigationUp: o;
                }
                else
                {
                    // SetScroll(1) moves up one line; it only acts when the list has a slider.
                    coreSimpleList.SetScroll(1);
                }

            }

            else if (selectDirect == SimpleListExpander.SelectDirect.down)
            {
                if (coreSimpleList.IsEnd)
                {
                    o = coreSimpleList.NavigationDown != null ? coreSimpleList.NavigationDown : o;
                }
                else
                {
                    coreSimpleList.SetScroll(-1);
                }
            }
            CoreModalControl.SetfocusActiveSelect(o);
        }
    }
}
