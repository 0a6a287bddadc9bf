/*
 * Wires navigation between a fixed set of Selectables on Awake, or again whenever SetNavigation is
 * called. Inactive entries are skipped, and the rest go to NavigationSetters as a horizontal
 * chain, a vertical chain or a grid. When _loop is set, the end items are passed along as well.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [DisallowMultipleComponent]
    public class NavigationSetExpander : MonoBehaviour
    {
        /// <summary>
        /// 横、縦、行ごとのセレクト
        /// </summary>
        public enum PositionSides { Vertical, Horizontal, Matrix }

        [SerializeField]
        private Selectable[] _select;

        [SerializeField]
        private bool _loop = false;
        [SerializeField]
        private int _row = 0;
        [SerializeField]
        private Navigation _navigation;

        [SerializeField]
        private PositionSides _selectSide = PositionSides.Horizontal;

        // Use this for initialization
        private void Awake()
        {
            SetNavigation();
        }

        public void SetNavigation()
        {
            // With zero or one entry nothing is wired.
            if (_select.Length > 1)
            {
                // The loop ends are taken from the whole array before inactive entries are
                // filtered out; without _loop both are null.
                var endselect = _loop ? _select[_select.Length - 1] : null;
                var singleselect = _loop ? _select[0] : null;

                List<Selectable> l = new List<Selectable>();

                foreach (var v in _select)
                {
                    // activeSelf checks only the object's own flag, so an entry under an inactive
                    // parent is still included.
                    if (v.gameObject.activeSelf)
                    {
                        l.Add(v);
                    }
                }

                switch (_selectSide)
                {
                    case PositionSides.Horizontal:
                        NavigationSetters.HorizontalSetter(l, endselect, singleselect);
                        break;
                    case PositionSides.Vertical:
                        NavigationSetters.VerticalSetter(l, endselect, singleselect);
                        break;
                    case PositionSides.Matrix:
                        // Grid mode passes _row as the items per line, then hands _navigation to
                        // SideSetterSelectable.
                        NavigationSetters.SetterSelectable(l, _row);
                        NavigationSetters.SideSetterSelectable(l, _navigation, false);
                        break;
                }

            }
        }
    }
}
