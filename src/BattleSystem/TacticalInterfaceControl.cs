/*
 * Lets the player pick a new tactic for one battle division in a modal panel. View collects the
 * tactics offered by each unit of the division into parallel lists, labels one button per
 * candidate and opens the modal. OnSelect, called from a button with its index, applies the chosen
 * tactic and refreshes the main panel, then Close undoes the modal. OnSelect relies on the
 * division and lists that View stored, so View must run first.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 戦術選択パネル（師団の戦術スキルを選び直す）
    /// </summary>
    public class TacticalInterfaceControl : ControlBase
    {
        public BattleCalc calc;
        public BattleUiHandler handl;
        public MainPanelControl main;

        public GameObject Window;
        /// <summary>師団名</summary>
        public TextMeshProUGUI diviName;
        /// <summary>戦術候補のボタンと表示</summary>
        public List<Button> tacticsButtons = new List<Button>();
        public List<TextMeshProUGUI> tacticsTexts = new List<TextMeshProUGUI>();

        /// <summary>対象の戦闘師団番号</summary>
        private int division;
        /// <summary>候補の戦術と使用ユニットの師団内位置</summary>
        private List<TacticsData> candidates = new List<TacticsData>();
        /// <summary>
        /// users[i] is the position within the division of the unit that owns candidates[i]. Both
        /// lists are cleared and filled together, so they always have the same length.
        /// </summary>
        private List<int> users = new List<int>();

        /// <summary>
        /// 戦術選択パネルを開く
        /// </summary>
        /// <param name="n">戦闘師団番号（-1 は選択中の自軍師団）</param>
        public void View(int n)
        {
            division = n < 0 ? calc.currentDivision[0] : n;
            DivisionData d = calc.battleDivision[division];
            diviName.text = d.unique;

            candidates.Clear();
            users.Clear();
            // Example: unit 0 offers A and B and unit 1 offers C, giving candidates [A, B, C] and
            // users [0, 0, 1].
            for (int u = 0; u < d.divs.Count; u++)
            {
                foreach (TacticsData t in d.GetTacticsData(u, true))
                {
                    candidates.Add(t);
                    users.Add(u);
                }
            }
            for (int i = 0; i < tacticsButtons.Count; i++)
            {
                // Buttons beyond the candidate count are hidden, and candidates beyond the button
                // count get no button.
                bool exist = i < candidates.Count;
                tacticsButtons[i].gameObject.SetActive(exist);
                if (!exist) continue;
                TacticsDataSet ds = UserDataSet.tacticsDataSet.Find(a => a.id == candidates[i].id);
                // Without a dataset entry, the label falls back to the candidate's own name.
                tacticsTexts[i].text = ds == null ? candidates[i].name : string.Format("Lv.{0} {1} ({2})", ds.USELEVEL, ds.name, ds.cost);
            }

            Debug.Log("＋＋モーダル化[" + gameObject.name + "]＋＋＋");
            CoreModalControl.Instance.ActiveModal(gameObject);
            Window.SetActive(true);
        }

        /// <summary>
        /// 候補の戦術を師団に設定する（ボタンから呼ぶ）
        /// </summary>
        public void OnSelect(int i)
        {
            if (i < 0 || i >= candidates.Count) return;
            DivisionData d = calc.battleDivision[division];
            int dsIdx = UserDataSet.tacticsDataSet.FindIndex(a => a.id == candidates[i].id);
            // An id missing from tacticsDataSet leaves the panel open and the division unchanged.
            if (dsIdx < 0) return;
            TacticsDataSet ds = UserDataSet.tacticsDataSet[dsIdx];
            // Converts the division's enemy target list to local positions. Its first two entries
            // are passed on, so it must hold at least two.
            List<int> target = calc.ConvertLocalLocation(calc.Player2EnemyTargetList[division], false);
            // Keeps the division's current permanency and swaps only the tactic and its timing.
            d.SetTacticsData(users[i], dsIdx, (DataSetDef.ENUM_TACTICSDATASET_TIMING)ds.timing, d.tactics.permanency, calc.BTL_Player, calc.BTL_Enemy, target[0], target[1]);
            string tn = string.Format("Lv.{0} {1}", ds.USELEVEL, ds.name);
            main.UpdataDivisionPanel(division, d.unique, tn);
            main.UpdateDiviStatus(division, tn);
            Close();
        }

        /// <summary>
        /// 戦術選択パネルを閉じる
        /// </summary>
        public void Close()
        {
            Window.SetActive(false);
            CoreModalControl.Instance.RestorModal();
            handl.CloseTactical();
        }

        public override IEnumerator OnOpen()
        {
            IsShow = true;
            OnUnlockInput();
            yield break;
        }
        public override IEnumerator OnClose()
        {
            IsShow = false;
            yield break;
        }
        public override void OnKeyUpdate()
        {
        }
        public override void OnRightClick()
        {
            Close();
        }
        public override void OnClick()
        {
        }
    }
}
