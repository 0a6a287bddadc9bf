/*
 * Holds one division of DIVISIONDATASET_DIVS unit slots for the player or an enemy side, and runs
 * its battle logic: placement, leader and assist choice, targeting, barrier damage, tactics,
 * experience and invasion progress. Each slot in _divs stores a position in the side's unit list,
 * unitD.player or unitD.enemy chosen by dominion, and the unit property resolves those positions
 * again on every read. Most methods therefore go through CheckUnit or CheckAlive and then unit[i].
 * Battle scratch values live in a BattleSkillWork that is not serialized, while shared state such
 * as the divisionF barriers, gameD difficulty, tacticsDS and enemyDivisionsDS is read or written
 * directly. Attack targeting runs from SetSelectTarget through CheckTargetDivUnit,
 * GetTargetInDivision and TargetCheckSkill, and that last step writes redirect bookkeeping into
 * the defending division's work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using SkillConfig;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// Serialized with DataContract, so only fields marked DataMember persist, and the computed
    /// properties are not stored. Most numeric getters clamp their backing field and write the
    /// result back, so an out-of-range value passed to a setter stays in place until the next read.
    /// </summary>
    [DataContractAttribute]
    public class DivisionData : DataSetBase
    {
        // ID
        [DataMemberAttribute] private int _index;               // Index
        [DataMemberAttribute] private string _id;               // ID
        [DataMemberAttribute] private string _unique;           // 識別子

        [DataMemberAttribute] private int _leader;              // 大将
        [DataMemberAttribute] private int _position;            // 配置
        [DataMemberAttribute] private int _reinforcements;      // 増援
        [DataMemberAttribute] private int _target;              // 標的
        [DataMemberAttribute] private int _dominion;            // 陣営
        /// <summary>
        /// Each entry holds a position in the side's unit list, or NONINDEX for an empty slot. The
        /// same entries are also compared with UnitData.index, in GetUnitLocation and
        /// RemoveDeathUnitSkill, so the two kinds of lookup agree only when a unit's index equals
        /// its list position.
        /// </summary>
        [DataMemberAttribute] private List<int> _divs;          // 配置有無及配置場所識別子
        [DataMemberAttribute] private int _force;               // 軍勢力
        [DataMemberAttribute] private int _progress;            // 配置進捗

        [DataMemberAttribute] private int _alignment;           // 陣容
        [DataMemberAttribute] private int _strategy;            // 陣形
        [DataMemberAttribute] private int _state;               // 状態

        [DataMemberAttribute] private bool _stage;              // 舞台
        [DataMemberAttribute] private bool _enable;             // 編成可能

        [DataMemberAttribute] private List<string> _image1;            // デフォルト敵イメージ
        /// <summary>
        /// Element 0 holds the assist unit's slot number: ASSISTUNIT reads it, and ShiftDivs,
        /// ExchangeUnit and RemoveUnit move or clear it. The assist property walks every entry. For
        /// divisions that have an enemyDivision record, the getter rebuilds this list on each read.
        /// </summary>
        [DataMemberAttribute] private List<int> _assistUnitPosition;   // アシストユニット

        /// <summary>
        /// Persisted tactic choice. Set copies the reference, so two divisions linked by Set share
        /// one TacticalData and see each other's edits.
        /// </summary>
        [DataMemberAttribute] private TacticalData _tactics;    // 戦術

        // ID

        // スキル処理用ワークエリア
        [IgnoreDataMember] private BattleSkillWork _work;       // バトルスキル処理ワーク
        // スキル処理用ワークエリア

        #region コード記述

        [IgnoreDataMember]
        public DivisionDataSet enemyDivision => (ENEMY && enemyDivisionsDS != null) ? (enemyDivisionsDS.Count > index) ? enemyDivisionsDS[index] : null : null;

        // ID
        [IgnoreDataMember]
        public int index
        {
            // Clamps _index into [NONINDEX, MAXINDEX] and stores the result, so reading also
            // repairs the field, while the setter stores any value. The same read, clamp and
            // write-back pattern repeats in the numeric properties below.
            get
            {
                return _index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _index));
            }
            set
            {
                _index = value;
            }
        }

        [IgnoreDataMember]
        public string id
        {
            // A null id reads as DataSetDef.NULL, and that value is stored so later reads skip the
            // null test.
            get { return _id = (_id == null) ? DataSetDef.NULL : _id; }
            set { _id = value; }
        }

        [IgnoreDataMember]
        public string unique
        {
            get
            {
                // Null becomes DataSetDef.NULL. Any other value is passed through
                // DataSetDef.CheckStr, and the result replaces _unique.
                return _unique = (_unique == null) ? DataSetDef.NULL : DataSetDef.CheckStr(_unique);
            }
            set
            {
                _unique = value;
            }
        }

        // 大将
        [IgnoreDataMember]
        public int leader
        {
            get
            {
                // Clamped into [NON_DIVISIONDATA_LEADER, MAX_DIVISIONDATA_LEADER]. The value is a
                // slot number, and the rest of the class compares it with NONINDEX to mean no
                // leader.
                return _leader = Math.Min(DataSetDef.MAX_DIVISIONDATA_LEADER, Math.Max(DataSetDef.NON_DIVISIONDATA_LEADER, _leader));
            }
            set
            {
                _leader = value;
            }
        }

        // 配置
        [IgnoreDataMember]
        public int position
        {
            get
            {
                // Unlike the neighbouring properties, position is neither clamped nor normalised.
                // IsPosition and IsPositionEnable test the raw field against -1.
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        [IgnoreDataMember]
        public bool IsPosition => (_position == -1) ? false : true;

        /// <summary>
        /// False only when _position is -1 and the division is marked enable. An unplaced division
        /// that is not enabled still reports true.
        /// </summary>
        [IgnoreDataMember]
        public bool IsPositionEnable => (_position == -1 && _enable == true) ? false : true;

        /// <summary>
        /// Tests the raw _leader field against -1 without the clamp that the leader getter applies.
        /// </summary>
        [IgnoreDataMember]
        public bool IsLeader => (_leader == -1) ? false : true;

        // 増援
        [IgnoreDataMember]
        public int reinforcements
        {
            get
            {
                return _reinforcements = Math.Min(DataSetDef.MAX_DIVISIONDATA_REINFORCEMENTS, Math.Max(DataSetDef.MIN_DIVISIONDATA_REINFORCEMENTS, _reinforcements));
            }
            set
            {
                _reinforcements = value;
            }
        }

        // 標的
        [IgnoreDataMember]
        public int target
        {
            get
            {
                return _target = Math.Min(DataSetDef.MAX_DIVISIONDATA_TARGET, Math.Max(DataSetDef.MIN_DIVISIONDATA_TARGET, _target));
            }
            set
            {
                _target = value;
            }
        }

        // 陣営
        [IgnoreDataMember]
        public int dominion
        {
            get
            {
                return _dominion = Math.Min(DataSetDef.MAX_DOMINION, Math.Max(DataSetDef.MIN_DOMINION, _dominion));
            }
            set
            {
                _dominion = value;
            }
        }

        // ユニットデータ
        [IgnoreDataMember]
        public List<UnitData> unit
        {
            get
            {
                // Builds a new list of DIVISIONDATASET_DIVS entries on every read, one per slot,
                // drawn from unitD.enemy for an ENEMY division and from unitD.player otherwise.
                // Adding to or removing from the returned list changes nothing stored, but the
                // UnitData objects are the shared ones, so changes to them do persist. Every
                // unit[i] inside a loop rebuilds this list.
                List<UnitData> lst = new List<UnitData>();

                List<UnitData> pork = ENEMY ? unitD.enemy : unitD.player;
                for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                {
                    // A slot yields null when its entry is not above NONINDEX or is not a valid
                    // position in the side list. For example, first entries 3, NONINDEX and 9
                    // against a side list of 5 units give unit 3, null, null.
                    if (divs[i] > DataSetDef.NONINDEX && divs[i] < pork.Count)
                        lst.Add(pork[divs[i]]);
                    else
                        lst.Add(null);
                }
                return lst;
            }
        }
        // ユニットデータ

        // 配置有無及配置場所識別子
        [IgnoreDataMember]
        public List<int> divs
        {
            get
            {
                // Each read passes _divs to DataSetDef.SetList with the slot count and NONINDEX as
                // fill, then stores the result. The unit getter and GetUnitLocation index this
                // list up to DIVISIONDATASET_DIVS, so it needs at least that many entries.
                _divs = DataSetDef.SetList<int>(_divs, DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
                return _divs;
            }
            set
            {
                _divs = value;
            }
        }

        // 師団力
        [IgnoreDataMember]
        public int force
        {
            get
            {
                return _force = Math.Min(DataSetDef.MAX_DIVISIONDATA_FORCE, Math.Max(DataSetDef.MIN_DIVISIONDATA_FORCE, _force));
            }
            set
            {
                _force = value;
            }
        }

        // 配置進捗
        [IgnoreDataMember]
        public int progress
        {
            get
            {
                return _progress = Math.Min(DataSetDef.MAX_DIVISIONDATA_PROGRESS, Math.Max(DataSetDef.MIN_DIVISIONDATA_PROGRESS, _progress));
            }
            set
            {
                _progress = value;
            }
        }

        /// <summary>
        /// Reads the leader unit's unitDatas.policy, or -1 when LEADER is null, which
        /// GetLeaderPolicyBonus treats as no bonus.
        /// </summary>
        [IgnoreDataMember]
        public int policy { get { return LEADER != null ? LEADER.unitDatas.policy : -1; } }

        /// <summary>
        /// Comes from the leader unit. It is -1 without a leader, which makes
        /// GetLeaderAlignmentBonusRate return plain RATE100.
        /// </summary>
        [IgnoreDataMember]
        public int alignment { get { return LEADER != null ? LEADER.unitDatas.alignment : -1; } }

        [IgnoreDataMember]
        public int strategy
        {
            get
            {
                return _strategy = Math.Min(DataSetDef.MAX_DIVISIONDATA_STRATEGY, Math.Max(DataSetDef.MIN_DIVISIONDATA_STRATEGY, _strategy));
            }
            set
            {
                _strategy = value;
            }
        }

        [IgnoreDataMember]
        public int state
        {
            get
            {
                return _state = Math.Min(DataSetDef.MAX_DIVISIONDATA_STATE, Math.Max(DataSetDef.MIN_DIVISIONDATA_STATE, _state));
            }
            set
            {
                _state = value;
            }
        }

        [IgnoreDataMember]
        public bool stage
        {
            get { return _stage; }
            set { _stage = value; }
        }

        [IgnoreDataMember]
        public bool enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        [IgnoreDataMember]
        public List<string> image1
        {
            get
            {
                // Normalised through SetList to DIVISIONDATASET_IMAGE1 entries with
                // DataSetDef.NULL as fill, and stored back.
                return _image1 = DataSetDef.SetList<string>(_image1, DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
            }
            set
            {
                _image1 = value;
            }
        }

        // アシストユニット
        [IgnoreDataMember]
        public List<int> assistUnitPosition
        {
            get
            {
                // Normalised to DIVISIONDATA_ASSISTUNIT entries with NONINDEX fill on each read,
                // then overridden below for enemy divisions that have an enemyDivision record.
                _assistUnitPosition = DataSetDef.SetList<int>(_assistUnitPosition, DataSetDef.DIVISIONDATA_ASSISTUNIT, DataSetDef.NONINDEX);
                if (enemyDivision != null)
                {
                    // For such divisions the list becomes a single entry: NONINDEX unless
                    // useAssist is 1. Otherwise it is the enemy leader slot plus work.shiftCount,
                    // wrapped once past the slot count; with six slots, leader 4 and shiftCount 3
                    // give 7, stored as 1. Because the list is replaced on every read, writes to
                    // element 0 do not last for these divisions, and ShiftDivs skips the assist
                    // slot when enemyDivision exists.
                    _assistUnitPosition = new List<int>() { enemyDivision.useAssist == 1 ? (enemyDivision.leader + work.shiftCount >= DataSetDef.DIVISIONDATASET_DIVS) ? (enemyDivision.leader + work.shiftCount) - DataSetDef.DIVISIONDATASET_DIVS : enemyDivision.leader + work.shiftCount : DataSetDef.NONINDEX };
                }
                return _assistUnitPosition;
            }
            set
            {
                _assistUnitPosition = value;
            }
        }

        // FUNC:自動発動連携スキル処理
        [IgnoreDataMember]
        public List<SkillData> assist
        {
            get
            {
                List<SkillData> lst = new List<SkillData>();
                for (int i = 0; i < assistUnitPosition.Count; i++)
                {
                    // Collects the assist skill lists of units whose slots pass CheckUnit. Each
                    // slot is resolved through unit and then looked up again by that unit's index
                    // in the side list. Dead assist units still contribute here because no alive
                    // check is made.
                    if (CheckUnit(assistUnitPosition[i]))
                        lst.AddRange(ENEMY ? unitD.enemy[unit[assistUnitPosition[i]].index].assist : unitD.player[unit[assistUnitPosition[i]].index].assist);
                }
                return lst;
            }
        }

        // 戦術
        [IgnoreDataMember]
        public TacticalData tactics
        {
            get
            {
                // Creates an empty TacticalData when the field is null. Init sets _tactics to
                // null, so the first read after Init yields a new object and stores it.
                return _tactics = (_tactics == null) ? new TacticalData() : _tactics;
            }
            set
            {
                _tactics = value;
            }
        }

        // 師団戦況
        [IgnoreDataMember]
        public BattleSkillWork work
        {
            get
            {
                // Creates and stores a new work area when none exists. The field is excluded from
                // serialization, and Init and Set also replace it, so its scratch values last only
                // while this instance keeps the same work object.
                return _work = (_work == null) ? new BattleSkillWork() : _work;
            }

            set { _work = value; }
        }

        // 大将が属する列情報
        [IgnoreDataMember]
        public int land
        {
            get
            {
                int landInt = 0;
                // 0 without a valid leader, otherwise the leader unit's GetLandType result.
                if (leader != -1 && LEADER != null)
                {
                    landInt = LEADER.GetLandType();

                }


                return landInt;
            }
        }

        // 大将
        [IgnoreDataMember]
        public UnitData LEADER
        {
            get
            {
                // Null when the leader slot fails CheckUnit, so policy, alignment, land and
                // InternalSkillExecCalc all test for null before using it.
                return CheckUnit(leader) ? unit[leader] : null;
            }
        }

        [IgnoreDataMember]
        public bool ALIVELEADER => CheckAlive(leader);

        // 全滅
        [IgnoreDataMember]
        public bool DEATHALL
        {
            get
            {
                // True only when at least one unit is placed and the dead count equals the placed
                // count. An empty division is not treated as all dead; ENABLE excludes it through
                // its CheckUnit() > 0 test instead.
                int c = CheckUnit();
                return (c > 0 && CheckDeath() == c) ? true : false;
            }
        }

        // 大将戦死
        [IgnoreDataMember]
        public bool DEATHLEADER => CheckDeath(leader);

        // 師団有効フラグ
        [IgnoreDataMember]
        public bool ENABLE { get { return (CheckUnit() > 0 && !DEATHALL) ? true : false; } }

        // 陣営
        [IgnoreDataMember]
        public bool PLAYER { get { return dominion == 0 ? true : false; } }
        /// <summary>
        /// A dominion of 0 means the player side and any positive value an enemy side; DOMINIONS
        /// folds every non-player value to 1. UNITDATA picks its list from PLAYER while unit picks
        /// from ENEMY, so the two choose the same list whenever dominion is zero or positive.
        /// </summary>
        [IgnoreDataMember]
        public bool ENEMY { get { return dominion > 0 ? true : false; } }
        [IgnoreDataMember]
        public int DOMINIONS { get { return PLAYER ? 0 : 1; } }

        // プレイヤー or 敵リスト
        [IgnoreDataMember]
        public List<UnitData> UNITDATA { get { return PLAYER ? unitD.player : unitD.enemy; } }

        // 師団内の特効倍率
        [IgnoreDataMember]
        public List<int> TOTALP010 {
            get
            {
                // Recomputed on every read. work.CalcP010 is first reset to two zeros by
                // SetList2Val in assign mode, then each living unit's CalcP010 is added element by
                // element. The division's stored copy therefore reflects the totals as of the last
                // read.
                DataSetDef.SetList2Val(work.CalcP010, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, new int[2]);
                List<UnitData> aliveUnitData = GetAliveUnitData();
                for (int i = 0; i < aliveUnitData.Count; i++)
                    work.CalcP010 = DataSetDef.SetList2List(work.CalcP010, aliveUnitData[i].work.CalcP010, DataSetDef.ENUM_SETPOWVAL.加算);
                return work.CalcP010;
            }
        }

        [IgnoreDataMember]
        public int POW { get { return GetUnitData().Sum(a => a.POW); } }
        [IgnoreDataMember]
        public int POWALIVE { get { return GetAliveUnitData().Sum(a => a.POW); } }
        [IgnoreDataMember]
        public int DEF { get { return GetUnitData().Sum(a => a.DEF); } }
        [IgnoreDataMember]
        public int DEFALIVE { get { return GetAliveUnitData().Sum(a => a.DEF); } }
        [IgnoreDataMember]
        public int SPD { get { return GetUnitData().Sum(a => a.SPD); } }
        [IgnoreDataMember]
        public int SPDALIVE { get { return GetAliveUnitData().Sum(a => a.SPD); } }
        [IgnoreDataMember]
        public int WIS { get { return GetUnitData().Sum(a => a.WIS); } }
        /// <summary>
        /// Unlike the other ALIVE sums, this one adds each living unit's work.permanentStatus.wis
        /// rather than its WIS property.
        /// </summary>
        [IgnoreDataMember]
        public int WISALIVE { get { return GetAliveUnitData().Sum(a => a.work.permanentStatus.wis); } }
        [IgnoreDataMember]
        public int HP { get { return GetUnitData().Sum(a => a.HP); } }
        [IgnoreDataMember]
        public int HPALIVE { get { return GetAliveUnitData().Sum(a => a.HP); } }
        [IgnoreDataMember]
        public int MAXHP { get { return GetUnitData().Sum(a => a.MAXHP); } }
        [IgnoreDataMember]
        public int MAXHPALIVE { get { return GetAliveUnitData().Sum(a => a.MAXHP); } }
        [IgnoreDataMember]
        public int MAXHPBATTLE { get { return GetUnitData().Sum(a => a.MAXHPBATTLE); } }
        [IgnoreDataMember]
        public int MAXHPALIVEBATTLE { get { return GetAliveUnitData().Sum(a => a.MAXHPBATTLE); } }
        [IgnoreDataMember]
        public List<int> STATUS
        {
            get
            {
                // Six running totals in this order: POW, DEF, SPD, WIS, HP and MAXHPBATTLE. They
                // cover placed units, dead ones included, while STATUSALIVE below repeats the sum
                // over living units. The list length comes from DIVISIONDATA_STATUS, which must be
                // at least six.
                List<int> st = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATA_STATUS, 0);
                List<UnitData> ud = GetUnitData();
                for (int i = 0; i < ud.Count; i++)
                {
                    st[0] += ud[i].POW;
                    st[1] += ud[i].DEF;
                    st[2] += ud[i].SPD;
                    st[3] += ud[i].WIS;
                    st[4] += ud[i].HP;
                    st[5] += ud[i].MAXHPBATTLE;
                }
                return st;
            }
        }
        [IgnoreDataMember]
        public List<int> STATUSALIVE
        {
            get
            {
                List<int> st = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATA_STATUS, 0);
                List<UnitData> ud = GetAliveUnitData();
                for (int i = 0; i < ud.Count; i++)
                {
                    st[0] += ud[i].POW;
                    st[1] += ud[i].DEF;
                    st[2] += ud[i].SPD;
                    st[3] += ud[i].WIS;
                    st[4] += ud[i].HP;
                    st[5] += ud[i].MAXHPBATTLE;
                }
                return st;
            }
        }

        /// <summary>
        /// The unit in the slot named by assistUnitPosition[0], or null when that slot is out of
        /// range or empty.
        /// </summary>
        [IgnoreDataMember]
        public UnitData ASSISTUNIT { get { return (assistUnitPosition[0] > DataSetDef.NONINDEX && assistUnitPosition[0] < DataSetDef.DIVISIONDATASET_DIVS) ? unit[assistUnitPosition[0]] : null; } }

        [IgnoreDataMember]
        public bool ALIVEASSISTUNIT
        {
            get
            {
                UnitData td = ASSISTUNIT;
                return (td != null && !td.DEATH) ? true : false;
            }
        }

        // soldiers + leader
        [IgnoreDataMember]
        public int LEVELTOTAL
        {
            get
            {
                int total = 0;

                // Adds LEVEL over every slot that passes CheckUnit, dead units included.
                for (int i = 0; i < divs.Count; i++)
                {
                    if (CheckUnit(i))
                    {
                        total += unit[i].LEVEL;
                    }
                }

                return total;
            }
        }

        // ユニットレベルの平均
        [IgnoreDataMember]
        public int LEVELAVERAGE
        {
            get
            {
                // Integer average over placed units. The divisor is CheckUnit(), so a division
                // with no placed unit must not reach this property. Levels 10, 11 and 13 give 34 /
                // 3 = 11.
                return LEVELTOTAL / CheckUnit();
            }
        }

        // 陣地展開ユニットのレベルの平均
        [IgnoreDataMember]
        public int LEVELAVERAGEBARRIER
        {
            get
            {
                // Divides by the full slot count rather than by placed units, so empty slots pull
                // the average down. With six slots and placed levels 10 and 20, the result is 30 /
                // 6 = 5.
                return LEVELTOTAL / divs.Count;
            }
        }

        // 返礼品計算
        [IgnoreDataMember]
        public int WININGS
        {
            get
            {
                // Uses the highest-cost placed unit: MAXHP × cost / 20 in integer arithmetic, so
                // MAXHP 400 and cost 15 give 6000 / 20 = 300. MAXCOSTINDEX returns NONINDEX when
                // no placed unit has positive cost, so this needs at least one such unit.
                // GetWinings computes the same figure but returns 0 in that case.
                UnitData maxud = unit[MAXCOSTINDEX];

                int rwins = (maxud.MAXHP * maxud.cost / 20);

                return rwins;
            }
        }

        // コスト最大生存ユニット識別子の取得
        [IgnoreDataMember]
        public int MAXCOSTALIVE
        {
            get
            {
                // Scans slots in order and keeps the first living unit with the strictly highest
                // cost, so ties go to the lower slot. A division whose living units all have cost
                // 0 returns NONINDEX. MAXCOSTALIVEINDEX below runs the same scan.
                int result = DataSetDef.NONINDEX;
                int max = 0;
                for (int i = 0; i < unit.Count; i++)
                {
                    if (CheckAlive(i) == true && unit[i].cost > max)
                    {
                        result = i;
                        max = unit[i].cost;
                    }
                }
                return result;
            }
        }

        // コスト最大ユニット識別子の取得
        [IgnoreDataMember]
        public int MAXCOSTINDEX
        {
            get
            {
                // Same scan as above, but over placed units, dead ones included.
                int result = DataSetDef.NONINDEX;
                int max = 0;
                for (int i = 0; i < unit.Count; i++)
                {
                    if (CheckUnit(i) == true && unit[i].cost > max)
                    {
                        result = i;
                        max = unit[i].cost;
                    }
                }
                return result;
            }
        }

        // コスト最大配置生存ユニット識別子の取得
        [IgnoreDataMember]
        public int MAXCOSTALIVEINDEX
        {
            get
            {
                int result = DataSetDef.NONINDEX;
                int max = 0;
                for (int i = 0; i < unit.Count; i++)
                {
                    if (CheckAlive(i) == true && unit[i].cost > max)
                    {
                        result = i;
                        max = unit[i].cost;
                    }
                }
                return result;
            }
        }
        #endregion

        #region インスタンス処理

        #region 初期処理

        /// <summary>
        /// Default construction runs Init(0), a full reset that includes the identity fields.
        /// </summary>
        public DivisionData() : base()
        {
            Init();
        }

        /// <summary>
        /// Copy construction skips Init and takes every value from dat through Set.
        /// </summary>
        public DivisionData(DivisionData dat)
        {
            Set(dat);
        }

        public void Init()
        {
            Init(0);
        }
        public void Init(int sw)
        {
            // Any sw of 1 or below resets formation and battle fields: slots are emptied, leader
            // and position cleared, counters set to their minimums, images and the assist list
            // rebuilt, tactics dropped and a new work area created. Values above 1 change nothing.
            if (sw <= 1)
            {
                _leader = DataSetDef.NONINDEX;
                _position = DataSetDef.NONINDEX;
                _reinforcements = DataSetDef.MIN_DIVISIONDATA_REINFORCEMENTS;
                _target = DataSetDef.MIN_DIVISIONDATA_TARGET;
                _divs = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
                _force = DataSetDef.MIN_DIVISIONDATA_FORCE;
                _progress = DataSetDef.MIN_DIVISIONDATA_PROGRESS;
                _strategy = DataSetDef.MIN_DIVISIONDATA_STRATEGY;
                _state = DataSetDef.MIN_DIVISIONDATA_STATE;
                _stage = false;
                _image1 = DataSetDef.SetInitialize<string>(DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);

                _assistUnitPosition = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATA_ASSISTUNIT, DataSetDef.NONINDEX);

                _tactics = null;
                _work = new BattleSkillWork();
            }
            // Only sw 0 also clears index, id, unique, dominion and the enable flag. Init(1), as
            // used by RemoveUnit and Reset, therefore empties a division but keeps its identity
            // and side.
            if (sw == 0)
            {
                _index = DataSetDef.NONINDEX;
                _id = DataSetDef.NULL;
                _unique = DataSetDef.NULL;
                _dominion = DataSetDef.MIN_DOMINION;
                _enable = false;
            }
        }

        /// <summary>
        /// Copies through dat's getters, so the values that arrive are already clamped and
        /// null-normalised. List fields go through DataSetDef.ListCopy.
        /// </summary>
        public void Set(DivisionData dat)
        {
            // ID
            _index = dat.index;
            _id = dat.id;
            _unique = dat.unique;
            // 大将
            _leader = dat.leader;
            // 配置
            _position = dat.position;
            // 増援
            _reinforcements = dat.reinforcements;
            // 標的
            _target = dat.target;
            // 陣営
            _dominion = dat.dominion;
            // 配置有有無及配置場所識別子
            _divs = DataSetDef.ListCopy<int>(dat.divs);
            // 師団力
            _force = dat.force;
            // 配置進捗
            _progress = dat.progress;
            _strategy = dat.strategy;
            _state = dat.state;
            _stage = dat.stage;
            _enable = dat.enable;
            _image1 = DataSetDef.ListCopy<string>(dat.image1);

            _assistUnitPosition = DataSetDef.ListCopy<int>(dat.assistUnitPosition);

            // TacticalData is assigned by reference, so both divisions share the same tactics
            // object afterwards.
            _tactics = dat.tactics;
            // The copy gets a new work area, so dat's battle scratch values are not carried over.
            _work = new BattleSkillWork();
        }
        #endregion

        // 配置ユニット数
        public int CheckUnit()
        {
            int ret = 0;
            for (int i = 0; i < divs.Count; i++)
            {
                ret = (CheckUnit(i) == true) ? ret + 1 : ret;
            }

            return ret;
        }

        // 配置ユニットチェック
        public bool CheckUnit(int idx)
        {
            // A slot counts as placed when idx is above NONINDEX and inside the unit list, the
            // entry resolves to a unit, and that unit's own index is neither NONINDEX nor at or
            // past the UNITDATA count. CheckAlive, CheckDeath, GetUnitData and GetAliveUnitData
            // all build on this test before reading unit[idx].
            return (idx > DataSetDef.NONINDEX && idx < unit.Count && unit[idx] != null && unit[idx].index != DataSetDef.NONINDEX && unit[idx].index < UNITDATA.Count) ? true : false;
        }

        // 生存ユニット数
        public int CheckAlive()
        {
            int ret = 0;
            for (int i = 0; i < divs.Count; i++)
            {
                ret = (CheckAlive(i) == true) ? ret + 1 : ret;
            }

            return ret;
        }
        // 生存ユニットチェック
        public bool CheckAlive(int idx)
        {
            // True when the slot is placed and the unit is not DEATH. Out-of-range or empty slots
            // return false instead of throwing.
            return (CheckUnit(idx) && !unit[idx].DEATH) ? true : false;
        }

        // 戦死ユニット数
        public int CheckDeath()
        {
            int ret = 0;
            for (int i = 0; i < divs.Count; i++)
            {
                ret = (CheckDeath(i) == true) ? ret + 1 : ret;
            }

            return ret;
        }
        // 戦死ユニットチェック
        public bool CheckDeath(int idx)
        {
            // True when the slot is placed and the unit is DEATH. CheckDeath() sums this over
            // slots, and DEATHALL compares that sum with the placed count.
            return (CheckUnit(idx) && unit[idx].DEATH) ? true : false;
        }

        // 生存ユニットのみのデータを返す
        public List<UnitData> GetAliveUnitData()
        {
            // Returned in slot order, so position i in this list is not slot i when earlier slots
            // are empty or dead. GetUnitLocation maps a unit back to its slot.
            List<UnitData> lst = new List<UnitData>();

            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckAlive(i) == true)
                    lst.Add(unit[i]);
            }
            return lst;
        }

        // 配置ユニットのみのデータを返す
        public List<UnitData> GetUnitData()
        {
            List<UnitData> lst = new List<UnitData>();

            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckUnit(i) == true)
                    lst.Add(unit[i]);
            }
            return lst;
        }

        // 師団所属ユニットの配置場所を返す
        public int GetUnitLocation(UnitData ud)
        {
            return GetUnitLocation(ud.index);
        }
        /// <summary>
        /// Searches the slots for the first entry equal to unitIndex and returns NONINDEX when the
        /// loop runs off the end. GetDivsIndex below gives the same answer but scans divs.Count
        /// entries.
        /// </summary>
        public int GetUnitLocation(int unitIndex)
        {
            int num = 0;
            for (; num < DataSetDef.DIVISIONDATASET_DIVS; num++)
            {
                if (divs[num] == unitIndex)
                    break;
            }
            return (num < DataSetDef.DIVISIONDATASET_DIVS) ? num : DataSetDef.NONINDEX;
        }

        // DIVSの設定場所を返す
        public int GetDivsIndex(int unitIndex)
        {
            int divsidx = DataSetDef.NONINDEX;
            for (int i = 0; i < divs.Count; i++)
            {
                if (divs[i] == unitIndex)
                {
                    divsidx = i;
                    break;
                }
            }
            return divsidx;
        }

        // 師団データのチェック
        public bool CheckDivision()
        {
            // A division counts as formed only when it has a leader slot; placed units alone are
            // not enough.
            return (leader == DataSetDef.NONINDEX) ? false : true;
        }

        // 陣営識別子を返す
        public int GetDominion()
        {
            // For enemy divisions the side value comes from enemyDivision, so enemyDivisionsDS
            // must hold an entry at this division's index.
            return PLAYER ? 0 : enemyDivision.dominion;
        }

        public void FullBTL(int idx)
        {
            if (CheckUnit(idx))
            {
                // Raises the HP ceiling to the battle maximum before filling, so the unit starts
                // at that ceiling. Full below clears the ceiling first and fills to the normal
                // maximum.
                unit[idx].hp.SetBattleMax();
                unit[idx].hp.Full();
            }
        }
        public void FullAllBTL()
        {
            for (int i = 0; i < divs.Count; i++)
            {
                FullBTL(i);
            }
        }

        public void Full(int idx)
        {
            if (CheckUnit(idx))
            {
                unit[idx].hp.ClearBattleMax();
                unit[idx].hp.Full();
            }
        }
        public void FullAll()
        {
            for (int i = 0; i < divs.Count; i++)
            {
                Full(i);
            }
        }

        public void HP1All()
        {
            List<UnitData> lst = GetUnitData();

            for (int i = 0; i < lst.Count; i++)
            {
                // Only units at 0 HP or below are touched: HP1All sets them to 1, and HP0All below
                // sets them to exactly 0. Units with HP left keep it.
                if (lst[i].HP <= 0)
                    lst[i].hp.SetNow1();
            }
        }

        public void HP0All()
        {
            List<UnitData> lst = GetUnitData();

            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].HP <= 0)
                    lst[i].hp.SetNow0();
            }
        }

        /// <summary>
        /// 師団力消耗
        /// </summary>
        public void ClearForce()
        {
            force = DataSetDef.MIN_DIVISIONDATA_FORCE;
        }

        /// <summary>
        /// 軍勢力全回復 中破状態にする
        /// </summary>
        public void RestartForce()
        {
            // Multiplies RESTART_FORCE by the sum of both difficulty settings, so difficulty 1 and
            // difficulty2 2 give three times RESTART_FORCE. The setter stores the product
            // unclamped, and the force getter clamps it on the next read.
            force = DataSetDef.RESTART_FORCE * (gameD.difficulty + gameD.difficulty2);
        }

        /// <summary>
        /// ターン制消耗回復
        /// </summary>
        public void TurnRecoveryForce()
        {
            Debug.Log("TurnRecoveryForce()  start force = " + force);
            // The += reads through the clamping getter first, so recovery is added to an already
            // clamped value; the two logs bracket the change.
            force += DataSetDef.FORCE_TURN_RECOVERY;
            Debug.Log("TurnRecoveryForce()  end force = " + force);
        }

        public int SubHP(int idx, int damage, List<DivisionData> ddlst)
        {
            int ret = 0;
            // Barrier pools are shared per side: divisionF entry 0 serves the player division and
            // entry 1 any other dominion.
            int dm = (dominion == 0) ? 0 : 1;



            if (damage > 0)
            {
                Debug.Log("ダメージ.SubHP(" + idx + ", " + damage + ")");

                // Damage drains the side's barrier first, and only the excess reaches HP. The
                // return value is the amount the barrier absorbed. With barrier 30 and damage 50,
                // it returns 30, HP drops by 20 and the barrier empties; with barrier 80 and
                // damage 50, it returns 50, HP is untouched and 30 stays in the barrier.
                if (divisionF[dm].barrier < damage)
                {
                    ret = divisionF[dm].barrier;
                    unit[idx].hp.now -= damage - divisionF[dm].barrier;
                    divisionF[dm].barrier = 0;
                    // When the hit kills the unit, skills tied to it are removed from this
                    // division, and every division in ddlst drops its J022-related assist skills.
                    // ddlst must therefore be a list on any lethal hit.
                    if (unit[idx].DEATH == true)
                    {
                        RemoveDeathUnitSkill(unit[idx].index, -1);
                        DelNoAssistActive(ddlst);
                    }
                }
                else
                {
                    ret = damage;
                    divisionF[dm].barrier -= damage;
                }
            }
            else
            {
                // Zero or negative damage skips the barrier and is subtracted directly, so a
                // negative value heals: damage -40 adds 40 to hp.now.
                Debug.Log("回復.SubHP(" + idx + ", " + damage + ")");
                unit[idx].hp.now -= damage;
            }


            return ret;
        }

        public int Sub1HP(int idx, int damage)
        {
            int ret = 0;
            int dm = (dominion == 0) ? 0 : 1;

            Debug.Log("idx=" + idx + " / damage=" + damage);
            Debug.Log("unit[idx]=" + unit[idx].unique);

            if (damage > 0)
            {
                // Same barrier split as SubHP, but the excess goes through hp.Sub1 instead of a
                // direct subtraction, and no death clean-up follows.
                if (divisionF[dm].barrier < damage)
                {
                    ret = divisionF[dm].barrier;
                    unit[idx].hp.Sub1(damage - divisionF[dm].barrier);
                    divisionF[dm].barrier = 0;

                }
                else
                {
                    ret = damage;
                    divisionF[dm].barrier -= damage;
                }
            }
            else
            {
                unit[idx].hp.now -= damage;
            }

            Debug.Log("ret=" + ret);

            return ret;
        }

        // 散兵戦術撤退判定で使用するＪ２２スキルを除去してしまう処理
        public void DelNoAssistActive(List<DivisionData> ddlst)
        {
            // Runs the J022 clean-up on every division in the list, including this one if it is
            // present.
            for (int i = 0; i < ddlst.Count; i++)
                ddlst[i].DelNoAssistActive();

            return;
        }
        // 散兵戦術撤退判定で使用するＪ２２スキルを検索し除去してしまう処理
        public void DelNoAssistActive()
        {
            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckUnit(i) == true)
                {
                    // Each placed unit's skill control removes its J022-related entries, with this
                    // division passed as context.
                    unit[i].skills.skills.DelNoAssistActive(this);
                }
            }

            return;
        }

        public void RemoveDeathUnitSkill(int unitIndex, int divIndex)
        {
            // A divIndex of NONINDEX selects this division's own index, and the result is handed
            // to DelExclusionJ022 together with the dead unit's index.
            int index = (divIndex == DataSetDef.NONINDEX) ? this.index : divIndex;
            List<int> indexList = new List<int>();
            indexList.Add(unitIndex);
            // First refreshes the G001005 registry if it referenced the removed unit, then walks
            // the other placed units.
            DelG001005(indexList);
            //死んだユニットの守護対象となるスキル削除
            for (int i = 0; i < divs.Count; i++)
            {
                // Compares slot entries with unitIndex, so the dead unit itself is skipped while
                // every other placed unit drops its J022 exclusion aimed at it.
                if (CheckUnit(i) == true && divs[i] != unitIndex)
                    unit[i].skills.skills.DelExclusionJ022(unitIndex, index);
            }
        }

        // バトル用アシストユニット指定
        public void SetAssistUnitPosition(int i)
        {
            // Fills only an empty assist position and keeps an existing one. The i < unit.Count
            // test keeps the value inside the slot range.
            if (assistUnitPosition[0] == DataSetDef.NONINDEX)
            {
                if (i < unit.Count)
                    assistUnitPosition[0] = i;
            }
        }

        // バトル用リーダー自動指定
        public void AutoLeaderSet()
        {
            if (leader == DataSetDef.NONINDEX)
            {
                // Runs only when no leader is set. The lowest placed slot becomes the leader, and
                // also the assist slot if that position is empty.
                for (int i = 0; i < divs.Count; i++)
                {
                    if (CheckUnit(i) == true)
                    {
                        SetLeader(i);
                        SetAssistUnitPosition(i);
                        break;
                    }
                }
            }
        }

        // 師団リーダーのスキルを設定
        public bool SetLeaderSkill()
        {
            // Reapplies the leader unit's base skills for the current dominion before adding its
            // leader skill, so the leader bonus sits on a freshly set base.
            if (CheckUnit(leader))
            {
                if (leader > DataSetDef.NONINDEX)
                    unit[leader].SetBaseSkill(unit[leader].unitDatas, dominion);

                unit[leader].SetLeaderSkill(dominion);
                return true;
            }
            else
            {
                // An invalid leader slot is cleared here, which lets AutoLeaderSet pick a new
                // leader later.
                leader = DataSetDef.NONINDEX;
                return false;
            }
        }

        // 師団リーダー設定
        public void SetLeader(int i)
        {
            // A slot that fails CheckUnit leaves the current leader unchanged. SubForce runs only
            // when the leader skill was applied.
            if (CheckUnit(i))
            {
                leader = i;
                if (SetLeaderSkill())
                    SubForce();
            }
        }

        /// <summary>
        /// Same as SetLeader(int), but lets the caller skip SubForce, as SwitchUnit does when it
        /// restores the previous leader.
        /// </summary>
        public void SetLeader(int i, bool subForceFlg)
        {
            if (CheckUnit(i))
            {
                leader = i;
                if (SetLeaderSkill() && subForceFlg)
                    SubForce();
            }
        }

        public void SubForce()
        {
        }

        // ユニット削除
        public int RemoveUnit(int divsIndex)
        {
            // After a successful removal, a division left without a leader gets one automatically.
            int ret = RemoveUnit(divsIndex, true);

            if (ret > DataSetDef.NONINDEX && leader == DataSetDef.NONINDEX)
                AutoLeaderSet();

            return ret;
        }
        public int RemoveUnit(int divsIndex, bool initFlg)
        {
            int ret = DataSetDef.NONINDEX;

            // Order matters here: skills are removed and the UnitData captured while the slot
            // still resolves, because once divs is cleared unit[divsIndex] becomes null.
            if (CheckUnit(divsIndex))
            {
                // The return value is the unit-list position that the slot held, or NONINDEX when
                // the slot was empty.
                ret = divs[divsIndex];
                RemoveDeathUnitSkill(divs[divsIndex], index);
                UnitData ud = unit[divsIndex];
                // Resets the released unit's base skills using DOMINIONS (0 or 1) rather than the
                // raw dominion value.
                ud.SetBaseSkill(ud.unitDatas, DOMINIONS);
                divs[divsIndex] = DataSetDef.NONINDEX;
                // Released units get release 1 and standby 0.
                ud.release = 1;
                ud.standby = 0;
                // Every reference to the freed slot (assist, leader and tactics user) is cleared,
                // so none of them points at an empty slot.
                if (assistUnitPosition[0] == divsIndex)
                    assistUnitPosition[0] = DataSetDef.NONINDEX;

                if (leader == divsIndex)
                {
                    leader = DataSetDef.NONINDEX;
                }

                if (tactics.user == divsIndex)
                {
                    ClearTacticsData();
                }
            }

            // With initFlg set, removing the last unit resets the division through Init(1), which
            // keeps its identity and side. SetUnit passes false so that a replacement can follow
            // without the reset.
            if (initFlg && CheckUnit() == 0)
                Init(1);

            return ret;
        }

        public int RemovePlayerUnit(int divsIndex)
        {
            // Tactics timing and permanency are saved first because RemoveUnit can clear the
            // tactics or reset the division; they are written back afterwards. dominion is forced
            // to 0 so the division stays on the player side.
            int tacticsTiming = tactics.timing;
            bool permanencyFlg = tactics.permanency;
            int ret = RemoveUnit(divsIndex);

            dominion = 0;
            tactics.timing = tacticsTiming;
            tactics.permanency = permanencyFlg;

            return ret;
        }

        public void Reset()
        {
            // Removes every slot, each removal allowed to pick a leader automatically, and then
            // Init(1) clears whatever state that left.
            for (int i = 0; i < divs.Count; i++)
            {
                RemoveUnit(i);
            }
            Init(1);
        }

        #region アシストスキル起動、条件計算
        // アシストユニットが自動発動スキルを持っているか計算
        public List<string> AssistSkillExecCalc(SkillBase.SkillHierarchy sh, SkillBase.SkillTiming tm)
        {
            List<string> ret = new List<string>();

            Debug.Log("アシストスキルチェック：" + unique);

            if (ASSISTUNIT != null)
            {
                Debug.Log("アシストユニット：" + ASSISTUNIT.unique + "    死亡フラグ=" + ASSISTUNIT.DEATH);
            }
            else
            {
                Debug.Log("アシストユニットなし");
            }

            // Only a living assist unit runs its assist skills; otherwise the returned list stays
            // empty.
            if (ASSISTUNIT != null && ASSISTUNIT.DEATH == false)
            {
                List<SkillBase> sbl;
                ret = ASSISTUNIT.skills.skills.AssistSkillExecCalc(sh, SkillBase.SkillMode.Assist, tm, this, ASSISTUNIT, assistUnitPosition[0], out sbl);
            }

            return ret;
        }
        #endregion アシストスキル起動、条件計算

        // 師団リーダースキルによる師団防衛ボーナス取得
        public AbilityData GetLeaderPolicyBonus()
        {
            AbilityData divint = new AbilityData();

            int tmp = 0;
            int addval = 0;
            Debug.Log("リーダー方針ボーナス    GetLeaderPolicyBonus");
            // リーダーフラグが立っているか
            if (policy > -1)
            {
                // The bonus size comes from the shared forceD.exp: the square root of exp.Sqrt for
                // the player and half of that for enemies, truncated and then clamped to the
                // policy bonus range. If exp.Sqrt is 100, a player gets 10 and an enemy 5 before
                // clamping.
                DOUBLE exp = (DOUBLE)forceD.exp;

                Debug.Log("forceD.exp = " + forceD.exp);

                tmp = ((PLAYER) ? (int)(Math.Sqrt(exp.Sqrt)) : (int)(Math.Sqrt(exp.Sqrt) / 2));

                addval = Math.Min(DataSetDef.MAX_UNITDATASET_POLICYBONUS, Math.Max(DataSetDef.MIN_UNITDATASET_POLICYBONUS, tmp));
                Debug.Log("bonus = " + tmp + "    addval = " + addval);
                // Policy 0 adds to POW, 1 to DEF, 2 to both SPD and WIS, and 3 to all stats with
                // only half the extra. Each adds the base LIST_UNITDATASET_POLICY_BONUS entry plus
                // that extra; any other policy leaves the AbilityData empty.
                switch (policy)
                {
                    case 0:
                        divint.AddPow(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
                        Debug.Log("進撃    AddPow = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
                        break;
                    case 1:
                        divint.AddDef(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
                        Debug.Log("防備    AddDef = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
                        break;
                    case 2:
                        divint.AddSpd(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
                        divint.AddWis(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
                        Debug.Log("計略    AddSpd = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
                        Debug.Log("計略    AddWis = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
                        break;
                    case 3:
                        divint.Add(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + (addval / 2));
                        Debug.Log("乱戦    AddAll = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + (addval / 2));
                        break;
                }
            }
            return divint;
        }
        // リーダーと行動パターンが合致直接値を返す
        public int GetLeaderAlignmentBonusRate(UnitData ud)
        {
            // Non-leader units whose ALIGNMENT matches the leader's get RATE100 plus
            // RATE_UNITDATASET_ALIGNMENTBONUS. The leader itself (matched by location) and every
            // unit of a leaderless division get plain RATE100.
            return (leader != ud.location && alignment > -1 && alignment == ud.ALIGNMENT) ? DataSetDef.RATE100 + DataSetDef.RATE_UNITDATASET_ALIGNMENTBONUS : DataSetDef.RATE100;
        }
        // リーダーと行動パターンが合致したか返す
        public bool CheckLeaderBonus(UnitData ud)
        {
            // True exactly when the rate above exceeds RATE100.
            return (GetLeaderAlignmentBonusRate(ud) > DataSetDef.RATE100) ? true : false;
        }


        // 対象ユニットでスキルIDが存在するかチェックする
        public bool CheckSkillId(bool chkDeath, params string[] skillId)
        {
            bool ret = false;

            for (int i = 0; i < unit.Count; i++)
            {
                if (CheckUnit(i) == true)
                {
                    // With chkDeath set, dead units are skipped. The search stops at the first
                    // unit holding any of the given skill IDs.
                    if (chkDeath == false || (chkDeath == true && CheckDeath(i) == false))
                    {
                        if ((ret = unit[i].skills.skills.CheckSkillId(skillId)) == true)
                            break;
                    }
                }
            }

            return ret;
        }

        public void StartBattle()
        {
            List<UnitData> units = GetUnitData();
            for (int i = 0; i < units.Count; i++)
            {
                // Raises each placed unit's HP ceiling to its battle maximum. EndBattle undoes
                // this, and SetBattleHPAll and ClearBattleHPAll do the same work.
                units[i].hp.SetBattleMax();
            }
        }

        public void EndBattle()
        {
            List<UnitData> units = GetUnitData();
            for (int i = 0; i < units.Count; i++)
            {
                units[i].hp.ClearBattleMax();
            }
        }

        public int ChangeTarget(int targetNo)
        {
            int ret = targetNo;
            bool retflg = false;

            // Targets past the front row are moved three slots down, onto the front row.
            if (targetNo > DataSetDef.MAX_DIVISIONDATASET_FRONT)
                ret -= 3;

            // If the resulting target is not alive, up to two neighbours are tried. From slot 0
            // the search goes to 1 then 2; from any other slot it steps downward and wraps below 0
            // to 2, so slot 2 tries 1 then 0, and slot 1 tries 0 then 2.
            if (CheckAlive(ret) != true)
            {
                int k = 0;
                int j = ret;

                for (; k < 2; k++)
                {
                    if (ret == 0)
                        j++;
                    else
                    {
                        int i = j - 1;
                        j = i;
                        j = (i < 0) ? 2 : j;
                    }

                    if (CheckAlive(j))
                    {
                        ret = j;
                        retflg = true;
                        break;
                    }
                }
            }
            else
                retflg = true;

            // When no living neighbour is found, the original targetNo is returned, not the slot
            // it was moved to.
            if (retflg == false)
                ret = targetNo;

            return ret;
        }

        // 状態異常判定（死亡判定は入らない）
        public bool CheckAbnormal(int idx)
        {
            // Checks four status flags in the unit's work area. Death is not among them, and idx
            // must be a slot that holds a unit.
            return (unit[idx].work.CHECK_H104_2 || unit[idx].work.CHECK_H106 || unit[idx].work.CHECK_H114 || unit[idx].work.CHECK_H115) ? true : false;
        }


        // かばう判定
        private int ChangeTargetSkill(int targetNo, DataSetDef.ENUM_CHECKTARGET_DEF mod, List<TargetCheckSkillFlg> tcsf)
        {
            int ret = targetNo;
            // Runs on the defending division. The next slot wraps from the last slot back to 0.
            int nextno = ((targetNo + 1) >= divs.Count) ? 0 : targetNo + 1;

            switch (mod)
            {
                // 標的後逸 redirects to the next slot if it is alive, and 前進防御 also needs that slot
                // free of the abnormal states. 防御布陣 picks the lowest slot below the target that is
                // alive, has the 防御布陣 flag in tcsf and is not abnormal. On a redirect, the
                // original target and the skill used are written to work; otherwise the target
                // stays unchanged.
                case DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸:
                    if (CheckAlive(nextno) == true)
                    {
                        ret = nextno;
                        work.targetBackUp = targetNo;
                        work.changeTargetSkill = (int)DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸;
                    }
                    break;
                case DataSetDef.ENUM_CHECKTARGET_DEF.前進防御:
                    if (CheckAlive(nextno) == true && (CheckAbnormal(nextno) == false))
                    {
                        ret = nextno;
                        work.targetBackUp = targetNo;
                        work.changeTargetSkill = (int)DataSetDef.ENUM_CHECKTARGET_DEF.前進防御;
                    }
                    break;
                case DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣:
                    for (int i = 0; i < targetNo; i++)
                    {
                        if (CheckAlive(i) == true && i < tcsf.Count && tcsf[i].skillFlg[(int)DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣] == true && (CheckAbnormal(i) == false))
                        {
                            ret = i;
                            work.targetBackUp = targetNo;
                            work.changeTargetSkill = (int)DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣;
                            break;
                        }
                    }
                    break;
            }
            Debug.Log(" ChangeTargetSkill.かばう目標：" + work.targetBackUp + " かばうスキル：" + work.changeTargetSkill);
            return ret;
        }

        // 防御対象変更及び襲撃、かばうスキル発動チェック
        public int TargetCheckSkill(DivisionData divdef, int myno, int targetNo, List<bool> enableEffect)
        {
            // One flag set per defender slot, sized from the defending division's slot list.
            TargetCheckSkillFlg tcsflg = new TargetCheckSkillFlg();
            List<TargetCheckSkillFlg> tcsflst = DataSetDef.SetInitialize<TargetCheckSkillFlg>(divdef.divs.Count);
            // 闇雲
            bool isblank = (myno > DataSetDef.NONINDEX && unit[myno].skills.skills.GetSkillIdActive(new string[] { "I026" }).Count > 0) ? true : false;
            // Runs on the attacking division. myno must be a placed slot because unit[myno] is
            // read directly. CalcI026[1] is reset on each call and set to 1 only when I026 random
            // targeting survives the defender's Q002 check.
            unit[myno].work.CalcI026[1] = 0;

            // If any living defender holds Q002, a roll below CHECK_I026_NON_LIMIT out of
            // CHECK_I026_NON_MAXRATE cancels the random targeting.
            if (isblank == true && divdef.CheckSkillId(true, new string[] { "Q002" }) == true)
            {
                if (UnityEngine.Random.Range(0, ExtraConstants.CHECK_I026_NON_MAXRATE) < ExtraConstants.CHECK_I026_NON_LIMIT)
                {
                    isblank = false;
                    Debug.Log("奇襲警戒で闇雲無効！");
                }
                else
                {
                    unit[myno].work.CalcI026[1] = 1;
                    Debug.Log("奇襲警戒で闇雲無効できず！");
                }
            }
            int ret = targetNo;
            bool setFlg = false;
            if (isblank == false)
            {
                // Cover flags are gathered only from living defenders; dead or empty slots keep
                // all-false flags.
                for (int k = 0; k < divdef.divs.Count; k++)
                {
                    if (divdef.CheckAlive(k) == true)
                    {
                        tcsflst[k].skillFlg = divdef.unit[k].skills.skills.TargetCheckSkillDef();
                    }
                }

                // The target's own 標的後逸 comes first. Next comes the following slot's cover, flag 1
                // with flags 3 and 4 clear. 防御布陣 is tried only if neither fired. enableEffect
                // entries 0, 1 and 2 gate these three steps in turn.
                if (tcsflst[ret].CheckFlg(DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸) && enableEffect[0] == true)
                {
                    ret = divdef.ChangeTargetSkill(ret, DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸, null);
                }
                else
                {
                    int nextno = ((ret + 1) >= divs.Count) ? 0 : ret + 1;
                    if (divdef.CheckAlive(nextno) == true && tcsflst[nextno].skillFlg[1] == true && enableEffect[1] == true && tcsflst[nextno].skillFlg[3] == false && tcsflst[nextno].skillFlg[4] == false)
                    {
                        ret = divdef.ChangeTargetSkill(ret, DataSetDef.ENUM_CHECKTARGET_DEF.前進防御, null);
                        setFlg = true;
                    }

                    if (setFlg == false)
                    {
                        if (tcsflg.CheckFlgAny() == false && enableEffect[2] == true)
                        {
                            ret = divdef.ChangeTargetSkill(ret, DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣, tcsflst);
                        }
                    }
                }
            }
            else
            {
                // While random targeting stays active, cover skills are skipped and a living
                // defender is drawn at random.
                ret = divdef.GetTargetRandom();
            }
            Debug.Log(" TargetCheckSkill.かばう目標：" + divdef.work.targetBackUp + " かばうスキル：" + divdef.work.changeTargetSkill);
            return ret;
        }

        // 対象指定
        public void SetSelectTargetComand(int targetDivision, int targetIndex)
        {
            // Keeps the low byte of target, then ORs in a division code and a slot code. An
            // unknown division or slot clears the matching byte instead. GetSelectTarget reads the
            // result back.
            target &= 0xff;

            switch (targetDivision)
            {
                case 0:
                    target |= 8388608;
                    break;
                case 1:
                    target |= 8454144;
                    break;
                case 2:
                    target |= 8519680;
                    break;
                default:
                    target &= ~0xff0000;
                    break;
            }

            switch (targetIndex)
            {
                case 0:
                    target |= 32768;
                    break;
                case 1:
                    target |= 33024;
                    break;
                case 2:
                    target |= 33280;
                    break;
                case 3:
                    target |= 33536;
                    break;
                case 4:
                    target |= 33792;
                    break;
                case 5:
                    target |= 34048;
                    break;
                default:
                    target &= ~0xff00;
                    break;
            }
        }

        // 対象指定取得
        public List<int> GetSelectTarget()
        {
            List<int> ret = DataSetDef.SetInitialize<int>(2, DataSetDef.NONINDEX);
            // A command is present when target is at least 32768: the division comes from bits 16
            // to 19 and the slot from bits 8 to 11. Without a command both entries stay NONINDEX,
            // which CheckTargetDivUnit treats as a request to choose automatically.
            if (target >= 32768)
            {
                ret[0] = (target >> 16) & 0xF;
                ret[1] = (target >> 8) & 0xF;
            }
            return ret;
        }

        // 大将を返す、大将戦死時は防御力HP順で選出
        public int GetTargetLeader()
        {
            // Targets the leader while it is alive. After its death the choice falls back to
            // GetTargetDEFHP's ordering.
            return DEATHLEADER ? GetTargetDEFHP(DataSetDef.NONINDEX) : leader;
        }

        // 最大コストユニット
        public int GetTargetCost(bool deathCheck)
        {
            // deathCheck false limits the choice to living units, while true also allows dead
            // ones.
            return (deathCheck == false) ? MAXCOSTALIVEINDEX : MAXCOSTINDEX;
        }

        // 防御力HP順並び替えアルゴリズム
        public List<UnitData> SortDEFHP(List<UnitData> udlst)
        {
            List<UnitData> retlst = DataSetDef.ListClassCopy<UnitData>(udlst);

            List<UnitData> ret = new List<UnitData>();
            int i = 0;

            // Selection sort in ascending UNITFORCE order; on ties the earliest unit stays first
            // because the comparison is strict. The entries are copies made by ListClassCopy and
            // new UnitData, so callers must map the winner back by index.
            while (retlst.Count > 0)
            {
                int m = 0;

                for (int j = 0; j < retlst.Count; j++)
                {
                    if (retlst[m].UNITFORCE > retlst[j].UNITFORCE)
                        m = j;
                }
                ret.Add(new UnitData(retlst[m]));
                retlst.RemoveAt(m);
            }

            return ret;
        }

        // 防御力最大値取得
        public int GetTargetDEFHP(int targetNo)
        {
            List<UnitData> ud = new List<UnitData>();

            bool retflg = false;
            // A valid living targetNo is kept, and its slot is still found through the index
            // lookup at the end.
            if (targetNo > DataSetDef.NONINDEX && targetNo < DataSetDef.DIVISIONDATASET_DIVS && CheckAlive(targetNo) == true)
            {
                ud.Add(unit[targetNo]);
            }
            else
            {
                // Otherwise living front-row units are the candidates. Back-row units join when
                // difficulty is above 1, or when no front-row unit is alive.
                for (int i = DataSetDef.MIN_DIVISIONDATASET_FRONT; i <= DataSetDef.MAX_DIVISIONDATASET_FRONT; i++)
                {
                    if (CheckAlive(i) == true)
                        ud.Add(new UnitData(unit[i]));
                }
                // 難易度が高い場合は後列ターゲット有り
                if (gameD.difficulty > 1 || (gameD.difficulty <= 1 && ud.Count == 0))
                {
                    for (int i = DataSetDef.MIN_DIVISIONDATASET_BACK; i <= DataSetDef.MAX_DIVISIONDATASET_BACK; i++)
                    {
                        if (CheckAlive(i) == true)
                            ud.Add(new UnitData(unit[i]));
                    }
                }

                ud = SortDEFHP(ud);
            }

            // After sorting, the candidate with the lowest UNITFORCE comes first. It is a copy, so
            // its slot is found by matching its index in unit. No candidate gives NONINDEX.
            return (ud.Count > 0) ? unit.FindIndex(a => a != null && a.index == ud[0].index) : DataSetDef.NONINDEX;
        }

        // 生存ユニットから無作為に選出
        public int GetTargetRandom()
        {
            List<UnitData> ud = GetAliveUnitData();
            int ret = DataSetDef.NONINDEX;
            // Picks uniformly among living units and converts the pick back to a slot through
            // GetUnitLocation; NONINDEX when none is alive.
            if (ud.Count > 0)
                ret = GetUnitLocation(ud[UnityEngine.Random.Range(0, ud.Count)]);
            return ret;
        }

        // 師団チェック及びユニットチェック
        // ここで番号が確定するので番号取得を行う
        public List<int> CheckTargetDivUnit(List<DivisionData> defdd, int myDiv, int targetDiv, int targetNo)
        {
            return CheckTargetDivUnit(defdd, myDiv, targetDiv, targetNo, true);
        }
        private List<int> CheckTargetDivUnit(List<DivisionData> defdd, int myDiv, int targetDiv, int targetNo, bool anotherDiv)
        {
            // Starts from the command stored in target. An explicit targetDiv or targetNo above
            // NONINDEX overrides the matching part.
            List<int> tDivNo = GetSelectTarget();
            tDivNo[0] = targetDiv > DataSetDef.NONINDEX ? targetDiv : tDivNo[0];
            tDivNo[1] = targetNo > DataSetDef.NONINDEX ? targetNo : tDivNo[1];

            if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count)
            {
                Debug.Log("myDivのENABLE状態 = " + defdd[myDiv].ENABLE + " 全滅状態 = " + defdd[myDiv].DEATHALL);
            }

            if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[0] < defdd.Count)
            {
                Debug.Log("tDivNo[0]のENABLE状態 = " + defdd[tDivNo[0]].ENABLE + " 全滅状態 = " + defdd[tDivNo[0]].DEATHALL);
            }

            // This log line indexes defdd[myDiv] directly, so myDiv must be a valid position in
            // defdd.
            Debug.Log
                (
                "tDivNo[0] = " + tDivNo[0] +
                "    tDivNo[1] = " + tDivNo[1] +
                "    myDiv = " + myDiv +
                "    defdd.Count = " + defdd.Count +
                "    defdd[" + myDiv + "].ENABLE = " + defdd[myDiv].ENABLE +
                "    anotherDiv = " + anotherDiv
                );

            // Falls back when the chosen division is unset, out of range or not ENABLE, or when
            // the slot is unset, empty or dead. tDivNo[1] must lie inside the slot range for this
            // test to index the unit list.
            if (tDivNo[0] == DataSetDef.NONINDEX || tDivNo[0] >= defdd.Count || defdd[tDivNo[0]].ENABLE == false || tDivNo[1] == DataSetDef.NONINDEX || defdd[tDivNo[0]].unit[tDivNo[1]] == null || defdd[tDivNo[0]].unit[tDivNo[1]].DEATH == true)
            {
                // The fallback division is first the one at myDiv's position in defdd. If
                // anotherDiv allows, it is next the first ENABLE division after it, wrapping at
                // BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE. If none qualifies, the earlier division
                // number is kept, and in every case the unit is chosen again with this division's
                // target strategy.
                if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count && defdd[myDiv].ENABLE == true)
                    tDivNo[0] = myDiv;
                else if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count && anotherDiv == true)
                {
                    int times = 0;
                    int no = myDiv + 1;
                    // With three divisions per side and myDiv 1, the checks run on 2, 0 and then
                    // 1.
                    while (times < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE)
                    {
                        no = (no >= DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? 0 : no;
                        if (defdd[no].ENABLE == true)
                        {
                            tDivNo[0] = no;
                            break;
                        }
                        times++;
                        no++;
                    }
                }

                tDivNo[1] = GetTargetInDivision(defdd, tDivNo[0]);
            }

            Debug.Log("選出師団 = " + tDivNo[0] + " 選出ユニット = " + tDivNo[1]);

            if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[0] < defdd.Count)
            {
                Debug.Log("陣営：" + defdd[tDivNo[0]].DOMINIONS + " 最終選出師団 = " + tDivNo[0] + " 選出ユニット = " + tDivNo[1]);
            }

            return tDivNo;
        }

        private int GetTargetInDivision(List<DivisionData> defdd, int targetDiv)
        {
            int result = DataSetDef.NONINDEX;
            if (targetDiv > DataSetDef.NONINDEX && targetDiv < defdd.Count)
            {
                // The attacking division's own target value selects the strategy: leader first,
                // highest cost among living units, or by default the pick with the lowest
                // UNITFORCE.
                switch ((DataSetDef.ENUM_DIVISIONDATA_TARGET)target)
                {
                    case DataSetDef.ENUM_DIVISIONDATA_TARGET.リーダー優先:
                        result = defdd[targetDiv].GetTargetLeader();
                        break;
                    case DataSetDef.ENUM_DIVISIONDATA_TARGET.コスト高順:
                        result = defdd[targetDiv].GetTargetCost(false);
                        break;
                    default:
                        result = defdd[targetDiv].GetTargetDEFHP(DataSetDef.NONINDEX);
                        break;
                }
            }
            return result;
        }

        // targetStr 各自スキルにより付与されているターゲットに変換
        // myDiv 自身の師団番号
        // myno 自身のスキル番号
        // targetDivision バトルボタンジャンプで指定が合った場合の師団
        // targetIndex バトルボタンジャンプで指定が合った場合ユニット
        public List<BattleSelectTarget> SetSelectTarget(List<DivisionData> attdd, List<DivisionData> defdd, string targetStr, int myDiv, int myno, int targetDiv, int targetNo, SkillBase.SkillTiming skillTiming)
        {
            return SetSelectTarget(attdd, defdd, targetStr, myDiv, myno, targetDiv, targetNo, skillTiming, true);
        }
        public List<BattleSelectTarget> SetSelectTarget(List<DivisionData> attdd, List<DivisionData> defdd, string targetStr, int myDiv, int myno, int targetDiv, int targetNo, SkillBase.SkillTiming skillTiming, bool anotherDiv)
        {
            int mydivNo = DataSetDef.NONINDEX, count = DataSetDef.NONINDEX;
            List<int> tDivNo;
            List<BattleSelectTarget> retList = new List<BattleSelectTarget>();

            // 対象識別子
            if (targetStr == DataSetDef.STR_EFFECT_TARGET[0] || targetStr == DataSetDef.STR_EFFECT_TARGET[1] || targetStr == DataSetDef.STR_EFFECT_TARGET[2] || targetStr == DataSetDef.STR_EFFECT_TARGET[3])
            {
                // 敵師団対象
                tDivNo = CheckTargetDivUnit(defdd, myDiv, targetDiv, targetNo, anotherDiv);
                Debug.Log("敵軍攻撃：師団[" + tDivNo[0] + "]-配置[" + tDivNo[1] + "]");
                // STR_EFFECT_TARGET entries 0 to 3 aim at the defending side, and entries 4 to 7
                // below do the same for the attacking side. The primary target is one division and
                // slot, and for round-timed skills cover skills may redirect it.
                if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[1] > DataSetDef.NONINDEX)
                {
                    count = tDivNo[1];

                    if (skillTiming == SkillBase.SkillTiming.ラウンド)
                    {
                        count = TargetCheckSkill(defdd[tDivNo[0]], myno, count, DataSetDef.SetInitialize<bool>(3, true));
                    }
                    // 必ず選択される攻撃対象
                    retList.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側, tDivNo[0], count, targetStr, DataSetDef.NULL));
                }

                if (targetStr == DataSetDef.STR_EFFECT_TARGET[1])
                {
                    // Entries 1 and 5 add the other placed units of the target's row. That means
                    // three slots starting at MIN_DIVISIONDATASET_BACK when the target is past the
                    // front row, and at MIN_DIVISIONDATASET_FRONT otherwise.
                    mydivNo = (count > DataSetDef.MAX_DIVISIONDATASET_FRONT) ? DataSetDef.MIN_DIVISIONDATASET_BACK : DataSetDef.MIN_DIVISIONDATASET_FRONT;

                    for (int i = 0; i < 3; i++)
                    {
                        if (mydivNo + i != count && defdd[tDivNo[0]].CheckUnit(mydivNo + i))
                        {
                            retList[0].unitNo.Add(mydivNo + i);
                        }
                    }

                    // An area effect does not count as a cover redirect, so that division's
                    // redirect bookkeeping is cleared.
                    defdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    defdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                else if (targetStr == DataSetDef.STR_EFFECT_TARGET[2] || targetStr == DataSetDef.STR_EFFECT_TARGET[3])
                {
                    // Entries 2 and 3 (6 and 7 on the own side) add every other placed unit of the
                    // target division. Entries 3 and 7 also add a group for every other division
                    // in the list, with NONINDEX as its main slot.
                    for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                    {
                        if (i != count && defdd[tDivNo[0]].CheckUnit(i))
                        {
                            retList[0].unitNo.Add(i);
                        }
                    }

                    defdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    defdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }

                if (targetStr == DataSetDef.STR_EFFECT_TARGET[3])
                {
                    for (int i = 0; i < defdd.Count; i++)
                    {
                        if (i == tDivNo[0])
                            continue;

                        defdd[i].work.targetBackUp = DataSetDef.NONINDEX;
                        defdd[i].work.changeTargetSkill = DataSetDef.NONINDEX;
                        retList.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側, i, DataSetDef.NONINDEX, targetStr, DataSetDef.NULL));

                        for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
                        {
                            if (defdd[i].CheckUnit(j))
                            {
                                retList[retList.Count - 1].unitNo.Add(j);
                            }
                        }
                    }
                }
            }
            else if (targetStr == DataSetDef.STR_EFFECT_TARGET[4] || targetStr == DataSetDef.STR_EFFECT_TARGET[5] || targetStr == DataSetDef.STR_EFFECT_TARGET[6] || targetStr == DataSetDef.STR_EFFECT_TARGET[7])
            {

                // Same logic as the defending-side branch above, using attdd and the 攻撃側 marker.
                tDivNo = CheckTargetDivUnit(attdd, myDiv, targetDiv, targetNo, anotherDiv);

                if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[1] > DataSetDef.NONINDEX)
                {
                    count = tDivNo[1];

                    if (skillTiming == SkillBase.SkillTiming.ラウンド)
                    {
                        count = TargetCheckSkill(attdd[tDivNo[0]], myno, count, DataSetDef.SetInitialize<bool>(3, true));
                    }
                    retList.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側, tDivNo[0], count, targetStr, DataSetDef.NULL));
                }

                if (targetStr == DataSetDef.STR_EFFECT_TARGET[5])
                {
                    mydivNo = (count > DataSetDef.MAX_DIVISIONDATASET_FRONT) ? DataSetDef.MIN_DIVISIONDATASET_BACK : DataSetDef.MIN_DIVISIONDATASET_FRONT;

                    for (int i = 0; i < 3; i++)
                    {
                        if (mydivNo + i != count && attdd[tDivNo[0]].CheckUnit(mydivNo + i))
                        {
                            retList[0].unitNo.Add(mydivNo + i);
                        }
                    }

                    attdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    attdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                else if (targetStr == DataSetDef.STR_EFFECT_TARGET[6] || targetStr == DataSetDef.STR_EFFECT_TARGET[7])
                {
                    for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                    {
                        if (i != count && attdd[tDivNo[0]].CheckUnit(i))
                        {
                            retList[0].unitNo.Add(i);
                        }
                    }

                    attdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    attdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }

                if (targetStr == DataSetDef.STR_EFFECT_TARGET[7])
                {
                    for (int i = 0; i < attdd.Count; i++)
                    {
                        if (i == tDivNo[0])
                            continue;

                        attdd[i].work.targetBackUp = DataSetDef.NONINDEX;
                        attdd[i].work.changeTargetSkill = DataSetDef.NONINDEX;
                        retList.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側, i, DataSetDef.NONINDEX, targetStr, DataSetDef.NULL));

                        for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
                        {
                            if (attdd[i].CheckUnit(j))
                            {
                                retList[retList.Count - 1].unitNo.Add(j);
                            }
                        }
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// 攻撃パターンをチェック
        /// </summary>
        /// <param name="attSkill"></param>
        /// <param name="defSkill"></param>
        /// <returns></returns>
        public List<bool> CheckAttackPattern(UnitData attud, List<int> attSkill, List<int> defSkill, ref List<bool> enableFlg2)
        {
            // Returns three cover enable flags, all true at first, and fills enableFlg2 with one
            // flag per STR_CHECKATTACKSKILL entry. Attack type 0, or type 1 or 2, with no matching
            // defence, or attack type 3 at all, turns off cover flag 2, so 防御布陣 cannot fire in
            // TargetCheckSkill.
            List<bool> enableFlg1 = DataSetDef.SetInitialize<bool>(3, true);
            enableFlg2 = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKATTACKSKILL.Count, false);

            if (attSkill[0] > 0 && defSkill[0] == 0)
            {
                enableFlg1[2] = false;
                enableFlg2[0] = true;
            }
            if (attSkill[1] > 0 || attSkill[2] > 0)
            {
                if (defSkill[1] == 0)
                {
                    // For attack types 1 and 2, a unit whose tribe is not STR_TIME[1] and that
                    // lacks 夜戦適応 qualifies only in daytime; any other unit qualifies at all times.
                    if (attud.tribe.NTCompareStr(DataSetDef.STR_TIME[1]) == false && attud.skills.skills.GetSkillNameActiveCount("夜戦適応") == 0)
                    {
                        if (gameD.Day == true)
                        {
                            enableFlg1[2] = false;
                            enableFlg2[1] = true;
                        }
                    }
                    else
                    {
                        enableFlg1[2] = false;
                        enableFlg2[1] = true;
                    }
                }
            }

            if (attSkill[3] > 0)
            {
                enableFlg1[2] = false;
                enableFlg2[3] = true;
            }

            return enableFlg1;
        }


        // 攻撃側の戦術モードをチェック
        public int CheckAttackPatternMode(List<int> attSkill, List<int> defSkill, UnitData unitF)
        {
            Debug.Log("attSkill=" + string.Join("/", attSkill.ConvertAll<string>(a => a.ToString()).ToArray()));
            Debug.Log("defSkill=" + string.Join("/", defSkill.ConvertAll<string>(a => a.ToString()).ToArray()));

            // 戦法モードと対応
            int chkattmode = -1;
            // Mode -1 means a normal attack. An active I027 hands the attack list to
            // BTL_SetConvergence and keeps -1, and a nonzero defence entry 6 also keeps -1.
            if (unitF.skills.skills.GetSkillIdActive(new string[] { "I027" }).Count > 0)
            {
                unitF.BTL_SetConvergence(attSkill);
            }
            else if (defSkill[6] == 0)
            {
                // Attack entry 8 gives mode 8. Otherwise attack 7 gives 7 if defence 5 is zero.
                // Attack 6, or 5 together with 4, gives 6, 5 or 4 from defences 3 and 2, provided
                // defence 4 is zero. Attack 5 alone gives 5 when defences 4 and 3 are zero, and
                // attack 4 alone gives 4 when defences 4 and 2 are zero. For example, attack 6
                // with defence 2 set and defences 3 and 4 clear gives 5.
                if (attSkill[8] == 0)
                {
                    if (attSkill[7] > 0 && defSkill[5] == 0)
                    {
                        chkattmode = 7;
                    }
                    else if (attSkill[6] > 0 || (attSkill[5] > 0 && attSkill[4] > 0))
                    {
                        if (defSkill[4] == 0)
                        {
                            if (defSkill[4] == 0 && defSkill[3] == 0 && defSkill[2] == 0)
                            {
                                chkattmode = 6;
                            }
                            else if (defSkill[3] == 0 && defSkill[2] > 0)
                            {
                                chkattmode = 5;
                            }
                            else if (defSkill[3] > 0 && defSkill[2] == 0)
                            {
                                chkattmode = 4;
                            }
                        }
                    }
                    else if (attSkill[5] > 0)
                    {
                        if (defSkill[4] == 0 && defSkill[3] == 0)
                        {
                            chkattmode = 5;
                        }
                    }
                    else if (attSkill[4] > 0 && defSkill[4] == 0 && defSkill[2] == 0)
                    {
                        chkattmode = 4;
                    }
                }
                else if (defSkill[6] == 0)
                {
                    chkattmode = 8;
                }
            }
            return chkattmode;
        }

        // 自軍の範囲防御スキル取得
        public List<int> GetDeffenceSkillAll(UnitData unitF)
        {
            // The defending division's area-defence counts are summed over its living units only
            // when the roll is at or above the attacker's CalcI025[0]. Otherwise every count stays
            // zero, so a larger CalcI025[0] suppresses the defence more often.
            int rnd = DataSetDef.Rand100();

            // 範囲防御スキルの初期化
            List<int> ret = DataSetDef.SetInitialize<int>(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);

            if (rnd >= unitF.work.CalcI025[0])
            {
                for (int i = 0; i < divs.Count; i++)
                {
                    if (CheckAlive(i) == true)
                    {
                        List<int> samepl = unit[i].skills.skills.GetDeffenceSkill();
                        for (int j = 0; j < ret.Count; j++)
                        {
                            ret[j] += samepl[j];
                            Debug.Log(unit[i].unique + "の範囲防御[" + j + "]=" + ret[j]);
                        }
                    }
                }
            }
            return ret;
        }

        // myno attud.index 攻撃ユニット識別子
        // targetDiv クラス外部での継続値
        // targetNo クラス外部での継続値

        public List<BattleSelectTarget> SetSelectTarget(int myno, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
        {
            return SetSelectTarget(myno, attdd, defdd, targetDiv, targetNo, true, false);
        }
        public List<BattleSelectTarget> SetSelectTarget(int myno, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo, bool anotherDiv, bool defFlgJ007)
        {    // 動作対象ユニット

            // myno must be a placed slot, since ud's attack skills are read below.
            UnitData ud = CheckUnit(myno) ? unit[myno] : null;

            bool friendlyAtk = (ud != null) ? ud.CheckFriendlyAttack() : false;

            int mydivNo = DataSetDef.NONINDEX;
            int rowNo;
            // This division's position in the attacking list, matched by index; it serves as myDiv
            // during target selection.
            int mydNo = attdd.FindIndex(a => a.index == index);
            int chkattmode = DataSetDef.NONINDEX;
            List<int> tDivNo;
            List<BattleSelectTarget> retList = new List<BattleSelectTarget>();
            List<DivisionData> tgtdd;

            DataSetDef.ENUM_BATTLE_SIDE_ATTDEF tg1 = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.無し;

            //襲撃判定処理
            List<int> AttackSkill = ud.skills.skills.GetAttackSkill();
            bool invasion = false;

            List<bool> enableFlg1 = new List<bool>(), enableFlg2 = new List<bool>();

            //processes with the team selection flag
            if (friendlyAtk)
            {
                // A friendly attack targets this same division at a random living slot, marked as
                // the attacking side.
                tDivNo = DataSetDef.SetInitialize<int>(2, 0);
                tDivNo[0] = mydNo;
                tDivNo[1] = GetTargetRandom();

                tgtdd = attdd;
                tg1 = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側;
            }
            else
            {
                //processes for the opposing attackers

                tDivNo = CheckTargetDivUnit(defdd, mydNo, targetDiv, targetNo, anotherDiv);
                // The first pass picks the division and slot, then gathers the defence counts and
                // the attack pattern there. defFlgJ007 adds one to defence entry 6, which forces a
                // normal attack and sets the flag on the BattleSelectTarget.
                List<int> defSkill = defdd[tDivNo[0]].GetDeffenceSkillAll(ud);
                if (defFlgJ007) defSkill[6]++;

                // This call writes its STR_CHECKATTACKSKILL flags into enableFlg1 through ref and
                // returns the three cover flags into enableFlg2. In this method enableFlg1 is
                // therefore the per-attack-type list and enableFlg2 the cover gate.
                enableFlg2 = CheckAttackPattern(ud, AttackSkill, defSkill, ref enableFlg1);
                int mode = CheckAttackPatternMode(AttackSkill, defSkill, ud);
                chkattmode = mode;

                //襲撃判定
                if (enableFlg1[0] == false && enableFlg1[1] == false && enableFlg1[3] == false && ud.work.CalcI026[1] == 0)
                {
                    // When attack types 0, 1 and 3 are all inactive and CalcI026[1] is 0, the
                    // first defending division at a lower position with a living J031 holder
                    // becomes the target instead, chosen without spilling over to other divisions.
                    for (int i = 0; i < tDivNo[0]; i++)
                    {
                        if (defdd[i].CheckJ031() == true)
                        {
                            tDivNo = CheckTargetDivUnit(defdd, i, i, DataSetDef.NONINDEX, false);
                            invasion = true;
                            Debug.Log("先陣の誉あり　　攻撃師団：" + unique + " → 防御師団：" + defdd[i].unique);
                            break;
                        }
                    }
                }

                tgtdd = defdd;
                tg1 = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側;
            }

            Debug.Log("tDivNo[0]=" + tDivNo[0] + " tDivNo[1]=" + tDivNo[1]);

            // The second pass recomputes the defence counts for the final division, which can
            // differ after the J031 switch.
            if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[1] > DataSetDef.NONINDEX)
            {
                List<int> defSkill = tgtdd[tDivNo[0]].GetDeffenceSkillAll(ud);
                if (defFlgJ007) defSkill[6]++;

                enableFlg1 = new List<bool>();
                enableFlg2 = CheckAttackPattern(ud, AttackSkill, defSkill, ref enableFlg1);

                // Only when the search for a false cover flag comes back NONINDEX does
                // ChangeTarget move a dead target to a living neighbour. Cover skills then get
                // their chance with the same flags.
                if (enableFlg2.FindIndex(a => !a) == DataSetDef.NONINDEX)
                {
                    tDivNo[1] = tgtdd[tDivNo[0]].ChangeTarget(tDivNo[1]);
                }
                tDivNo[1] = TargetCheckSkill(tgtdd[tDivNo[0]], myno, tDivNo[1], enableFlg2);

                // The final mode is stored on the attacker's work, and the defence counts are
                // copied onto the defending division's work.
                int chkattmodev2 = CheckAttackPatternMode(AttackSkill, defSkill, ud);
                ud.work.CheckAttackPatternMode = chkattmodev2;
                chkattmode = chkattmodev2;

                tgtdd[tDivNo[0]].work.CheckDefenceSkill = DataSetDef.ListCopy<int>(defSkill);

                Debug.Log("DataSetDef.STR_CHECKDEFENCESKILL[chkattmode]=" + (chkattmode == -1 ? "通常攻撃" : DataSetDef.STR_CHECKATTACKSKILL[chkattmode]));

                retList.Add(new BattleSelectTarget
                (tg1, tDivNo[0], tDivNo[1], DataSetDef.NULL, chkattmode == -1 ? DataSetDef.NULL : DataSetDef.STR_CHECKATTACKSKILL[chkattmode], defSkill[6] > 0 ? true : false, invasion));
                // The slot in the other row of the same column: a back-row target maps down by
                // MIN_DIVISIONDATASET_BACK and a front-row target up by it.
                mydivNo = (tDivNo[1] > DataSetDef.MAX_DIVISIONDATASET_FRONT) ? tDivNo[1] - DataSetDef.MIN_DIVISIONDATASET_BACK : tDivNo[1] + DataSetDef.MIN_DIVISIONDATASET_BACK;

                ud.SetCheckAttackSkill(enableFlg1, (DataSetDef.ENUM_CHECKATTACKSKILL)chkattmode);

                // Modes 7 and 8 hit every other living unit of the division. Modes 6 and 5 add the
                // other living units in the target's row, and modes 6 and 4 add the living unit in
                // the same column of the other row. These spread attacks clear the division's
                // redirect bookkeeping.
                if (chkattmode == 7 || chkattmode == 8)
                {
                    for (int i = 0; i < tgtdd[tDivNo[0]].divs.Count; i++)
                    {
                        if (tgtdd[tDivNo[0]].CheckAlive(i) == true && i != tDivNo[1])
                        {
                            retList[0].unitNo.Add(i);
                        }
                    }

                    tgtdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    tgtdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                else if (chkattmode == 6 || chkattmode == 5 || chkattmode == 4)
                {
                    if (chkattmode == 6 || chkattmode == 5)
                    {
                        rowNo = (tDivNo[1] > DataSetDef.MAX_DIVISIONDATASET_FRONT) ? DataSetDef.MIN_DIVISIONDATASET_BACK : DataSetDef.MIN_DIVISIONDATASET_FRONT;

                        for (int i = 0; i < 3; i++)
                        {
                            if (tgtdd[tDivNo[0]].CheckAlive(rowNo + i) == true && rowNo + i != tDivNo[1])
                            {
                                retList[0].unitNo.Add(rowNo + i);
                            }
                        }
                    }
                    if (chkattmode == 6 || chkattmode == 4)
                    {
                        if (tgtdd[tDivNo[0]].CheckAlive(mydivNo) == true)
                        {
                            retList[0].unitNo.Add(mydivNo);
                        }
                    }

                    tgtdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    tgtdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
            }

            return retList;
        }

        #region ユニット系

        // スキル支払処理→バトル前に入る
        public List<string> SkillBattlePay()
        {
            List<string> ret = new List<string>();

            // The division total is reset to two zeros, and each living unit's CalcR005 is added
            // after its pay skills run.
            work.CalcR005 = DataSetDef.SetInitialize<int>(2, 0);

            List<string> copy;
            SkillsControl tmpsc;

            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckAlive(i) == true)
                {
                    // copy refers to the same list as ret, so AddRange collects the messages that
                    // are returned at the end.
                    copy = ret;
                    tmpsc = unit[i].skills.skills;
                    copy.AddRange(tmpsc.BattlePaySkillExecCalc(this, new List<DivisionData>() { this }, unit[i]));
                    work.CalcR005 = DataSetDef.SetList2List(work.CalcR005, unit[i].work.CalcR005, DataSetDef.ENUM_SETPOWVAL.加算);
                }
            }
            return ret;
        }

        // ユニットの療養措置
        public void SetStandby(int n)
        {
            for (int i = 0; i < unit.Count; i++)
            {
                if (CheckUnit(i) == true)
                {
                    unit[i].SetStandby(n);
                }
            }
        }

        // ユニットの配置場所をシフト
        public void ShiftDivs(int shift)
        {
            // Rotates slot contents by shift modulo the slot count: slot i moves to slot i + mod,
            // wrapping around. With six slots and shift 8, mod is 2, so slot 0 goes to 2 and slot
            // 5 to 1. A zero or negative remainder moves nothing and sets shiftCount to 0.
            int mod = shift % DataSetDef.DIVISIONDATASET_DIVS;

            bool lshiftFlg = false;
            bool tshiftFlg = false;
            bool ashiftFlg = false;
            if (mod > 0)
            {
                Debug.Log("シフト発生" + "    " + unique);
                Debug.Log("leader = " + leader + "    tactics.user = " + tactics.user + "    assistUnitPosition[0] = " + assistUnitPosition[0]);

                work.shiftCount = mod;
                List<int> buf = DataSetDef.SetInitialize<int>(6, -1);

                // The old layout is copied first because the loop below overwrites divs in place.
                for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                {
                    buf[i] = divs[i];
                }

                for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                {
                    divs[mod] = buf[i];
                    // Leader, tactics user and assist slot each move once, tracked by a flag.
                    // Without the flags, a value already moved to a higher slot could match a
                    // later i and be moved again.
                    if (lshiftFlg == false && leader == i)
                    {
                        leader = mod;
                        lshiftFlg = true;
                        Debug.Log("リーダーシフト    " + i + " > " + leader + "    lshiftFlg = " + lshiftFlg);
                    }

                    if (tactics != null && !string.IsNullOrEmpty(tactics.id) && tshiftFlg == false && tactics.user == i)
                    {
                        tactics.user = mod;
                        tshiftFlg = true;
                        Debug.Log("戦術使用者シフト    " + i + " > " + tactics.user + "    tshiftFlg = " + tshiftFlg);
                    }

                    // Skipped when enemyDivision exists, since the assistUnitPosition getter then
                    // derives the slot from the enemy leader and shiftCount.
                    if (enemyDivision == null && ashiftFlg == false && assistUnitPosition[0] == i)
                    {
                        assistUnitPosition[0] = mod;
                        ashiftFlg = true;
                        Debug.Log("アシストシフト    " + i + " > " + assistUnitPosition[0] + "    ashiftFlg = " + ashiftFlg);
                    }

                    mod = ((mod + 1) >= DataSetDef.DIVISIONDATASET_DIVS) ? 0 : mod + 1;
                }
                Debug.Log("シフト発生後  " + unique);
                Debug.Log("leader = " + leader + "    tactics.user = " + tactics.user + "    assistUnitPosition[0] = " + assistUnitPosition[0]);
            }
            else work.shiftCount = 0;

        }

        // 医療センター回復費用を算出
        public int GetHealthCost(DOUBLE per)
        {
            int cost = 0;
            for (int i = 0; i < unit.Count; i++)
            {
                if (CheckUnit(i) == true)
                {
                    // Sums the cost reported by each placed unit for the given share.
                    cost += unit[i].GetHealthCost(per);
                }
            }
            return cost;
        }

        // 医療センター回復
        public void Heal(int unitArrayNo, DOUBLE per)
        {
            if (CheckUnit(unitArrayNo))
            {
                unit[unitArrayNo].Heal(per);
            }
        }
        public void Heal(int unitArrayNo, int per)
        {
            if (CheckUnit(unitArrayNo))
            {
                unit[unitArrayNo].Heal(per);
            }
        }
        public void Heal(DOUBLE per)
        {
            // Slots that fail CheckUnit are skipped inside Heal(int, per).
            for (int i = 0; i < unit.Count; i++)
            {
                Heal(i, per);
            }
        }
        public void Heal(int per)
        {
            for (int i = 0; i < unit.Count; i++)
            {
                Heal(i, per);
            }
        }

        // K ユニットスキルの判定関係
        public void InternalSkillExecCalc()
        {

            // 初期化
            work.ClearX();

            // work's X values are cleared first, and only a leader with an administration skill
            // contributes. A temporary SkillDataControl holds that one skill with the leader's
            // power and value and runs its internal calculation into work.
            if (LEADER != null && !string.IsNullOrEmpty(LEADER.unitDatas.administration[0].id))
            {
                SkillDataControl sc = new SkillDataControl();
                SkillBase sd = sc.AddSkillsId(LEADER.unitDatas.administration[0].id);
                sd.power = LEADER.unitDatas.administration[0].power;
                sd.value = LEADER.unitDatas.administration[0].value;
                sc.skills.InternalSkillExecCalc(this, LEADER);
                int wis = WIS;
                // Positive results are scaled by the division's summed WIS and the difficulty
                // coefficient, while zero or negative ones stay as they are. With WIS 200,
                // CalcX001[0] 3 and a coefficient of 0.5, the value becomes 300. CalcX005 uses
                // coefficient column 5 and CalcX006 column 4.
                work.CalcX001[0] = (work.CalcX001[0] > 0) ? (int)(wis * work.CalcX001[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][0]) : work.CalcX001[0];
                work.CalcX002[0] = (work.CalcX002[0] > 0) ? (int)(wis * work.CalcX002[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][1]) : work.CalcX002[0];
                work.CalcX003[0] = (work.CalcX003[0] > 0) ? (int)(wis * work.CalcX003[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][2]) : work.CalcX003[0];
                work.CalcX004[0] = (work.CalcX004[0] > 0) ? (int)(wis * work.CalcX004[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][3]) : work.CalcX004[0];
                work.CalcX005[0] = (work.CalcX005[0] > 0) ? (int)(wis * work.CalcX005[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][5]) : work.CalcX005[0];
                work.CalcX006[0] = (work.CalcX006[0] > 0) ? (int)(wis * work.CalcX006[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][4]) : work.CalcX006[0];
            }
        }

        public void SetBattleHPAll()
        {
            List<UnitData> units = GetUnitData();
            for (int i = 0; i < units.Count; i++)
            {
                units[i].hp.SetBattleMax();
            }
        }
        public void ClearBattleHPAll()
        {
            List<UnitData> units = GetUnitData();
            for (int i = 0; i < units.Count; i++)
            {
                units[i].hp.ClearBattleMax();
            }
        }
        #endregion ユニット系

        #region バトル前準備ロジック

        public void InitBattle()
        {
            // Resets the division's work and its backups, then each placed unit's battle state.
            work.Init2();
            work.BackUpInit();
            List<UnitData> ud = GetUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].InitBattle();
            }
        }

        public void SetRelocationCounter()
        {
            // Enemy divisions take their reinforcement counter from enemyDivision, while player
            // divisions keep their own.
            reinforcements = (ENEMY == true) ? enemyDivision.reinforcements : reinforcements;
        }

        /// <summary>
        /// 侵攻率増加
        /// </summary>
        public void AddInvasionRate()
        {
            // Skipped for an unplaced division or when enemyDivision.ai is -6 or lower.
            // enemyDivision must exist for this test.
            if (enemyDivision.ai <= -6 || position == -1)
            {
                return;
            }

            int param = 1;

            // 難易度毎の参照値
            int difficultyval = gameD.difficulty + enemyDivision.ai;

            // The increase is (difficulty + ai) × 0.8 × (HP × 1.1 / MAXHP), truncated. With
            // difficulty 2 and ai 3 at full HP, 5 × 0.8 × 1.1 = 4.4 adds 4; at half HP the factor
            // is 0.55, so 2.2 adds 2.
            DOUBLE val = (DOUBLE)0.75 + (DOUBLE)param * (DOUBLE)0.05;
            DOUBLE div = (DOUBLE)HP * (DOUBLE)1.1 / (double)MAXHP;

            // progress is stored unclamped and is clamped to the progress range on the next read.
            progress += (int)((difficultyval * val * div));
        }

        /// <summary>
        /// 侵攻率リセット
        /// </summary>
        public void InitInvasionRate()
        {
            progress = 0;
        }

        /// <summary>
        /// 侵攻率現在値の半分
        /// </summary>
        public void HalfInvasionRate()
        {
            // Integer halving truncates, so 7 becomes 3.
            progress /= 2;
        }

        /// <summary>
        /// 侵攻率設定
        /// </summary>
        /// <param name="rate"></param>
        public void SetInvasionRate(int rate)
        {
            progress = rate;
        }

        /// <summary>
        /// 侵攻率MAX
        /// </summary>
        public void SetInvasionRateMax()
        {
            SetInvasionRate(DataSetDef.MAX_DIVISIONDATA_PROGRESS);
        }

        /// <summary>
        /// ステータスの取得
        /// </summary>
        public void SetStatusAll()
        {
            // Refreshes and reads status for every placed unit, then reapplies the leader skill on
            // top of the refreshed values. That call also clears an invalid leader.
            List<UnitData> ud = GetUnitData();

            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].GetStatusRefresh(dominion);
                ud[i].GetStatus();
            }
            SetLeaderSkill();
        }

        #endregion バトル前準備ロジック

        #region コストロジック群

        /// <summary>
        /// 毎ターン師団力消費
        /// </summary>
        public void ForceTurnConsume()
        {
            // The getter clamps before the subtraction, and the next read clamps the result to the
            // force range.
            force -= DataSetDef.FORCE_TURN_COST;
        }

        /// <summary>
        /// 増援カウンター初期化
        /// </summary>
        public void InitReinforcements()
        {
            reinforcements = DataSetDef.MIN_DIVISIONDATASET_REINFORCEMENTS;
        }

        /// <summary>
        /// 出撃戦勝回数加算
        /// </summary>
        public void IncRankingWinner()
        {
            List<UnitData> ud = GetUnitData();

            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].ranking.winner++;
            }
        }

        /// <summary>
        /// 出撃回数加算
        /// </summary>
        public void IncRankingBattles()
        {
            List<UnitData> ud = GetUnitData();

            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].ranking.battles++;
            }
        }

        /// <summary>
        /// 配置場所にいるユニットを交換します
        /// </summary>
        /// <param name="suidx"> 交換したい index</param>
        /// <param name="duidx">交換される代表 index </param>
        public void SwitchUnit(int suidx, int duidx)
        {
            // suidx is matched against slot entries, while duidx is a position in UNITDATA.
            // Nothing happens if either is not found.
            int divsidx = divs.FindIndex(a => a == suidx);
            UnitData dudat = (duidx > DataSetDef.NONINDEX && duidx < UNITDATA.Count) ? UNITDATA[duidx] : null;
            if (divsidx > DataSetDef.NONINDEX && dudat != null)
            {
                enable = true;
                // The leader slot is saved because replacing the unit goes through RemoveUnit,
                // which clears the leader when it held this slot. It is restored afterwards
                // without SubForce.
                int leaderbuf = leader;
                Debug.Log("SwitchUnit    " + unit[divsidx].unique + " > " + dudat.unique);
                // SetSwitch receives the outgoing unit while unit[divsidx] still resolves to it,
                // before the slot is overwritten.
                dudat.SetSwitch(unit[divsidx]);
                SetUnitPlayer(divsidx, dudat);
                SetLeader(leaderbuf, false);
            }
        }

        /// <summary>
        /// 配置ユニットを設置
        /// </summary>
        /// <param name="divsIndex"></param>
        /// <param name="unitIndex"></param>
        public void SetUnit(int divsIndex, int unitIndex)
        {
            // Looks the unit up by its index property, not by list position; an unknown index
            // leaves the slot untouched.
            UnitData ud = UNITDATA.Find(a => a.index == unitIndex);
            if (ud != null)
            {
                SetUnit(divsIndex, ud);
            }
        }
        /// <summary>
        /// An occupied slot is emptied first without the empty-division reset. Then the new entry
        /// is written and base skills are applied through unit[divsIndex], which now resolves to
        /// the new unit.
        /// </summary>
        public void SetUnit(int divsIndex, UnitData ud)
        {
            if (CheckUnit(divsIndex))
            {
                RemoveUnit(divsIndex, false);
            }
            divs[divsIndex] = ud.index;
            unit[divsIndex].SetBaseSkill(ud.unitDatas, dominion);
        }
        public void SetUnitPlayer(int divsIndex, UnitData ud)
        {
            if (CheckUnit(divsIndex))
            {
                RemoveUnit(divsIndex, false);
            }
            // dominion is set to 0 before the slot is written, so unit resolves the entry against
            // the player list.
            dominion = 0;
            divs[divsIndex] = ud.index;
            unit[divsIndex].SetBaseSkill(ud.unitDatas, 0);
        }

        /// <summary>
        /// 編成画面でユニットを交換します
        /// </summary>
        /// <param name="divsIndex0"></param>
        /// <param name="divsIndex1"></param>
        public void ExchangeUnit(int divsIndex0, int divsIndex1)
        {
            // Identical or NONINDEX slots are ignored. Tactics user, assist slot and leader are
            // swapped along with the contents so they keep following their units, and both units'
            // base skills are refreshed.
            if (divsIndex0 == divsIndex1)
                return;

            if (divsIndex0 == DataSetDef.NONINDEX || divsIndex1 == DataSetDef.NONINDEX)
                return;

            int tbf = tactics.user;
            if (tbf == divsIndex0)
            {
                tactics.user = divsIndex1;
            }
            else if (tbf == divsIndex1)
            {
                tactics.user = divsIndex0;
            }

            if (assistUnitPosition[0] > DataSetDef.NONINDEX && assistUnitPosition[0] == divsIndex0)
            {
                assistUnitPosition[0] = divsIndex1;
            }
            else if (assistUnitPosition[0] > DataSetDef.NONINDEX && assistUnitPosition[0] == divsIndex1)
            {
                assistUnitPosition[0] = divsIndex0;
            }
            int dbf = divs[divsIndex0];
            divs[divsIndex0] = divs[divsIndex1];
            divs[divsIndex1] = dbf;
            if (leader == divsIndex0)
            {
                leader = divsIndex1;
            }
            else if (leader == divsIndex1)
            {
                leader = divsIndex0;
            }

            if (unit[divsIndex0] != null)
                unit[divsIndex0].SetBaseSkill(unit[divsIndex0].unitDatas, dominion);
            if (unit[divsIndex1] != null)
                unit[divsIndex1].SetBaseSkill(unit[divsIndex1].unitDatas, dominion);
        }

        /// <summary>
        /// 戦術指定１
        /// </summary>
        /// <param name="unitIndex"></param>
        /// <param name="tacticsDataIndex"></param>
        /// <returns></returns>
        public bool CheckTactics(int unitIndex, int tacticsDataIndex)
        {
            bool ret = false;
            // tacticsDataIndex is a position in tacticsDS. The check passes when the unit's
            // tactics list has an entry with the same id.
            if (unit[unitIndex].tactics.Find(a => a.id == tacticsDS[tacticsDataIndex].id) != null)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 戦術指定２
        /// </summary>
        /// <param name="unitIndex"></param>
        /// <param name="tacticsDataIndex"></param>
        /// <param name="skillTiming">戦術スキルの発動タイミング</param>
        /// <param name="permanencyFlg">戦術スキルが発動し続けるかどうか</param>
        public void SetTacticsData(int unitIndex, int tacticsDataIndex, DataSetDef.ENUM_TACTICSDATASET_TIMING skillTiming, bool permanencyFlg, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
        {
            if (CheckUnit(unitIndex) && tacticsDataIndex < tacticsDS.Count)
            {
                Debug.Log("師団に選択された戦術スキルを設定する");
                // The previous tactics and their skills are removed before the new choice is
                // checked, so an invalid choice still leaves the division without tactics.
                ClearTacticsData();

                Debug.Log("unitIndex=" + unitIndex + " /tacticsDataIndex=" + tacticsDataIndex);
                if (CheckTactics(unitIndex, tacticsDataIndex) == true)
                {
                    Debug.Log("指定場所のユニットが持っている戦術スキルである");
                    tactics.user = unitIndex;
                    tactics.index = tacticsDS[tacticsDataIndex].index;
                    tactics.id = tacticsDS[tacticsDataIndex].id;
                    tactics.name = tacticsDS[tacticsDataIndex].name;
                    tactics.timing = (int)skillTiming;
                    tactics.permanency = permanencyFlg;

                    SetTactics(attdd, defdd, targetDiv, targetNo);
                }

            }
        }

        /// <summary>
        /// 戦況に設定されている戦術に必要なスキル＋ステータスリフレッシュ
        /// </summary>
        public void ClearTacticsData()
        {
            // Does nothing when no tactics id is set. Otherwise the effect skills are deleted and
            // tactics reset with Init; ClearTacticsData2 below skips the guard and resets with
            // Init2.
            if (tactics == null || tactics.id == string.Empty)
                return;

            DelTactics(tactics.user, tactics.id);
            tactics.Init();
        }

        /// <summary>
        /// 戦場に設定されている戦術に必要なスキルのみ削除
        /// </summary>
        public void ClearTacticsData2()
        {
            DelTactics(tactics.user, tactics.id);
            tactics.Init2();
        }

        /// <summary>
        /// 戦術スキル発動可能フラグをクリア
        /// </summary>
        public void ClearEnableTacticsSkill()
        {
            work.enableTacticsSkill = 0;
            for (int i = 0; i < unit.Count; i++)
            {
                if (!CheckUnit(i))
                    continue;

                unit[i].work.enableTacticsSkill = 0;
            }
        }

        public void SetEnableTacticsSkill()
        {
            work.enableTacticsSkill = 1;
            // tactics.user must be a valid slot, since its unit is read without a check.
            unit[tactics.user].work.enableTacticsSkill = 1;
        }

        /// <summary>
        /// 戦術指定時にスキルを指定済み
        /// </summary>
        /// <param name="attdd"></param>
        /// <param name="defdd"></param>
        /// <param name="targetDiv"></param>
        /// <param name="targetNo"></param>
        /// <returns></returns>
        public List<string> SetTactics(List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
        {
            List<string> ret = new List<string>();
            // For each non-null effect, the skill is added to the user unit, and targets are
            // chosen by SetSelectTarget with tactics.user as the acting slot. The skill is then
            // configured with this division, the target units, power, dominion, timing, attribute
            // and target string.
            if (CheckUnit(tactics.user))
            {
                TacticsDataSet tcs = tacticsDS.Find(a => a.id == tactics.id);
                SkillBase.SkillTiming st = tactics.ExchangeTiming();

                UnitData ud = unit[tactics.user];
                for (int eft = 0; eft < tcs.effect.Count; eft++)
                {
                    if (tcs.effect[eft] == null)
                        continue;

                    // スキルを生成
                    var sd = ud.skills.AddSkillsId(tcs.effect[eft].id);
                    if (sd == null)
                        continue;

                    int mydNo = attdd.FindIndex(a => a.index == index);
                    List<BattleSelectTarget> bstlst = SetSelectTarget(attdd, defdd, tcs.effect[eft].target, mydNo, tactics.user, targetDiv, targetNo, st);
                    for (int bi = 0; bi < bstlst.Count; bi++)
                    {
                        DivisionData retdd;
                        List<UnitData> tunits = bstlst[bi].GetTargetUnitData(attdd, defdd, out retdd);
                        // スキルの設定
                        sd.setBase(this, new List<DivisionData>() { retdd }, unit[tactics.user], tunits, SkillBase.MAXCOUNT, tcs.effect[eft].power);
                        sd.SetDominion(dominion);  // ここで設定
                        sd.SetTiming(st);
                        sd.SetAttribute(tcs.effect[eft].attribute);
                        sd.SetTarget(tcs.effect[eft].target);
                        Debug.Log(tcs.name + "Unit:" + ud.unique + " ID:" + tcs.effect[eft].id + " => " + sd.name + " pow=" + sd.power + " target=" + sd.target);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 戦術指定時にスキルを指定予定
        /// </summary>
        /// <returns></returns>
        public List<string> SetTactics()
        {
            List<string> ret = new List<string>();
            if (CheckUnit(tactics.user))
            {
                TacticsDataSet tcs = tacticsDS.Find(a => a.id == tactics.id);
                SkillBase.SkillTiming st = tactics.ExchangeTiming();

                UnitData ud = unit[tactics.user];
                for (int eft = 0; eft < tcs.effect.Count; eft++)
                {
                    if (tcs.effect[eft] == null)
                        continue;

                    // スキルを生成
                    var sd = ud.skills.AddSkillsId(tcs.effect[eft].id);
                    if (sd == null)
                        continue;

                    // Unlike the overload above, the skills are set up with null division and
                    // target lists, so no targets are chosen here.
                    sd.setBase(this, null, unit[tactics.user], null, SkillBase.MAXCOUNT, tcs.effect[eft].power);
                    sd.SetDominion(dominion);  // ここで設定
                    sd.SetTiming(st);
                    sd.SetAttribute(tcs.effect[eft].attribute);
                    sd.SetTarget(tcs.effect[eft].target);
                    Debug.Log(" ID:" + tcs.effect[eft].id + " => " + sd.name + " pow=" + sd.power + " target=" + sd.target);
                }
            }

            return ret;
        }

        public void DelTactics(int delUnitIndex, string delTacticsID)
        {
            if (CheckUnit(delUnitIndex))
            {
                // The guard checks only delUnitIndex. Each effect skill is removed from every
                // non-null unit in the division, matched by skill id, unit index and dominion.
                // Effects with a null or NULL id are skipped.
                TacticsDataSet tcs = tacticsDS.Find(a => a.id == delTacticsID);
                if (tcs != null)
                {
                    for (int eft = 0; eft < tcs.effect.Count; eft++)
                    {
                        if (tcs.effect[eft] == null || tcs.effect[eft].id == DataSetDef.NULL)
                            continue;

                        // スキルを削除
                        for (int i = 0; i < unit.Count; i++)
                        {
                            if (unit[i] == null)
                                continue;

                            unit[i].skills.Del(tcs.effect[eft].id, unit[i].index, dominion);
                        }
                    }
                }
            }
        }

        // 名誉を計算
        public int SkillR005ExecCalc()
        {
            // The division and unit R005 totals are set back to MIN_BATTLESKILLWORK_R005 before
            // the R005 skills run. Entry 0 of each living unit is then added on top of the
            // division's starting value.
            DataSetDef.SetList2Val(work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, new int[] { DataSetDef.MIN_BATTLESKILLWORK_R005, DataSetDef.MIN_BATTLESKILLWORK_R005 });
            List<UnitData> aliveUnitData = GetAliveUnitData();
            for (int i = 0; i < aliveUnitData.Count; i++)
            {
                UnitData ud = aliveUnitData[i];
                DataSetDef.SetList2Val(ud.work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, new int[] { DataSetDef.MIN_BATTLESKILLWORK_R005, DataSetDef.MIN_BATTLESKILLWORK_R005 });
                ud.skills.skills.BattleSkillExecCalc("R005", this, null, ud, null);
                work.CalcR005[0] += ud.work.CalcR005[0];
            }
            return work.CalcR005[0];
        }

        #endregion コストロジック群

        #region 報酬系ロジック

        // 登用値
        public int GetWinings()
        {
            int hp = 0;
            int cost = 0;
            int ret = 0;
            for (int i = 0; i < unit.Count; i++)
            {
                if (CheckUnit(i) && cost < unit[i].cost)
                {
                    cost = unit[i].cost;
                    hp = unit[i].MAXHP;
                }
            }

            if (cost > 0)
                ret = cost * hp / 20;

            return ret;
        }

        #region 経験値ロジック
        // レベルギャップによる経験値増減処理
        public int GetLevelDiff(int lv, int enemylv, int wkexp, int magni, DOUBLE x)
        {
            int ret = wkexp;
            // Experience shrinks only when lv exceeds enemylv. A gap of 1 to 2 divides by 2×magni,
            // 3 to 4 by 4×magni, 5 to 6 by 8×magni, and 7 or more by 16×magni, using integer
            // division, then the result is scaled by x. With wkexp 800 and magni 1, lv 15 against
            // 10 is a gap of 5, giving 100.
            if (lv > enemylv + 6)
            {
                ret /= 16 * magni;
            }
            else if (lv > enemylv + 4)
            {
                ret /= 8 * magni;
            }
            else if (lv > enemylv + 2)
            {
                ret /= 4 * magni;
            }
            else if (lv > enemylv)
            {
                ret /= 2 * magni;
            }
            return (int)((DOUBLE)ret * x);
        }

        // 経験値獲得
        public int GetEXP(DivisionData defdd, int legion, ref int outDivExp, ref List<int> outUnitExp)
        {
            int br = UserDataSet.Save.gameData.battleData.result;
            // Results -3 and 3 award nothing and leave the out parameters untouched.
            if (br == -3 || br == 3)
                return 0;

            int hp = 0;
            List<DOUBLE> coeff = DataSetDef.SetInitialize<DOUBLE>(DataSetDef.DIVISIONDATASET_DIVS, (DOUBLE)1f);

            // レベル代入用
            outDivExp = 0;
            outUnitExp = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATASET_DIVS, 0);
            List<int> pval = DataSetDef.SetInitialize<int>(2, 0);
            List<int> count = DataSetDef.SetInitialize<int>(2, 0);

            List<int> buflv = DataSetDef.SetInitialize<int>(6, -1);

            for (int i = 0; i < defdd.divs.Count; i++)
            {
                if (defdd.CheckUnit(i))
                {
                    // The pool grows with the damage each defender took, weighted by its cost's
                    // Sqrt and EXPERIENCE_COEFFICIENT, and truncated per unit.
                    hp += (int)((DOUBLE)((DOUBLE)(defdd.unit[i].MAXHP - defdd.unit[i].HP) * ((DOUBLE)defdd.unit[i].cost).Sqrt) * ExtraConstants.EXPERIENCE_COEFFICIENT);

                    // レベル代入用
                    pval[1] += defdd.unit[i].LEVEL;
                    count[1]++;
                }
            }

            // Average enemy level. The defending division needs at least one placed unit because
            // the count is the divisor, and the same holds for this division below.
            pval[1] /= count[1];

            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckUnit(i))
                {
                    // レベル代入用
                    pval[0] += unit[i].LEVEL;
                    buflv[i] = unit[i].LEVEL;
                    count[0]++;

                    int successionskill = unit[i].skills.skills.GetSkillIdActiveCount("R001");
                    int temporaryfostersh = unit[i].skills.skills.GetSkillIdActiveCount("R002");
                    // Per-unit multiplier: 2 with R001 active and no R002, 0.5 with R002 and no
                    // R001, and 1 otherwise.
                    coeff[i] = (DOUBLE)((successionskill > 0 && temporaryfostersh == 0) ? 2d : (successionskill == 0 && temporaryfostersh > 0) ? 0.5 : 1d);
                }
            }

            pval[0] /= count[0];

            // The division figure uses the whole pool with magni 10, so any level advantage
            // divides it by at least 20.
            outDivExp = GetLevelDiff(pval[0], pval[1], hp, 10, (DOUBLE)1d);

            // Units share the pool divided by legion. A pool of 1200 with legion 3 gives 400, so
            // an R001 unit two levels above the enemy average gets 400 × 2 / 2 = 400. The
            // per-share value is what gets returned.
            hp /= legion;

            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckUnit(i))
                {
                    outUnitExp[i] = GetLevelDiff(buflv[i], pval[1], (int)((DOUBLE)hp * coeff[i]), 1, (DOUBLE)1d);
                    unit[i].levelData.exp += outUnitExp[i];
                }
            }

            return hp;
        }
        #endregion 経験値ロジック

        #endregion 報酬系ロジック

        #region スキル処理関係
        /// <summary>
        /// 自動発動スキル他アシスト計算
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc()
        {
            Debug.Log("計算時全ユニット分実行する:" + unique);
            for (int i = 0; i < divs.Count; i++)
            {
                Debug.Log(" CheckAlive(" + i + ")=" + CheckAlive(i));
                if (CheckAlive(i))
                {
                    Debug.Log(unit[i].unique);
                    // Each living unit's H, H050, K, H100 and timing scratch values are cleared
                    // right before its timing skills run, so results from the previous calculation
                    // do not pile up.
                    unit[i].work.ClearH();
                    unit[i].work.ClearH050();
                    unit[i].work.ClearK();
                    unit[i].work.ClearH100();
                    unit[i].work.ClearTimingCalc();
                    unit[i].work.ClearTimingCalcJ();
                    unit[i].skills.skills.BattleCalcTimingSkillExecCalc(this, new List<DivisionData>() { this }, unit[i]);
                }
            }
        }
        /// <summary>
        /// 自動発動スキル他アシスト計算
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc(UnitData ud)
        {
            Debug.Log("計算時全ユニット分実行する:" + unique);
            // Treats ud.location as the unit's slot in this division.
            if (CheckAlive(ud.location))
            {
                ud.work.ClearH();
                ud.work.ClearH050();
                ud.work.ClearK();
                ud.work.ClearH100();
                ud.work.ClearTimingCalc();
                ud.work.ClearTimingCalcJ();
                ud.skills.skills.BattleCalcTimingSkillExecCalc(this, new List<DivisionData>() { this }, ud);
            }
        }

        /// <summary>
        /// アシストスキル発動合否を実行時設定
        /// </summary>
        public void AllTimingSkillExecCalc(List<DivisionData> divTo)
        {
            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckAlive(i) == true)
                {
                    unit[i].skills.skills.AllTimingSkillExecCalc(this, divTo, unit[i]);
                }
            }

        }

        public void DelJ022()
        {
            for (int i = 0; i < unit.Count; i++)
            {
                if (CheckDeath(i) == true)
                {
                    RemoveDeathUnitSkill(unit[i].index, -1);
                }
            }
            return;
        }

        /// <summary>
        /// 全ユニットにラウンド終了処理
        /// </summary>
        public void RoundEnd()
        {
            // Skills tied to dead units are removed before the living units run their round-end
            // step.
            DelJ022();
            List<UnitData> aliveUnitData = GetAliveUnitData();

            for (int i = 0; i < aliveUnitData.Count; i++)
            {
                aliveUnitData[i].skills.skills.RoundEnd(aliveUnitData[i]);
            }
        }

        /// <summary>
        /// 全ユニットのバトルダメージ初期化
        /// </summary>
        public void BattleDamagesInit()
        {
            List<UnitData> ud = GetUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].work.BattleDamagesInit();
            }
        }

        public void ClearJ021J022()
        {
            List<UnitData> ud = GetUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].work.CalcJ021[0] = 0;
                ud[i].work.CalcJ021[1] = 0;
                ud[i].work.CalcJ022[0] = 0;
                ud[i].work.CalcJ022[1] = 0;
                ud[i].work.CalcJ022_2[0] = 0;
                ud[i].work.CalcJ022_2[1] = 0;
            }
        }

        public bool CheckJ023()
        {
            bool ret = false;
            List<UnitData> udlst = GetAliveUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                if (udlst[i].skills.skills.GetSkillIdActiveCount("J023") > 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        public bool CheckJ024()
        {
            bool ret = false;
            List<UnitData> udlst = GetAliveUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                if (udlst[i].skills.skills.GetSkillIdActiveCount("J024") > 0 || udlst[i].work.CalcJ024[0] > 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        public bool CheckJ031()
        {
            bool ret = false;
            List<UnitData> udlst = GetAliveUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                if (udlst[i].skills.skills.GetSkillIdActiveCount("J031") > 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        public List<int> GetH001()
        {
            // Returns [slot, power] for the living unit with the greatest summed H001 power. The
            // strict comparison keeps the lower slot on ties, and [NONINDEX, 0] means no living
            // unit has positive H001 power.
            List<int> hh = new List<int>() { DataSetDef.NONINDEX, 0 };
            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckAlive(i) == true)
                {
                    List<SkillBase> sds = unit[i].skills.skills.GetSkillIdActive(new string[] { "H001" });
                    int pw = sds.Sum(a => a.power);
                    if (hh[1] < pw)
                    {
                        hh[0] = i;
                        hh[1] = pw;
                    }
                }
            }
            return hh;
        }

        public int CheckM053()
        {
            int cnt = 0;
            List<UnitData> udlst = GetAliveUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                cnt += udlst[i].skills.skills.GetSkillIdActiveCount("M053");
            }

            return cnt;
        }

        public void SetExecActiveAll()
        {
            List<UnitData> ud = GetAliveUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].SetExecActiveAll();
                ud[i].RecalcSkillJ034();
            }
        }

        public void LockExecActiveBase(int cnt)
        {
            List<UnitData> ud = GetAliveUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].LockExecActiveBase(cnt);
            }
        }
        #endregion スキル処理関係

        #region 時限術

        public List<TacticsData> GetTacticsData(int uidx, bool checkLevel)
        {
            List<TacticsData> tcLst = new List<TacticsData>();
            if (CheckAlive(uidx) == true)
            {
                // Dead or empty slots yield an empty list. With checkLevel, a tactic is kept only
                // if tacticsDS has an entry with its id whose level is at most the unit's LEVEL;
                // without it, the unit's own list object is returned as is.
                List<TacticsData> tdLst = unit[uidx].GetTacticsData();
                if (checkLevel == true)
                {
                    for (int i = 0; i < tdLst.Count; i++)
                    {
                        TacticsDataSet tds = tacticsDS.Find(a => a.id == tdLst[i].id);
                        if (tds != null && tds.level <= unit[uidx].LEVEL)
                        {
                            tcLst.Add(tdLst[i]);
                        }
                    }
                }
                else
                {
                    tcLst = tdLst;
                }
            }
            return tcLst;
        }

        /// <summary>
        /// コスト比較
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static int CompareUnitCost(UnitData a, UnitData b)
        {
            // Comparison for Sort: higher cost first, then higher HP, then lower index.
            int ret = 1;

            if (a.cost > b.cost)
            {
                ret = -1;
            }
            else if (a.cost == b.cost)
            {
                if (a.HP > b.HP)
                {
                    ret = -1;
                }
                else if (a.HP == b.HP && a.index < b.index)
                {
                    ret = -1;
                }
            }

            return ret;
        }

        public int GetTacticsDataUnitCost(int randmax, out TacticsData tacticsdat)
        {
            int unitCostidx = DataSetDef.NONINDEX;
            List<UnitData> ud = GetUnitData();
            // Units are visited from most to least expensive, and each gets a roll that passes
            // with probability randmax in 100. The first unit to pass ends the search, whether or
            // not it has usable tactics. With randmax 40 the top unit is chosen 40% of the time
            // and the second 60% × 40%.
            ud.Sort(CompareUnitCost);
            tacticsdat = null;
            for (int i = 0; i < ud.Count; i++)
            {
                if (UnityEngine.Random.Range(0, 100) >= randmax)
                    continue;

                int divsidx = divs.FindIndex(a => a == ud[i].index);
                if (CheckAlive(divsidx) == true)
                {
                    List<TacticsData> tcLst = GetTacticsData(divsidx, true);
                    if (tcLst != null && tcLst.Count > 0)
                    {
                        tacticsdat = tcLst[UnityEngine.Random.Range(0, tcLst.Count)];
                        unitCostidx = divsidx;
                    }
                }
                break;
            }

            return unitCostidx;
        }

        public void GetTacticsDataAll(out List<TacticsData> allLst, out List<int> cntLst, bool checkLevel)
        {
            allLst = new List<TacticsData>();
            cntLst = DataSetDef.SetInitialize<int>(6, 0);

            for (int i = 0; i < divs.Count; i++)
            {
                List<TacticsData> tcLst = GetTacticsData(i, checkLevel);
                allLst.AddRange(tcLst);
                // cntLst[i] counts the tactics that slot i added, so allLst can be split back by
                // slot. cntLst has six entries.
                cntLst[i] = tcLst.Count;
            }
        }

        public int SelectTacticsData(out TacticsData tacticsdat)
        {
            int divisionidx = DataSetDef.NONINDEX;
            tacticsdat = null;
            if (enemyDivision != null)
            {

                List<TacticsData> tcLst;
                List<int> tcount;
                bool flgTemp = false;
                #region 戦術ランダム処理
                // Enemy divisions only. A positive useSkill gives the leader that percentage
                // chance to use one of its own tactics. A negative value uses the cost-ordered
                // pick with |useSkill| as the chance.
                if (enemyDivision.useSkill > 0)
                {
                    if ((tcLst = GetTacticsData(leader, true)).Count > 0 && enemyDivision.useSkill > DataSetDef.Rand100())
                    {
                        tacticsdat = tcLst[UnityEngine.Random.Range(0, tcLst.Count)];
                        divisionidx = leader;
                        flgTemp = true;
                    }
                }
                else if (enemyDivision.useSkill < 0)
                {
                    if ((divisionidx = GetTacticsDataUnitCost(Math.Abs(enemyDivision.useSkill), out tacticsdat)) > -1)
                    {
                        flgTemp = true;
                    }
                }
                if (flgTemp == false)
                {
                    // Fallback: one tactic is drawn uniformly from all units' lists, and its slot
                    // is found by subtracting per-slot counts. With counts [0, 2, 3] and a draw of
                    // 3, slot 0 is skipped, 1 remains after slot 1, and the draw lands in slot 2
                    // as that slot's second tactic. With no tactics at all no slot matches, and
                    // NONINDEX is returned.
                    GetTacticsDataAll(out tcLst, out tcount, true);
                    int rand = UnityEngine.Random.Range(0, tcLst.Count), backup = rand;
                    for (int i = 0; i < divs.Count; i++)
                    {
                        if (tcount[i] > 0 && rand < tcount[i])
                        {
                            tacticsdat = tcLst[backup];
                            divisionidx = i;
                            break;
                        }
                        rand -= tcount[i];
                    }
                }
                #endregion
            }
            return divisionidx;
        }


        public bool SetSelectTactics(List<DivisionData> attdd, List<DivisionData> defdd)
        {
            bool ret = false;

            int divno = SelectTacticsData(out TacticsData td);
            if (td != null)
            {
                Debug.Log(td.name);
            }
            if (tacticsDS != null && tacticsDS.Count > 0 && td != null && divno > DataSetDef.NONINDEX)
            {
                int tacticsidx = tacticsDS.FindIndex(a => a.id == td.id);
                if (divno > DataSetDef.NONINDEX)
                {
                    // The chosen tactic fires after charging, does not persist, and has its
                    // targets chosen automatically.
                    SetTacticsData(divno, tacticsidx, DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ後, false, attdd, defdd, DataSetDef.NONINDEX, DataSetDef.NONINDEX);
                    ret = true;
                }
            }
            return ret;
        }

        #endregion 時限術

        #region リザルト用統括スキル処理

        public List<bool> DelAilment2All()
        {
            // Holds DelAilment2's result for each placed slot; other slots stay false.
            List<bool> ret = DataSetDef.SetInitialize<bool>(DataSetDef.DIVISIONDATASET_DIVS, false);
            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckUnit(i))
                {
                    ret[i] = unit[i].skills.skills.DelAilment2();
                }
            }
            return ret;
        }

        public void GetCountPassive(List<string> checkStringList, ref List<int> countList)
        {
            List<UnitData> udlst = GetUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                udlst[i].skills.skills.GetCountPassive(checkStringList, ref countList);
            }

            return;
        }

        public int GetActiveSkills(params string[] name)
        {
            int ret = 0;

            List<UnitData> udlst = GetAliveUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                for (int j = 0; j < name.Length; j++)
                    ret += udlst[i].skills.skills.GetSkillNameActiveCount(name[j]);
            }

            return ret;
        }

        public int GetResultStatus(int cost)
        {
            int ret = 0, val = 0;
            List<UnitData> udlst = GetUnitData();

            for (int i = 0; i < udlst.Count; i++)
            {
                // val is overwritten on each pass, so the result is the CalcLoyalty value of the
                // last placed unit without an active J030, or 0 when every unit has it.
                if (udlst[i].skills.skills.GetSkillIdActiveCount("J030") == 0)
                    val = udlst[i].CalcLoyalty(gameD.battleData.result, CheckUnit());
            }

            return val;
        }
        #endregion リザルト用統括スキル処理

        #region 戦場マップ変形系

        /// <summary>
        /// 戦術力効果取得
        /// </summary>
        /// <returns></returns>
        public List<DOUBLE> GetTacricsCorrection()
        {
            List<DOUBLE> ret = DataSetDef.SetInitialize<DOUBLE>(4, (DOUBLE)100d);

            List<int> buf = work.divTacticsStatus;
            for (int cnt = 0; cnt < DataSetDef.STR_STATUS.Count; cnt++)
            {
                // Each status factor starts at 100. A buffer value of exactly 100 adds nothing,
                // any other value is added, and the sum is divided by 100. A value of 20 gives
                // 1.2, and 100 or 0 both give 1.0.
                ret[cnt] += (buf[cnt] == 100) ? 0d : buf[cnt];
                ret[cnt] /= 100d;
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// 奇襲スライド値の計算
        /// </summary>
        /// <returns></returns>
        public int ExecSkillQ()
        {
            
            // The slide is Q001 minus Q002 plus a bonus chosen by the current time, clamped to the
            // Q range, divided by 10 with truncation toward zero, and floored at 0. For 45 − 10 +
            // 5 = 40 the result is 4, while −15 becomes −1 and then 0.
            int ret = (work.CalcQ001[0] - work.CalcQ002[0] + DataSetDef.BONUS_BATTLESKILLWORK_Q001[gameD.weekTime.time]);

            Debug.Log(unique + "    CalcQ001[0] = " + work.CalcQ001[0] + "    CalcQ002[0] = " + work.CalcQ002[0] + "    奇襲ボーナス値 = " + DataSetDef.BONUS_BATTLESKILLWORK_Q001[gameD.weekTime.time]);

            //最大値制限
            ret = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, ret));

            Debug.Log("最終スライド元値 = " + ret);

            ret /= 10;

            Debug.Log("最終スライド値 = " + ret);
            
            return (ret < 0) ? 0 : ret;
        }

        #region 生死超越スキル　発動時にスキル情報を更新しコントロールする

        // 生死超越チェック
        public void SetG001005()
        {
            // Rebuilds the G001005 registry from scratch out of every placed unit's skills.
            // DelG001005 triggers the rebuild only when the registry's check matches the given
            // indices.
            work.InitG001005();

            List<UnitData> ud = GetUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                work.SetG001005(ud[i].skills.skills.GetSkillG001005(), ud[i].index);
            }
        }
        // インデックスチェック
        public void DelG001005(List<int> indexList)
        {
            if (work.CheckIndexG001005(indexList))
            {
                SetG001005();
            }
        }
        #endregion 生死超越スキル　発動時にスキル情報を更新しコントロールする

        #region J001007スキル
        public void SetJ001007()
        {
            // Same rebuild pattern, for J001007.
            work.InitJ001007();

            List<UnitData> ud = GetUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                work.SetJ001007(ud[i].skills.skills.GetSkillJ001007(), ud[i].index);
            }
        }

        // インデックスチェック
        public void DelJ001007(List<int> indexList)
        {
            if (work.CheckIndexJ001007(indexList))
            {
                SetJ001007();
            }
        }
        #endregion

        #region H104クリア処理
        public void ClearH104All()
        {
            List<UnitData> ud = GetAliveUnitData();

            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].work.ClearH104();
            }
        }
        #endregion

        #region リセット系処理

        public void BTL_InitCalcL1M1N1()
        {
            work.ClearL04Status();
            work.ClearM();
            for (int i = 0; i < divs.Count; i++)
            {
                if (CheckUnit(i))
                {
                    unit[i].BTL_InitCalcL1M1N1();
                }
            }
        }

        public void BTL_InitCalcCE()
        {
            List<UnitData> udlst = GetUnitData();
            for (int i = 0; i < udlst.Count; i++)
            {
                udlst[i].BTL_InitCalcC();
                udlst[i].BTL_InitCalcE();
                udlst[i].BTL_InitCalcK();
                udlst[i].BTL_InitContinuationDamages();
                udlst[i].BTL_InitRecovery();
            }
        }

        public void BTL_SetHPMaxNow()
        {
            for (int i = 0; i < unit.Count; i++)
            {
                BTL_SetHPMaxNow(i);
            }
        }
        public void BTL_SetHPMaxNow(int idx)
        {
            if (CheckUnit(idx))
            {
                unit[idx].hp.SetMaxNow();
            }
        }

        #endregion リセット系処理

        public void ResetUnique(int n)
        {
            // Builds a division name from n using full-width digits for the tens and the units: n
            // 12 gives 第１２師団 and n 5 gives 第５師団. n must lie between 0 and 99 to stay inside the
            // digit table.
            string[] dsu = new string[] { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };
            int l = n / 10;
            string buf = (l > 0) ? dsu[l] : string.Empty;
            buf += dsu[n % 10];
            _unique = string.Format("第{0}師団", buf);
        }

        /// <summary>
        /// 師団回復費用
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public int GetHealingCost(float n)
        {
            return 1;
        }

        public UnitData GetLeaderUnit()
        {
            UnitData ud = null;

            // Bypasses the property getters. The list is chosen by whether _id contains "p", and
            // the unit is found by matching its index against the raw slot entry at _leader, so
            // _divs must already hold a list.
            List<UnitData> udat = _id.Contains("p") ? UserDataSet.Save.unitData.player : UserDataSet.Save.unitData.enemy;
            if (_leader != -1)
            {
                ud = udat.Find(a => a.index == _divs[_leader]);
            }

            return ud;
        }

        #region 絶対帰還コード

        // 軍師強制帰還
        // unit status clear
        public void ForcedReject()
        {
            for (int i = 0; i < unit.Count; i++)
            {
                ForcedReject(i);
            }
        }

        // unit status clear
        public void ForcedReject(int i)
        {
            unit[i].ForcedReject();
        }
        #endregion




        #region 判定クラス

        // かばうスキル判定フラグ
        private class TargetCheckSkillFlg
        {
            /// <summary>
            /// One flag per cover-skill kind, indexed by ENUM_CHECKTARGET_DEF values. CheckFlg
            /// returns false for values at or beyond MAX_CHECKTARGETSKILL instead of throwing.
            /// </summary>
            public List<bool> skillFlg = DataSetDef.SetInitialize<bool>(DataSetDef.MAX_CHECKTARGETSKILL, false);

            public TargetCheckSkillFlg()
            {
            }

            public bool CheckFlg(DataSetDef.ENUM_CHECKTARGET_DEF mod)
            {
                bool ret = false;
                if ((int)mod < DataSetDef.MAX_CHECKTARGETSKILL)
                {
                    ret = skillFlg[(int)mod];
                }
                return ret;
            }

            public bool CheckFlgAny()
            {
                return (skillFlg.FindIndex(a => a) > -1) ? true : false;
            }
        }
        #endregion 判定クラス

        #endregion 
    }
}
