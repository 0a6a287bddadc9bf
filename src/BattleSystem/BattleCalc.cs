/*
 * Holds the working state of one battle and the helpers that locate divisions, pick targets and
 * build the turn order. The six battle divisions of both sides sit in the single list
 * battleDivision, and BTL_Player and BTL_Enemy cut it into side-local slices, so an index can be
 * absolute (into battleDivision) or side-local depending on the method. Set2Target decodes packed
 * target numbers from Player2EnemyTargetList or Enemy2PlayerTargetList into the two-element
 * DIV/IDX pairs and re-picks a target when the stored one is unusable. GetInitiative rebuilds
 * initiativeList from living units, sorts it by initiative, then lets SetI013 and SetI005 insert
 * extra entries. SetI005 must run after SetI013 because it reads the count SetI013 leaves in
 * CalcI013[1].
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using DataSet;
using SkillConfig;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        /* シーン参照オブジェクト（直接参照の場合のみ） */
        [SerializeField]
        private TagTestController tagTestCtrl;
        [SerializeField]
        private BattleView view = default;
        [SerializeField]
        private BattleControl ctrl = default;
        [SerializeField]
        private BattleExec exec = default;
        [SerializeField]
        private BattleUiHandler handl = default;
        [SerializeField]
        private MainPanelControl main = default;

        /* 計算用に参照するオブジェクト */
        public BattleUiHandler HANDL => handl;
        /// <summary>
        /// These expression-bodied shortcuts re-read UserDataSet on every access, so they always
        /// point into whatever save data is loaded at that moment; force, medalDS and divisionField
        /// also write back through their setters.
        /// </summary>
        private GameData gamedata => UserDataSet.Save.gameData;
        private LDTacticsDataSet tactics => UserDataSet.tacticsDataSet;
        private UnitDataControl unitdata => UserDataSet.Save.unitData;
        private ItemDataControl itemdata => UserDataSet.Save.itemData;
        private DivisionDataControl divisions => UserDataSet.Save.divisions;
        private List<DivisionData> players => UserDataSet.Save.divisions.player;
        private List<DivisionData> enemys => UserDataSet.Save.divisions.enemy;
        private LDUnitDataSet unitDataSet => LDDataSetBase<LDUnitDataSet, UnitDataSet>.Instance;
        private ItemDataControl itemDC => UserDataSet.Save.itemData;
        private LDGeographDataSet geodata => UserDataSet.geographDataSet;
        private ForceData force { get => UserDataSet.Save.forceData; set => UserDataSet.Save.forceData = value; }
        [HideInInspector]
        public List<int> shift = DataSetDef.SetInitialize(6, 0);
        [HideInInspector]
        public int movement = 0;
        [HideInInspector]
        public int attack = 0;
        [HideInInspector]
        public int damage = 0;
        [HideInInspector]
        public int exp = 0;
        [HideInInspector]
        public int score = 0;
        [HideInInspector]
        public int gold = 0;
        private LDMedalDataSet medalDS { get => UserDataSet.medalDataSet; set => UserDataSet.medalDataSet = value; }
        private LDMissionDataSet missionDS => UserDataSet.missionDataSet;
        public List<DivisionDataField> divisionField { get => UserDataSet.Save.divisionField; set => UserDataSet.Save.divisionField = value; }
        public List<int> barrierAbsorption = DataSetDef.SetInitialize(6, 0);
        public bool theWorld = false;

        private List<ActionCode> TagsAttack;
        private List<ActionCode> TagsDefend;
        private List<UnitUpdateCode> TagsUpdate;

        [HideInInspector]
        public List<Dictionary<string, int>> tacticsEffectPanel = DataSetDef.SetInitialize<Dictionary<string, int>>(2);

        [HideInInspector]
        // 現在の対象ターゲットリスト
        public List<int> Player2EnemyTargetList = new List<int>();
        [HideInInspector]
        public List<int> Enemy2PlayerTargetList = new List<int>();
        // 攻撃時の順番
        public List<int> currentDivision = new List<int> { 0, 0 };
        [HideInInspector]
        // これがtrue:戦闘開始、false:戦闘終了
        public bool battleStartFlg = false;
        // 攻殲アンロック時の.SetActive保留フラグ
        [HideInInspector]
        public bool unLockFlag = false;
        // 敵味方の戦闘部隊
        [HideInInspector]
        public List<DivisionData> battleDivision = DataSetDef.SetInitialize<DivisionData>(6, new DivisionData());// バトルで使用するリスト
        /// <summary>
        /// Both sides share this list: the player slice starts at
        /// MIN_BATTLECALC_BATTLEDIVISION_PLAYER and the enemy slice at
        /// MIN_BATTLECALC_BATTLEDIVISION_ENEMY, each BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE long.
        /// </summary>
        [HideInInspector]
        public List<UnitBackUp> battleDivisionBackup = null;// 数値返還用
        // ユニットクラス、軍団クラスまでは持っておく（頻繁でないので）
        [HideInInspector]
        public List<string>[] panelLists =
        {
            new List<string>(), //プレイヤーサイド
            new List<string>()  //エネミーサイド
        };

        /// <summary>
        /// Index-aligned with battleDivision: BackUpDivLeaderPush and BackUpDivLeaderPop use the
        /// same i for both lists, so this list needs at least as many entries as battleDivision.
        /// </summary>
        public List<BackUpDivLeader> backupDivLeader = DataSetDef.SetInitialize<BackUpDivLeader>(6);// 攻殲変更後における戦闘用
        // 攻撃対象者
        public int attDiv = 0;      // 攻撃部隊
        public int attIdx = 0;      // 攻撃ユニット番号
        public UnitData att = null;  // 攻撃者データ
        public DivisionData adi = null; // 攻撃者廠
        public int defDiv = 0;      // 防御部隊
        public int defIdx = 0;      // 防御ユニット番号
        public UnitData def = null;  // 防御者データ
        public DivisionData ddi = null; // 防御者廠
        public int saleIngot = 0; //　次の攻撃で売却する錬金素材
        public List<BattleSelectTarget> btlSelectTarget = null;// 指定対象者
        /// <summary>
        /// A [DIV, IDX] pair that Set2Target rewrites in place; when the list entry for the
        /// division is missing or not above NONINDEX, the previous pair is kept and then checked.
        /// </summary>
        public List<int> Player2EnemyTarget = DataSetDef.SetInitialize<int>(2, DataSetDef.NONINDEX);
        public List<int> Enemy2PlayerTarget = DataSetDef.SetInitialize<int>(2, DataSetDef.NONINDEX);
        public int attackCount = 0;

        // 戦術で使用するユニット
        public List<UnitData> tacticsUD;        
        public List<int> tacticsCost;

        public bool FlgJ007 = false;

        //戦術J-031用フラグ一時
        public bool FlgJ031 = false;

        // クリティカルフラグ
        private bool critical = false;
        // クリティカル発生率上昇値
        private int criticalUp = 0;
        // 受け流しフラグ
        public bool isParring = false;
        public bool isEvade = false;
        public bool isProtect = false;

        public bool flgCalcE001002 = false;
        public bool flgCalcJ027028 = false;
        public int powerH101 = 0;
        public int targetH101 = -1;
        public bool flgJ024 = false;
        // 先攻値
        public List<InitiativeData> initiativeList = null;
        // 次に攻撃を行うユニットのリストNo（出撃数が最大6体×2陣のため）
        public int initiativeListNo = 0;
        public bool unitBattleEndFlg = false;// 戦闘終了時の追加が不味い為
        // 対空戦闘用メッシュ生成済みユニットを持つ攻撃ユニット
        public int preAttackSide = -1;
        public int preAttackDiv = -1;
        public int preAttackIndex = -1;

        [HideInInspector]
        public List<int> tacDivision = null;
        [HideInInspector]
        public List<int> targetDivision = new List<int>();
        [HideInInspector]
        public bool tacTarget = false;

        /// <summary>
        /// Returns the packed target number for the player side's current division, or -1 when no
        /// division is current or the list is empty; currentDivision[0] must stay below the list's
        /// Count.
        /// </summary>
        public int Player2EnemyCurrentDivision
        {
            get
            {
                if (currentDivision[0] == -1 || Player2EnemyTargetList.Count == 0)
                {
                    return -1;
                }
                return Player2EnemyTargetList[currentDivision[0]];
            }
        }

        public int Enemy2PlayerCurrentDivision
        {
            get
            {
                if (currentDivision[1] == -1 || Enemy2PlayerTargetList.Count == 0)
                {
                    return -1;
                }
                return Enemy2PlayerTargetList[currentDivision[1]];
            }
        }

        /// <summary>
        /// Adds the text plus a newline to tagTestCtrl's builder, so tagTestCtrl must be assigned
        /// before this runs.
        /// </summary>
        public void AppendText(string str)
        {
            str += "\n";

            tagTestCtrl.builder.Append(str);
        }

        public void AppendTextClear()
        {
            // Replaces the builder instead of clearing it, so anyone holding the old StringBuilder
            // still sees the old text.
            tagTestCtrl.builder = new System.Text.StringBuilder();
        }

        /// <summary>
        /// 部隊データ振り分け
        /// </summary>
        public
        List<DivisionData> BTL_Player { get { return battleDivision.GetRange(DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER, DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE); } }

        /// <summary>
        /// List.GetRange builds a new shallow list on every access: adding or removing items here
        /// leaves battleDivision unchanged, but the DivisionData objects are shared, and positions
        /// in the result are 0-based within the side.
        /// </summary>
        public
        List<DivisionData> BTL_Enemy { get { return battleDivision.GetRange(DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY, DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE); } }

        /// <summary>
        /// Counts only divisions of the slice whose CheckUnit() is above ZERO, so empty slots do
        /// not count.
        /// </summary>
        public
        int BTL_Player_Count
        {
            get
            {
                int cnt = 0;

                for (int btlPlayerNum = 0; btlPlayerNum < BTL_Player.Count; btlPlayerNum++)
                {
                    if (BTL_Player[btlPlayerNum].CheckUnit() > DataSetDef.ZERO)
                    {
                        cnt++;
                    }
                }
                return cnt;
            }
        }

        public
        int BTL_Enemy_Count
        {
            get
            {
                int cnt = 0;

                for (int btlEnemyNum = 0; btlEnemyNum < BTL_Enemy.Count; btlEnemyNum++)
                {
                    if (BTL_Enemy[btlEnemyNum].CheckUnit() > DataSetDef.ZERO)
                    {
                        cnt++;
                    }
                }

                return cnt;
            }
        }

        /// <summary>
        /// 攻撃側/防御側の軍団リスト
        /// </summary>
        public List<DivisionData> BTL_AttDiv
        {
            get
            {
                // attDiv 0 gives the player slice; any other value, including the -1 set by
                // InitAttackTarget, gives the enemy slice.
                return (attDiv == 0) ? BTL_Player : BTL_Enemy;

            }
        }
        public List<DivisionData> BTL_DefDiv
        {
            get
            {
                // Not the negation of BTL_AttDiv: with attDiv at -1, both properties return the
                // enemy slice.
                return (attDiv == 1) ? BTL_Player : BTL_Enemy;
            }
        }

        /// <summary>
        /// 戦闘用部隊インデックスからどちらの陣営か
        /// </summary>
        /// <param name="battleDivisionIndex"></param>
        /// <returns></returns>
        public int BTL_Side(int battleDivisionIndex)
        {
            // Maps an absolute battleDivision index to a side: NONINDEX or less gives -1, up to
            // MAX_BATTLECALC_BATTLEDIVISION_PLAYER gives 0, up to
            // MAX_BATTLECALC_BATTLEDIVISION_ENEMY gives 1, and anything larger gives -1.
            return (battleDivisionIndex <= DataSetDef.NONINDEX) ? -1 : (battleDivisionIndex <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER) ? 0 : (battleDivisionIndex <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_ENEMY) ? 1 : -1;
        }

        /// <summary>
        /// ユニットデータから戦闘軍団での位置（数字）を割り出す
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public int BTL_Position(UnitData ud)
        {
            // The result is an absolute battleDivision index, because i starts at the side's MIN
            // offset and advances together with the side-local j. Null input or no match returns
            // NONINDEX.
            int pos = DataSetDef.NONINDEX;
            if (ud == null) { Debug.Log("BTL_Position()引数がnull"); return pos; }
            var i = (ud.dominion == 0) ? DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER : DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
            var bd = (ud.dominion == 0) ? BTL_Player : BTL_Enemy;

            for (int j = DataSetDef.ZERO; j < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; ++j, ++i)
            {
                // Divisions whose CheckUnit() is ZERO are skipped before their divs list is
                // searched for the unit's index.
                if(bd[j].CheckUnit() == DataSetDef.ZERO)
                {
                    continue;
                }

                if (bd[j].divs.FindIndex(num => num == ud.index) > DataSetDef.NONINDEX)
                {
                    pos = i;
                    break;
                }
            }

            return pos;
        }
        /// <summary>
        /// 現在の位置を取得
        /// </summary>
        /// <param name="targetdd"></param>
        /// <returns></returns>
        public int GetDivisionLocation(DivisionData targetdd)
        {
            return GetDivisionLocation(targetdd, true);
        }
        /// <summary>
        /// 現在の位置を取得
        /// </summary>
        /// <param name="targetdd">DivisionData</param>
        /// <param name="offset">攻撃側（false）温存側（true）</param>
        /// <returns></returns>
        public int GetDivisionLocation(DivisionData targetdd, bool offset)
        {
            // Searches the side given by dominion (0 is player) for a division with the same index
            // and returns its side-local slot; null input gives NONINDEX, and no match gives
            // FindIndex's -1.
            int targetIndex = (targetdd != null) ?
                (targetdd.dominion == 0) ?
                    BTL_Player.FindIndex(a => a.index == targetdd.index) :
                    BTL_Enemy.FindIndex(a => a.index == targetdd.index) :
                DataSetDef.NONINDEX;

            // 攻撃時はオフセット
            if (targetIndex > DataSetDef.NONINDEX && !offset)
            {
                // With offset false, enemy slots are shifted past the player range: an enemy at
                // slot 1 becomes 1 + BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE, while player slots
                // stay as they are.
                targetIndex = (targetdd.dominion == 0) ? targetIndex : targetIndex + DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE;
            }
            return targetIndex;
        }

        /// <summary>
        /// 支援スキル使用条件のチェック
        /// </summary>
        /// <param name="dominion"></param>
        /// <param name="myDiv"></param>
        /// <param name="assistDivLocation"></param>
        /// <returns></returns>
        public bool CheckAssistSkillExec(int dominion, DivisionData myDiv, int assistDivLocation)
        {
            var check = false;
            var divs = (dominion == DataSetDef.ZERO) ? BTL_Player : BTL_Enemy;

            // True only when the own leader is alive, the assist slot is below the side slice's
            // Count, and that division has a living assist unit; short-circuit evaluation keeps
            // the index check ahead of the indexing.
            check = myDiv.ALIVELEADER && assistDivLocation < divs.Count && divs[assistDivLocation].ALIVEASSISTUNIT;

            return check;
        }

        /// <summary>
        /// 敵の選択設定
        /// </summary>
        /// <remarks>攻撃等設定時に使用（攻撃対象の退避ユニットを非含有）</remarks>
        /// <param name="side"></param>
        /// <param name="myDiv"></param>
        public void Set2Target(DataSetDef.ENUM_BATTLE_SIDE side, int myDiv)
        {
            // checkMydiv false means a stored target in another division is accepted as it is.
            Set2Target(side, myDiv, false);
        }

        public void Set2Target(DataSetDef.ENUM_BATTLE_SIDE side, int myDiv, bool checkMydiv)
        {
            Debug.Log("サイド：" + side + "    myDiv=" + myDiv + "    checkMydiv=" + checkMydiv);

            List<int> target;
            List<DivisionData> targetData;
            if (side == DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側)
            {
                Debug.Log("myDiv = " + myDiv + "    Player2EnemyTargetList.Count = " + Player2EnemyTargetList.Count);
                for (var i = 0; i < Player2EnemyTargetList.Count; i++)
                {
                    Debug.Log("Player2EnemyTargetList[" + i + "]=" + Player2EnemyTargetList[i]);
                }
                if (myDiv < Player2EnemyTargetList.Count)
                {
                    Debug.Log("Player2EnemyTargetList[" + myDiv + "] = " + Player2EnemyTargetList[myDiv]);
                }

                if (myDiv < Player2EnemyTargetList.Count && Player2EnemyTargetList[myDiv] > DataSetDef.NONINDEX)
                {
                    // Decodes the packed number and subtracts the enemy range's start so DIV
                    // becomes a slot in BTL_Enemy. For example,
                    // (MIN_BATTLECALC_BATTLEDIVISION_ENEMY + 1) * DIVISIONDATASET_DIVS + 2 gives
                    // DIV 1 and IDX 2.
                    Player2EnemyTarget[DataSetDef.DIV] = Player2EnemyTargetList[myDiv] / DataSetDef.DIVISIONDATASET_DIVS - DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                    Player2EnemyTarget[DataSetDef.IDX] = Player2EnemyTargetList[myDiv] % DataSetDef.DIVISIONDATASET_DIVS;
                }

                targetData = BTL_Enemy;
                target = Player2EnemyTarget;
            }
            else
            {
                Debug.Log("myDiv = " + myDiv + "    Enemy2PlayerTargetList.Count = " + Enemy2PlayerTargetList.Count);
                for (var i = 0; i < Enemy2PlayerTargetList.Count; i++)
                {
                    Debug.Log("Enemy2PlayerTargetList[" + i + "]=" + Enemy2PlayerTargetList[i]);
                }
                if (myDiv < Enemy2PlayerTargetList.Count)
                {
                    Debug.Log("Enemy2PlayerTargetList[" + myDiv + "] = " + Enemy2PlayerTargetList[myDiv]);
                }
                if (myDiv < Enemy2PlayerTargetList.Count && Enemy2PlayerTargetList[myDiv] > DataSetDef.NONINDEX)
                {
                    // Same decoding for the player side, but without subtracting a start offset,
                    // so the quotient is used directly as the BTL_Player slot.
                    Enemy2PlayerTarget[DataSetDef.DIV] = Enemy2PlayerTargetList[myDiv] / DataSetDef.DIVISIONDATASET_DIVS;
                    Enemy2PlayerTarget[DataSetDef.IDX] = Enemy2PlayerTargetList[myDiv] % DataSetDef.DIVISIONDATASET_DIVS;
                }

                targetData = BTL_Player;
                target = Enemy2PlayerTarget;
            }

            Debug.Log("target[0]=" + target[0] + "    target[1]=" + target[1]);
            // 強制的に対象がnullだった場合
            if (target[DataSetDef.DIV] == DataSetDef.NONINDEX
                || (!targetData[myDiv].ENABLE && target[DataSetDef.DIV] == myDiv)
                || (checkMydiv && target[DataSetDef.DIV] != myDiv))
            {
                // Re-picks the whole target through CheckTargetDivUnit when no division is stored,
                // when the stored division is myDiv but that opposing slot is disabled, or when
                // checkMydiv demands the same slot as myDiv and it differs. The call goes through
                // BTL_Player[0], with the opposing slice passed explicitly.
                List<int> defUnit = BTL_Player[0].CheckTargetDivUnit(targetData, myDiv, DataSetDef.NONINDEX, DataSetDef.NONINDEX);

                target[DataSetDef.DIV] = defUnit[DataSetDef.DIV];
                target[DataSetDef.IDX] = defUnit[DataSetDef.IDX];
            }
            // 対象の退避ユニット設定
            else if (targetData[target[0]] == null
                || target[DataSetDef.IDX] == DataSetDef.NONINDEX 
                || targetData[target[0]].unit[target[DataSetDef.IDX]] == null 
                || targetData[target[0]].unit[target[DataSetDef.IDX]].DEATH)
            {
                // Keeps the division but replaces the unit index using the division leader when
                // the slot is null, no unit is stored, or the stored unit is missing or dead.
                target[DataSetDef.IDX] = BTL_Player[0].GetTargetDEFHP(targetData[target[0]].leader);
            }
        }

        /// <summary>
        /// 攻殲変更時の軍団兵力退避
        /// </summary>
        public void BackUpDivLeaderPush()
        {
            // Saves each battle division into the backup at the same index; BackUpDivLeaderPop
            // reverses this index by index, so Push must come first.
            for (var i = 0; i < battleDivision.Count; i++)
            {
                backupDivLeader[i].Push(battleDivision[i]);
            }
        }

        /// <summary>
        /// 攻殲変更時の軍団兵力退避
        /// </summary>
        public void BackUpDivLeaderPop()
        {
            for (var i = 0; i < battleDivision.Count; i++)
            {
                backupDivLeader[i].Pop(battleDivision[i]);
            }
        }

        /// <summary>
        /// 攻撃対象者情報のリセット
        /// </summary>
        private void InitAttackTarget()
        {
            // Only the attacker and defender positions and UnitData are cleared; adi and ddi keep
            // their values.
            attDiv = defDiv = -1;
            attIdx = defIdx = -1;
            att = def = null;
        }

        /// <summary>
        /// 先攻値（兵士数を高効率に戦うほど高い、初期コマンド指定による攻撃が優先）で降順に並び替える
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        private List<InitiativeData> SortInitiative(List<InitiativeData> dat)
        {
            // A selection sort on copies: each pass moves the first entry with the largest value
            // to l2, and the strict < keeps equal values in input order. For example, values 5,
            // 9a, 9b, 2 come out as 9a, 9b, 5, 2, and dat itself is left unchanged.
            List<InitiativeData> l1 = new List<InitiativeData>();
            List<InitiativeData> l2 = new List<InitiativeData>();
            InitiativeData max;
            int num;

            for (int i = 0; i < dat.Count; i++)
            {
                l1.Add(new InitiativeData(dat[i]));
            }

            while (l1.Count > 0)
            {
                max = l1[0];
                num = 0;

                for (int i = 1; i < l1.Count; i++)
                {
                    if (max.value < l1[i].value)
                    {
                        max = l1[i];
                        num = i;
                    }
                }
                l2.Add(new InitiativeData(max));

                l1.RemoveAt(num);
            }

            return l2;
        }

        public void SetI013()
        {
            for (var index = 0; index < initiativeList.Count; index++)
            {
                // Units for which CheckI005() is false get extra turn entries; the others only
                // store a count for SetI005 to use.
                if (initiativeList[index].unit.skills.skills.CheckI005() == false)
                {
                    initiativeList[index].unit.work.ClearI013();

                    initiativeList[index].unit.skills.skills.BattleSkillExecCalc(
                                                                                "I013",
                                                                                initiativeList[index].div,
                                                                                null,
                                                                                initiativeList[index].unit,
                                                                                null
                                                                                );
                    int value = initiativeList[index].unit.work.CalcI013[0];
                    Debug.Log(initiativeList[index].unit.unique + ".確率追撃値：" + value);
                    // The whole hundreds of the value give guaranteed repeats, and the remainder
                    // is a percent chance of one more, compared with an int from Random.Range(0,
                    // 100), which is 0 to 99. For example, 250 gives 2, or 3 with a 50 in 100
                    // chance, and a value of 0 or less gives 0.
                    int n = (value <= 0) ? 0 : ((value % 100) > UnityEngine.Random.Range(0, 100)) ? 1 + value / 100 : value / 100;
                    for (var i = 0; i < n; i++)
                    {
                        InitiativeData dat = new InitiativeData(initiativeList[index]);
                        // Each copy goes right after its source, and ++index steps over it, so
                        // inserted copies are not processed again in this loop.
                        initiativeList.Insert(++index, dat);
                    }
                }
                else
                {
                    initiativeList[index].unit.work.ClearI013();

                    initiativeList[index].unit.skills.skills.BattleSkillExecCalc(
                                                                                "I013",
                                                                                initiativeList[index].div,
                                                                                null,
                                                                                initiativeList[index].unit,
                                                                                null
                                                                                );
                    Debug.Log(initiativeList[index].unit.unique + ".確率追撃値（軍団攻撃）：" + initiativeList[index].unit.work.CalcI013[0]);
                    // Uses the same hundreds-plus-chance rule as the other branch, but adds the
                    // result to CalcI013[1] instead of inserting entries.
                    initiativeList[index].unit.work.CalcI013[1] += (initiativeList[index].unit.work.CalcI013[0] <= 0) ? 0 : ((initiativeList[index].unit.work.CalcI013[0] % 100) > UnityEngine.Random.Range(0, 100)) ? 1 + initiativeList[index].unit.work.CalcI013[0] / 100 : initiativeList[index].unit.work.CalcI013[0] / 100;
                }
            }
        }

        public void SetI005()
        {
            List<int> nums;
            List<int> enums;
            {
                enums = new List<int>
                { BTL_Player.Count(a => a.ENABLE),
                    BTL_Enemy.Count(a => a.ENABLE) };
            }
            // nums refers to the same list as enums; the enabled-division counts are taken once
            // before the loop, with player first and enemy second.
            nums = enums;
            // Every entry is visited, including the copies SetI013 inserted, and the I005 work
            // values are cleared and recalculated each time.
            for (var index = 0; index < initiativeList.Count; index++)
            {
                initiativeList[index].unit.work.ClearI005();

                initiativeList[index].unit.skills.skills.BattleSkillExecCalc(
                                                                            "I005",
                                                                             null, null, null, null);

                int n = initiativeList[index].unit.work.CalcI005[0] + initiativeList[index].unit.work.CalcI013[1];

                // The combined count is capped at 3, then 1 is taken away for the entry that
                // already exists, so at most 2 extra entries are added.
                n = ((n > 3) ? 3 : n) - 1;
                //残りの回数だけ追加
                //総攻撃回数 -1
                if (n > 0)
                {
                    //自身をカウント
                    int c = (initiativeList[index].side == 0) ? nums[1] : (initiativeList[index].side == 1) ? nums[0] : 0;
                    for (var i = 0; i < n; i++)
                    {
                        // Pre-decrementing limits the extra entries to the opposing count minus
                        // one. For example, n = 2 with two opposing divisions adds one entry (c
                        // goes 2 to 1, then 1 to 0 and breaks).
                        if (--c <= 0)
                        {
                            break;
                        }

                        InitiativeData dat = new InitiativeData(initiativeList[index]);
                        initiativeList.Insert(++index, dat);
                    }
                }
            }
        }

        /// <summary>
        /// 先攻値を取得し、格納したリストを獲得
        /// </summary>
        public void GetInitiative()
        {
            // 先攻値を算出し、リストに格納する
            FoolsLie();
            // The list is rebuilt from scratch after FoolsLie runs, skipping disabled divisions
            // and units whose CheckAlive is false. Each entry's side comes from BTL_Side, its slot
            // is battleNum modulo the per-side count, and its value is the unit's work.initiative.
            initiativeList = new List<InitiativeData>();

            for (var battleNum = 0; battleNum < battleDivision.Count; battleNum++)
            {
                if (!battleDivision[battleNum].ENABLE) { continue; }

                for (var unitNum = 0; unitNum < battleDivision[battleNum].divs.Count; unitNum++)
                {
                    if (battleDivision[battleNum].CheckAlive(unitNum))
                    {
                        initiativeList.Add(new InitiativeData(BTL_Side(battleNum),
                            battleNum % DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE,
                            battleDivision[battleNum],
                            unitNum,
                            battleDivision[battleNum].unit[unitNum],
                            battleDivision[battleNum].unit[unitNum].work.initiative));
                    }
                }
            }
            // Sorting comes before SetI013 and SetI005 so the copies they insert land directly
            // behind the sorted source entry. SetI013 must run first because SetI005 adds
            // CalcI013[1] into its count.
            initiativeList = SortInitiative(initiativeList);
            //リピート攻撃
            SetI013();
            //３回攻撃
            SetI005();
            // Moves the turn cursor back to the head of the new list and resets the per-round
            // flags and pre-attack markers.
            initiativeListNo = 0;
            unitBattleEndFlg = false;

            unLockFlag = false;
            preAttackSide = -1;
            preAttackDiv = -1;
            preAttackIndex = -1;
        }
    }
}
