/*
 * Lists divisions for one side of a battle setup and shows the picked one in a text panel. Start
 * blanks the panels and starts Init. Init waits for BattleSelecter, loads the division data set
 * for its D1 value and adds each division that passes the filters, keeping its index value in
 * divisionNumbers in option order after a prompt header. OnValueChanged hands the pick to
 * BattleSelecter.AddDivision and fills the text and assist controls at the location it returns.
 * CallBackClick and ChangePosition open the list and scroll it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace BattleSystem {
    public class DivisionSelecter : MonoBehaviour {

        /// <summary>
        /// Indexed by the location AddDivision returns; Start blanks all of them, so moving the
        /// army slider clears every shown division.
        /// </summary>
        public List<Text> diviText;
        public BattleSelecter battleStarter;
        /// <summary>table location</summary>
        public int location;
        /// <summary>0:player / 1or-1:enemy</summary>
        public int side;

        public List<Dropdown> assistSelect;

        public List<Toggle> assistUse;
        public Toggle testDivisionOnly;
        public Slider armyNumbers;
        public Text armyNumbersName;

        [HideInInspector]
        public List<int> assistNumber = DataSetDef.SetInitialize(3, -1);
        [HideInInspector]
        public List<bool> enemyUseAssist = DataSetDef.SetInitialize(3, false);

        /// <summary>
        /// A value of 0 turns off the dominion filter in Init.
        /// </summary>
        private int armyNumber;
        /// <summary>
        /// Option position p maps to divisionNumbers[p - 1], since position 0 is the prompt header.
        /// </summary>
        List<int> divisionNumbers;
        LDDivisionDataSet division;
        /// <summary>
        /// There are 13 labels, so the slider must stay within 0 to 12 for OnChangeArmyNumber.
        /// </summary>
        List<string> dominions = new List<string> {
            "全軍",
            "アルトン公国",
            "クシナダ公国",
            "ニヴェルネ公国",
            "神聖メスキア公国",
            "機国デルピュネ",
            "理国ディアボロス",
            "魔国バシュトラ",
            "ヴァーレ公国ガンダルファ",
            "覇国ネフェティス",
            "骸獣",
            "機械神メルトセゲル",
            "所属不明",
        };
        private int posion;
        private float ysize = 20f;

        public void Start() {
            this.divisionNumbers = new List<int>();
            for (var i = 0; i < this.diviText.Count; i++) {
                diviText[i].text = string.Empty;
            }
            StartCoroutine(Init());
        }

        public IEnumerator Init() {
            // The condition stays true until battleStarter.initializeEnd is set; D1 comes from the
            // same object.
            yield return new WaitForSecondsSkipFunc(-1, () => (!battleStarter.initializeEnd));
            Debug.Log("難易度：" + battleStarter.D1);
            this.division = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_" + battleStarter.D1);
            // 師団情報読み込み
            this.GetComponent<Dropdown>().options.Clear();
            // 先頭の「choose division.」というメニュー名だけ残して、他の過去の要素は破棄
            this.GetComponent<Dropdown>().options.Add(new Dropdown.OptionData("<難:" + battleStarter.D1 + ">選択してください"));
            // The filters run in order: the test toggle keeps only the test troops, a nonzero
            // armyNumber keeps only that dominion, and CheckDominion matches the side.
            for (var i = 0; i < this.division.Count; i++) {
                if (this.testDivisionOnly.isOn && this.division[i].troops != "テスト軍") { continue; }
                if (this.armyNumber > 0 && this.division[i].dominion != this.armyNumber) { continue; }
                if (CheckDominion(side, this.division[i].dominion)) {
                    this.GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1}", this.division[i].index, this.division[i].unique)));
                    this.divisionNumbers.Add(this.division[i].index);
                }
            }
            this.GetComponent<Dropdown>().RefreshShownValue();
            Debug.Log("師団データ読み込み：" + string.Join("/", this.division.ConvertAll(a => a.unique).ToArray()));
        }

        /// <summary>
        /// Side 0 accepts only dominion 0; any other side accepts only positive dominions. Side 1
        /// with dominion 3 gives true, side 0 with dominion 3 gives false.
        /// </summary>
        private bool CheckDominion(int side, int dominion) {
            if (side == 0) {
                if (dominion == 0) { return true; }
                return false;
            } else {
                if (dominion > 0) { return true; }
            }
            return false;
        }

        public void OnChangeArmyNumber() {
            this.armyNumber = (int)this.armyNumbers.value;
            // Rerunning Start resets divisionNumbers and starts a new Init with the new filter.
            this.Start();
            this.armyNumbersName.text = this.armyNumber + "." + this.dominions[this.armyNumber];
        }

        public void OnValueChanged(int result) {
            Debug.Log("--OnValueChanged(" + result + ")");
            // Position 0 is the header.
            if (result == 0) { return; }
            int createLocation = battleStarter.AddDivision(this.side, this.divisionNumbers[result - 1]);
            // A result of -1 leaves diviDelete and posion untouched.
            if (createLocation == -1) { return; }
            Debug.Log("テキスト作成(loc=" + createLocation + ")[削除フラグ：" + battleStarter.diviDelete + "]：");
            // With diviDelete set the panel is not filled; the flag is cleared afterwards either
            // way.
            if (createLocation > -1 && battleStarter.diviDelete == false) {
                diviText[createLocation].text = this.GetDivisionUnitList(this.divisionNumbers[result - 1]);
                if (this.side == 0) {
                    // The index value is used as a list position in division, as in
                    // GetDivisionUnitList. Side 0 gets an assist dropdown with the data default,
                    // and other sides get only the assist toggle.
                    this.AssistSelecter(createLocation, this.division[this.divisionNumbers[result - 1]], -1);
                } else {
                    this.AssistUserLicense(createLocation, this.division[this.divisionNumbers[result - 1]]);
                }
            }
            battleStarter.diviDelete = false;
            // Caps the scroll row near the end: with 20 options, value 15 is above 13, so posion
            // is 14; value 5 stays 5.
            this.posion = this.GetComponent<Dropdown>().value > this.GetComponent<Dropdown>().options.Count - 7 ? this.GetComponent<Dropdown>().options.Count - 6 : this.GetComponent<Dropdown>().value;
        }
        public void AssistSelectEnemy(int d) {
            Debug.Log("[" + d + "]アシスト使用許諾[" + d + "]：" + enemyUseAssist[d]);
            enemyUseAssist[d] = enemyUseAssist[d] ? false : true;
        }

        public void AssistSelectValue(int d) {
            Debug.Log("[" + d + "]アシスト選択：" + (assistSelect[d].value - 1));
            // Position 0 is no assist and stores -1; position k stores slot k - 1.
            this.assistNumber[d] = assistSelect[d].value - 1;
        }

        public void AssistUserLicense(int d, DivisionDataSet div) {
            if (div.IsNull()) { return; }
            assistUse[d].gameObject.SetActive(true);
        }

        /// <summary>
        /// アシスト選択リスト作成
        /// </summary>
        /// <param name="d"></param>
        /// <param name="div"></param>
        public void AssistSelecter(int d, DivisionDataSet div, int def) {
            // The list is cleared before the null check, so a null division leaves an empty option
            // list.
            this.assistSelect[d].options.Clear();
            if (div.IsNull()) { return; }
            this.assistSelect[d].gameObject.SetActive(true);
            this.assistSelect[d].options.Add(new Dropdown.OptionData("#.アシスト不使用"));
            // Option position is slot + 1; empty slots get dashes to keep that offset.
            for (int i = 0; i < div.divs.Count; i++) {
                if (!div.divs[i].id.IsEmpty()) {
                    this.assistSelect[d].options.Add(new Dropdown.OptionData(string.Format("{0}.{1}", i, UserDataSet.unitDataSet.Find(a => a.id == div.divs[i].id).name)));
                } else {
                    this.assistSelect[d].options.Add(new Dropdown.OptionData(string.Format("{0}.{1}", i, "----")));
                }
            }
            // With def -1, useAssist 1 selects the leader's slot (leader 2 gives value 3) and
            // anything else selects no assist; otherwise def + 1 selects slot def.
            this.assistSelect[d].value = def == -1 ? (div.useAssist == 1 ? div.leader + 1 : 0) : def + 1;
            this.assistSelect[d].RefreshShownValue();
            Debug.Log("アシスト選択用所属ユニット読み込み：" + string.Join("/", this.assistSelect[d].options.ConvertAll(a => a.text).ToArray()));
        }


        public string GetDivisionUnitList(int result) {
            // The argument is a division index used as a list position; a script of -1 shows as
            // dashes.
            string textUnitList = "[" + this.division[result].index.ToString("000") + "] " + "\n";
            textUnitList += this.division[result].unique + "\n";
            textUnitList += "<size=12>(" + this.division[result].name + ":SED " + (this.division[result].script == -1 ? "--" : this.division[result].script.ToString()) + ")</size>" + "\n" + "\n";
            List<string> unit = new List<string>();
            string leader;
            // Always reads six slots, so divs needs at least six entries; an empty slot adds only
            // its number and two line breaks.
            for (int i = 0; i < 6; i++) {
                if (this.division[result].divs[i].id.IsEmpty()) {
                    unit.Add(string.Format("{0}.{1}", i, "\n" + "\n"));
                } else {
                    if (this.division[result].leader == i) {
                        leader = "<color=#ffff7f>★</color>";
                    } else {
                        leader = "　";
                    }
                    // ユニットデータIDから情報を取得し、名前と能力値を表示
                    UnitDataSet ud = UserDataSet.unitDataSet.Find(a =>  a.id == this.division[result].divs[i].id);
                    // A unit id not found in unitDataSet adds nothing for that slot.
                    if (ud != null) {
                        UnitData unitDat = new UnitData(ud);
                        // 部隊支給ユニットの場合は最大値に調整
                        if (this.division[result].dominion > 0) { unitDat.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK); }
                        // ユニットの強さ調整
                        unitDat.levelData.SetExp(this.division[result].divs[i].level + (this.division[result].dominion == 0 ? battleStarter.playerAddLevel : battleStarter.enemyAddLevel));
                        unitDat.CalcStatus();
                        // Each filled slot adds four lines: number with level and HP, name, leader
                        // star with POW/DEF/SPD/WIS, and the first assist's name and power.
                        unit.Add(string.Format("{0}<size=12> Lv.{2}<color=#88FF88> HP:{3}</color></size>\n", 
                            i, 
                            ud.id,
                            unitDat.LEVEL,
                            unitDat.MAXHP));
                        unit.Add(string.Format("{0}\n",
                            ud.name));
                        unit.Add(string.Format("<size=12>{0}<color=#FF0000FF>{1}</color>/<color=#FFAE00FF>{2}</color>/<color=#33FF00FF>{3}</color>/<color=#00C0FFFF>{4}</color></size>\n",
                            leader,
                            unitDat.POW,
                            unitDat.DEF,
                            unitDat.SPD,
                            unitDat.WIS));
                        unit.Add(string.Format("　<size=12>ｱｼｽﾄ:{0}[{1}]</size>\n",
                            ud.assist[0].name,
                            ud.assist[0].power));
                    }
                }
            }
            return textUnitList + string.Join(string.Empty, unit.ToArray());
        }
        public void CallBackClick() {
            // A synthetic left click opens the dropdown; ChangePosition then waits for its Content
            // object.
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
            // 座標リセット
            if (!this.coroutine.IsNull()) {
                this.StopCoroutine("ChangePosition");
                this.coroutine = null;
            }
            this.coroutine = this.StartCoroutine("ChangePosition");
        }
        private Coroutine coroutine;

        public IEnumerator ChangePosition() {
            for (; ; ) {
                GameObject content;
                // Checks each frame for an object named Content, sets its y to posion * ysize once
                // and ends; posion 14 gives 280.
                if ((content = GameObject.Find("Content")) != null) {
                    // 現在位置から必要分Yスライド
                    content.transform.localPosition = new Vector3(content.transform.localPosition.x, this.posion * this.ysize, content.transform.localPosition.z);
                    Debug.Log(content.gameObject.name + ".localPosition=" + content.transform.localPosition);
                    break;
                }
                yield return 0;
            }
            Debug.Log("コルーチン終了");
        }
    }
}
