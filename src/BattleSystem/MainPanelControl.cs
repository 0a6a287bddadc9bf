/*
 * Drives the battle screen's status panels for six divisions, three per side, each holding up to
 * six units whose number is division times six plus slot (player 0–17, enemy 18–35). Creation
 * coroutines build unit panels, division summary panels and name plates from sprite codes and
 * data, and store them in lists indexed by unit number or division so later calls can find them.
 * The shared _views.statusMode switches between a per-unit view (0), where DivisionSelect shows
 * one division per side, and a division summary view (1), where targetCursor images mark the unit
 * each division attacks. Cursor positions come from _calc's Player2EnemyTargetList and
 * Enemy2PlayerTargetList. A delayed tooltip coroutine and DeleteToolTip coordinate through the
 * tipView flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// Inspector-wired controller; the lists below must be filled in the scene, and the loops
    /// assume statusUnitPanels has at least 36 entries and the per-division lists at least six.
    /// </summary>
    public class MainPanelControl : MonoBehaviour
    {
        [SerializeField] private BattleView _views = null;
        /// <summary>
        /// Supplies division data, both target lists, the current-division record and the
        /// conversion from unit number to a (division, slot) pair.
        /// </summary>
        [SerializeField] private BattleCalc _calc = null;
        [SerializeField] private FieldPanelControl ctrlField = null;
        [SerializeField] private TacticsEffectControl ctrlTactics = null;
        [SerializeField] private UnitInformationCardControl ctrlUnitInfo = null;
        /// <summary>
        /// One flag per targetCursor entry, set true whenever a cursor is placed and read only when
        /// switching views to decide which images to show or hide; nothing in this class sets an
        /// entry back to false.
        /// </summary>
        [HideInInspector] public List<bool> activeTargetCursor = DataSetDef.SetInitialize(6, false);
        #region プレハブ
        public GameObject toolTipPrefab = null;
        public GameObject versusPanelparent = null;
        /// <summary>
        /// True from the moment a tooltip starts waiting until DeleteToolTip clears it;
        /// CreateToolTip uses it both to ignore repeated hover calls and to abandon a tooltip whose
        /// wait was cancelled.
        /// </summary>
        public bool tipView = false;
        /// <summary>
        /// Handle that DeleteToolTip stops; this class only reads it, so whoever starts
        /// CreateToolTip has to store the handle here.
        /// </summary>
        public Coroutine tipCoroutine = null;
        public GameObject diviNamePrefab = null;
        /// <summary>ステータス表示用師団プレハブ（自軍, 敵軍, 空）</summary>
        public List<GameObject> statusDiviPrefab = null;
        /// <summary>ステータス表示用兵士プレハブ（3x3）</summary>
        public List<GameObject> statusUnitPrefab = null;
        #endregion
        #region HPバー
        /// <summary>自軍・HPバー</summary>
        public List<GameObject> fieldDivisionIconPanel = null;
        #endregion
        #region ステータス
        /// <summary>ターゲットカーソル（左端ユニット固定）</summary>
        public List<GameObject> divisionStatusTarget = null;
        /// <summary>兵士ステータス配置（0,1軍）</summary>
        public List<GameObject> unitStatusParent = null;
        /// <summary>師団ステータス一括配置（0,1軍）</summary>
        public List<GameObject> divisionStatusParent = null;
        /// <summary>自軍・敵軍師団プレート</summary>
        public List<GameObject> divisionNamePanels = null;
        /// <summary>自軍・敵軍ステータス</summary>
        public List<GameObject> statusDiviPanels = null;
        /// <summary>自軍・敵軍兵士ステータス</summary>
        public List<GameObject> statusUnitPanels = null;
        #endregion
        #region マテリアル
        /// <summary>アイコンマテリアル[0-6]
        /// 0:D, 1:B, 2:A, 3:S, 4:規制1 5:規制2 6:規制3
        /// </summary>
        public List<Material> materials = null;
        #endregion
        /// <summary>
        /// Tooltip instance currently on screen, or null; created by CreateToolTip and destroyed by
        /// DeleteToolTip.
        /// </summary>
        private GameObject tipObject = null;
        /// <summary>
        /// Slot layout for a player division: slots 0–2 form the left column (x = -100) top to
        /// bottom, slots 3–5 the right column, rows 58 apart; indexed by GetStatusLocation, so unit
        /// 8 (slot 2) sits at (-100, -58).
        /// </summary>
        [HideInInspector] public List<Vector2> statusUnitPlayerPos = new List<Vector2>() {
            new Vector2(-100, 58), new Vector2(-100, 0), new Vector2(-100, -58),
            new Vector2(100, 58), new Vector2(100, 0), new Vector2(100, -58)
        };
        /// <summary>
        /// Horizontal mirror of the player layout, with the enemy's slots 0–2 on the right so the
        /// two sides face each other.
        /// </summary>
        [HideInInspector] public List<Vector2> statusUnitEnemyPos = new List<Vector2>() {
            new Vector2(100, 58), new Vector2(100, 0), new Vector2(100, -58),
            new Vector2(-100, 58), new Vector2(-100, 0), new Vector2(-100, -58)
        };
        /// <summary>
        /// Rows for division summary panels, indexed by the division's number within its side: 0 in
        /// the middle, 1 below, 2 above.
        /// </summary>
        [HideInInspector] public List<Vector2> statusDiviPos = new List<Vector2>() {
            new Vector2(0, 0), new Vector2(0, -58), new Vector2(0, 58)
        };
        /// <summary>
        /// Indices 0–2 mark the player unit targeted by entry p of Enemy2PlayerTargetList, indices
        /// 3–5 the enemy unit targeted by entry p of Player2EnemyTargetList.
        /// </summary>
        public List<GameObject> targetCursor = null;
        /// <summary>
        /// Y offset per target division row (0–2 within a side).
        /// </summary>
        public List<int> diviTargetPosY = null;
        /// <summary>
        /// X offset per unit slot (0–5); negated when the target is on the enemy side.
        /// </summary>
        public List<int> diviTargetPosX = null;
        /// <summary>
        /// Absolute legion shown in the unit view for the player side (index 0, values 0–2) and the
        /// enemy side (index 1, values 3–5).
        /// </summary>
        public List<int> currentDivi = new List<int>() { 0, 3 };
        private List<int> legions = new List<int>() { 1, 1 };
        public bool CreateStatus = true;
        private void Start()
        {
            CreateStatus = true;
            // Every legion's unit panel starts hidden, then only the defaults matching currentDivi
            // are shown and moved last among their siblings so they draw over the others.
            for (var i = 0; i < unitStatusParent.Count; i++)
            {
                unitStatusParent[i].SetActive(false);
            }
            unitStatusParent[0].SetActive(true);
            unitStatusParent[3].SetActive(true);
            unitStatusParent[0].transform.SetAsLastSibling();
            unitStatusParent[3].transform.SetAsLastSibling();
        }

        private void Update()
        {
        }

        /// <summary>
        /// Refreshes only the enemy-side cursors; hiding first matters because the setter only
        /// enables images and never clears stale ones.
        /// </summary>
        public void TargetSetter()
        {
            HideEnemyFullTarget();
            SetEnemyFullTarget();
        }
        /// <summary>
        /// Same hide-then-set refresh for both sides.
        /// </summary>
        public void TargetFullSetter()
        {
            HidePlayerFullTarget();
            SetPlayerFullTarget();
            HideEnemyFullTarget();
            SetEnemyFullTarget();
        }
        /// <summary>
        /// ターゲットカーソルの非表示（自軍）
        /// </summary>
        public void HidePlayerFullTarget()
        {

            // Unit numbers 0–17 are the player's three divisions; empty slots hold null panels and
            // are skipped, and every target image on a panel is turned off whichever attacker it
            // belongs to.
            for (var i = 0; i < 18; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (var j = 0; j < statusUnitPanels[i].GetComponent<UnitStatusControl>().target.Count; j++)
                    {
                        statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// ターゲットカーソルの非表示（敵軍）
        /// </summary>
        private void HideEnemyFullTarget()
        {

            // Same as the player version over enemy unit numbers 18–35.
            for (var i = 18; i < 36; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (var j = 0; j < statusUnitPanels[i].GetComponent<UnitStatusControl>().target.Count; j++)
                    {
                        statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// ターゲットカーソルの表示（自軍行動対象）
        /// </summary>
        private void SetPlayerFullTarget()
        {
            for (var i = 0; i < 18; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    // For each player unit, scans every enemy attacker; a unit chosen by several
                    // attackers gets several images lit, because image index j matches list
                    // position j.
                    for (var j = 0; j < _calc.Enemy2PlayerTargetList.Count; j++)
                    {
                        if (i == _calc.Enemy2PlayerTargetList[j])
                        {
                            //ターゲットカーソル表示
                            statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = true;
                            //最後に攻撃された位置をカーソル表示
                            var tPos = _calc.ConvertLocalLocation(_calc.Enemy2PlayerTargetList[j], false);
                            // The pair is used as (division, slot), the same reading ViewTarget
                            // relies on when it rebuilds division*6+slot; a target at division 1,
                            // slot 2 moves cursor j to (diviTargetPosX[2], diviTargetPosY[1]).
                            ChangeDivisionTarget(j, tPos[0], tPos[1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ターゲットカーソルの表示（敵軍行動対象）
        /// </summary>
        private void SetEnemyFullTarget()
        {
            for (var i = 18; i < 36; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (var j = 0; j < _calc.Player2EnemyTargetList.Count; j++)
                    {
                        if (i == _calc.Player2EnemyTargetList[j])
                        {
                            //ターゲットカーソル表示
                            statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = true;
                            //最後に攻撃された位置をカーソル表示
                            var tPos = _calc.ConvertLocalLocation(_calc.Player2EnemyTargetList[j], false);
                            // Player attackers own cursors 3–5, so list position j drives cursor
                            // j+3.
                            ChangeDivisionTarget(j + 3, tPos[0], tPos[1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls OnUnLock on every existing unit and division panel, the counterpart of the OnLock
        /// each creation method applies; null slots are skipped.
        /// </summary>
        public void StatusAllUnLock()
        {
            for (var i = 0; i < statusUnitPanels.Count; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    statusUnitPanels[i].GetComponent<UnitStatusControl>().OnUnLock();
                }
            }

            for (var i = 0; i < statusDiviPanels.Count; i++)
            {
                if (!statusDiviPanels[i].IsNull())
                {
                    statusDiviPanels[i].GetComponent<DivisionStatusController>().OnUnLock();
                }
            }
        }
        /// <summary>
        /// 兵士位置>師団番号
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int GetLegion(int num)
        {
            // Maps a unit number to its legion in blocks of six: 0–5 → 0, 6–11 → 1, up to 30 and
            // above → 5; e.g. 20 → 3.
            if (num < 6) return 0;
            if (num < 12) return 1;
            if (num < 18) return 2;
            if (num < 24) return 3;
            if (num < 30) return 4;
            return 5;
        }
        /// <summary>
        /// ステータス配置する位置
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int GetStatusLocation(int num)
        {
            // Slot within the legion, the number minus six times its legion; e.g. 20 → 2. Only
            // numbers 0–35 give a slot inside 0–5.
            if (num < 6) return num;
            if (num < 12) return num - 6;
            if (num < 18) return num - 12;
            if (num < 24) return num - 18;
            if (num < 30) return num - 24;
            return num - 30;
        }
        /// <summary>
        /// 師団プレート
        /// </summary>
        /// <param name="_d"></param>
        public void CreateDivisionPanel(DiviPlateCode _d)
        {
            // An existing plate for the legion is destroyed first, so calling this again replaces
            // the plate rather than stacking a second one.
            if (!divisionNamePanels[_d.legion].IsNull())
            {
                Destroy(divisionNamePanels[_d.legion]);
                divisionNamePanels[_d.legion] = null;
            }
            // Parenting to the legion's unit panel makes the plate appear and hide with
            // DivisionSelect's switching; it sits at y = 102 above the unit grid.
            var pn = Instantiate(diviNamePrefab, unitStatusParent[_d.legion].transform);
            var un = pn.GetComponent<DivisionPlateControl>();
            un.SetDiviData(_calc.battleDivision[_d.legion], _calc);
            pn.GetComponent<RectTransform>().localPosition = new Vector2(0, 102);
            pn.name = "DP" + _d.legion;
            // For level 3 the label reads "Lv.3 " followed by the tactic; with no tactic the
            // second name line is null, and the same value goes to the summary panel through
            // UpdateDiviStatus.
            var tn = string.IsNullOrEmpty(_d.tactical) ? null : string.Format("Lv.{0} {1}", _d.level, _d.tactical);

            un.SetName(new List<string>() { _d.name, tn });
            // Plates stay hidden in division view; statusViewSelect shows them again when
            // returning to unit view.
            if (_views.statusMode == 1)
            {
                pn.SetActive(false);
            }
            divisionNamePanels[_d.legion] = pn;
            UpdateDiviStatus(_d.legion, tn);
        }
        /// <summary>
        /// Replaces both name lines of an existing plate; there is no null check, so the plate for
        /// p has to exist.
        /// </summary>
        public void UpdataDivisionPanel(int p, string unique, string name)
        {
            var u = divisionNamePanels[p].GetComponent<DivisionPlateControl>();
            u.SetName(new List<string>() { unique, name });
        }
        /// <summary>
        /// Overload that calls the plate's DelSkill instead of setting names.
        /// </summary>
        public void UpdataDivisionPanel(int p)
        {
            var u = divisionNamePanels[p].GetComponent<DivisionPlateControl>();
            u.DelSkill();
        }

        /// <summary>
        /// 師団ステータス作成（空）
        /// </summary>
        /// <param name="dominion"></param>
        /// <param name="division"></param>
        public void CreateDiviStatus(int dominion, int division)
        {
            // Placeholder for an empty division using prefab 2, the empty variant; it is not
            // stored in statusDiviPanels, so later updates for that division find null and return
            // early.
            var diviStatus = Instantiate(statusDiviPrefab[2], divisionStatusParent[dominion].transform);
            // Sibling index 0 puts the panel first in its parent, drawn behind later siblings.
            diviStatus.transform.SetSiblingIndex(0);
            diviStatus.name = "DiviNull:" + division;
            // Position uses the division's number within its side; e.g. division 4 with dominion 1
            // uses statusDiviPos[1] = (0, -58).
            diviStatus.GetComponent<RectTransform>().localPosition = statusDiviPos[dominion == 0 ? division : division - 3];
            targetCursor[division].GetComponent<Image>().enabled = false;
        }
        /// <summary>
        /// 師団ステータス作成
        /// </summary>
        /// <param name="us"></param>
        /// <returns></returns>
        public IEnumerator CreateDiviStatus(List<UnitSpriteCode> us, DiviPlateCode _d, DataSet.DivisionData dd)
        {
            // Picks prefab 0 or 1 by dominion. The body has no waits and ends with yield break, so
            // all work happens on the first step; like any C# iterator, nothing runs until
            // StartCoroutine or MoveNext advances it.
            var diviStatus = Instantiate(statusDiviPrefab[_d.dominion], divisionStatusParent[_d.dominion].transform);
            diviStatus.transform.SetSiblingIndex(0);
            var control = diviStatus.GetComponent<DivisionStatusController>();
            control.SetProperty(dd, _calc, _views, this, ctrlUnitInfo, _d.legion);
            control.OnLock();
            // Within-side number, e.g. legion 5 → 2 for the enemy side.
            var diviNum = _d.dominion == 0 ? _d.legion : _d.legion - 3;
            Debug.Log("ステータス作成師団番号：" + _d.legion);
            if (_d.dominion == 0)
            {
                diviStatus.GetComponent<RectTransform>().localPosition = statusDiviPos[diviNum];
                diviStatus.name = "SDP" + diviNum;
            }
            else
            {
                diviStatus.GetComponent<RectTransform>().localPosition = statusDiviPos[diviNum];
                diviStatus.name = "SDE" + diviNum;
            }
            //初期化
            for (var i = 0; i < control.units.Count; i++)
            {
                // All unit icons start hidden; only slots that appear in us are turned back on
                // below, so slots without a unit stay empty.
                control.units[i].SetActive(false);
            }
            // Four stat totals and [current, max] HP totals accumulate across every unit of the
            // division.
            var statuses = DataSetDef.SetInitialize<int>(4);
            var hps = DataSetDef.SetInitialize<int>(2);
            for (var i = 0; i < us.Count; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    statuses[j] += us[i].status[j];
                }
                // The icon slot is the unit number's position within its legion, e.g. unit 27 →
                // slot 3.
                control.units[GetStatusLocation(us[i].num)].SetActive(true);
                // When the icon name is empty, no "Characters/" prefix is added to the load path.
                control.units[GetStatusLocation(us[i].num)].GetComponent<Image>().sprite =
                    AssetLoad.Load<Sprite>((us[i].icon.IsEmpty() ? string.Empty : "Characters/") + us[i].icon);
                // Per-unit gauge is current over max as floats; e.g. 30/120 fills 0.25.
                control.hpGaugePersonal[GetStatusLocation(us[i].num)].fillAmount = (float)us[i].hp[0] / (float)us[i].hp[1];
                hps[0] += us[i].hp[0];
                hps[1] += us[i].hp[1];
                // Leader marks are never switched on here; only non-leaders have theirs hidden.
                if (!us[i].leader)
                {
                    control.leader[GetStatusLocation(us[i].num)].enabled = false;
                }
            }
            control.diviName.text = _d.name;
            control.tacticsText.text = _d.tactical.IsEmpty() ? string.Empty : string.Format("Lv.{0} {1}", _d.level, _d.tactical);
            // The division gauge uses the summed HP: units at 30/120 and 90/120 give 120/240 =
            // 0.5, and the text beside it shows the summed current HP.
            control.hpGaugeTotal.fillAmount = (float)hps[0] / (float)hps[1];
            control.hpTextTotal.text = string.Format("{0}", hps[0], hps[1]);
            for (var i = 0; i < 4; i++)
            {
                control.status[i].text = statuses[i].ToString();
            }
            // Stored by legion (0–5) so UpdateDiviStatus and StatusAllUnLock can reach it.
            statusDiviPanels[_d.legion] = diviStatus;
            yield break;
        }

        /// <summary>
        /// Rebuilds the division-view cursors from both target lists. All images are hidden first;
        /// in unit view (mode 0) it stops there, leaving activeTargetCursor untouched for
        /// statusViewSelect.
        /// </summary>
        public void CreateTargetCursor()
        {
            Debug.Log("//ターゲットカーソルの表示(師団表示用)");
            //ターゲットカーソルを非表示
            for (var i = 0; i < targetCursor.Count; i++)
            {
                targetCursor[i].GetComponent<Image>().enabled = false;
            }
            //ステータス表示以外は抜ける
            if (_views.statusMode == 0) return;
            Debug.Log("P2Eターゲットリスト＝" + string.Join("/", _calc.Player2EnemyTargetList.ConvertAll(delegate (int a) { return a.ToString(); }).ToArray()));
            //各師団のターゲットカーソル表示（その友軍が殴ってる相手） p=[0,1,2]
            for (var p = 0; p < _calc.Player2EnemyTargetList.Count; p++)
            {
                // Enemy targets are mirrored: X is negated and the row is the division minus 3, so
                // a target at division 5, slot 1 lands at (-diviTargetPosX[1], diviTargetPosY[2]).
                var tPos = _calc.ConvertLocalLocation(_calc.Player2EnemyTargetList[p], false);
                Debug.Log("x=" + tPos[1] + " y=" + tPos[0]);
                //対象位置にカーソル配置
                targetCursor[p + 3].GetComponent<RectTransform>().localPosition
                    = new Vector3(-diviTargetPosX[tPos[1]], diviTargetPosY[tPos[0] - 3], 0);
                var i = targetCursor[p + 3].GetComponent<Image>();
                // Records the cursor as active and shows it in one chained assignment.
                activeTargetCursor[p + 3] = i.enabled = true;
            }
            Debug.Log("E2Pターゲットリスト＝" + string.Join("/", _calc.Enemy2PlayerTargetList.ConvertAll(delegate (int a) { return a.ToString(); }).ToArray()));
            //各師団のターゲットカーソル表示（その敵軍が殴ってる相手） p=[0,1,2]
            for (var p = 0; p < _calc.Enemy2PlayerTargetList.Count; p++)
            {
                // Player targets use X as is and the division (0–2) directly as the row; cursor p
                // belongs to list position p.
                var tPos = _calc.ConvertLocalLocation(_calc.Enemy2PlayerTargetList[p], false);
                //対象位置にカーソル配置
                targetCursor[p].GetComponent<RectTransform>().localPosition
                    = new Vector3(diviTargetPosX[tPos[1]], diviTargetPosY[tPos[0]], 0);
                var i = targetCursor[p].GetComponent<Image>();
                activeTargetCursor[p] = i.enabled = true;
            }
        }

        /// <summary>
        /// ステータス更新（編成）
        /// </summary>
        /// <param name="p"></param>
        public void UpdateDiviStatus(int p, string name)
        {
            // Does nothing when the division has no summary panel, as for empty divisions or
            // before creation.
            if (statusDiviPanels[p].IsNull()) return;
            var control = statusDiviPanels[p].GetComponent<DivisionStatusController>();
            control.tacticsText.text = name;
        }
        /// <summary>
        /// Clears the tactic line on the summary panel.
        /// </summary>
        public void UpdateDiviStatus(int p)
        {
            if (statusDiviPanels[p].IsNull()) return;
            var control = statusDiviPanels[p].GetComponent<DivisionStatusController>();
            control.tacticsText.text = string.Empty;
        }
        /// <summary>
        /// Fills one unit's status panel. With remake set, the existing panel at us.num is refilled
        /// in place; otherwise a new one is instantiated from the side's prefab under its legion's
        /// parent. It finishes on its first step, like the division coroutine.
        /// </summary>
        public IEnumerator CreateUnitStatus(UnitSpriteCode us, DataSet.UnitData ud)
        {
            GameObject us2;
            if (us.remake)
            {
                us2 = statusUnitPanels[us.num];
            }
            else
            {
                us2 = Instantiate(statusUnitPrefab[us.dominion], unitStatusParent[GetLegion(us.num)].transform);
            }

            var control = us2.GetComponent<UnitStatusControl>();
            // The cursor starts off and the panel stays locked until StatusAllUnLock releases it.
            control.cursor.enabled = false;
            control.SetProperty(ud, _calc, _views, this, ctrlUnitInfo);
            control.OnLock();
            //画像
            control.unitImage.sprite = AssetLoad.Load<Sprite>("Characters/" + us.scenery);
            //HP
            control.UpdataHpText(us.hp);
            control.unique.text = us.name;
            //翼兵科
            control.job.sprite = control.jobImage[us.job];
            for (var i = 0; i < 2; i++)
            {
                // A divine index of -1 or lower means no entry, and that image is hidden instead
                // of given a sprite.
                if (us.divine[i] > -1)
                {
                    control.divine[i].sprite = control.divineImage[us.divine[i]];
                }
                else
                {
                    control.divine[i].enabled = false;
                }
            }
            control.UpdataStatus(us.status);
            if (!us.leader)
            {
                control.leader.enabled = false;
            }
            //ユニットステータスのターゲットカーソルは非表示に
            if (!us.remake)
            {
                // Target images are cleared only for new panels; a remade panel keeps whatever
                // cursors were showing.
                for (var i = 0; i < control.target.Count; i++)
                {
                    control.SetTargetCursor(i, false);
                }
            }
            us2.SetActive(true);
            // Stored at the unit number, the index every target method scans.
            statusUnitPanels[us.num] = us2;
            if (us.dominion == 0)
            {
                // Layout depends on side: unit 5 goes to statusUnitPlayerPos[5] = (100, -58) named
                // "STP05", while unit 20 is enemy slot 2 and goes to statusUnitEnemyPos[2] = (100,
                // -58) named "STE20".
                statusUnitPanels[us.num].GetComponent<RectTransform>().localPosition = statusUnitPlayerPos[GetStatusLocation(us.num)];
                statusUnitPanels[us.num].name = "STP" + us.num.ToString("00");
            }
            else
            {
                statusUnitPanels[us.num].GetComponent<RectTransform>().localPosition = statusUnitEnemyPos[GetStatusLocation(us.num)];
                statusUnitPanels[us.num].name = "STE" + us.num.ToString("00");
            }
            yield break;
        }

        public void CreateDivisionStatus(UnitSpriteCode us)
        {
        }

        public void CreateDivisionName(UnitSpriteCode us)
        {
        }
        /// <summary>
        /// ターゲット表示
        /// </summary>
        /// <param name="d"></param>
        /// <param name="list"></param>
        private void ViewTarget(int d, List<int> list)
        {
            string dString;
            // A player division (below 3) was picked, so the enemy-to-player cursors on player
            // panels are refreshed; otherwise the player-to-enemy ones on enemy panels. Only that
            // side is hidden first.
            if (d < 3)
            {
                HidePlayerFullTarget();
                dString = "敵⇨自";
            }
            else
            {
                HideEnemyFullTarget();
                dString = "自⇨敵";
            }
            Debug.Log(dString + "=" + string.Join("/", list.ConvertAll(delegate (int a) { return a.ToString(); }).ToArray()));
            for (var j = 0; j < list.Count; j++)
            {
                var lp = _calc.ConvertLocalLocation(list[j], false);
                // The panel index is rebuilt as division*6+slot and image j matches list position
                // j; a target at (4, 3) lights image j on panel 27, which has to exist.
                statusUnitPanels[(lp[0] * 6) + lp[1]].GetComponent<UnitStatusControl>().target[j].enabled = true;
            }
        }

        /// <summary>
        /// 自軍師団ターゲットカーソル更新
        /// </summary>
        /// <param name="attackDivision">アタッカー</param>
        /// <param name="targetDivision">ターゲット</param>
        /// <param name="targetUnit">ユニット位置（ターゲットの左端から）</param>
        public void ChangeDivisionTarget(int attackDivision, int targetDivision, int targetUnit)
        {
            // Moves an attacker's cursor onto a unit in division view; enemy targets (3–5) use
            // negated X and row targetDivision-3. Only position and activeTargetCursor change; the
            // image's visibility is left as it was.
            var x = targetDivision < 3 ? diviTargetPosX[targetUnit] : -diviTargetPosX[targetUnit];
            var y = diviTargetPosY[targetDivision < 3 ? targetDivision : targetDivision - 3];
            targetCursor[attackDivision].GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0);
            activeTargetCursor[attackDivision] = true;
            Debug.Log("師団カーソル配置(" + attackDivision + ")：目標ユニット=" + targetUnit + " 目標師団=" + targetDivision +
                " 表示位置："
            + targetCursor[attackDivision].GetComponent<RectTransform>().localPosition);
        }
        /// <summary>
        /// 自軍師団からみた敵軍師団ターゲットカーソル更新
        /// </summary>
        /// <param name="targetCurrent"></param>
        /// <param name="unit"></param>
        public void SetDivisionTarget(int playerCurrent, int targetCurrent, int unit)
        {
            //一括選択時
            if (_views.collective)
            {
                // In collective mode every enabled player division 0–2 gets the same target;
                // otherwise only the given one.
                for (var i = 0; i < 3; i++)
                {
                    if (_calc.battleDivision[i].ENABLE)
                    {
                        SelectTarget(i, targetCurrent, unit);
                    }
                }
            }
            else
            {
                SelectTarget(playerCurrent, targetCurrent, unit);
            }
        }

        private void SelectTarget(int playerCurrent, int targetCurrent, int unit)
        {
            Debug.Log("現在師団：" + playerCurrent + " 選択師団：" + targetCurrent + " ユニット：" + unit);
            // _calc records the choice first; the cursor is then placed from the stored list entry
            // rather than from the unit argument.
            _calc.SetEnemyTarget(playerCurrent, targetCurrent, unit);
            // The slot is the stored target number minus six times targetCurrent, which fits only
            // when targetCurrent is the absolute enemy division (3–5); target 27 with
            // targetCurrent 4 gives slot 3.
            var x = -diviTargetPosX[_calc.Player2EnemyTargetList[playerCurrent] - (targetCurrent * 6)];
            // Row from the target number: below 24 → 0, 24–29 → 1, 30 and above → 2.
            var ary = _calc.Player2EnemyTargetList[playerCurrent] < 24 ? 0
            : _calc.Player2EnemyTargetList[playerCurrent] < 30 ? 1 : 2;
            // Cursor 3+playerCurrent is moved but neither shown nor flagged in activeTargetCursor
            // here.
            targetCursor[3 + playerCurrent].GetComponent<RectTransform>().localPosition = new Vector3(x, diviTargetPosY[ary], 0);
            Debug.Log("_calc.Player2EnemyTargetList[" + playerCurrent + "]=" + _calc.Player2EnemyTargetList[playerCurrent]
            + "  x=" + x + " y=" + ary);
        }

        public void DivisionSelect(int n)
        {
            if (_calc.battleDivision[n].unique == string.Empty)
            {
                return;
            }
            if (_views.statusMode == 1)
            {
                return;
            }
            var x = n < 3 ? n : n - 3;
            // _calc keeps the within-side number while currentDivi keeps the absolute legion: n =
            // 4 stores 1 in _calc.currentDivision[1] and, at the end, 4 in currentDivi[1].
            _calc.currentDivision[n < 3 ? 0 : 1] = x;

            if (n < 3)
            {
                ViewTarget(n, _calc.Enemy2PlayerTargetList);
            }
            else
            {
                ViewTarget(n, _calc.Player2EnemyTargetList);
            }
            // The side's previously shown legion is hidden before the new one is shown, keeping
            // one legion per side visible; this relies on currentDivi still holding the old value
            // here.
            unitStatusParent[currentDivi[n < 3 ? 0 : 1]].SetActive(false);
            unitStatusParent[n].SetActive(true);
            // The plate's SetSize runs whenever the skill name's font size is not 16.
            if (divisionNamePanels[n].GetComponent<DivisionPlateControl>().skillname.fontSize != 16)
            {
                Debug.Log("5.師団番号[" + n + "].fontsize=" + divisionNamePanels[n].GetComponent<DivisionPlateControl>().skillname.fontSize);
                divisionNamePanels[n].GetComponent<DivisionPlateControl>().SetSize();
            }
            unitStatusParent[n].transform.SetAsLastSibling();
            currentDivi[n < 3 ? 0 : 1] = n;
            Debug.Log("n=" + n + " カレント師団(自軍)：" + currentDivi[0] + "カレント師団(敵軍)：" + currentDivi[1]);
        }

        public void statusView()
        {
            // Resets the panel onto its anchor and reapplies the current mode without toggling it;
            // ctrlTactics repositions afterwards.
            GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            if (_views.statusMode == 0)
            {
                statusUnit();
            }
            else
            {
                statusDivi();
            }
            ctrlTactics.SetPosition();
        }

        public void statusViewSelect()
        {
            Debug.Log("師団プレート数：" + divisionNamePanels.Count);
            if (_views.statusMode == 0)
            {
                // Entering division view: mode is set first, both summary parents are shown and
                // raised, flagged cursors reappear, name plates hide, and CreateTargetCursor then
                // rebuilds every cursor from _calc.
                _views.statusMode = 1;
                divisionStatusParent[0].SetActive(true);
                divisionStatusParent[1].SetActive(true);
                statusDivi();
                for (var i = 0; i < targetCursor.Count; i++)
                {
                    if (activeTargetCursor[i])
                    {
                        targetCursor[i].GetComponent<Image>().enabled = true;
                    }
                }
                for (var i = 0; i < divisionNamePanels.Count; i++)
                {
                    if (divisionNamePanels[i].IsNull())
                    {
                        continue;
                    }
                    divisionNamePanels[i].SetActive(false);
                }
                CreateTargetCursor();
            }
            else
            {
                // Mode is set to 0 before statusUnit because DivisionSelect returns early in mode
                // 1 and would not redraw the current legions.
                _views.statusMode = 0;
                divisionStatusParent[0].SetActive(false);
                divisionStatusParent[1].SetActive(false);
                statusUnit();
                for (var i = 0; i < targetCursor.Count; i++)
                {
                    if (activeTargetCursor[i])
                    {
                        targetCursor[i].GetComponent<Image>().enabled = false;
                    }
                }

                for (var i = 0; i < divisionNamePanels.Count; i++)
                {
                    if (divisionNamePanels[i].IsNull())
                    {
                        continue;
                    }
                    divisionNamePanels[i].SetActive(true);
                }
            }
            ctrlTactics.SetPosition();
        }
        /// <summary>
        /// ウェイトボタン選択中の表示制限
        /// </summary>
        /// <param name="sw"></param>
        public void SetActiveDivisonParent(bool sw)
        {
            // Shows or hides both summary parents together without changing statusMode.
            for (var i = 0; i < divisionStatusParent.Count; i++)
            {
                divisionStatusParent[i].SetActive(sw);
            }
        }

        private void statusUnit()
        {
            // Reselects each side's stored legion, which reshows its unit panels and target
            // images.
            DivisionSelect(currentDivi[0]);
            DivisionSelect(currentDivi[1]);
        }

        private void statusDivi()
        {
            // Moving each summary parent last makes it draw over its earlier siblings.
            divisionStatusParent[0].transform.SetAsLastSibling();
            divisionStatusParent[1].transform.SetAsLastSibling();
        }

        /// <summary>
        /// ツールチップ表示
        /// </summary>
        /// <param name="ud"></param>
        public IEnumerator CreateToolTip(DataSet.UnitData ud)
        {
            //ツールチップ表示0秒なら終了
            if (_views.tipWait == 0)
                yield break;
            //ツールチップ待機中でなければツールチップ表示開始
            if (!tipView)
            {
                // tipView is set before the wait, so repeated hover calls while waiting or while
                // the tooltip is shown do nothing until DeleteToolTip clears it; a tipWait of 0
                // skips tooltips entirely.
                tipView = true;
                // The pointer position is captured now, so the tooltip appears where hovering
                // began rather than where the pointer is after the wait.
                var pos = Input.mousePosition;
                // Upper end of the speed range shown, 3 × SPD + 10; with SPD 20 the text reads
                // 20～70.
                var max = ud.SPD + ud.SPD + 5 + ud.SPD + 5;
                var text = "Lv." + ud.levelData.level + "　"
                + ud.unique + "\n";
                text += "HP:" + ud.HP + "/" + ud.MAXHPBATTLE;
                text += string.Format("(行動速度値：{0}～{1})\n", ud.SPD, max);
                text += string.Format("攻:{0}  防:{1}  速:{2}  知:{3}", ud.POW, ud.DEF, ud.SPD, ud.WIS);
                //指定時間待機する
                yield return new WaitForSecondsRealtime(_views.tipWait);
                // The wait uses real time and ignores Time.timeScale; if DeleteToolTip ran
                // meanwhile, tipView is false and nothing is created.
                if (!tipView)
                    yield break;
                //ツールチップ表示
                tipObject = Instantiate(toolTipPrefab, versusPanelparent.transform);
                tipObject.name = ud.unique;
                tipObject.GetComponent<TooltipControl>().text.text = text;
                tipObject.GetComponent<TooltipControl>().SetPostion(pos);
                tipObject.SetActive(true);
            }
        }

        /// <summary>
        /// ツールチップを削除
        /// </summary>
        public void DeleteToolTip()
        {
            // Clearing tipView lets a waiting CreateToolTip give up even if its coroutine is not
            // stopped; the stop and the destroy then end the wait and remove any shown tooltip.
            tipView = false;
            if (!tipCoroutine.IsNull())
            {
                StopCoroutine(tipCoroutine);
            }
            if (!tipObject.IsNull())
            {
                Destroy(tipObject);
                tipObject = null;
                Debug.Log("ツールチップ消去");
            }

        }
    }
}
