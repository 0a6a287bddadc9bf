/*
 * Combines percentage skill effects across the units of each battle division, and sets up and runs
 * division tactics. The combining methods share one pattern: each positive unit value v is folded
 * in as the product of (100 - v), and the result is 100 minus that product scaled back to a
 * percentage. So two units with 30 and 50 give 100 - 70*50/100 = 65. Some methods then merge that
 * division-wide value with a unit's own second value by the same rule and write per-unit "_2"
 * results. The tactics methods clone the acting unit and cost in InitTactics before
 * SkillBattleTacticsExec reads them. They also rebuild O001–O004 work values and assign player and
 * enemy tactics each round.
 */
using System.Collections.Generic;

using UnityEngine;

using DataSet;
using static DataSetDef;
using CoreSystem;
using SkillConfig;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        // 【防御術強化】
        #region flgCalcE008Mnew
        public void CalcE008M()
        {
            // Divisions that are not ENABLE keep whatever CalcE008_2 values their units already
            // hold.
            for (int j = 0; j < battleDivision.Count; j++)
            {
                if (!battleDivision[j].ENABLE)
                    continue;

                // Resets the division-level slot only; the per-unit CalcE008 values read below are
                // left untouched.
                battleDivision[j].work.CalcE008[0] = 0;
                // mat is the running product of (100 - v) terms, and nmt is the matching power of
                // 100 used to scale it back down. Both stay 0 until the first unit qualifies.
                ulong mat = 0;
                ulong nmt = 0;

                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    // Only units passing CheckUnit with a positive value contribute, so units with
                    // zero or negative values do not dilute the product.
                    if (battleDivision[j].CheckUnit(k) && battleDivision[j].unit[k].work.CalcE008[0] > 0)
                    {
                        // Worked example: values 30 then 50 give mat 70 with nmt 1, then mat 70*50
                        // = 3500 with nmt 100.
                        mat = (ulong)(nmt == 0
                                ? 100 - battleDivision[j].unit[k].work.CalcE008[0]
                                : (long)mat * (100 - battleDivision[j].unit[k].work.CalcE008[0]));
                        nmt = nmt == 0
                                ? (ulong)1
                                : nmt * 100;
                    }
                }
                // With mat 3500 and nmt 100 this gives (10000 - 3500) / 100 = 65. A single value
                // of 30 gives (100 - 70) / 1 = 30. nmt 0 means no contributor, so the result is 0.
                DOUBLE sum = (nmt == 0)
                                ? (DOUBLE)0.0
                                : (float)(nmt * 100 - mat) / (DOUBLE)(float)nmt;

                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    if (!battleDivision[j].CheckUnit(k))
                        continue;

                    // Every valid unit in the division receives the same combined value, truncated
                    // to int, whether or not it contributed.
                    battleDivision[j].unit[k].work.CalcE008_2[0] = (int)(double)sum;
                }

                for (int k = 0; k < battleDivision[j].unit.Count; k++)
                {
                    if (battleDivision[j].unit[k].IsNull())
                        continue;

                    Debug.Log("【" + battleDivision[j].unit[k].unique + "の対術スキル】　吸収：" + battleDivision[j].unit[k].work.CalcE008[0] + " 吸収：" + battleDivision[j].unit[k].work.CalcE008_2[0]);
                }
            }
        }
        #endregion
        #region flgCalcE008
        /// <summary>
        /// Alternative to CalcE008M that does no combining: each valid unit's CalcE008_2 becomes a
        /// copy of its own CalcE008.
        /// </summary>
        public void CalcE008()
        {
            for (int j = 0; j < battleDivision.Count; j++)
            {
                if (!battleDivision[j].ENABLE)
                    continue;

                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    if (!battleDivision[j].CheckUnit(k))
                        continue;

                    battleDivision[j].unit[k].work.CalcE008_2[0] = battleDivision[j].unit[k].work.CalcE008[0];
                }
                for (int k = 0; k < battleDivision[j].unit.Count; k++)
                {
                    if (battleDivision[j].unit[k].IsNull())
                        continue;

                    Debug.Log("【" + battleDivision[j].unit[k].unique + "の対術スキル】　吸収：" + battleDivision[j].unit[k].work.CalcE008[0] + " 吸収：" + battleDivision[j].unit[k].work.CalcE008_2[0]);
                }
            }
        }
        #endregion

        // 【対砲判定】
        #region flgCalcE005006
        public void CalcE005006()
        {
            for (int j = 0; j < battleDivision.Count; j++)
            {
                if (!battleDivision[j].ENABLE)
                    continue;

                ulong nmt = 0;
                ulong mat = 0;

                // Only alive units count here, unlike CalcE008M which uses CheckUnit.
                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    if (battleDivision[j].CheckAlive(k) && battleDivision[j].unit[k].work.CalcE006[0] > 0)
                    {
                        // CalcE006 values are combined across the division with the same product
                        // rule as CalcE008M.
                        mat = (ulong)(nmt == 0
                                ? 100 - battleDivision[j].unit[k].work.CalcE006[0]
                                : (long)mat * (100 - battleDivision[j].unit[k].work.CalcE006[0]));
                        nmt = nmt == 0
                                ? (ulong)1
                                : nmt * 100;
                    }
                }
                DOUBLE sum = (nmt == 0)
                                ? (DOUBLE)0.0
                                : (float)(nmt * 100 - mat) / (DOUBLE)(float)nmt;

                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    if (!battleDivision[j].CheckAlive(k))
                        continue;

                    // A unit with its own CalcE005 merges it with the division-wide CalcE006
                    // result. A unit without one simply receives the division-wide value.
                    if (battleDivision[j].unit[k].work.CalcE005[0] > 0)
                    {
                        if (sum > 0)
                        {
                            // Same complement-product rule for two values. With sum 65 and
                            // CalcE005 20 this gives (10000 - 35*80) / 100 = 72. The sum is
                            // truncated to int before use.
                            battleDivision[j].unit[k].work.CalcE005_2[0] = (10000 - (100 - (int)(double)sum) * (100 - battleDivision[j].unit[k].work.CalcE005[0])) / 100;
                        }
                        else
                        {
                            // With no division-wide value the unit's own CalcE005 passes through
                            // unchanged.
                            battleDivision[j].unit[k].work.CalcE005_2[0] = battleDivision[j].unit[k].work.CalcE005[0];
                        }
                    }
                    else
                    {
                        battleDivision[j].unit[k].work.CalcE005_2[0] = (int)(double)sum;
                    }
                }
                for (int k = 0; k < battleDivision[j].unit.Count; k++)
                {
                    if (battleDivision[j].unit[k].IsNull())
                        continue;

                    Debug.Log("【" + battleDivision[j].unit[k].unique + "の対砲スキル】　障壁：" + battleDivision[j].unit[k].work.CalcE005[0] + " 結界：" + battleDivision[j].unit[k].work.CalcE006[0] + " 最終：" + battleDivision[j].unit[k].work.CalcE005_2[0]);
                }
            }
            // Flag set after all divisions are processed, marking this calculation as done for
            // other code that checks it.
            flgCalcE001002 = true;
        }
        #endregion

        // 【リバイブ用】
        #region CalcJ022new
        public void CalcJ022(DivisionData dd, UnitData targetUnit)
        {
            ulong mat = 0;
            ulong nmt = 0;

            // 部隊単位で情報を更新しているので、計算済みフラグは設置しない
            bool sflg = false;
            for (int k = 0; k < dd.divs.Count; k++)
            {
                // This first pass only decides whether any valid unit has a positive CalcJ022. The
                // values themselves are not used in the combination.
                if (dd.CheckUnit(k) && dd.unit[k].work.CalcJ022[0] > 0)
                {
                    Debug.Log("リバイブあり");
                    sflg = true;
                }
            }

            if (sflg)
            {
                // sd serves only as a holder for each unit's list of J022 skills.
                SkillsControl sd = new SkillsControl();

                for (int k = 0; k < dd.divs.Count; k++)
                {
                    if (!dd.CheckUnit(k))
                        continue;

                    // The power values combined below come from the J022 skills of every valid
                    // unit, not only from units whose CalcJ022 is positive.
                    sd.skill = dd.unit[k].skills.skills.GetSkillId(new string[] { "J022" });

                    for (int j = 0; j < sd.skill.Count; j++)
                    {
                        Debug.Log(dd.unit[k].unique + "    " + j + "    J022  power = " + sd.skill[j].power);
                        // Skill powers are folded with the same complement-product rule as the
                        // division-wide work values.
                        mat = (ulong)(nmt == 0
                                ? 100 - sd.skill[j].power
                                : (long)mat * (100 - sd.skill[j].power));
                        nmt = nmt == 0
                                ? (ulong)1
                                : nmt * 100;
                        // Each J022 skill that contributed has its count zeroed and is locked via
                        // LockExecActive. A later call therefore combines whatever the skill lists
                        // hold at that time.
                        sd.skill[j].count = 0;
                        sd.skill[j].LockExecActive();
                    }
                }
            }
            // The combined value goes only to targetUnit. With no J022 skills found, or no
            // positive CalcJ022, it is 0.
            DOUBLE sum = (nmt == 0) ? (DOUBLE)0.0 : (float)(nmt * 100 - mat) / (DOUBLE)(float)nmt;
            targetUnit.work.CalcJ022_2[0] = (int)(double)sum;

            Debug.Log("リバイブ最終値 = " + targetUnit.work.CalcJ022_2[0]);
        }
        #endregion
        // 【自爆結界用】
        #region flgCalcJ027028
        public void CalcJ027028()
        {
            for (int j = 0; j < battleDivision.Count; j++)
            {
                if (!battleDivision[j].ENABLE)
                    continue;

                ulong nmt = 0;
                ulong mat = 0;

                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    // CalcJ028 values of alive units are combined across the division.
                    if (battleDivision[j].CheckAlive(k) && battleDivision[j].unit[k].work.CalcJ028[0] > 0)
                    {
                        mat = (ulong)(nmt == 0
                                ? 100 - battleDivision[j].unit[k].work.CalcJ028[0]
                                : (long)mat * (100 - battleDivision[j].unit[k].work.CalcJ028[0]));
                        nmt = nmt == 0
                                ? (ulong)1
                                : nmt * 100;
                    }
                }
                // Stores the raw product mat (for example 3500 for 30 and 50) rather than the
                // percentage. With no contributor it stores 0.
                battleDivision[j].work.CalcJ028[0] = (int)mat;
                DOUBLE sum = (nmt == 0)
                                ? (DOUBLE)0.0
                                : (float)(nmt * 100 - mat) / (DOUBLE)(float)nmt;

                Debug.Log("自爆結界最終減算値=" + sum);

                for (int k = 0; k < battleDivision[j].divs.Count; k++)
                {
                    if (!battleDivision[j].CheckAlive(k))
                        continue;

                    if (battleDivision[j].unit[k].work.CalcJ027[0] > 0 || battleDivision[j].unit[k].work.CalcJ018[0] > 0)
                    {
                        // The unit's own CalcJ027 and CalcJ018 are added and capped at 100. For
                        // example, 70 + 50 becomes 100.
                        int data = ((battleDivision[j].unit[k].work.CalcJ027[0] + battleDivision[j].unit[k].work.CalcJ018[0]) > 100)
                        ? 100
                        : battleDivision[j].unit[k].work.CalcJ027[0] + battleDivision[j].unit[k].work.CalcJ018[0];

                        if (sum > 0)
                        {
                            // Merges the capped unit value with the division-wide CalcJ028 result.
                            // A capped 100 always yields 100, because (100 - data) is 0.
                            battleDivision[j].unit[k].work.CalcJ027_2[0] = (10000 - (100 - (int)(double)sum) * (100 - data)) / 100;
                        }
                        else
                        {
                            battleDivision[j].unit[k].work.CalcJ027_2[0] = data;
                        }
                    }
                    else
                    {
                        // Units with neither J027 nor J018 get the division-wide value alone.
                        battleDivision[j].unit[k].work.CalcJ027_2[0] = (int)(double)sum;
                    }
                }
            }
            flgCalcJ027028 = true;
        }
        #endregion

        // 【戦術耐性用】
        #region CalcO003004new
        public int CalcO003004(DivisionData defdd)
        {
            // A disabled division returns 0 and leaves its units' CalcO003_2 untouched.
            int ret = 0;
            DOUBLE sum = (DOUBLE)0.0;
            Debug.Log("＋＋戦術防御スキル判定＋＋");
            if (defdd.ENABLE)
            {
                ulong nmt = 0;
                ulong mat = 0;

                for (int j = 0; j < defdd.divs.Count; j++)
                {
                    // CalcO004 values of alive units are combined into the division-wide
                    // percentage.
                    if (defdd.CheckAlive(j) && defdd.unit[j].work.CalcO004[0] > 0)
                    {
                        mat = (ulong)(nmt == 0
                                ? 100 - defdd.unit[j].work.CalcO004[0]
                                : (long)mat * (100 - defdd.unit[j].work.CalcO004[0]));
                        nmt = nmt == 0
                                ? (ulong)1
                                : nmt * 100;
                    }
                }

                sum = (nmt == 0)
                                ? (DOUBLE)0.0
                                : (float)(nmt * 100 - mat) / (DOUBLE)(float)nmt;

                for (int j = 0; j < defdd.divs.Count; j++)
                {
                    if (!defdd.CheckAlive(j))
                        continue;

                    // Units with their own CalcO003 merge it with the division-wide value, by the
                    // same rule as CalcE005 in CalcE005006.
                    if (defdd.unit[j].work.CalcO003[0] > 0)
                    {
                        if (sum > 0)
                        {
                            defdd.unit[j].work.CalcO003_2[0] = (10000 - (100 - (int)(double)sum) * (100 - defdd.unit[j].work.CalcO003[0])) / 100;
                        }
                        else
                        {
                            defdd.unit[j].work.CalcO003_2[0] = defdd.unit[j].work.CalcO003[0];
                        }
                    }
                    else
                    {
                        defdd.unit[j].work.CalcO003_2[0] = (int)(double)sum;
                    }
                }
            }
            // Returns the combined CalcO004 percentage truncated to int, not any unit's merged
            // CalcO003_2.
            ret = (int)(double)sum;
            return ret;
        }
        #endregion

        #region CalcTactics
        // 【強化戦術値】
        public int GetAttributeCorrection(int effectAtr, int divineAtr, int sameval, int otherval)
        {
            int ret = 0;
            // Elements are paired against divine indices: 火/水 use 0 and 1, 風/土 use 2 and 3, 光/闇
            // use 4 and 5. A matching index yields sameval and the paired opposite yields
            // otherval. Any other index or element yields 0.
            switch ((ENUM_EFFECT_ATTRIBUTE)effectAtr)
            {
                case ENUM_EFFECT_ATTRIBUTE.火:
                    if (divineAtr == 0)
                        ret = sameval;
                    else if (divineAtr == 1)
                        ret = otherval;
                    break;
                case ENUM_EFFECT_ATTRIBUTE.水:
                    if (divineAtr == 1)
                        ret = sameval;
                    else if (divineAtr == 0)
                        ret = otherval;
                    break;
                case ENUM_EFFECT_ATTRIBUTE.風:
                    if (divineAtr == 2)
                        ret = sameval;
                    else if (divineAtr == 3)
                        ret = otherval;
                    break;
                case ENUM_EFFECT_ATTRIBUTE.土:
                    if (divineAtr == 3)
                        ret = sameval;
                    else if (divineAtr == 2)
                        ret = otherval;
                    break;
                case ENUM_EFFECT_ATTRIBUTE.光:
                    if (divineAtr == 4)
                        ret = sameval;
                    else if (divineAtr == 5)
                        ret = otherval;
                    break;
                case ENUM_EFFECT_ATTRIBUTE.闇:
                    if (divineAtr == 5)
                        ret = sameval;
                    else if (divineAtr == 4)
                        ret = otherval;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Corrections are summed over every entry in the target's divine list. An empty list gives
        /// 0.
        /// </summary>
        public int GetAttackCorrection(ENUM_EFFECT_ATTRIBUTE atr, UnitData targetud)
        {
            int val = 0;
            int otherval = -75;
            int sameval = 50;
            for (int j = 0; j < targetud.divine.Count; j++)
            {
                // Arguments are passed as (otherval, sameval), so for attacks a divine matching
                // the element contributes -75 and its opposite contributes +50. A target with
                // divine entries 0 and 1 hit by 火 gets -75 + 50 = -25.
                val += GetAttributeCorrection((int)atr, targetud.divine[j], otherval, sameval);
            }
            return val;
        }
        public int GetRecoveryCorrection(ENUM_EFFECT_ATTRIBUTE atr, UnitData targetud)
        {
            int val = 0;
            int sameval = 50;
            int otherval = -75;
            for (int j = 0; j < targetud.divine.Count; j++)
            {
                // For recovery the order is (sameval, otherval): a match gives +50 and the
                // opposite gives -75.
                val += GetAttributeCorrection((int)atr, targetud.divine[j], sameval, otherval);
            }
            return val;
        }
        public int GetRecoveryCorrectionWall(ENUM_EFFECT_ATTRIBUTE atr)
        {
            int val = 0;
            int sameval = 50;
            int otherval = -75;
            // gamedata.weekTime.week stands in for the divine index, so the correction depends on
            // the current week value rather than on a unit.
            val = GetAttributeCorrection((int)atr, gamedata.weekTime.week, sameval, otherval);
            Debug.Log("  戦術威力補正=" + val);
            return val;
        }
        public int GetDestroyCorrectionWall(ENUM_EFFECT_ATTRIBUTE atr)
        {
            int val = 0;
            int sameval = 50;
            int otherval = -75;
            // Same computation as GetRecoveryCorrectionWall, without the log line.
            val = GetAttributeCorrection((int)atr, gamedata.weekTime.week, sameval, otherval);
            return val;
        }
        #endregion

        #region TacticsCalc
        //　戦術妨害、戦術補助の計算
        public void TacticsO001O004ExecCalc()
        {
            // Every division's O001/O002 totals and battle damages are reset first. Unit O work is
            // cleared only for alive units in enabled divisions.
            for (int j = 0; j < battleDivision.Count; j++)
            {
                battleDivision[j].work.CalcO001[0] = 0;
                battleDivision[j].work.CalcO002[0] = 0;
                battleDivision[j].BattleDamagesInit();
                for (int k = 0; k < battleDivision[j].unit.Count; k++)
                {
                    if (!battleDivision[j].ENABLE || !battleDivision[j].CheckAlive(k))
                        continue;

                    battleDivision[j].unit[k].work.ClearO();
                }
            }
            // Skills run in a separate pass after all resets. Values a skill writes into another
            // division therefore cannot be wiped by that division's reset later in the same call.
            for (int j = 0; j < battleDivision.Count; j++)
            {
                for (int k = 0; k < battleDivision[j].unit.Count; k++)
                {
                    if (!battleDivision[j].ENABLE || !battleDivision[j].CheckAlive(k))
                        continue;

                    // The opponent is chosen by DOMINIONS. A value of 0 pairs division j with
                    // BTL_Enemy[j], and any other value with BTL_Player[j - 3], so those divisions
                    // must sit at index 3 or above.
                    battleDivision[j].unit[k]
                                    .skills
                                    .skills
                                    .BattleO001004SkillExecCalc(
                                    battleDivision[j],
                                    battleDivision[j].DOMINIONS == 0 ? BTL_Enemy[j] : BTL_Player[j - 3]
                                    );
                }
            }
        }
        #endregion

        #region InitTactics and SetTactics
        public void InitTactics()
        {
            // Both arrays have 6 slots indexed like battleDivision. Slots for divisions without
            // usable tactics keep their SetInitialize values.
            tacticsUD = SetInitialize<UnitData>(6);
            tacticsCost = SetInitialize<int>(6);
            for (int j = 0; j < battleDivision.Count; j++)
            {
                Debug.Log(battleDivision[j].unique + ".tactics.id=" + battleDivision[j].tactics.id + "/ .tactics.user=" + battleDivision[j].tactics.user);
                TacticsDataSet tacticsds = tactics.Find(a => a.id == battleDivision[j].tactics.id);
                // A tactic is prepared only if its id exists in the tactics list and a user index
                // of 0 or more is set.
                if (tacticsds != null && battleDivision[j].tactics.user > -1)
                {
                    // A new UnitData is built from the using unit, and SkillBattleTacticsExec
                    // later runs skills from it rather than from the live unit.
                    tacticsUD[j] = new UnitData(battleDivision[j].unit[battleDivision[j].tactics.user]);
                    tacticsCost[j] = tacticsds.cost;
                    Debug.Log("使用データ[" + j + "]：" + tacticsUD[j].unique + "(isClone)");
                    Debug.Log("使用コスト[" + j + "]：" + tacticsCost[j]);
                }
            }
        }

        /// <summary>
        /// Returns false for a unit that is not alive or that has any of the six listed ailment
        /// flags set. Otherwise it returns true.
        /// </summary>
        private bool CheckAilmentTactics(DivisionData d, int u)
        {
            bool ret = true;
            if (d.CheckAlive(u))
            {
                UnitData ud = d.unit[u];
                Debug.Log("ud.work.CHECK_M048=" + ud.work.CHECK_M048);
                if (ud.work.CHECK_H104_2)
                    ret = false;
                if (ud.work.CHECK_H107)
                    ret = false;
                if (ud.work.CHECK_H106)
                    ret = false;
                if (ud.work.CHECK_H114)
                    ret = false;
                if (ud.work.CHECK_H115)
                    ret = false;
                if (ud.work.CHECK_M048)
                    ret = false;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        public List<string> SkillBattleTacticsExec(int att, int def, ENUM_TACTICALDATA_TIMING tdst)
        {
            List<string> retstr = new List<string>();
            // Force cost is the tactic's cost plus interference (CalcO001) minus support
            // (CalcO002). For example, 30 + 10 - 15 deducts 25.
            int retcost = tacticsCost[att] + battleDivision[att].work.CalcO001[0] - battleDivision[att].work.CalcO002[0];
            Debug.Log("減算フォース値:" + retcost + " = 戦術コスト:" + tacticsCost[att] + " + 戦術妨害:" + battleDivision[att].work.CalcO001[0] + " - 戦術補助:" + battleDivision[att].work.CalcO002[0] + "");
            Debug.Log("＋＋【" + battleDivision[att].unique + "】戦術発動＋＋");

            // A zero or negative result deducts nothing, so support never adds force back.
            if (retcost > 0)
            {
                battleDivision[att].force -= retcost;
                Debug.Log("　現在フォース値：" + battleDivision[att].force);
            }
            Debug.Log(">>> 戦術発動タイミング：" + tdst);
            // Round-start and round-end timings have their own skill pass. Every other timing runs
            // the charged-skill pass against the single defending division.
            switch (tdst)
            {
                case ENUM_TACTICALDATA_TIMING.ラウンド開始時のみ:
                    // tacticsUD[att] must have been set by InitTactics; a slot left at its initial
                    // value is not checked here.
                    retstr.AddRange(tacticsUD[att].skills.skills.BattleRoundStartSkillExecCalc(battleDivision[att], new List<DivisionData> { battleDivision[def] }));
                    break;
                case ENUM_TACTICALDATA_TIMING.ラウンド終了時のみ:
                    retstr.AddRange(tacticsUD[att].skills.skills.BattleRoundEndSkillExecCalc(battleDivision[att], new List<DivisionData> { battleDivision[def] }));
                    break;
                default:
                    retstr.AddRange(tacticsUD[att].skills.skills.BattleRoundChargedSkillExecCalc(battleDivision[att], new List<DivisionData> { battleDivision[def] }));
                    break;
            }

            // Called after the skills run, regardless of which timing branch was taken.
            battleDivision[att].SetEnableTacticsSkill();
            return retstr;
        }

        // 敵戦術設置//
        public void SetEnemyTactics()
        {
            // When gamedata.atheist is set, every enemy division's tactics are cleared.
            for (int j = 0; j < BTL_Enemy.Count; j++)
            {
                // 対人戦のフラグ確認や設定を行う。
                if (!gamedata.atheist)
                {
                    // The dead-user check runs before the id test, so the id test sees the state
                    // after any clear.
                    if (!BTL_Enemy[j].CheckAlive(BTL_Enemy[j].tactics.user))
                    {
                        BTL_Enemy[j].ClearTacticsData();
                    }
                    if (BTL_Enemy[j].tactics.id == NULL)
                    {
                        // Enemy divisions with no tactic id have one chosen by SetSelectTactics,
                        // given both sides' division lists.
                        BTL_Enemy[j].SetSelectTactics(BTL_Enemy, BTL_Player);
                    }
                }
                else
                {
                    BTL_Enemy[j].ClearTacticsData();
                }
            }
        }
        // プレイヤー戦術設置//
        public void SetPlayerTactics()
        {
            for (int j = 0; j < BTL_Player.Count; j++)
            {
                // Divisions for which CheckUnit() returns 0 are skipped entirely, including the
                // clearing branches.
                if (BTL_Player[j].CheckUnit() == 0)
                    continue;

                // 対人戦のフラグ確認や設定を行う。
                if (!gamedata.atheist)
                {
                    if (!BTL_Player[j].CheckAlive(BTL_Player[j].tactics.user))
                    {
                        BTL_Player[j].ClearTacticsData();
                    }
                    // Only player divisions that already hold a non-empty tactic id are set up.
                    // The lookup result ds is used without a null check, so the id must exist in
                    // UserDataSet.tacticsDataSet.
                    if (!BTL_Player[j].tactics.IsNull() && !BTL_Player[j].tactics.id.IsEmpty())
                    {
                        TacticsDataSet ds = UserDataSet.tacticsDataSet.Find(a => a.id == BTL_Player[j].tactics.id);
                        Debug.Log("BTL_Player[" + j + "].tactics.id=" + BTL_Player[j].tactics.id.IsEmpty());
                        // The player's stored target entry is converted to local coordinates. Its
                        // first two values are passed to SetTactics, so the list needs at least
                        // two entries.
                        List<int> targloc = ConvertLocalLocation(Player2EnemyTargetList[j], false);
                        BTL_Player[j].tactics.index = ds.index;
                        BTL_Player[j].tactics.name = ds.name;
                        BTL_Player[j].SetTactics(BTL_Player, BTL_Enemy, targloc[0], targloc[1]);
                    }
                }
                else
                {
                    BTL_Player[j].ClearTacticsData();
                }
            }
        }

        public void ResetPanelLists()
        {
            // Replaces both panel lists with fresh empty lists rather than clearing the old ones,
            // so references held elsewhere keep the old contents.
            panelLists = new List<string>[]{new List<string>(),new List<string>()};
        }
        #endregion
    }
}
