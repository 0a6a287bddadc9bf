/*
 * Resets and range-limits the working values that BattleSkillWork keeps during a battle. Most
 * skill results are two-entry integer lists: the getters shown here size their backing list, clamp
 * its entries into fixed bounds on every read and write the clamped values back, while the setters
 * store a list as given. Init does a full reset by clearing status, item status and then each
 * tactic group in turn. Init2 does a narrower reset that updates selected lists through their
 * properties and then replaces the timing lists. BackUpInit and BattleDamagesInit reset only
 * targeting flags and damage totals, and the Clear methods assign new lists to backing fields
 * instead of editing the old ones.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

//  戦場計算クラス
namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// A two-entry list whose entries are forced into the TCS080 range each time it is read.
        /// SetList is called with size 2 before indexes 0 and 1 are used, and each entry then
        /// passes through Min(MAX, Max(MIN, v)), so a value below MIN becomes MIN and one above MAX
        /// becomes MAX. The clamped values are stored back in the backing field, so a read also
        /// changes the stored data.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS080
        {
            get
            {
                _CalcTCS080 = DataSetDef.SetList(_CalcTCS080, 2);
                _CalcTCS080[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS080, _CalcTCS080[0]));
                _CalcTCS080[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS080, _CalcTCS080[1]));
                return _CalcTCS080;
            }
            // Stores the list without clamping; out-of-range entries stay in the field until the
            // next read of the getter corrects them in place.
            set
            {
                _CalcTCS080 = value;
            }
        }
        /// <summary>
        /// Holds two values per status entry, so its length is STR_STATUS.Count times 2; for
        /// example, 8 statuses give 16 entries. SetList gets 0 as a third argument. CompListInt
        /// then receives a step of 2 and a four-value array that alternates the TCS090 minimum and
        /// maximum.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCSStatusUp
        {
            get
            {
                _CalcTCSStatusUp = DataSetDef.SetList(_CalcTCSStatusUp, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcTCSStatusUp, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090, DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090 });
                return _CalcTCSStatusUp;
            }
            set
            {
                _CalcTCSStatusUp = value;
            }
        }
        /// <summary>
        /// Built the same way as CalcTCSStatusUp and given the same TCS090 bounds, but kept in its
        /// own backing list, so decreases are stored apart from increases.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCSStatusDown
        {
            get
            {
                _CalcTCSStatusDown = DataSetDef.SetList(_CalcTCSStatusDown, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcTCSStatusDown, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090, DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090 });
                return _CalcTCSStatusDown;
            }
            set
            {
                _CalcTCSStatusDown = value;
            }
        }
        /// <summary>
        /// Same two-entry clamp as CalcTCS080, here against the TCS100 minimum and maximum.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS100
        {
            get
            {
                _CalcTCS100 = DataSetDef.SetList(_CalcTCS100, 2);
                _CalcTCS100[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS100[0]));
                _CalcTCS100[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS100[1]));
                return _CalcTCS100;
            }
            set
            {
                _CalcTCS100 = value;
            }
        }
        /// <summary>
        /// Clamped with the TCS100 bounds, the same range that CalcTCS100 uses, so both lists
        /// accept the same values.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS101
        {
            get
            {
                _CalcTCS101 = DataSetDef.SetList(_CalcTCS101, 2);
                _CalcTCS101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS101[0]));
                _CalcTCS101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS101[1]));
                return _CalcTCS101;
            }
            set
            {
                _CalcTCS101 = value;
            }
        }

        /// <summary>
        /// Clamped with the H001 bounds. Each CalcH1xx getter from here through CalcH108 uses the
        /// H0xx constants with the matching last digits.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH101
        {
            get
            {
                _CalcH101 = DataSetDef.SetList(_CalcH101, 2);
                _CalcH101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH101[0]));
                _CalcH101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH101[1]));
                return _CalcH101;
            }
            set { _CalcH101 = value; }
        }
        /// <summary>
        /// Clamped with the H003 minimum and maximum, written back into _CalcH103 on every read.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH103
        {
            get
            {
                _CalcH103 = DataSetDef.SetList(_CalcH103, 2);
                _CalcH103[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH103[0]));
                _CalcH103[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH103[1]));
                return _CalcH103;
            }
            set { _CalcH103 = value; }
        }

        /// <summary>
        /// Clamped with the H004 minimum and maximum on every read.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH104
        {
            get
            {
                _CalcH104 = DataSetDef.SetList(_CalcH104, 2);
                _CalcH104[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH104[0]));
                _CalcH104[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH104[1]));
                return _CalcH104;
            }
            set { _CalcH104 = value; }
        }

        /// <summary>
        /// Clamped with the H005 minimum and maximum on every read.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH105
        {
            get
            {
                _CalcH105 = DataSetDef.SetList(_CalcH105, 2);
                _CalcH105[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH105[0]));
                _CalcH105[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH105[1]));
                return _CalcH105;
            }
            set { _CalcH105 = value; }
        }

        /// <summary>
        /// Clamped with the H006 minimum and maximum on every read.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH106
        {
            get
            {
                _CalcH106 = DataSetDef.SetList(_CalcH106, 2);
                _CalcH106[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH106[0]));
                _CalcH106[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH106[1]));
                return _CalcH106;
            }
            set { _CalcH106 = value; }
        }

        /// <summary>
        /// Clamped with the H007 minimum and maximum on every read.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH107
        {
            get
            {
                _CalcH107 = DataSetDef.SetList(_CalcH107, 2);
                _CalcH107[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH107[0]));
                _CalcH107[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH107[1]));
                return _CalcH107;
            }
            set { _CalcH107 = value; }
        }

        /// <summary>
        /// Clamped with the H008 minimum and maximum on every read.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcH108
        {
            get
            {
                _CalcH108 = DataSetDef.SetList(_CalcH108, 2);
                _CalcH108[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH108[0]));
                _CalcH108[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH108[1]));
                return _CalcH108;
            }
            set { _CalcH108 = value; }
        }

        /// <summary>
        /// A status-sized list built like CalcTCSStatusUp, with two entries per STR_STATUS item,
        /// but CompListInt is given the shared MIN_ and MAX_BATTLESKILLWORK_H values instead of a
        /// numbered pair.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH10Status
        {
            get
            {
                _CalcH10Status = DataSetDef.SetList(_CalcH10Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcH10Status, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H, DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H });
                return _CalcH10Status;
            }
            set { _CalcH10Status = value; }
        }
        /// <summary>
        /// Uses the shared H minimum and maximum, the same bounds as CalcH10Status, instead of an
        /// H014 pair.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH114
        {
            get
            {
                _CalcH114 = DataSetDef.SetList(_CalcH114, 2);
                _CalcH114[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH114[0]));
                _CalcH114[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH114[1]));
                return _CalcH114;
            }
            set { _CalcH114 = value; }
        }
        /// <summary>
        /// Clamped with the H015 minimum and maximum on every read.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH115
        {
            get
            {
                _CalcH115 = DataSetDef.SetList(_CalcH115, 2);
                _CalcH115[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH115[0]));
                _CalcH115[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH115[1]));
                return _CalcH115;
            }
            set { _CalcH115 = value; }
        }
        //===========================================================================
        //  戦術班用タイムラインスキル計算
        //===========================================================================
        public void InitTacticsField()
        {
            // Empties only the three divTactics D strings; the Calc lists are left as they are.
            divTacticsD001 = string.Empty;
            divTacticsD002 = string.Empty;
            divTacticsD003 = string.Empty;
        }

        //===========================================================================
        //  初期化
        //===========================================================================
        public void Init()
        {
            // Full reset. Status and equipment status are cleared first, then the round's skill
            // control is replaced with a new empty object, and the critical coefficient returns to
            // INIT_COEFF_START.
            ClearStatus();
            ClearItemStatus();
            roundSkills = new SkillConfig.SkillsControl() { };
            criticalExpect = DataSetDef.INIT_COEFF_START;
            attDEF = 0;
            defDEF = 0;
            // CheckAttackSkill becomes a new list of false flags, one per STR_CHECKATTACKSKILL
            // entry. The pattern mode is set to -1, which is outside the 0-or-1 range that
            // BackUpInit notes as valid.
            CheckAttackSkill = DataSetDef.SetInitialize(DataSetDef.STR_CHECKATTACKSKILL.Count, false);
            CheckAttackPatternMode = -1;
            //  戦闘 Initiative フィールド
            ClearA();               //  戦術[A]  初期化
            // Each tactic group is cleared by its own method, in order from A through X and ending
            // with TCS. ClearA below, for example, assigns seven new lists to the A fields.
            ClearB();               //  戦術[B]  初期化
            ClearC();               //  戦術[C]  初期化
            ClearD();               //  戦術[D]  初期化
            ClearE();               //  戦術[E]  初期化
            ClearF();               //  戦術[F]  初期化
            ClearG();               //  戦術[G]  初期化
            ClearH();               //  戦術[H]  初期化
            ClearH050();            //  戦術[H050]  初期化
            ClearH100();            //  戦術[H100]  初期化
            ClearI();               //  戦術[I]  初期化
            ClearI010();            //  戦術[I010]  初期化
            ClearJ();               //  戦術[J]  初期化
            ClearJ010();            //  戦術[J010]  初期化
            ClearK();               //  戦術[K]  初期化
            ClearM();               //  戦術[M]  初期化
            ClearM050();            //  戦術[M050]  初期化
            ClearM060();            //  戦術[M060]  初期化
            ClearN();               //  戦術[N]  初期化
            ClearO();               //  戦術[O]  初期化
            ClearP();               //  戦術[P]  初期化
            ClearQ();               //  戦術[Q]  初期化
            ClearR();               //  戦術[R]  初期化
            ClearS();               //  戦術[S]  初期化
            ClearT();               //  戦術[T]  初期化
            ClearX();               //  戦術[X]  初期化
            ClearTCS();             //  戦術[TCS]  初期化
        }
        public void Init2()
        {
            // A narrower reset than Init. It repeats Init's status, skill-control, coefficient and
            // DEF steps, but leaves CheckAttackSkill alone and clears only a few tactic groups.
            ClearStatus();
            ClearItemStatus();
            roundSkills = new SkillConfig.SkillsControl() { };
            criticalExpect = DataSetDef.INIT_COEFF_START;
            attDEF = 0;
            defDEF = 0;
            // Unlike the Clear methods, these calls read each list through its public property and
            // pass that list to SetList2Val with size 2, index 0, the 代入 mode and the matching
            // group minimum; they do not assign a new list to the backing field.
            DataSetDef.SetList2Val(CalcC001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);
            DataSetDef.SetList2Val(CalcC001_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);
            DataSetDef.SetList2Val(CalcE001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE001_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE002_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE003_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE004_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcF001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF007, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcG006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_G);
            DataSetDef.SetList2Val(CalcH051, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_H051);
            DataSetDef.SetList2Val(CalcI010, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I010);
            DataSetDef.SetList2Val(CalcI014, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I014);
            DataSetDef.SetList2Val(CalcI015, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I015);
            DataSetDef.SetList2Val(CalcI016, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I016);
            DataSetDef.SetList2Val(CalcI017, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I017);
            DataSetDef.SetList2Val(CalcI018, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I018);
            DataSetDef.SetList2Val(CalcI019, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I019);
            DataSetDef.SetList2Val(CalcI020, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I020);
            DataSetDef.SetList2Val(CalcI021, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I021);
            DataSetDef.SetList2Val(CalcI022, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I022);
            DataSetDef.SetList2Val(CalcI023, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I023);
            DataSetDef.SetList2Val(CalcI024, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I024);
            DataSetDef.SetList2Val(CalcI025, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I025);
            DataSetDef.SetList2Val(CalcI026, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I026);
            DataSetDef.SetList2Val(CalcI027, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I027);
            DataSetDef.SetList2Val(CalcI028, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I028);
            DataSetDef.SetList2Val(CalcZ049, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ050, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ051, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ052, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ053, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ054, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            // Runs after the SetList2Val calls above and assigns new lists to _CalcI014 to
            // _CalcI017, _CalcI019 and _CalcI023 to _CalcI028, so those fields end as the lists
            // built by ClearTimingCalc whatever the earlier calls wrote.
            ClearTimingCalc();
            // Only the H, J, K, H050 and H100 groups are cleared here; the other groups keep their
            // values from before Init2.
            ClearH();               //  戦術[H]  初期化
            ClearJ();               //  戦術[J]  初期化
            ClearK();               //  戦術[K]  初期化
            ClearH050();            //  戦術[H050]  初期化
            ClearH100();            //  戦術[H100]  初期化
            ClearTimingCalcJ();     //  WHOLE_BODYタイプ用のJ010～J033のクリア
        }
        /// <summary>
        /// 戦術 BackUpInit
        /// </summary>
        public void BackUpInit()
        {
            // The selected target, the saved target used for restoring and the target-change flag
            // all return to NONINDEX.
            selectTarget = DataSetDef.NONINDEX;             //選択対象キャラ
            targetBackUp = DataSetDef.NONINDEX;             //ターゲット復元
            changeTargetSkill = DataSetDef.NONINDEX;        //ターゲット変更スキルフラグ
            // New lists replace both check fields, sized from STR_CHECKATTACKSKILL and
            // STR_CHECKDEFENCESKILL, with attack flags starting false and defence entries starting
            // at 0.
            CheckAttackSkill = DataSetDef.SetInitialize(DataSetDef.STR_CHECKATTACKSKILL.Count, false);        //攻撃スキルの判定用フィールド
            CheckAttackPatternMode = DataSetDef.NONINDEX;                               //CheckAttackSkillが有効か否かを判定 ※有効:0or1
            CheckDefenceSkill = DataSetDef.SetInitialize(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);                    //防御スキルの判定用フィールド
        }
        //===========================================================================
        //  局所フィールド
        //===========================================================================
        public void BattleDamagesInit()
        {
            // Each chained assignment sets its target to a, which stays 0, so Absorption,
            // Resuscitation, Recoverys, DamageCount and BattleDamages all end at 0.
            int a = 0;
            Absorption = a = a;
            Resuscitation = a = a;
            Recoverys = a = a;
            DamageCount = BattleDamages = a;
            Revive = false;                             //  復活フラグ初期化
            Convergence = 1f;                           //  収束：BattleDamages/Min_Max_Corrの値を1f初期化
            Death = false;                              //  死亡フラグ消去
            IsBlock = false;                            //  防御の場合、Resolve運命力増加処理用により当たり判定のフラグ消去
            // New empty lists replace the three calculation panes instead of clearing the old
            // ones, so any caller still holding an old pane list keeps its old contents.
            PanelAtt = new List<string>() { };          //  計算ペイン 格納用
            PanelDef = new List<string>() { };
            PanelEnv = new List<string>() { };
        }
        public void ClearStatus()
        {
            // Clears the character's own status through status.Init and restores the encounter
            // rate from INIT_ENCMAG, which is converted to float before the cast to DOUBLE.
            status.Init();                  //  自分ステータスクリア
            encMag = (DOUBLE)(float)DataSetDef.INIT_ENCMAG;     //  エンカウント率初期値取得
        }
        public void ClearItemStatus()
        {
            // Init and Init2 both call this right after ClearStatus.
            itemStatus.Init();              //  装備品ステータスクリア
        }
        public void ClearTimingCalcJ()
        {
            // Logs CalcJ010[0] before and after the reset, reading through the property instead of
            // _CalcJ010, so both lines show the value the getter returns.
            UnityEngine.Debug.Log("Skill_Z012 ClearTimingCalcJ()：" + CalcJ010[0]);
            // Each J field from J010 to J033, except J021, gets a new list from SetInitialize with
            // size 2 and a minimum. Most use their own minimum, but J027_2 uses J027's, J028_2 and
            // J027028 use J028's, and J033 uses J032's.
            _CalcJ010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J010);
            _CalcJ011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J011);
            _CalcJ012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J012);
            _CalcJ013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J013);
            _CalcJ014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J014);
            _CalcJ015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J015);
            _CalcJ016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J016);
            _CalcJ017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J017);
            _CalcJ018 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J018);
            _CalcJ019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J019);
            _CalcJ020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J020);
            _CalcJ022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J022);
            _CalcJ023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J023);
            _CalcJ024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J024);
            _CalcJ025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J025);
            _CalcJ026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J026);
            _CalcJ027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ027_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ028_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ027028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J029);
            _CalcJ030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J030);
            _CalcJ031 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J031);
            _CalcJ032 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J032);
            _CalcJ033 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J032);
            UnityEngine.Debug.Log("Skill_Z012 ClearTimingCalcJ()：" + CalcJ010[0]);
        }
        public void ClearTimingCalc()
        {
            // Assigns new size-2 lists, built from each field's own minimum, to I014 to I017 and
            // I019; Init2 calls this after its in-place updates.
            _CalcI014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I014);
            _CalcI015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I015);
            _CalcI016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I016);
            _CalcI017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I017);
            _CalcI019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I019);
            //  WHOLE_BODYタイプ毎に初期化
            _CalcI023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I023);
            // I024 to I029 continue the per-type reset begun with I023, each built with its own
            // numbered minimum.
            _CalcI024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I024);
            _CalcI025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I025);
            _CalcI026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I026);
            _CalcI027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I027);
            _CalcI028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I028);
            _CalcI029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I029);
            _CalcP010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P010);
            // Z012 to Z022, except Z017, all use the shared MIN_BATTLESKILLWORK_Z value instead of
            // numbered minimums.
            _CalcZ012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ018 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
            //  機神-OverHeat
            _CalcZ044 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z044);
            // Z044, above, and Z045 to Z048 each take their own numbered minimum instead of the
            // shared Z value.
            _CalcZ045 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z045);
            _CalcZ046 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z046);
            _CalcZ047 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z047);
            _CalcZ048 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z048);
            //  機神-ダンスマカブル
            _CalcZ059 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
        }
        public void ClearA()
        {
            // The seven fields A001 to A007 each get a new list from SetInitialize with size 2 and
            // MIN_BATTLESKILLWORK_A, and Init reaches this through ClearA.
            _CalcA001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA007 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_A);
        }
    }
}
