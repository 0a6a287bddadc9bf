using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 戦闘用スキル計算ワーク：状態異常の判定、生死超越・範囲無効の所持管理、戦術ステータス
    /// </summary>
    public partial class BattleSkillWork
    {
        #region 状態異常の判定
        /// <summary>毒化状態</summary>
        [IgnoreDataMember] public bool CHECK_H103 { get { return CalcH103[0] > DataSetDef.MIN_BATTLESKILLWORK_H003; } }
        /// <summary>麻痺値１（麻痺の蓄積中）</summary>
        [IgnoreDataMember] public bool CHECK_H104_1 { get { return CalcH104[0] == 1; } }
        /// <summary>麻痺値２以上（行動不能）</summary>
        [IgnoreDataMember] public bool CHECK_H104_2 { get { return CalcH104[0] >= DataSetDef.MAX_BATTLESKILLWORK_H004; } }
        /// <summary>呪い状態</summary>
        [IgnoreDataMember] public bool CHECK_H105 { get { return CalcH105[0] > DataSetDef.MIN_BATTLESKILLWORK_H005; } }
        /// <summary>魅了状態（魅了値１以上）</summary>
        [IgnoreDataMember] public bool CHECK_H106 { get { return CalcH106[0] > DataSetDef.MIN_BATTLESKILLWORK_H006; } }
        /// <summary>魅了値１（行動不能）</summary>
        [IgnoreDataMember] public bool CHECK_H106_1 { get { return CalcH106[0] == 1; } }
        /// <summary>魅了値２以上（味方を攻撃する、封印と同じ効果）</summary>
        [IgnoreDataMember] public bool CHECK_H106_2 { get { return CalcH106[0] >= DataSetDef.MAX_BATTLESKILLWORK_H006; } }
        /// <summary>封印状態</summary>
        [IgnoreDataMember] public bool CHECK_H107 { get { return CalcH107[0] > DataSetDef.MIN_BATTLESKILLWORK_H007; } }
        /// <summary>解除状態</summary>
        [IgnoreDataMember] public bool CHECK_H108 { get { return CalcH108[0] > DataSetDef.MIN_BATTLESKILLWORK_H008; } }
        /// <summary>凍結状態</summary>
        [IgnoreDataMember] public bool CHECK_H114 { get { return CalcH114[0] > DataSetDef.MIN_BATTLESKILLWORK_H; } }
        /// <summary>停止状態</summary>
        [IgnoreDataMember] public bool CHECK_H115 { get { return CalcH115[0] > DataSetDef.MIN_BATTLESKILLWORK_H015; } }
        /// <summary>暴走攻撃による味方攻撃（CheckFriendlyAttackCalcI029 の判定結果）</summary>
        [IgnoreDataMember] public bool CHECK_I029 { get { return CalcI029_2[0] > 0; } }
        /// <summary>思考停止（挑発・魅了無効）</summary>
        [IgnoreDataMember] public bool CHECK_J030 { get { return CalcJ030[0] > DataSetDef.MIN_BATTLESKILLWORK_J030; } }
        /// <summary>狂戦士化（戦術不可、魅了・解除無効）</summary>
        [IgnoreDataMember] public bool CHECK_M048 { get { return CalcM048[0] > DataSetDef.MIN_BATTLESKILLWORK_M; } }
        /// <summary>封印されていない（封印・魅了値２はスキルが止まる）</summary>
        [IgnoreDataMember] public bool CHECK_NoSeal { get { return !CHECK_H107 && !CHECK_H106_2; } }

        /// <summary>
        /// 暴走攻撃：(100-スキル値)％の確率で味方を攻撃する。スキル値が100を超えた場合は判定しない
        /// </summary>
        public void CheckFriendlyAttackCalcI029()
        {
            int value = CalcI029[0];
            // A value of 30 triggers when Rand100() is below RATE100-30. A value of 0 or less, or
            // above RATE100, never triggers.
            int ret = (value > 0 && value <= DataSetDef.RATE100 && DataSetDef.Rand100() < DataSetDef.RATE100 - value) ? 1 : 0;
            // The result goes to CalcI029_2 rather than CalcI029, so the skill value survives and
            // CHECK_I029 reads this flag.
            DataSetDef.SetList2Val(CalcI029_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, ret, 0);
        }
        #endregion

        #region 数値加減算
        /// <summary>
        /// ステータス別（攻/防/速/知 × [倍率, 加算値]）のリストに演算する
        /// </summary>
        public void CalcStatusPowVal(List<int> lst, DataSetDef.ENUM_STATUS status, DataSetDef.ENUM_SETPOWVAL sw, int pow, int val)
        {
            // Each status takes two slots, so the offset is status*2. The status at index 2 starts
            // at slot 4.
            DataSetDef.SetList2Val(lst, 2, (int)status * 2, sw, pow, val);
        }

        /// <summary>
        /// 特攻対象別（STR_SPECIAL × [倍率, 加算値]）のリストに加算する
        /// </summary>
        public void SetSpecialPowVal(List<int> lst, string str, int pow, int val)
        {
            // Names not found in STR_SPECIAL are ignored, leaving the list unchanged.
            int idx = DataSetDef.STR_SPECIAL.IndexOf(str);
            if (idx > DataSetDef.NONINDEX)
            {
                DataSetDef.SetList2Val(lst, 2, idx * 2, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
            }
        }
        #endregion

        #region 生死超越（G001～G005）・範囲無効（J001～J007）の所持管理
        /// <summary>G001～G005 を所持するユニットのインデックス</summary>
        [IgnoreDataMember] private List<int> _indexG001005;
        /// <summary>
        /// Created lazily, so lookups and adds work even before InitG001005 has run.
        /// </summary>
        private List<int> indexG001005 { get { return _indexG001005 = _indexG001005 ?? new List<int>(); } }
        /// <summary>J001～J007 を所持するユニットのインデックス</summary>
        [IgnoreDataMember] private List<int> _indexJ001007;
        private List<int> indexJ001007 { get { return _indexJ001007 = _indexJ001007 ?? new List<int>(); } }

        /// <summary>
        /// Built anew on each read. Position i must line up with skills[i] from the per-unit
        /// counts.
        /// </summary>
        private List<List<int>> CalcG001005 { get { return new List<List<int>>() { CalcG001, CalcG002, CalcG003, CalcG004, CalcG005 }; } }
        private List<List<int>> CalcJ001007 { get { return new List<List<int>>() { CalcJ001, CalcJ002, CalcJ003, CalcJ004, CalcJ005, CalcJ006, CalcJ007 }; } }

        /// <summary>
        /// 師団の G001～G005 の効果と所持ユニットを初期化する
        /// </summary>
        public void InitG001005()
        {
            _indexG001005 = new List<int>();
            foreach (List<int> g in CalcG001005) DataSetDef.SetList2Val(g, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_G, DataSetDef.MIN_BATTLESKILLWORK_G);
        }

        /// <summary>
        /// ユニットの G001～G005 の所持数（SkillsControl.GetSkillG001005）を師団の効果にする
        /// </summary>
        public void SetG001005(List<int> skills, int index)
        {
            List<List<int>> calc = CalcG001005;
            // Counts beyond the five G entries are ignored, as is a shorter skills list.
            for (int i = 0; i < skills.Count && i < calc.Count; i++)
            {
                // A skill the unit does not hold neither sets an effect nor records the unit.
                if (skills[i] <= 0) continue;
                // 絶対治療(G005)は毒化・呪い・麻痺・削減解除の治療も兼ねる
                for (int c = (i == calc.Count - 1) ? 0 : i; c <= i; c++)
                {
                    // For the last entry (G005), c starts at 0, so all five entries are set. For i
                    // = 2, only calc[2] is set.
                    DataSetDef.SetList2Val(calc[c], 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                }
                // A unit holding several G skills is recorded only once.
                if (!indexG001005.Contains(index)) indexG001005.Add(index);
            }
        }

        /// <summary>
        /// 指定ユニットに G001～G005 の所持者がいるか
        /// </summary>
        public bool CheckIndexG001005(List<int> indexList)
        {
            // An empty indexList returns false.
            return indexList.Exists(a => indexG001005.Contains(a));
        }

        /// <summary>
        /// 師団の J001～J007 の効果と所持ユニットを初期化する
        /// </summary>
        public void InitJ001007()
        {
            // The owner list is replaced and the effects are reset, so units from an earlier
            // division do not carry over.
            _indexJ001007 = new List<int>();
            foreach (List<int> j in CalcJ001007) DataSetDef.SetList2Val(j, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J);
        }

        /// <summary>
        /// ユニットの J001～J007 の所持数（SkillsControl.GetSkillJ001007）を師団の効果にする
        /// </summary>
        public void SetJ001007(List<int> skills, int index)
        {
            // Unlike G005, every J entry sets only its own effect.
            List<List<int>> calc = CalcJ001007;
            for (int i = 0; i < skills.Count && i < calc.Count; i++)
            {
                if (skills[i] <= 0) continue;
                DataSetDef.SetList2Val(calc[i], 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J);
                if (!indexJ001007.Contains(index)) indexJ001007.Add(index);
            }
        }

        /// <summary>
        /// 指定ユニットに J001～J007 の所持者がいるか
        /// </summary>
        public bool CheckIndexJ001007(List<int> indexList)
        {
            return indexList.Exists(a => indexJ001007.Contains(a));
        }
        #endregion

        #region 戦術
        /// <summary>
        /// 戦闘開始時：戦術による師団ステータス補正と一時的な戦術結果を初期化する
        /// </summary>
        public void InitTacticsData()
        {
            // The three lists share one length, because TacticsStatusCalc indexes Add and Sub by
            // the positions of divTacticsStatus.
            divTacticsStatus = DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0);
            divTacticsStatusAdd = DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0);
            divTacticsStatusSub = DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0);
            InitTacticsFieldStatus();
        }

        /// <summary>
        /// 戦術発動ごとの一時的な結果（パネル表示、フォース増減）を初期化する
        /// </summary>
        public void InitTacticsFieldStatus()
        {
            // divTacticsStatus and its Add and Sub lists are left as they are; only per-activation
            // results reset.
            InitTacticsField();
            divTacticsForce = 0;
        }

        /// <summary>
        /// 戦術による強化値と弱化値の差を師団ステータス補正にする
        /// </summary>
        public void TacticsStatusCalc()
        {
            for (int i = 0; i < divTacticsStatus.Count; i++)
            {
                // An Add of 5 and a Sub of 8 give a correction of -3. The value is recomputed from
                // scratch each time, never accumulated.
                divTacticsStatus[i] = divTacticsStatusAdd[i] - divTacticsStatusSub[i];
            }
        }
        #endregion
    }
}
