/*
 * Runs the start-of-battle and end-of-round skill passes for the battle component, then turns each
 * unit's built-up damage into HP loss. DawnSkillIgnition and EndSkillIgnition follow one order:
 * back up divisions, per-unit phases 0 and 1, Passive1 assist skills, the C and E calculations,
 * per-unit phase 2, Passive2 assist skills, absorption sharing, the all-unit timing pass, then
 * DawnSkillFluctuation. Each step finishes for every enabled division before the next starts, so
 * later steps read what earlier ones wrote into unit and division work data. CalcField separately
 * folds wall, barrier and morale skills into the per-side field state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataSet;
using System;
using static UserDataSet;
using UnityEngine.EventSystems;
using NCalc;

namespace BattleSystem
{
	public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// Writes the current initiative order to the Unity console for debugging and changes no
        /// battle state.
        /// </summary>
        public void ViewInitiative()
        {
            Debug.Log("---★イニシアチブリスト----------------------------------------");
            List<string> colorList = new List<string> { "#006633", "#006699", "#660033" };

            for (int i = 0; i < initiativeList.Count; i++)
            {
                InitiativeData data = initiativeList[i];
                // Entries whose division counts no units are skipped, but the printed number keeps
                // the list index, so gaps show where entries were dropped.
                if (battleDivision[data.dIdx].CheckUnit() == 0) continue;
                // Side 0 takes the first colour, side 1 the second, and any other side value the
                // third; the side label in the log follows the same three-way split.
                string color = data.side == 0 ? colorList[0] : data.side == 1 ? colorList[1] : colorList[2];
                // The unit's passive skill names are joined with slashes for the log line.
                string skillName = String.Join("/", data.unit.skills.skills.GetPassiveSkill().ConvertAll(a => a.name).ToArray());
                Debug.Log(string.Format("No.{0} <color={6}>【{1}】 [{2}側{3}組{4}番] 値:{5} 所持ｽｷﾙ：{7}</color>",
                    i.ToString("00"), data.unit.unique, data.side == 0 ? "自軍" : data.side == 1 ? "敵軍" : "不明", data.dIdx, data.uIdx, data.value, color, skillName));
            }
            Debug.Log("-------------------------------------------------------------");
        }

        /// <summary>
        /// 継続開幕ダメージ計算の巨大体躯＆巨神体躯減算
        /// </summary>
        /// <param name="unit"></param>
        private int HugeStature(int sttdmg, UnitData unit)
        {
            Debug.Log("継続開幕の巨大体躯＆巨神体躯減算:" + unit.unique + " ダメージ値：" + sttdmg);
            Debug.Log("　巨大体躯：" + unit.work.CalcJ017[0]);
            Debug.Log("　巨神体躯：" + unit.work.CalcJ018[0]);
            Debug.Log("　矮小体躯：" + unit.work.CalcJ019[0]);
            Debug.Log("　神魔体躯：" + unit.work.CalcJ034[0]);
            // Because && binds tighter than ||, the cut applies when CalcJ018 is positive, or when
            // CalcJ017 is positive and larger than CalcJ019.
            if (unit.work.CalcJ018[0] > 0 || unit.work.CalcJ017[0] > 0 && unit.work.CalcJ017[0] > unit.work.CalcJ019[0])
            {
                DOUBLE num = (DOUBLE)1f;
                // The larger of CalcJ018 and CalcJ017 minus CalcJ019 sets the percentage cut; they
                // are never added. Example: J017 30, J019 10, J018 25 gives 25 > 20, so the rate
                // is 0.75; with J018 0 the rate is 0.8.
                if (unit.work.CalcJ018[0] > unit.work.CalcJ017[0] - unit.work.CalcJ019[0])
                {
                    num = (DOUBLE)(1d - unit.work.CalcJ018[0] / 100d);
                }
                else
                {
                    num = (DOUBLE)(1d - (unit.work.CalcJ017[0] - unit.work.CalcJ019[0]) / 100d);
                }
                // The int cast truncates toward zero, so 99 damage at rate 0.75 becomes 74.
                sttdmg = (int)(double)((DOUBLE)(float)sttdmg * num);
                Debug.Log("　減算値：" + sttdmg + "　減算率：" + num);
            }

            return sttdmg;
        }

        /// <summary>
        /// 各陣営への城壁・バリアブレイク・突撃準備を計算・反映
        /// ※ATK&DEF確定直下
        /// </summary>
        public void CalcField()
        {
            Debug.Log("初期フィールドスキル補正計算");
            // dom is the side of the division being read; walls holds two slots, so DOMINIONS is
            // used as index 0 or 1.
            int dom = 0;
            // Wall changes are summed per side during the scan and only added to divisionField
            // after every unit is read, so one side's break can cancel the other's build whatever
            // the unit order.
            List<int> walls = DataSetDef.SetInitialize<int>(2, 0);
            for (int d = 0; d < battleDivision.Count; d++)
            {
                if (battleDivision[d].ENABLE == false) { continue; }
                for (int i = 0; i < (battleDivision[d].unit.Count); i++)
                {
                    if (battleDivision[d].CheckAlive(i) == false) { continue; }
                    dom = battleDivision[d].DOMINIONS;
                    if (battleDivision[d].unit[i].skills.skills.GetSkillIdActiveCount("J023") > 0)
                    {
                        // A skill code is added to a side's panel list at most once, however many
                        // units carry it.
                        if (panelLists[dom].FindIndex(a => a == "J023") == -1)
                            panelLists[dom].Add("J023");
                        Debug.Log("兵士運搬"); 
                    }
                    if (battleDivision[d].unit[i].skills.skills.GetSkillIdActiveCount("J024") > 0)
                    {
                        if (panelLists[dom].FindIndex(a => a == "J024") == -1)
                            panelLists[dom].Add("J024");
                        Debug.Log("地形無効");
                    }
                    if (battleDivision[d].unit[i].work.CalcD002[0] > 0)
                    {
                        // Wall building adds to the unit's own side.
                        walls[dom] += battleDivision[d].unit[i].work.CalcD002[0];
                        if (panelLists[dom].FindIndex(a => a == "D002") == -1)
                            panelLists[dom].Add("D002");
                        Debug.Log("城壁構築:" + battleDivision[d].unit[i].work.CalcD002[0] + "　城壁値：" + walls[dom]);
                    }
                    if (battleDivision[d].unit[i].work.CalcD003[0] > 0)
                    {
                        Debug.Log("バリアー:" + battleDivision[d].unit[i].work.CalcD003[0]);
                        // The check reads slot 0 of CalcD003, while the barrier amount added comes
                        // from slot 1.
                        divisionField[dom].barrier += battleDivision[d].unit[i].work.CalcD003[1];
                        if (panelLists[dom].FindIndex(a => a == "D003") == -1)
                            panelLists[dom].Add("D003");
                    }
                    if (battleDivision[d].unit[i].work.CalcD001[0] > 0)
                    {
                        // Wall breaking subtracts from the opposing side's slot, so a sum can go
                        // negative before the final clamp.
                        walls[dom == 0 ? 1 : 0] -= battleDivision[d].unit[i].work.CalcD001[0];
                        if (panelLists[dom].FindIndex(a => a == "D001") == -1)
                            panelLists[dom].Add("D001");
                        Debug.Log("[" + (dom == 0 ? 1 : 0) + "]城壁崩し:" + battleDivision[d].unit[i].work.CalcD001[0] + "　城壁値：" + walls[dom == 0 ? 1 : 0]);
                    }

                    if (battleDivision[d].unit[i].work.CalcD004[0] > 0)
                    {
                        Debug.Log("戦意高揚:" + battleDivision[d].unit[i].work.CalcD004[0]);
                        // Morale goes straight into the division's force, not through the per-side
                        // sums.
                        battleDivision[d].force += battleDivision[d].unit[i].work.CalcD004[0];
                        if (panelLists[dom].FindIndex(a => a == "D004") == -1)
                            panelLists[dom].Add("D004");
                    }
                    Debug.Log("walls[0] = " + walls[0] + "    walls[1] = " + walls[1]);
                    Debug.Log("divisionField[0].barrier = " + divisionField[0].barrier + "    divisionField[1].barrier = " + divisionField[1].barrier);
                }
            }
            for (int m = 0; m < divisionField.Count; m++)
            {
                Debug.Log("divisionField["+m+"].wall = " + divisionField[m].wall + "    walls[" + m + "] = " + walls[m]);
                // The clamp comes after adding, so a break larger than existing plus built wall
                // leaves 0: existing 10 and net -30 gives -20, stored as 0.
                divisionField[m].wall += walls[m];
                divisionField[m].wall = divisionField[m].wall < 0 ? 0 : divisionField[m].wall;
                Debug.Log("城壁値("+ m + ")：" + divisionField[m].wall);
                Debug.Log("バリア(" + m + ")：" + divisionField[m].barrier);
                Debug.Log("リスト("+ m + ")：" + string.Join("/", panelLists[m].ConvertAll(a => a).ToArray()));
            }
        }

        /// <summary>
        /// 各スキルの固定値状態異常
        /// </summary>
        /// <param name="unitFrom"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="power"></param>
        /// <param name="G001"></param>
        private DOUBLE SkillPoison(UnitData unitFrom, string id, string name, int power, int G001)
        {

            // Power is capped at 50, so a tick never exceeds half the unit's current HP, or a
            // quarter when G001 is active.
            power = power > 50 ? 50 : power;
            // Based on the current HP of the unit passed in. Example: HP 1000 and power 80, capped
            // to 50, gives 500, halved to 250 when G001 is above zero.
            DOUBLE num = (DOUBLE)(float)(unitFrom.HP * power) / (DOUBLE)100f;
            if (G001 > 0)
            {
                num /= 2d;
            }

            Debug.Log(string.Format("毒化ダメージ:{0} = unitFrom.HP:{1} * power:{2} / 100 ({3})", num, unitFrom.HP, power, G001));
            return num;
        }

        private DOUBLE SkillFreeze(UnitData unitFrom, string id, string name)
        {
            // Freeze always takes 10% of current HP: HP 1000 gives 100.
            DOUBLE num = (DOUBLE)(float)(unitFrom.HP * 10) / (DOUBLE)100f;
            Debug.Log(string.Format("凍結ダメージ:{0} = unitFrom.HP:{1} * 10 / 100 )", num, unitFrom.MAXHPBATTLE));
            return num;
        }

        /// <summary>
        /// 開幕攻撃前の計算。部隊が全滅しているかの判定等
        /// </summary>
        public List<string> DawnSkillIgnition()
        {
            List<string> listOfSkillNames = new List<string>();
            // BackUpDivision is called before any skill changes division data.
            BackUpDivision();

            List<DivisionData> enemyDivision = new List<DivisionData>();
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;
                // Divisions at index 0 to 2 pass BTL_Player as the second argument; the rest pass
                // BTL_Enemy.
                enemyDivision = dIdx < 3 ? BTL_Player : BTL_Enemy;

                for (int uIdx = 0; uIdx < battleDivision[dIdx].divs.Count; uIdx++)
                {
                    if (!battleDivision[dIdx].CheckAlive(uIdx)) continue;
                    // Phase 0 runs for every alive unit in every enabled division before any phase
                    // 1 call, so phase 1 sees all phase 0 results.
                    battleDivision[dIdx].unit[uIdx].skills.skills.BattleStartSkillExecCalc0(battleDivision[dIdx], enemyDivision);
                    //ユニットごとの開幕スキル発動
                    //ユニットごとの開幕継続スキル発動
                    //ユニットごとの開幕スキル付与
                    //ユニットごとの開幕継続スキル付与
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;
                enemyDivision = dIdx < 3 ? BTL_Player : BTL_Enemy;

                for (int uIdx = 0; uIdx < battleDivision[dIdx].divs.Count; uIdx++)
                {
                    if (!battleDivision[dIdx].CheckAlive(uIdx)) continue;
                    battleDivision[dIdx].unit[uIdx].skills.skills.BattleStartSkillExecCalc1(battleDivision[dIdx], enemyDivision);
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                // Passive1 division assist skills run for the start, start-continuing and
                // calculation timings in that order, after all unit phase 1 work.
                if (battleDivision[dIdx].ENABLE)
                {
                    //師団アシストスキル
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.開幕);
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.開幕継続);
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.計算);
                }
            }

            // These side-wide calculations sit between the Passive1 assist pass and unit phase 2,
            // so phase 2 reads their results.
            CalcC001();
            CalcE005006();
            CalcE007();
            CalcE008();

            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;
                enemyDivision = dIdx < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[dIdx].divs.Count; i++)
                {
                    if (!battleDivision[dIdx].CheckAlive(i)) continue;
                    // Phase 2 applies the start skills for each alive unit after every earlier
                    // step has finished.
                    battleDivision[dIdx].unit[i].skills.skills.BattleStartSkillExecCalc2(battleDivision[dIdx], enemyDivision);
                    //ユニットごとの開幕スキル反映
                    //ユニットごとの開幕継続スキル反映
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE)
                {
                    // Passive2 assist skills run only after every unit's phase 2.
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive2, SkillConfig.SkillBase.SkillTiming.開幕);
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive2, SkillConfig.SkillBase.SkillTiming.開幕継続);
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;
                // A positive division Absorption only marks that healing exists; it is reset and
                // rebuilt as a per-unit share. Each alive unit's Absorption is divided by
                // CheckUnit and truncated on its own: 100 and 50 over 3 units give 33 + 16 = 49.
                if (battleDivision[dIdx].work.Absorption > 0)
                {
                    battleDivision[dIdx].work.Absorption = 0;
                    for (int uIdx = 0; uIdx < battleDivision[dIdx].unit.Count; uIdx++)
                    {
                        if (battleDivision[dIdx].CheckAlive(uIdx) && battleDivision[dIdx].unit[uIdx].work.Absorption > 0)
                            battleDivision[dIdx].work.Absorption += (int)(double)((DOUBLE)(float)battleDivision[dIdx].unit[uIdx].work.Absorption / (DOUBLE)(float)battleDivision[dIdx].CheckUnit());
                           
                    }
                    Debug.Log("自軍総回復量：" + string.Join("+", battleDivision[dIdx].unit.ConvertAll(a => CoreSystem.CoreExtensions.IsNull(a) ? "0" : a.work.Absorption.ToString()).ToArray()) +
                        " 師団人数：" + battleDivision[dIdx].CheckUnit());
                    Debug.Log("　一人あたりの回復値：" + battleDivision[dIdx].work.Absorption);
                }
            }

            //全ユニットスキル部分処理
            AllBattleCalcTimingSkillExecCalc();

            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;
                // Mode 0 applies start damage through Sub1HP, with no death or recovery handling.
                DawnSkillFluctuation(battleDivision[dIdx], 0);
                Debug.Log("【" + battleDivision[dIdx].unique + "】開幕累計ダメージ：" + battleDivision[dIdx].unit.Sum(a => CoreSystem.CoreExtensions.IsNull(a) ? 0 : a.work.BattleDamages));
            }

            return listOfSkillNames;
        }

        /// <summary>
        /// Round-end counterpart of DawnSkillIgnition: same step order with the continuing-skill
        /// methods and timings, plus poison and freeze ticks, F009, death handling and FoolsLie.
        /// </summary>
        public List<string> EndSkillIgnition()
        {
            List<string> listOfSkillNames = new List<string>();
            BackUpDivision();

            List<DivisionData> enemyDivision = new List<DivisionData>();
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) { continue; }
                enemyDivision = dIdx < 3 ? BTL_Player : BTL_Enemy;

                for (int uIdx = 0; uIdx < battleDivision[dIdx].divs.Count; uIdx++)
                {
                    if (!battleDivision[dIdx].CheckAlive(uIdx)) continue;
                    battleDivision[dIdx].unit[uIdx].skills.skills.BattleRoundContinueSkillExecCalc0(battleDivision[dIdx], enemyDivision);
                    //ユニットごとの継続スキル発動
                    //ユニットごとの継続スキル付与
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) { continue; }
                enemyDivision = dIdx < 3 ? BTL_Player : BTL_Enemy;

                for (int uIdx = 0; uIdx < battleDivision[dIdx].divs.Count; uIdx++)
                {
                    if (!battleDivision[dIdx].CheckAlive(uIdx)) continue;
                    battleDivision[dIdx].unit[uIdx].skills.skills.BattleRoundContinueSkillExecCalc1(battleDivision[dIdx], enemyDivision);
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE)
                {
                    //師団アシストスキル
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.継続);
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.ラウンド継続);
                }
            }

            // Round-end C and E calculations run between the Passive1 assist pass and unit phase
            // 2, like the start set in DawnSkillIgnition.
            CalcC001();
            CalcE001002();
            CalcE003();
            CalcE004();

            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) { continue; }
                enemyDivision = dIdx < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[dIdx].divs.Count; i++)
                {
                    if (!battleDivision[dIdx].CheckAlive(i)) continue;
                    battleDivision[dIdx].unit[i].skills.skills.BattleRoundContinueSkillExecCalc2(battleDivision[dIdx], enemyDivision, battleDivision[dIdx].unit[i]);
                    // F009 is run once per alive unit after its phase 2, with null as the last
                    // argument.
                    battleDivision[dIdx].unit[i].skills.skills.BattleSkillExecCalcMax("F009", battleDivision[dIdx], enemyDivision, battleDivision[dIdx].unit[i], null);
                    //ユニットごとの継続スキル反映
                }
            }
            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE)
                {
                    //師団アシストスキル
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive2, SkillConfig.SkillBase.SkillTiming.継続);
                    battleDivision[dIdx].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive2, SkillConfig.SkillBase.SkillTiming.ラウンド継続);
                }
            }

            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) { continue; }
                for (int uIdx = 0; uIdx < battleDivision[dIdx].divs.Count; uIdx++)
                {
                    if (battleDivision[dIdx].CheckAlive(uIdx))
                    {
                        // Poison and freeze are added after all skill steps but before absorption
                        // is shared, so the healing share offsets them in DawnSkillFluctuation
                        // unless CHECK_H105 is set; the division's CalcG001 halves the poison
                        // tick.
                        if (battleDivision[dIdx].unit[uIdx].work.CalcH103[0] > 0)
                            battleDivision[dIdx].unit[uIdx].work.BattleDamages += (int)(double)SkillPoison(battleDivision[dIdx].unit[uIdx], "H105", "毒化攻撃", battleDivision[dIdx].unit[uIdx].work.CalcH103[0], battleDivision[dIdx].work.CalcG001[0]);

                        if (battleDivision[dIdx].unit[uIdx].work.CalcH114[0] > 0)
                            battleDivision[dIdx].unit[uIdx].work.BattleDamages += (int)(double)SkillFreeze(battleDivision[dIdx].unit[uIdx], "H101", "凍結攻撃");
                    }
                }
            }

            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;
                // Same per-unit absorption sharing as at battle start: the division value is reset
                // and rebuilt from alive units divided by CheckUnit.
                if (battleDivision[dIdx].work.Absorption > 0)
                {
                    battleDivision[dIdx].work.Absorption = 0;
                    for (int uIdx = 0; uIdx < battleDivision[dIdx].unit.Count; uIdx++)
                    {
                        if (battleDivision[dIdx].CheckAlive(uIdx) && battleDivision[dIdx].unit[uIdx].work.Absorption > 0)
                            battleDivision[dIdx].work.Absorption += (int)(double)((DOUBLE)(float)battleDivision[dIdx].unit[uIdx].work.Absorption / (DOUBLE)(float)battleDivision[dIdx].CheckUnit());

                    }
                    Debug.Log("自軍総回復量：" + string.Join("+", battleDivision[dIdx].unit.ConvertAll(a => CoreSystem.CoreExtensions.IsNull(a) || a.index == -1 ? "Null" : a.work.Absorption.ToString()).ToArray()) +
                        " 師団人数：" + battleDivision[dIdx].CheckUnit());
                    Debug.Log("　一人あたりの回復値：" + battleDivision[dIdx].work.Absorption);
                }
            }

            //全ユニットスキル部分処理
            AllBattleCalcTimingSkillExecCalc();

            for (int dIdx = 0; dIdx < battleDivision.Count; dIdx++)
            {
                if (battleDivision[dIdx].ENABLE == false) continue;

                // Mode 1 applies damage through SubHP, records deaths, updates result counters and
                // tries recovery.
                DawnSkillFluctuation(battleDivision[dIdx], 1);
                Debug.Log("【" + battleDivision[dIdx].unique + "】継続累計ダメージ：" + battleDivision[dIdx].unit.Sum(a => CoreSystem.CoreExtensions.IsNull(a) || a.index == -1 ? 0 : a.work.BattleDamages));
            }

            // FoolsLie runs only after every enabled division has taken its round-end damage.
            FoolsLie();
            return listOfSkillNames;
        }

        private void DawnSkillFluctuation(DivisionData d, int mode)
        {
            // barrierAbsorption is reset on each call, so it holds only the division just handled;
            // slots 0 to 2 belong to DOMINIONS 0 and 3 to 5 to other sides, offset by
            // GetDivisionLocation.
            barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);
            // dominion 0 passes BTL_Player and other values pass BTL_Enemy; only SubHP in mode 1
            // uses this list.
            List<DivisionData> eDivs = d.dominion == 0 ? BTL_Player : BTL_Enemy;
            // ClearJ021J022 runs once per division before any unit is handled.
            d.ClearJ021J022();
            for (int i = 0; i < d.divs.Count; i++)
            {
                if (!d.CheckAlive(i)) continue;
                // Units with CHECK_H105 set get no absorption heal.
                if (d.unit[i].work.CHECK_H105 == false)
                    d.unit[i].work.BattleDamages -= d.work.Absorption;
                // The stature cut applies to the net value: 200 damage minus 50 absorption is 150,
                // which becomes 120 at rate 0.8. A negative net, more heal than damage, is scaled
                // the same way.
                d.unit[i].work.BattleDamages = HugeStature(d.unit[i].work.BattleDamages, d.unit[i]);
                // HP before the hit is kept to measure what was actually lost.
                int dmgBackup = d.unit[i].HP;
                if (mode == 0)
                {
                    Debug.Log(d.unit[i].unique + "[" + i + "].location=" + d.unit[i].location + " d=" + d.unique);
                    int num = d.Sub1HP(d.unit[i].location, d.unit[i].work.BattleDamages);
                    // Whatever Sub1HP returns is added to this division's barrierAbsorption slot
                    // and taken off the recorded damage.
                    barrierAbsorption[d.DOMINIONS == 0 ? GetDivisionLocation(d) : GetDivisionLocation(d) + 3] += num;
                    d.unit[i].work.BattleDamages -= num;
                    // If damage remains, the record is replaced by the real HP drop, so overkill
                    // is not counted: HP 120 before and 0 after records 120 however large the hit.
                    if (d.unit[i].work.BattleDamages > 0)
                    {
                        d.unit[i].work.BattleDamages = dmgBackup - d.unit[i].HP;
                    }
                }
                else
                {
                    int num = d.SubHP(d.unit[i].location, d.unit[i].work.BattleDamages, eDivs);
                    barrierAbsorption[d.DOMINIONS == 0 ? GetDivisionLocation(d) : GetDivisionLocation(d) + 3] += num;
                    d.unit[i].work.BattleDamages -= num;

                    // Death is copied, and the result counters below are bumped, before recovery
                    // runs, so a unit revived later is still counted: slot 3 for DOMINIONS 0, slot
                    // 2 for DOMINIONS 1.
                    d.unit[i].work.Death = d.unit[i].DEATH;
                    if (d.unit[i].DEATH && d.DOMINIONS == 0) Save.forceData.resultNow[3]++;
                    if (d.unit[i].DEATH && d.DOMINIONS == 1) Save.forceData.resultNow[2]++;

                    Debug.Log(d.unit[i].unique + "死亡判定[" + d.unit[i].unique + "](HP:" + d.unit[i].hp.now + ")");

                    if (d.unit[i].DEATH == true)
                    {
                        //生存判定前後スキル
                        d.unit[i].skills.skills.BattleJ021ExecCalc(d, d, d.unit[i], new List<UnitData> { d.unit[i] });

                        // J022 is evaluated unit by unit in list order and stops at the first unit
                        // whose CalcJ022 is positive; later units are not evaluated for this
                        // death.
                        for (int cnt = 0; cnt < d.unit.Count; cnt++)
                        {
                            if (!d.CheckUnit(cnt)) continue;
                            d.unit[cnt].skills.skills.BattleJ022ExecCalc(d, d.unit[cnt]);
                            if (d.unit[cnt].work.CalcJ022[0] > 0)
                            {
                                break;
                            }
                        }
                        //味方単体全回復スキル発動判定
                        CalcJ022(d, d.unit[i]);
                        // Recovery gets the dead unit's CalcJ021 and CalcJ022_2 values, each
                        // paired by position with its label and skill code.
                        RecoveryExec(d, d.unit[i], new List<int> { d.unit[i].work.CalcJ021[0], d.unit[i].work.CalcJ022_2[0] }, new List<string> { "リカバリ", "リバイブ" }, new List<string> { "J021", "J022" });

                        // A positive Recoverys is added straight to current HP; otherwise the
                        // death is counted in the unit's ranking.
                        if (d.unit[i].work.Recoverys > 0)
                        {
                            d.unit[i].hp.now += d.unit[i].work.Recoverys;
                        }
                        else
                        {
                            d.unit[i].ranking.death++;
                        }
                    }
                }
            }
        }

        private bool CheckLongRanegAttack(UnitData att, DivisionData def)
        {
            // Attackers without I011 or I012 always get true. With either skill, the result is
            // false when the defending division's count for this skill name is 0.
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0)
            {
                if (def.GetActiveSkills(new string[] { "遠隔無効" }) == 0)
                    return false;
            }
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0)
            {
                // It is also false when weekTime.Day is false and the attacker's tribe contains 夜
                // or M062 is active; while Day is true this check never blocks.
                if (gamedata.weekTime.Day == false && ((att.tribe.IndexOf("夜") != -1) || att.skills.skills.GetSkillIdActiveCount("M062") > 0))
                {
                    return false;
                }
            }
            return true;
        }
	}
}
