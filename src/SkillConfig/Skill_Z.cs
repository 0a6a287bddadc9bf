/*
 * Twelve assist-mode skills that act only when execActive is true and the caller has set assistDiv
 * above NONINDEX. Each execCalac resets assistDiv to NONINDEX afterwards and returns null, so one
 * setting serves one call. Z001 to Z006 store power in their own CalcZ slot, recompute assistDiv
 * from the caster's division and hand the value to btlCalc.SkillExecZ1. Z007 to Z012 walk the
 * caster's own side, skipping disabled divisions and those CheckAssistSkillExec rejects. They then
 * add to a leader's list, heal alive units, or add a clamped bonus to every alive unit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace SkillConfig
{
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z001 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z001()
        {
        }

        /// <summary>
        /// Z001 uses 開幕 timing, and this timing value is passed unchanged to SkillExecZ1 along with
        /// index, id and name.
        /// </summary>
        public override void setInfo()
        {
            id = "Z001";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "開幕砲弾";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "開幕時、師団全体にダメージを与える。障壁結界で減算可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // assistDiv works as a trigger: the work runs only when it is above NONINDEX. Inside,
            // assistDiv is overwritten with the caster division's position. CalcZ001[0] is
            // assigned power, replacing any earlier content, and that stored value is what
            // SkillExecZ1 receives as the amount.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //師団場所を取得
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);

                    //Z001.加算
                    divFrom.work.CalcZ001[0] = power;

                    //スキル実行
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ001[0], false);
                }

                // Reset even when the branch did not run, so a repeated call without the caller
                // setting assistDiv again does nothing.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same flow as Z001, but passes true as the last argument to SkillExecZ1. Z004 and Z006 also
    /// pass true, while Z001, Z003 and Z005 pass false.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z002 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z002()
        {
        }

        public override void setInfo()
        {
            id = "Z002";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "開幕毒気";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "開幕時、師団全体にダメージを与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // Same trigger check as Z001; the amount goes through CalcZ002[0] instead.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //師団場所を取得
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);

                    //Z002.加算
                    divFrom.work.CalcZ002[0] = power;

                    //スキル実行
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ002[0], true);
                }
                // Consumes the trigger whether or not the skill acted.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same as Z001, including the false flag, but with 継続 timing and its own CalcZ003 slot.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z003 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z003()
        {
        }

        public override void setInfo()
        {
            id = "Z003";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "術撃放射";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、ターゲットにダメージを与える。障壁結界＆反射吸収で減算可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // Same trigger check as Z001; CalcZ003[0] is set to power and passed on with 継続
            // timing.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //師団場所を取得
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);

                    //Z003.加算
                    divFrom.work.CalcZ003[0] = power;

                    //スキル実行
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ003[0], false);
                }
                // Consumes the trigger whether or not the skill acted.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same as Z003 but with the true flag and the CalcZ004 slot.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z004 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z004()
        {
        }

        public override void setInfo()
        {
            id = "Z004";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "毒気放射";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、ターゲットにダメージを与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // Same trigger check as Z001; CalcZ004[0] carries the amount.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //師団場所を取得
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);

                    //Z004.加算
                    divFrom.work.CalcZ004[0] = power;

                    //スキル実行
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ004[0], true);
                }
                // Consumes the trigger whether or not the skill acted.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same as Z003, including the false flag and 継続 timing, using CalcZ005.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z005 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z005()
        {
        }

        public override void setInfo()
        {
            id = "Z005";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "大術撃陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、師団全体にダメージを与える。障壁結界＆反射吸収で減算可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // Same trigger check as Z001; CalcZ005[0] carries the amount.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //師団場所を取得
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);

                    //Z005.加算
                    divFrom.work.CalcZ005[0] = power;

                    //スキル実行
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ005[0], false);
                }
                // Consumes the trigger whether or not the skill acted.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same as Z004, including the true flag and 継続 timing, using CalcZ006.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z006 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z006()
        {
        }

        public override void setInfo()
        {
            id = "Z006";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "大毒気陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、師団全体にダメージを与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // Same trigger check as Z001; CalcZ006[0] carries the amount.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //師団場所を取得
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);

                    //Z006.加算
                    divFrom.work.CalcZ006[0] = power;

                    //スキル実行
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ006[0], true);
                }
                // Consumes the trigger whether or not the skill acted.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }

    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z007 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z007()
        {
        }

        /// <summary>
        /// Passive1 with 開幕 timing, where Z008 is Passive1 with 継続 timing.
        /// </summary>
        public override void setInfo()
        {
            id = "Z007";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "砲撃結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "攻撃師団に【砲撃結界】を追加する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // Unlike Z001 to Z006, this skill does not recompute assistDiv; the value the caller
            // set is what CheckAssistSkillExec compares each division against. The local divTo
            // declared inside hides the inherited divTo field and holds the caster's own side,
            // chosen by divFrom.PLAYER.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //Z007.加算
                    divFrom.work.CalcZ007[0] = power;

                    //対象を取得
                    List<DataSet.DivisionData> divTo = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;

                    //対象の師団分だけループ
                    for (int i = 0; i < divTo.Count; i++)
                    {
                        // Disabled divisions are skipped before the range check. Each remaining
                        // division that passes gets {CalcZ007[0], value} added into its leader's
                        // CalcE006 list, so only leaders are changed, not the other units.
                        if (divTo[i].ENABLE == false)
                        { continue; }
                        //射程が全師団の場合、範囲が１師団場合(砲撃の場合射程に依存しない)
                        if (btlCalc.CheckAssistSkillExec(dominion, divTo[i], assistDiv) == false)
                        { continue; }

                        //対象のリーダーに加算
                        DataSetDef.SetList2Val(divTo[i].LEADER.work.CalcE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { divFrom.work.CalcZ007[0], value });
                    }
                }
                // Consumes the trigger whether or not any division qualified.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same loop as Z007, but writes into each qualifying leader's CalcE002 list and uses 継続
    /// timing.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z008 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z008()
        {
        }

        public override void setInfo()
        {
            id = "Z008";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "対術結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "攻撃師団に【対術結界】を追加する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // CalcZ008[0] is assigned power once, so every qualifying leader receives the same
            // pair.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //Z008.加算
                    divFrom.work.CalcZ008[0] = power;

                    //対象を取得
                    List<DataSet.DivisionData> divTo = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;

                    //対象の師団分だけループ
                    for (int i = 0; i < divTo.Count; i++)
                    {
                        // Disabled divisions and those outside the range check are skipped; an
                        // empty side list means nothing is written.
                        if (divTo[i].ENABLE == false)
                        { continue; }
                        //射程が全師団の場合、範囲が１師団場合(砲撃の場合射程に依存しない)
                        if (btlCalc.CheckAssistSkillExec(dominion, divTo[i], assistDiv) == false)
                        { continue; }

                        //対象のリーダーに加算
                        DataSetDef.SetList2Val(divTo[i].LEADER.work.CalcE002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { divFrom.work.CalcZ008[0], value });
                    }
                }
                // Consumes the trigger whether or not any division qualified.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }


    /// <summary>
    /// Heals alive units on the caster's own side by the skill's power, through SkillHeeling with
    /// the caster as source.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z009 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z009()
        {
        }

        public override void setInfo()
        {
            id = "Z009";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "全体治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "回復値を継続時に【全体治癒】として加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // CalcZ009[0] is assigned power before the loop, so every healed unit receives the
            // same amount, and a power of 0 heals by 0.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //Z009.加算
                    divFrom.work.CalcZ009[0] = power;

                    //対象を取得
                    List<DataSet.DivisionData> divTo = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;

                    //対象の師団分だけループ
                    for (int i = 0; i < divTo.Count; i++)
                    {
                        // For each enabled division in range, only currently alive units are
                        // visited. A unit whose tribe matches 死 under NTCompareStr is skipped, and
                        // a division with no alive units contributes nothing.
                        if (divTo[i].ENABLE == false)
                        { continue; }
                        //射程が全師団の場合、範囲が１師団場合
                        if (btlCalc.CheckAssistSkillExec(dominion, divTo[i], assistDiv) == false)
                        { continue; }

                        //生存者を取得
                        List<DataSet.UnitData> unitList = divTo[i].GetAliveUnitData();
                        //対象の生存者だけループ
                        for (int j = 0; j < unitList.Count; j++)
                        {
                            //死族はスキップ
                            if (unitList[j].tribe.NTCompareStr("死"))
                            { continue; }

                            //スキルにより回復
                            btlCalc.SkillHeeling(unitFrom, unitList[j], divFrom.work.CalcZ009[0], name);
                        }
                    }
                }
                // Consumes the trigger whether or not anyone was healed.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same healing loop as Z009, with a different tribe filter and the CalcZ010 slot.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z010 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z010()
        {
        }

        public override void setInfo()
        {
            id = "Z010";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "魔族医療";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "回復値を継続時に【魔族医療】として加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // CalcZ010[0] is assigned power and used as the heal amount for every qualifying unit.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //Z010.加算
                    divFrom.work.CalcZ010[0] = power;

                    //対象を取得
                    List<DataSet.DivisionData> divTo = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;

                    //対象の師団分だけループ
                    for (int i = 0; i < divTo.Count; i++)
                    {
                        // Only units for which tribe.NTCompareStr("魔", "死") returns true are
                        // healed. Z009 instead excludes 死, and Z011 has no tribe filter, so these
                        // three skills differ in this filter and the slot used.
                        if (divTo[i].ENABLE == false)
                        { continue; }
                        //射程が全師団の場合、範囲が１師団場合
                        if (btlCalc.CheckAssistSkillExec(dominion, divTo[i], assistDiv) == false)
                        { continue; }

                        //生存者を取得
                        List<DataSet.UnitData> unitList = divTo[i].GetAliveUnitData();
                        //対象の生存者だけループ
                        for (int j = 0; j < unitList.Count; j++)
                        {
                            //魔族と死族以外はスキップ
                            if (unitList[j].tribe.NTCompareStr("魔", "死") == false)
                            { continue; }

                            //スキルにより回復
                            btlCalc.SkillHeeling(unitFrom, unitList[j], divFrom.work.CalcZ010[0], name);
                        }
                    }
                }
                // Consumes the trigger whether or not anyone was healed.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// Same healing loop as Z009, but with no tribe filter: every alive unit in a qualifying
    /// division is healed.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z011 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z011()
        {
        }

        public override void setInfo()
        {
            id = "Z011";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "平等治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "回復値を継続時に【平等治癒】として加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // CalcZ011[0] is assigned power and used as the heal amount for all visited units.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //Z011.加算
                    divFrom.work.CalcZ011[0] = power;

                    //対象を取得
                    List<DataSet.DivisionData> divTo = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;

                    //対象の師団分だけループ
                    for (int i = 0; i < divTo.Count; i++)
                    {
                        // Only the enabled flag and the range check limit which divisions are
                        // healed.
                        if (divTo[i].ENABLE == false)
                        { continue; }
                        //射程が全師団の場合、範囲が１師団場合
                        if (btlCalc.CheckAssistSkillExec(dominion, divTo[i], assistDiv) == false)
                        { continue; }

                        //生存者を取得
                        List<DataSet.UnitData> unitList = divTo[i].GetAliveUnitData();
                        //対象の生存者だけループ
                        for (int j = 0; j < unitList.Count; j++)
                        {
                            //スキルにより回復
                            btlCalc.SkillHeeling(unitFrom, unitList[j], divFrom.work.CalcZ011[0], name);
                        }
                    }
                }
                // Consumes the trigger whether or not anyone was healed.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Z012 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Z012()
        {
        }

        /// <summary>
        /// Passive1 with 計算 timing, the only skill in this group with that timing.
        /// </summary>
        public override void setInfo()
        {
            id = "Z012";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "特攻防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【特攻防御】として攻撃師団全員に付与する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        //計算用
        public override List<string> execCalac()
        {
            // The bonus is computed once per call and then given equally to every alive unit of
            // each qualifying division.
            if (execActive == true)
            {
                //援護スキル
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    //計算用クラス
                    GetBattleCalcObj();

                    //Z012.加算
                    divFrom.work.CalcZ012[0] = power;

                    //区間 + √(師団知力)
                    DOUBLE conv2 = (DOUBLE)(float)divFrom.WISALIVE;
                    // add is power plus the truncated square root of divFrom.WISALIVE. For
                    // example, power 3 and WISALIVE 50 give a square root of about 7.07, truncated
                    // to 7, so add is 10; WISALIVE 0 leaves just power. The next line clamps add
                    // between MIN_BATTLESKILLWORK_Z_TOTAL and MAX_BATTLESKILLWORK_Z_TOTAL, so
                    // power or intelligence past the cap adds nothing more.
                    int add = divFrom.work.CalcZ012[0] + (int)conv2.Sqrt;

                    //制限を超えた場合補正
                    add = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, add));

                    //対象
                    List<DataSet.DivisionData> divTo = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;

                    //対象の師団分だけループ
                    for (int i = 0; i < divTo.Count; i++)
                    {
                        // Disabled divisions and those rejected by CheckAssistSkillExec for the
                        // caller's assistDiv are skipped; assistDiv is not recomputed in this
                        // skill.
                        if (divTo[i].ENABLE == false)
                        { continue; }
                        //射程が全師団の場合、範囲が１師団場合
                        if (btlCalc.CheckAssistSkillExec(dominion, divTo[i], assistDiv) == false)
                        { continue; }

                        // Logs the clamped bonus once per qualifying division, before any unit is
                        // changed.
                        Debug.Log("Skill_Z012 " + divTo[i].unique + " pow = " + add);

                        //対象の生存者だけループ
                        List<DataSet.UnitData> unitList = divTo[i].GetAliveUnitData();
                        // Each alive unit gets {add, value} passed to SetList2Val on its own
                        // CalcJ010 list in 加算 mode, unlike Z007 and Z008, which touch only the
                        // leader.
                        for (int j = 0; j < unitList.Count; j++)
                        {
                            //スキルカウンター
                            Debug.Log("Skill_Z012 " + unitList[j].unique + " 前 CalcJ010[0] = " + unitList[j].work.CalcJ010[0]);

                            //制限を超えた場合補正
                            DataSetDef.SetList2Val(unitList[j].work.CalcJ010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { add, value });
                            // Paired with the log before the update, this shows the before and
                            // after values of CalcJ010[0] for each unit.
                            Debug.Log("Skill_Z012 " + unitList[j].unique + " 後 CalcJ010[0] = " + unitList[j].work.CalcJ010[0]);

                        }
                    }
                }
                // Consumes the trigger whether or not any unit was changed.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
