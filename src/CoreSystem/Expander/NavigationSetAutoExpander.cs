using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [DisallowMultipleComponent]
    public class NavigationSetAutoExpander : MonoBehaviour
    {
        [SerializeField]
        Selectable[] _select;
        private enum Side { Up, Down, Left, Right }

        void Awake()
        {
            SetNavigations();
        }

        /// <summary>
        /// ナビゲーションの設定
        /// </summary>
        public void SetNavigations()
        {
            // Only the item's own active flag is checked, not its parents'. Inactive items keep
            // their links unchanged.
            foreach (var s in _select)
            {
                if (s.gameObject.activeSelf)
                {
                    SetNavigation(s, Side.Up);
                    SetNavigation(s, Side.Down);
                    SetNavigation(s, Side.Left);
                    SetNavigation(s, Side.Right);
                }
            }
        }

        /// <summary>
        /// 自動補完
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Selectable FindNavigation(Selectable s)
        {
            // This returns the argument only when it is one of the managed items, so null or an
            // outside target gives null.
            foreach (var sc in _select)
            {
                if (sc == s)
                {
                    return sc;
                }
            }
            return null;
        }

        /// <summary>
        /// This follows links past inactive managed items until it reaches an active one, an
        /// unmanaged target or null. The limit of 10 hops stops a loop of inactive items from
        /// running forever.
        /// </summary>
        private void SetNavigation(Selectable s, Side sd)
        {
            var nav = (Selectable)null;
            var n = s;
            int i = 0;
            for (; i < 10; i++)
            {
                nav = FindNavigation(GetNav(n, sd));
                if (nav != null)
                {
                    if (!nav.gameObject.activeSelf) n = nav;
                    else
                    {
                        break;
                    }
                }
                else { break; }
            }

            // With i == 0 the direct target is already usable. Otherwise the link is set to
            // whatever the last inactive hop points to.
            if (i > 0) // もし、違うのならば
            {
                SetNav(s, GetNav(n, sd), sd);
            }

        }
        /// <summary>
        /// GetNavigation
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sd"></param>
        /// <returns></returns>
        private Selectable GetNav(Selectable s, Side sd)
        {
            switch (sd)
            {
                case Side.Up: return s.navigation.selectOnUp;
                case Side.Down: return s.navigation.selectOnDown;
                case Side.Left: return s.navigation.selectOnLeft;
                case Side.Right: return s.navigation.selectOnRight;
                default: return null;
            }
        }
        /// <summary>
        /// Navigation Setter
        /// </summary>
        /// <param name="s"></param>
        /// <param name="d"></param>
        /// <param name="sd"></param>
        private void SetNav(Selectable s, Selectable d, Side sd)
        {
            // Navigation is a struct, so the edited copy has to be assigned back.
            var ns = s.navigation;
            switch (sd)
            {
                case Side.Up: ns.selectOnUp = d; break;
                case Side.Down: ns.selectOnDown = d; break;
                case Side.Left: ns.selectOnLeft = d; break;
                case Side.Right: ns.selectOnRight = d; break;
            }
            s.navigation = ns;
        }

    }
}
