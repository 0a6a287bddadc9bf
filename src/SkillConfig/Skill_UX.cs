/*
 * Six battle skills (U040–U045) and six domestic skills (X001–X006), each a SkillBase subclass. In
 * each one, setInfo fills the shared metadata fields, and execCalac applies the effect only once
 * execActive is true. A U skill fetches the battle calculator, applies one effect to the caster's
 * division through SkillExecL3, then looks up the position of the caster unit's division. When
 * that lookup succeeds, it applies a half-power effect through SkillExecN3 to the divTo entry at
 * that position. The six U classes differ only in id, name and the integer selector (0 to 5)
 * passed to both calls. An X skill adds power and value into its own work list on divFrom and
 * returns null instead of a list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace SkillConfig
{
    /// <summary>
    /// U040 passes 0 as the third argument to both SkillExecL3 and SkillExecN3; U041 to U045 repeat
    /// this class line for line, except for that number and their id and name.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_U040 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_U040()
        {
        }

        /// <summary>
        /// Resets the skill to its defaults: power 0, count MAXCOUNT, and dominion and index at -1.
        /// execCalac reads power and value as they stand when it runs, so the effect strength comes
        /// from whatever power holds at that point, not from this method alone.
        /// </summary>
        public override void setInfo()
        {
            id = "U040";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "火属支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            // All six U skills carry this same description string, although their names differ;
            // only the selector argument tells them apart in execCalac.
            comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // Nothing is ever added to rep, so every U skill returns an empty list, never null,
            // whether or not it was active.
            List<string> rep = new List<string>();
            // Both effects are skipped together when execActive is false. GetBattleCalcObj is
            // called before any use of btlCalc below.
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //男性活性
                btlCalc.SkillExecL3(divFrom, unitFrom, 0, power, value);

                // The lookup uses the caster unit's own DIVISION, and the result is used directly
                // as an index into divTo. This pairs the caster's division with the target
                // division held in the same slot.
                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                // When the lookup yields NONINDEX (or anything not above it), only the first
                // effect has been applied and divTo is never indexed. The second effect gets power
                // / 2 with integer division: power 5 gives 2, power 1 gives 0, and the default
                // power 0 gives 0.
                if (num > DataSetDef.NONINDEX)
                {
                    //男性弱体
                    btlCalc.SkillExecN3(divTo[num], unitFrom, 0, power / 2, value);
                }
            }
            // The list is returned on both paths, so callers can iterate it without a null check.
            return rep;
        }
    }


    /// <summary>
    /// Same as U040, but with selector 1 in both calculator calls.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_U041 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_U041()
        {
        }

        public override void setInfo()
        {
            id = "U041";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "水属支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            List<string> rep = new List<string>();
            // Same activation check, division lookup and halving of power as U040; only the
            // selector 1 differs.
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //男性活性
                btlCalc.SkillExecL3(divFrom, unitFrom, 1, power, value);

                // The position found here indexes divTo only when it is above NONINDEX, exactly as
                // in U040.
                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if (num > DataSetDef.NONINDEX)
                {
                    //男性弱体
                    btlCalc.SkillExecN3(divTo[num], unitFrom, 1, power / 2, value);
                }
            }
            return rep;
        }
    }


    /// <summary>
    /// Same as U040, but with selector 2 in both calculator calls.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_U042 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_U042()
        {
        }

        public override void setInfo()
        {
            id = "U042";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "風属支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            List<string> rep = new List<string>();
            // Same flow as U040 with selector 2; the returned list stays empty.
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //男性活性
                btlCalc.SkillExecL3(divFrom, unitFrom, 2, power, value);

                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if (num > DataSetDef.NONINDEX)
                {
                    //男性弱体
                    btlCalc.SkillExecN3(divTo[num], unitFrom, 2, power / 2, value);
                }
            }
            return rep;
        }
    }


    /// <summary>
    /// Same as U040, but with selector 3 in both calculator calls.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_U043 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_U043()
        {
        }

        public override void setInfo()
        {
            id = "U043";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "土属支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            List<string> rep = new List<string>();
            // Same flow as U040 with selector 3; the returned list stays empty.
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //男性活性
                btlCalc.SkillExecL3(divFrom, unitFrom, 3, power, value);

                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if (num > DataSetDef.NONINDEX)
                {
                    //男性弱体
                    btlCalc.SkillExecN3(divTo[num], unitFrom, 3, power / 2, value);
                }
            }
            return rep;
        }
    }

    /// <summary>
    /// Same as U040, but with selector 4 in both calculator calls.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_U044 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_U044()
        {
        }

        public override void setInfo()
        {
            id = "U044";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "光属支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            List<string> rep = new List<string>();
            // Same flow as U040 with selector 4; the returned list stays empty.
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //男性活性
                btlCalc.SkillExecL3(divFrom, unitFrom, 4, power, value);

                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if (num > DataSetDef.NONINDEX)
                {
                    //男性弱体
                    btlCalc.SkillExecN3(divTo[num], unitFrom, 4, power / 2, value);
                }
            }
            return rep;
        }
    }


    /// <summary>
    /// Same as U040, but with selector 5 in both calculator calls.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_U045 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_U045()
        {
        }

        public override void setInfo()
        {
            id = "U045";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "闇属支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            List<string> rep = new List<string>();
            // Same flow as U040 with selector 5; the returned list stays empty.
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //男性活性
                btlCalc.SkillExecL3(divFrom, unitFrom, 5, power, value);

                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if (num > DataSetDef.NONINDEX)
                {
                    //男性弱体
                    btlCalc.SkillExecN3(divTo[num], unitFrom, 5, power / 2, value);
                }
            }
            return rep;
        }
    }

    //軍事以外

    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_X001 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_X001()
        {
        }

        /// <summary>
        /// X001 uses SkillMode.Internal instead of the SkillMode.Skill used by the U skills. Its
        /// execCalac never touches btlCalc or any target, only divFrom's own work data.
        /// </summary>
        public override void setInfo()
        {
            id = "X001";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "農業従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "食料生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // When active, the pair {power, value} is passed to SetList2Val for
            // divFrom.work.CalcX001 in 加算 mode. Each X skill writes a different list (X001 into
            // CalcX001, X002 into CalcX002 and so on), so no two X skills in this file share a
            // list.
            if (execActive == true)
            {
                //リーダーのスキルを加算
                DataSetDef.SetList2Val(divFrom.work.CalcX001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }

            // Returns null rather than an empty list, unlike the U skills, so a caller that
            // handles both kinds must check for null before iterating.
            return null;
        }
    }
    /// <summary>
    /// Same shape as X001, writing into CalcX002 instead.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_X002 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_X002()
        {
        }

        public override void setInfo()
        {
            id = "X002";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "魔術従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "魔力生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // Inactive calls leave CalcX002 untouched; active calls pass {power, value} in 加算
            // mode.
            if (execActive == true)
            {
                //リーダーのスキルを加算
                DataSetDef.SetList2Val(divFrom.work.CalcX002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }

            // Null on both paths, as in every X skill.
            return null;
        }
    }
    /// <summary>
    /// Same shape as X001, writing into CalcX003 instead.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_X003 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_X003()
        {
        }

        public override void setInfo()
        {
            id = "X003";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "工業従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "資材生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // Only CalcX003 on the caster's division is written; nothing else changes.
            if (execActive == true)
            {
                //リーダーのスキルを加算
                DataSetDef.SetList2Val(divFrom.work.CalcX003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }

            return null;
        }
    }
    /// <summary>
    /// Same shape as X001, writing into CalcX004 instead.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_X004 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_X004()
        {
        }

        public override void setInfo()
        {
            id = "X004";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "商業従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "資金生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // Only CalcX004 on the caster's division is written; nothing else changes.
            if (execActive == true)
            {
                //リーダーのスキルを加算
                DataSetDef.SetList2Val(divFrom.work.CalcX004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }

            return null;
        }
    }
    /// <summary>
    /// Same shape as X001, writing into CalcX005 instead.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_X005 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_X005()
        {
        }

        public override void setInfo()
        {
            id = "X005";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "軍事従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "獲得経験値を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // Only CalcX005 on the caster's division is written; nothing else changes.
            if (execActive == true)
            {
                //リーダーのスキルを加算
                DataSetDef.SetList2Val(divFrom.work.CalcX005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }

            return null;
        }
    }
    /// <summary>
    /// Same shape as X001, writing into CalcX006 instead.
    /// </summary>
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_X006 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_X006()
        {
        }

        public override void setInfo()
        {
            id = "X006";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "医療従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自然回復力を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        //計算用
        public override List<string> execCalac()
        {
            // Only CalcX006 on the caster's division is written; nothing else changes.
            if (execActive == true)
            {
                //リーダーのスキルを加算
                DataSetDef.SetList2Val(divFrom.work.CalcX006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }

            return null;
        }
    }
}
