/*
 * Builds explicit uGUI navigation links from ordered lists of Selectables. A list is treated
 * either as a grid filled row by row, with row items per line, or as a single horizontal or
 * vertical line. SideSetter changes only edge items, and SideSetterSelectable by default fills
 * only empty directions, so both can follow the grid setter without undoing its inner links. Every
 * setter switches the Selectables it touches to explicit navigation mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// 上下左右
    /// </summary>
    public enum PositionSide { Up, Down, Left, Right }

    /// <summary>
    /// Selectableのナビゲーションを並びから設定する
    /// </summary>
    public static class NavigationSetters
    {
        /// <summary>
        /// GameObjectからSelectableを取得する
        /// </summary>
        public static List<Selectable> ToSelectable(List<GameObject> g)
        {
            var l = new List<Selectable>();
            foreach (var o in g)
            {
                // Null entries stay in place, so indices still match the grid positions.
                l.Add(o != null ? o.GetComponent<Selectable>() : null);
            }
            return l;
        }

        /// <summary>
        /// 格子状（1行row個）に上下左右を設定する
        /// </summary>
        public static void SetterSelectable(List<GameObject> g, int row)
        {
            SetterSelectable(ToSelectable(g), row);
        }

        /// <summary>
        /// 格子状（1行row個）に上下左右を設定する
        /// </summary>
        public static void SetterSelectable(List<Selectable> l, int row)
        {
            // A row below 1 is treated as 1, which makes the grid a single column.
            row = row < 1 ? 1 : row;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] == null) continue;
                var n = l[i].navigation;
                n.mode = Navigation.Mode.Explicit;
                // Example with row 3 and 7 items: item 4 goes up to 1, left to 3, right to 5 and
                // down to nothing, because 7 is past the end. Item 6 has no left because it starts
                // a line, and no right.
                n.selectOnUp = i - row >= 0 ? l[i - row] : null;
                n.selectOnDown = i + row < l.Count ? l[i + row] : null;
                n.selectOnLeft = i % row != 0 ? l[i - 1] : null;
                n.selectOnRight = i % row != row - 1 && i + 1 < l.Count ? l[i + 1] : null;
                l[i].navigation = n;
            }
        }

        /// <summary>
        /// 格子状（1行row個）の端の項目からtargetへ移動するようにする
        /// </summary>
        public static void SideSetter(List<GameObject> g, GameObject target, PositionSide side, int row)
        {
            SideSetter(ToSelectable(g), target != null ? target.GetComponent<Selectable>() : null, side, row);
        }

        /// <summary>
        /// 格子状（1行row個）の端の項目からtargetへ移動するようにする
        /// </summary>
        public static void SideSetter(List<Selectable> l, Selectable target, PositionSide side, int row)
        {
            row = row < 1 ? 1 : row;
            // Index of the last line: with 7 items and row 3, (7-1)/3 is 2, so only item 6 sits on
            // the bottom edge.
            int lastLine = (l.Count - 1) / row;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] == null) continue;
                bool edge = false;
                switch (side)
                {
                    case PositionSide.Up: edge = i < row; break;
                    // Only the last line counts as the bottom, so with 7 items and row 3, item 4,
                    // which has nothing below it, keeps an empty down link.
                    case PositionSide.Down: edge = i / row == lastLine; break;
                    case PositionSide.Left: edge = i % row == 0; break;
                    case PositionSide.Right: edge = i % row == row - 1 || i == l.Count - 1; break;
                }
                if (edge) SetSide(l[i], target, side);
            }
        }

        /// <summary>
        /// 行き先の無い方向にnavの行き先を設定する（all=trueなら全項目に設定）
        /// </summary>
        public static void SideSetterSelectable(List<Selectable> l, Navigation nav, bool all)
        {
            foreach (var s in l)
            {
                if (s == null) continue;
                var n = s.navigation;
                n.mode = Navigation.Mode.Explicit;
                // With all false, only empty directions are filled, so links already set by the
                // grid setter stay.
                if (all || n.selectOnUp == null) n.selectOnUp = nav.selectOnUp;
                if (all || n.selectOnDown == null) n.selectOnDown = nav.selectOnDown;
                if (all || n.selectOnLeft == null) n.selectOnLeft = nav.selectOnLeft;
                if (all || n.selectOnRight == null) n.selectOnRight = nav.selectOnRight;
                s.navigation = n;
            }
        }

        /// <summary>
        /// 横一列に左右を設定する（先頭の左へend、最後の右へsingle）
        /// </summary>
        public static void HorizontalSetter(List<Selectable> l, Selectable end, Selectable single)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] == null) continue;
                // The first item's left goes to end and the last item's right goes to single; a
                // one-item list gets both.
                SetSide(l[i], i > 0 ? l[i - 1] : end, PositionSide.Left);
                SetSide(l[i], i < l.Count - 1 ? l[i + 1] : single, PositionSide.Right);
            }
        }

        /// <summary>
        /// 縦一列に上下を設定する（先頭の上へend、最後の下へsingle）
        /// </summary>
        public static void VerticalSetter(List<Selectable> l, Selectable end, Selectable single)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] == null) continue;
                SetSide(l[i], i > 0 ? l[i - 1] : end, PositionSide.Up);
                SetSide(l[i], i < l.Count - 1 ? l[i + 1] : single, PositionSide.Down);
            }
        }

        /// <summary>
        /// 1方向だけ設定する
        /// </summary>
        private static void SetSide(Selectable s, Selectable d, PositionSide side)
        {
            var n = s.navigation;
            n.mode = Navigation.Mode.Explicit;
            switch (side)
            {
                case PositionSide.Up: n.selectOnUp = d; break;
                case PositionSide.Down: n.selectOnDown = d; break;
                case PositionSide.Left: n.selectOnLeft = d; break;
                case PositionSide.Right: n.selectOnRight = d; break;
            }
            // Navigation is a struct, so the edited copy must be written back for the change to
            // take effect.
            s.navigation = n;
        }
    }
}
