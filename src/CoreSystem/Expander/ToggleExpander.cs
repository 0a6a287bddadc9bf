/*
 * Wraps a Toggle through ExpanderBase. It can switch the toggle on when selected, and it mutes
 * events of a grouped toggle while that toggle is on. It also provides static helpers that read or
 * set the toggles under a ToggleGroup by name, index, bool, name list or numeric name suffix.
 * Every helper collects toggles with GetComponentsInChildren, so indexes follow hierarchy order,
 * and only the bool overload without names also includes inactive children.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Toggleオブジェクトの制御を行う
    /// </summary>
    [AddComponentMenu("Core/Expander/ToggleExpander")]
    [RequireComponent(typeof(Toggle))]
    [DisallowMultipleComponent]
    public class ToggleExpander : ExpanderBase<Toggle>
    {
        [SerializeField]
        private bool SetSelectOn;

        [SerializeField]
        protected bool m_SetUnlock;

        /// <summary>
        /// True when the toggle belongs to no group.
        /// </summary>
        public bool IsToggle { get { return m_ButtonTarget.group == null; } }

        /// <summary>
        /// isOn
        /// </summary>
        public bool isOn { get { return m_ButtonTarget.isOn; } set { m_ButtonTarget.isOn = value; } }

        private void Update()
        {
            // For grouped toggles, unless m_SetUnlock is set, enabledEvent tracks !isOn, so an
            // already-on member raises no events. The flag is written only when it differs.
            if (!IsToggle && !m_SetUnlock && enabledEvent != !m_ButtonTarget.isOn) enabledEvent = !m_ButtonTarget.isOn;
        }

        /// <summary>
        /// With SetSelectOn, moving selection onto the toggle also turns it on.
        /// </summary>
        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            if (SetSelectOn)
            {
                m_ButtonTarget.isOn = true;
            }
        }

        /// <summary>
        /// 名前に一致するトグルを取得する
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        public static Toggle GetToggle(ToggleGroup tg, string nm)
        {
            // Returns the first child toggle whose object name equals nm, or null.
            if (tg == null) return null;

            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得

            return buttons.FirstOrDefault(a => a.gameObject.name == nm);
        }

        /// <summary>
        /// トグルの表示を変更する
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        public static void SetToggleGroup(ToggleGroup tg, string nm)
        {
            // Sets every child toggle: matching names on, all others off. If several share the
            // name, each is turned on.
            if (tg == null) return;

            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得

            foreach (Toggle b in buttons)
            {
                if (b.gameObject.name == nm)
                {
                    b.isOn = true;
                    Debug.Log("SetToggleGroup= "+nm);
                }
                else
                {
                    b.isOn = false;
                }
            }
        }

        /// <summary>
        /// トグルの表示を見る
        /// </summary>
        /// <param name="tg"></param>
        public static bool GetToggleGroupBool(ToggleGroup tg)
        {
            // Reads the second toggle in hierarchy order, matching SetToggleGroup(tg, bool), which
            // turns index 1 on for true.
            if (tg == null) return false;

            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得

            if (buttons[1].isOn) return true;

            return false;
        }

        /// <summary>
        /// ラジオボタンの表示を変更する
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="ts"></param>
        /// <param name="nm"></param>
        public static void SetToggleGroup(Transform tf, string ts, string nm)
        {
            // Finds the child at path ts, turns its group off, then turns on the first toggle
            // named nm; with no match all stay off.
            if (tf == null) return;
            if (string.IsNullOrEmpty(ts)) return;
            var tg = tf.Find(ts);
            if (tg == null) return;
            tg.GetComponent<ToggleGroup>().SetAllTogglesOff();
            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得
            Debug.Log("SetToggleGroup(" + tg.name+ ").get= "+ buttons.Length);
            foreach (Toggle b in buttons)
            {
                if (b.gameObject.name == nm)
                {
                    b.isOn = true;
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// トグルの値を取得する
        /// </summary>
        /// <param name="tg"></param>
        public static int GetToggle(ToggleGroup tg)
        {
            // Returns the hierarchy index of the first toggle that is on, or −1 when none is on or
            // tg is null.
            if (tg == null) return -1;

            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得

            for (int c=0; c<buttons.Length; c++)
            {
                if (buttons[c].isOn)
                {
                    return c;
                }
            }
            return -1;
        }

        /// <summary>
        /// トグルの値を設定する
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        public static void SetToggleGroup(ToggleGroup tg, int nm)
        {
            if (tg == null) return;
            tg.SetAllTogglesOff();
            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得
            Debug.Log("SetToggleGroup(" + tg.name + ").get= " + buttons.Length);
            // An nm at or beyond the toggle count leaves every toggle off.
            if (buttons.Length > 0 && nm < buttons.Length) buttons[nm].isOn = true;
        }

        /// <summary>
        /// Each child name must have a number after its first underscore, since n[1] goes to
        /// int.Parse. "Item_3" matches nm 3.
        /// </summary>
        public static void SetToggleGroup2(ToggleGroup tg, int nm)
        {
            if (tg == null) return;
            tg.SetAllTogglesOff();
            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得
            Debug.Log("SetToggleGroup(" + tg.name + ").get= " + buttons.Length);
            foreach (Toggle b in buttons)
            {
                string[] n = b.name.Split('_');
                if (nm == int.Parse(n[1]))
                {
                    b.isOn = true;
                    return;
                }
            }
            return;
        }


        public static void SetToggleGroup(ToggleGroup tg, bool nm)
        {
            if (tg == null) return;
            tg.SetAllTogglesOff();
            // false selects index 0 and true selects index 1.
            int n = nm == true ? 1 : 0;
            var buttons = tg.GetComponentsInChildren<Toggle>(true);    // トグルのコンポーネントを取得
            if (buttons.Length>0 && n < buttons.Length) buttons[n].isOn = true;
        }

        /// <summary>
        /// トグルの表示を変更する
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        /// <param name="str"></param>
        public static void SetToggleGroup(ToggleGroup tg, int nm, string[] str)
        {
            if (tg == null) return;
            tg.SetAllTogglesOff();
            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得
            foreach (Toggle b in buttons)
            {
                // nm indexes the name array, and the first toggle with that name is turned on.
                if (b.gameObject.name == str[nm])
                {
                    b.isOn = true;
                    return;
                }
            }
            return;
        }
        public static void SetToggleGroup(ToggleGroup tg, bool nm, string[] str)
        {
            if (tg == null) return;
            tg.SetAllTogglesOff();
            // str[0] names the toggle for false, str[1] the one for true.
            int n = nm == true ? 1 : 0;
            var buttons = tg.GetComponentsInChildren<Toggle>();    // トグルのコンポーネントを取得
            foreach (Toggle b in buttons)
            {
                if (b.gameObject.name == str[n])
                {
                    b.isOn = true;
                    return;
                }
            }
            return;
        }
    }
}
