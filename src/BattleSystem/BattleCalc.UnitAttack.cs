/*
 * Runs the per-unit attack step of a battle round and prepares the status values that step relies
 * on. SkillBattleUnit walks the shared initiative list from initiativeListNo. It skips units that
 * are dead or held back by status effects, picks targets, runs the acting unit's skills and stops
 * after one unit has acted, returning action strings for the caller to play. ViewInitiativeList
 * renders that list into a debug text field, while CheckCounter, CheckCritical, CheckParring and
 * CheckEvade judge one exchange between the att and def fields, with CheckParring reading the
 * critical flag that CheckCritical stores. The CalcC001 and CalcE methods fold the per-unit rates
 * of each enabled division into the *_2 work values, either combined across the division or copied
 * unit by unit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CoreSystem;
using DataSet;
using static DataSetDef;
using BattleSystem;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using TMPro;
using System;
using DG.Tweening;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------
        // 師団・ユニット毎戦闘スキル処理
        public List<string> SkillBattleUnit()
        {
            // Wall-clock start time, used only for the processing-time log at the end of the
            // method.
            float time = Time.realtimeSinceStartup;
            List<string> actStr = new List<string>();
            InitiativeData inidat;
            // Two-slot cache: slot 0 is the last division that acted and slot 1 the last target
            // division. AllBattleCalcTimingSkillExecCalc runs again only when one of them changes,
            // and because the list is local the cache starts fresh on every call.
            List<DivisionData> preDiv = SetInitialize<DivisionData>(2);

            // The unitOut action is emitted once, on the first call after ctrl.firstAttack is
            // cleared, ahead of any attack actions.
            if (ctrl.firstAttack == false)
            {
                actStr.Add("unitOut");                                              // 師団入編集行動
                ctrl.firstAttack = true;
            }

            // Consumes initiative entries until one unit actually attacks and then breaks, so each
            // call yields at most one attack. Skipped entries are used up, because
            // initiativeListNo has already moved past them.
            while (initiativeListNo < initiativeList.Count)
            {
                Debug.Log("ユニット戦闘");
                Debug.Log("　　リスト：" + initiativeList.Count);
                Debug.Log("　　進行中：" + initiativeListNo);
                Debug.Log("　初回攻撃：" + ctrl.firstAttack);
                // Post-increment: initiativeListNo now points at the next entry, which is why
                // ViewInitiativeList below is given initiativeListNo - 1.
                inidat = initiativeList[initiativeListNo++];
                Debug.Log("行動勢力：" + inidat.side + "　行動師団：" + inidat.dIdx + "　行動ユニット：" + inidat.uIdx);
                Debug.Log("自軍⇨敵軍リスト：" + string.Join("/", Player2EnemyTargetList.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()));
                Debug.Log("敵軍⇨自軍リスト：" + string.Join("/", Enemy2PlayerTargetList.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()));

                // Dead units lose their turn without producing any action string.
                if (inidat.unit.DEATH == true)
                {
                    continue;
                }

                // The acting division's timing skills are recalculated only when this actor
                // belongs to a different division than the previous actor in this call.
                if (inidat.div.index != preDiv[0].index)
                {
                    AllBattleCalcTimingSkillExecCalc(inidat.div);
                    preDiv[0] = inidat.div;
                }

                // A paralysis counter above 1 costs this turn: the counter and the H104 skill are
                // cleared and only a tag refresh is emitted. TagUpdate gets dIdx for the player
                // side and dIdx + 3 for the enemy side.
                if (inidat.unit.work.CalcH104[0] > 1)
                {
                    inidat.unit.work.ClearH104();
                    bool i102flg = inidat.unit.skills.skills.Del("H104");
                    actStr.AddRange(exec.TagUpdate(inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側 ? inidat.dIdx : inidat.dIdx + 3, inidat.unit, false));                                                                                                       // 画面の更新
                    Debug.Log("<color=#660033><b>" + inidat.unit.unique + "麻痺値２による攻撃停止(" + i102flg + ")</b></color>");
                    continue;
                }

                // attackTarget is taken from the opponent's list, where the opponent aims at this
                // division, and is used only in the defensive check below. It stays {-1, -1} if
                // that list has no entry for this division.
                List<int> attackTarget = new List<int> { -1, -1 };
                if (inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側)
                {
                    Debug.Log("Enemy2PlayerTargetList.Count:" + Enemy2PlayerTargetList.Count + " > inidat.dIdx:" + inidat.dIdx);
                    if (Enemy2PlayerTargetList.Count > inidat.dIdx)
                    {
                        attackTarget = ConvertLocalLocation(Enemy2PlayerTargetList[inidat.dIdx]);
                    }
                }
                else
                {
                    Debug.Log("Player2EnemyTargetList.Count:" + Player2EnemyTargetList.Count + " > inidat.dIdx:" + inidat.dIdx);
                    if (Player2EnemyTargetList.Count > inidat.dIdx)
                    {
                        attackTarget = ConvertLocalLocation(Player2EnemyTargetList[inidat.dIdx]);
                    }
                }
                // target is where this division aims, taken from its own side's list; target[0]
                // indexes battleDivision and picks the defending division.
                List<int> target = ((inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? ConvertLocalLocation(Player2EnemyTargetList[inidat.dIdx]) : ConvertLocalLocation(Enemy2PlayerTargetList[inidat.dIdx]));

                // 師団毎攻撃TAG計算
                if (this.battleDivision[target[0]].index != preDiv[1].index)
                {
                    // The target division's timing skills are recalculated when it differs from
                    // the previous target within this call.
                    AllBattleCalcTimingSkillExecCalc(this.battleDivision[target[0]]);
                    preDiv[1] = this.battleDivision[target[0]];
                }

                Debug.Log(battleDivision[target[0]].unique + ".遠隔無効：" + battleDivision[target[0]].GetActiveSkills(new string[] { "遠隔無効" }));
                // When J014 is in effect, I016 is not active and CheckLongRanegAttack holds, the
                // unit may still attack only if three things are true: it stands at the slot the
                // opponent is aiming at, the target division's TOTALP010[0] is nonzero, and J030
                // is not active. Otherwise its turn is skipped.
                if (inidat.unit.work.CalcJ014[0] > 0 && inidat.unit.skills.skills.GetSkillIdActiveCount("I016") == 0
                    && CheckLongRanegAttack(inidat.unit, battleDivision[target[0]]))
                {
                    if (inidat.unit.location != attackTarget[1] || battleDivision[target[0]].TOTALP010[0] == 0 || inidat.unit.skills.skills.GetSkillIdActiveCount("J030") > 0)
                    {
                        Debug.Log("<color=#660033><b>" + inidat.unit.unique + ".専守防衛による攻撃停止</b></color>");
                        continue;
                    }
                }
                // Charm at level 1 always skips the turn. Freeze and stop below skip it only by
                // chance.
                if (inidat.unit.work.CHECK_H106_1 == true)
                {
                    Debug.Log("<color=#660033><b>" + inidat.unit.unique + "魅了値１による攻撃停止</b></color>");
                    continue;
                }
                if (inidat.unit.work.CalcH114[0] > 0)
                {
                    // Random.Range(0, 100) draws 0 to 99, so values 0 to 34 (35 of 100) skip the
                    // turn under freeze; under stop the next check skips on 0 to 49.
                    int _rand = UnityEngine.Random.Range(0, 100);
                    if (_rand < 35)
                    {
                        Debug.Log("<color=#660033><b>" + inidat.unit.unique + "凍結効果による攻撃停止</b></color>");
                        continue;
                    }
                }
                if (inidat.unit.work.CalcH115[0] > 0)
                {
                    int _rand = UnityEngine.Random.Range(0, 100);
                    if (_rand < 50)
                    {
                        Debug.Log("<color=#660033><b>" + inidat.unit.unique + "停止効果による攻撃停止</b></color>");
                        continue;
                    }
                }

                // 同一キャラによる攻撃か
                if (preAttackSide == inidat.side && preAttackDiv == inidat.dIdx && preAttackIndex == inidat.uIdx)
                {
                    // Consecutive initiative entries for the same side, division and unit count as
                    // follow-up attacks. attackCount is 1 for the first of them and rises by one
                    // with each repeat.
                    attackCount++;
                    Debug.Log("<color=#660033><b>" + inidat.unit.unique + "：同一キャラの攻撃(" + attackCount + ")</b></color>");
                }
                else
                {
                    // A new attacker resets the counter and clears FlgJ007, so that flag carries
                    // only across one attacker's chain of follow-ups.
                    preAttackDiv = inidat.dIdx;
                    preAttackIndex = inidat.uIdx;
                    preAttackSide = inidat.side;
                    attackCount = 1;
                    FlgJ007 = false;
                    Debug.Log("範囲無効なし");
                }
                // A follow-up is cancelled when the unit has an I013 value but its I013 skill is
                // no longer active.
                if (attackCount > 1 && inidat.unit.work.CalcI013[0] > 0 && inidat.unit.skills.skills.GetSkillIdActive(new string[] { "I013" }).Count == 0)
                {
                    Debug.Log("<color=#660033><b>" + inidat.unit.unique + "嘘による確率追撃消去中につき攻撃停止(" + attackCount + ")</b></color>");
                    continue;
                }
                // toDivi and toUnit are filled further down by SetToBattleSelectTarget from the
                // first selection.
                List<DivisionData> toDivi = new List<DivisionData>();
                List<UnitData> toUnit = new List<UnitData>();
                // かばうスキル用アシストスキル計算
                for (int k = 0; k < battleDivision.Count; k++)
                {
                    // Passive1 assist skills for the round and round-continuation timings are
                    // recalculated for every enabled division before each attack, ahead of target
                    // selection.
                    if (battleDivision[k].ENABLE == false)
                    {
                        continue;
                    }
                    battleDivision[k].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.ラウンド);
                    battleDivision[k].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.ラウンド継続);
                }
                // ターゲットとなる師団と座標の判定
                if (inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側)
                {
                    Debug.Log(string.Format("【自軍目標】 {0}組{1}番", Player2EnemyTarget[0], Player2EnemyTarget[1]));
                }
                else
                {
                    Debug.Log(string.Format("【敵軍目標】 {0}組{1}番", Enemy2PlayerTarget[0], Enemy2PlayerTarget[1]));
                }
                // 軍団または単体スキルのターゲット選択
                if (attackCount == 1 || inidat.unit.work.CalcI005[0] == 0)
                {
                    // The first attack, and any attack by a unit with no I005 value, uses normal
                    // targeting. The else branch is reached only on follow-ups (attackCount > 1)
                    // of an I005 unit, so the attackCount > 1 checks inside it always hold.
                    Debug.Log("//軍団攻撃ではないターゲット設定");
                    Set2Target((inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? ENUM_BATTLE_SIDE.プレイヤー側 : ENUM_BATTLE_SIDE.敵側, inidat.dIdx);
                }
                else
                {
                    // If I005 has stopped being active, the follow-up is cancelled instead of
                    // falling back to normal targeting.
                    if (inidat.unit.skills.skills.GetSkillIdActive(new string[] { "I005" }).Count == 0)
                    {
                        Debug.Log("<color=#660033><b>" + inidat.unit.unique + "嘘による軍団消去中につき攻撃停止</b></color>");
                        continue;
                    }
                    Debug.Log("//軍団攻撃のターゲット設定");
                    if (inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側)
                    {
                        if (attackCount > 1)
                        {
                            // Each follow-up moves on to the next opposing division and wraps at
                            // the division count. With 3 enemy divisions, a target of 2 becomes 3
                            // and then 0. ChangeTarget then resolves the unit slot within that
                            // division.
                            Player2EnemyTarget[0]++;
                        }
                        // 敵軍の組番チェック
                        if (Player2EnemyTarget[0] >= BTL_Enemy_Count)
                        {
                            Player2EnemyTarget[0] = 0;
                        }
                        // 現在の敵師団に配置されてるか確認
                        Player2EnemyTarget[1] = BTL_Enemy[Player2EnemyTarget[0]].ChangeTarget(Player2EnemyTarget[1]);
                        Debug.Log(string.Format("【自軍目標】 {0}組{1}番", Player2EnemyTarget[0], Player2EnemyTarget[1]));
                    }
                    else
                    {
                        // 敵軍⇨自軍
                        if (attackCount > 1)
                        {
                            // Same wraparound for enemy follow-ups, counted over the player
                            // divisions in BTL_Player.
                            Enemy2PlayerTarget[0]++;
                        }
                        // 自軍の組番チェック
                        if (Enemy2PlayerTarget[0] >= BTL_Player_Count)
                        {
                            Enemy2PlayerTarget[0] = 0;
                        }
                        // 現在の敵師団に配置されてるか確認
                        Enemy2PlayerTarget[1] = BTL_Player[Enemy2PlayerTarget[0]].ChangeTarget(Enemy2PlayerTarget[1]);
                        Debug.Log(string.Format("【敵軍目標】 {0}組{1}番", Enemy2PlayerTarget[0], Enemy2PlayerTarget[1]));
                    }
                }
                // SetSelectTarget receives the actor's own side first and the opposing side
                // second. FlgJ007 is passed through only on the first attack; follow-ups pass
                // false.
                List<BattleSelectTarget> btls = this.battleDivision[inidat.gIdx].SetSelectTarget(inidat.uIdx,
                    ((inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? BTL_Player : BTL_Enemy),
                    ((inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? BTL_Enemy : BTL_Player),
                    ((inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? Player2EnemyTarget[0] : Enemy2PlayerTarget[0]),
                    ((inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? Player2EnemyTarget[1] : Enemy2PlayerTarget[1]),
                    true,
                    attackCount == 1 ? FlgJ007 : false);
                // Any selection flagged J007 latches FlgJ007 for the rest of this attacker's
                // chain, which also turns off the I005 target write-back below.
                for (int k = 0; k < btls.Count; k++)
                {
                    Debug.Log("最終ターゲット：" + btls[k].divNo + "組.[" + string.Join(",", btls[k].unitNo.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()) + "]番");
                    if (btls[k].flgJ007)
                    {
                        FlgJ007 = true;
                        break;
                    }
                }
                DivisionData dui;
                // 軍団攻撃の場合、target[0]に設定されてる師団とユニットをTargetに設定する
                if (inidat.unit.skills.skills.GetSkillIdActive(new string[] { "I005" }).Count > 0 && !FlgJ007)
                {
                    // For an active I005 unit, the division and slot actually hit by the first
                    // selection are written back into the target pair, so the next follow-up
                    // advances from there. dui then holds that division.
                    Debug.Log("// 軍団攻撃の場合、target[0]に設定されてる師団とユニットをTargetに設定する");
                    if (inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側)
                    {
                        List<UnitData> utDai = btls[0].GetTargetUnitData(BTL_Player, BTL_Enemy, out dui);
                        Player2EnemyTarget[0] = GetDivisionLocation(dui);
                        Player2EnemyTarget[1] = utDai[0].location;
                        Debug.Log(string.Format("【自軍目標】 {0}組{1}番", Player2EnemyTarget[0], Player2EnemyTarget[1]));
                    }
                    else
                    {
                        List<UnitData> utDai = btls[0].GetTargetUnitData(BTL_Enemy, BTL_Player, out dui);
                        Enemy2PlayerTarget[0] = GetDivisionLocation(dui);
                        Enemy2PlayerTarget[1] = utDai[0].location;
                        Debug.Log(string.Format("【敵軍目標】 {0}組{1}番", Enemy2PlayerTarget[0], Enemy2PlayerTarget[1]));
                    }
                }
                else
                {
                    // Otherwise dui is the opposing division at the current target index; in this
                    // method it is read only by the cover-skill log.
                    dui = (inidat.side == (int)ENUM_BATTLE_SIDE.プレイヤー側) ? BTL_Enemy[Player2EnemyTarget[0]] : BTL_Player[Enemy2PlayerTarget[0]];
                }

                // modal goes to the front of the action list, ahead of unitOut and any tag updates
                // from turns skipped by paralysis.
                actStr.Insert(0, "modal");                                              // モーダル解除
                Debug.Log("target数：" + btls.Count);
                // Only the first selection fills toDivi and toUnit, and FlgJ031 is likewise taken
                // from that first selection.
                btls[0].SetToBattleSelectTarget(inidat.side, BTL_Player, BTL_Enemy, ref toDivi, ref toUnit, false);
                Debug.Log("toDivi数：" + toDivi.Count + " [" + string.Join("/", toDivi.ConvertAll<string>(delegate (DivisionData a) { return GetDivisionLocation(a).ToString(); }).ToArray()) + "]");
                Debug.Log("toUnit数：" + toUnit.Count + " [" + string.Join("/", toUnit.ConvertAll<string>(delegate (UnitData a) { return a.location.ToString(); }).ToArray()) + "]");
                FlgJ031 = btls[0].flgJ031;
                // barrierAbsorption is reset to six zeros before the skill run and logged after
                // it.
                barrierAbsorption = SetInitialize<int>(6, 0);

                Debug.Log(" --ラウンド攻撃実行--.かばう目標：" + dui.work.targetBackUp + " かばうスキル：" + dui.work.changeTargetSkill);
                // The I018/I022 work values are cleared before the unit's skills run against the
                // chosen targets. The action strings from that skill run follow modal in the list.
                inidat.unit.work.ClearI018I022();
                actStr.AddRange(inidat.unit.skills.skills.BattleUnitSkillExecCalc(battleDivision[inidat.gIdx], toDivi, inidat.unit, toUnit));
                Debug.Log("バリアダメージ：" + string.Join("/", barrierAbsorption.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()));
                List<int> tagLocal = SetInitialize<int>(2, -1);

                // tagLocal holds two division indices. They are in attacker-then-target order when
                // the acting division's DOMINIONS is 0, and swapped otherwise; toDivi[0] supplies
                // the target division.
                if (battleDivision[inidat.gIdx].DOMINIONS == 0)
                {
                    tagLocal[0] = inidat.gIdx;
                    tagLocal[1] = GetDivisionLocation(toDivi[0], false);
                }
                else
                {
                    tagLocal[0] = GetDivisionLocation(toDivi[0], false);
                    tagLocal[1] = inidat.gIdx;
                }
                actStr.AddRange(exec.SetFieldTag(tagLocal));
                if (tagTestCtrl.initiative == true)
                {
                    // Debug view refresh that highlights the entry that just acted.
                    ViewInitiativeList(initiativeListNo - 1);
                }
                // lastAttack is added only when the unit that acted was the last entry. If the
                // list runs out through skipped entries, the call returns without modal,
                // lastAttack or restore.
                if (initiativeListNo >= initiativeList.Count)                              // 全ユニットバトル計算完了
                {
                    actStr.Add("lastAttack");                                               // 最終攻撃行動
                }
                actStr.Add("restore");
                // Stops after exactly one acting unit; the next call resumes from
                // initiativeListNo.
                break;
            }
            // unitBattleEndFlg becomes true once every initiative entry has been consumed, whether
            // that entry acted or was skipped.
            unitBattleEndFlg = initiativeListNo >= initiativeList.Count ? true : false;
            time = Time.realtimeSinceStartup - time;
            Debug.Log("--[ラウンド処理時間：" + time.ToString("0.00000") + "]");
            return actStr;
        }

        public void ViewInitiativeList(int no)
        {
            // Builds one rich-text line per initiative entry for tagTestCtrl.initiativeView; no is
            // the index of the entry to highlight.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string color;
            string arrow;
            string arrev;
            string size;
            string sizev;

            for (int i = 0; i < initiativeList.Count; i++)
            {
                if (i == no)
                {
                    // The highlighted entry is drawn in red, bold, with an arrow and enlarged to
                    // size 17.
                    color = "red";
                    arrow = "<b>→";
                    arrev = "</b>";
                    size = "<size=17>";
                    sizev = "</size>";
                }
                else
                {
                    // Other entries are colored by side, with side 1 green and any other value
                    // blue. Entries before no have already been processed and are drawn in white.
                    color = (initiativeList[i].side == 1 ? "#bfff7f" : "#7fbfff");
                    if (no > i)
                    {
                        color = "#ffffff";
                    }
                    arrow = "";
                    arrev = "";
                    size = "";
                    sizev = "";
                }
                // ステータスがある場合色を付ける
                if (initiativeList[i].unit.work.CHECK_H104_1 == true)
                {
                    // Status colors override the base color in the order of these checks, so the
                    // last one that matches wins, and death overrides all of them. The bold and
                    // size tags stay on the highlighted entry even when its color is overridden.
                    color = "#ffff00";
                }
                if (initiativeList[i].unit.work.CHECK_H104_2 == true)
                {
                    color = "#ffd700";
                }
                if (initiativeList[i].unit.work.CHECK_H106_1 == true)
                {
                    color = "#db7093";
                }
                if (initiativeList[i].unit.work.CHECK_H106_2 == true)
                {
                    color = "#ff69b4";
                }
                if (initiativeList[i].unit.work.CHECK_H114 == true)
                {
                    color = "#00ced1";
                }
                if (initiativeList[i].unit.work.CHECK_H115 == true)
                {
                    color = "#6a5acd";
                }
                if (initiativeList[i].unit.DEATH == true)
                {
                    color = "#cccccc";
                }
                // Each line shows the order, the side (0 as 自軍, otherwise 敵軍), division, unit,
                // initiative value, name, and current HP over battle max HP.
                sb.Append(string.Format("{0}{1}<color={2}>{3:00}順.{4}側{5}組{6}番　値:{7:000}　【{8}(N:{9}/M:{10})】</color>{11}{12}\n", size, arrow, color, i, (initiativeList[i].side == 0 ? "自軍" : "敵軍"), initiativeList[i].dIdx, initiativeList[i].uIdx, initiativeList[i].value, initiativeList[i].unit.unique, initiativeList[i].unit.HP, initiativeList[i].unit.MAXHPBATTLE, arrev, sizev));
            }
            tagTestCtrl.initiativeView.text = sb.ToString();
        }

        public bool CheckCounter()
        {
            // Decides whether def, in division ddi, may counter att, in division adi; the log
            // lines only trace the inputs to that decision.
            Debug.Log("★反撃判定チェック");
            Debug.Log("　防御側麻痺：" + def.work.CHECK_H104_2 + " / 防御側魅了：" + def.work.CHECK_H106 + " / 防御側凍結：" + def.work.CHECK_H114 + " / 防御側停止：" + def.work.CHECK_H115);
            Debug.Log("　攻撃側.次元斬撃：" + att.skills.skills.GetSkillIdActiveCount("I016"));
            Debug.Log("　攻撃側.遠隔攻撃：" + att.skills.skills.GetSkillIdActiveCount("I011"));
            Debug.Log("　攻撃側.遠隔反撃：" + att.skills.skills.GetSkillIdActiveCount("I012"));
            Debug.Log("　防御側.遠隔反撃：" + def.skills.skills.GetSkillIdActiveCount("I012"));
            Debug.Log("　防御側.遠隔無効：" + ddi.GetActiveSkills(new string[] { "遠隔無効" }));
            Debug.Log("　攻撃側.夜戦適応：" + att.skills.skills.GetSkillNameActiveCount("夜戦適応"));
            Debug.Log("　攻撃側.種族夜(time:" + gamedata.weekTime.Day + ")　：" + att.tribe.NTCompareStr(new string[] { STR_TIME[1] }));

            // 発動不可
            if (def.work.CHECK_H104_2 || def.work.CHECK_H106 || def.work.CHECK_H114 || def.work.CHECK_H115)
            {
                // Paralysis level 2, charm, freeze or stop on the defender blocks the counter.
                return false;
            }
            // 次元斬撃時は不可
            if (att.skills.skills.GetSkillIdActiveCount("I016") > 0)
            {
                // An attacker with I016 active can never be countered.
                return false;
            }
            // 遠隔攻撃か遠隔反撃時
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0)
            {
                // 逃げ側に遠隔無効
                if (ddi.GetActiveSkills(new string[] { "遠隔無効" }) > 0)
                {
                    // Against an I011 or I012 attack, the counter is allowed when the defender's
                    // division has 遠隔無効 active. It is also allowed when the defender has I012
                    // active and the attacker's division lacks 遠隔無効; otherwise it is refused.
                    return true;
                }
                // 逃げ側に遠隔反撃
                if (def.skills.skills.GetSkillIdActiveCount("I012") > 0)
                {
                    // 自側に遠隔無効
                    if (adi.GetActiveSkills(new string[] { "遠隔無効" }) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            // Any attack that passes the checks above can be countered.
            return true;
        }

        public bool CheckCritical()
        {
            // Stores the critical-damage bonus in criticalUp and sets critical when that bonus is
            // positive. CheckParring reads the stored flag, so this method must run first.
            return critical = (criticalUp = att.BTL_CriticalDamageUp(def)) > 0 ? true : false;
        }

        // パリイ
        public bool CheckParring()
        {
            // A parry is never checked on a critical hit or when the attacker has the
            // STR_SPECIAL[9] special. Otherwise def.BTL_CheckParrying(0, 0) decides, and the
            // result is kept in isParring.
            return isParring = !critical && att.special.NTCountStr(STR_SPECIAL[9]) == 0 ? def.BTL_CheckParrying(0, 0) : false;
        }

        public bool CheckEvade(string skillname, int corval)
        {
            // Evasion is rolled only for the skill named 次元斬撃, against the defender's division
            // battleDivision[defDiv] with the correction corval. Any other skill gives false,
            // which is stored in isEvade.
            return isEvade = skillname == "次元斬撃" ? def.BTL_CheckEvade(battleDivision[defDiv], att, corval) : false;
        }

        // 攻撃編成
        // 編成C-001の数値変換
        public void CalcC001()
        {
            // In each enabled division, the units' C001 rates combine as independent chances: 100
            // minus the product of their complements. Every unit slot that passes CheckUnit
            // receives the truncated result in CalcC001_2.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                // ValueC001 accumulates the product of (100 - rate), and VDt tracks the matching
                // power of 100 beyond the first factor, so everything stays integer until the
                // final division.
                ulong ValueC001 = 0;
                ulong VDt = 0;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (battleDivision[i].CheckUnit(j) && battleDivision[i].unit[j].work.CalcC001[0] > 0)
                    {
                        // 率/d→率/d
                        ValueC001 = VDt == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcC001[0]) : (ulong)((ulong)ValueC001 * (ulong)(100 - battleDivision[i].unit[j].work.CalcC001[0]));
                        // VDt is updated after ValueC001, so the first qualifying unit sets the
                        // product directly. For example, rates 20 and 50 give 80, then 80 × 50 =
                        // 4000 with VDt 100, so the result is (10000 - 4000) / 100 = 60.
                        VDt = VDt == 0 ? (ulong)1 : (ulong)VDt * 100;
                    }
                }
                // 小数点以下切り捨て
                DOUBLE ValueC = VDt == 0 ? (DOUBLE)0f : (DOUBLE)(float)((ulong)(VDt * 100) - ValueC001) / (float)VDt;
                // With no qualifying unit VDt stays 0 and the result is 0, while a single rate r
                // yields r itself. The int cast truncates any fraction.
                for (int k = 0; k < battleDivision[i].divs.Count; k++)
                {
                    if (!battleDivision[i].CheckUnit(k))
                    {
                        continue;
                    }
                    battleDivision[i].unit[k].work.CalcC001_2[0] = (int)ValueC;
                }
                // Logging pass only, over every unit that is not null.
                for (int k = 0; k < battleDivision[i].unit.Count; k++)
                {
                    if (battleDivision[i].unit[k].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[k].unique + "の増幅スキル】　増幅：" + battleDivision[i].unit[k].work.CalcC001[0] + " 最終：" + battleDivision[i].unit[k].work.CalcC001_2[0]);
                }
            }
        }
        // 編成E-001、E-002の数値変換
        public void CalcE001002()
        {
            // E002 rates in each enabled division combine the same way as in CalcC001, as 100
            // minus the product of their complements, into ValueE.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                ulong Value001 = 0;
                ulong VDt = 0;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (battleDivision[i].CheckUnit(j) && battleDivision[i].unit[j].work.CalcE002[0] > 0)
                    {
                        // 率/d→率/d
                        Value001 = VDt == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE002[0]) : (ulong)((ulong)Value001 * (ulong)(100 - battleDivision[i].unit[j].work.CalcE002[0]));
                        VDt = VDt == 0 ? (ulong)1 : (ulong)VDt * 100;
                    }
                }
                // 小数点以下切り捨て
                DOUBLE ValueE = VDt == 0 ? 0f : (DOUBLE)(float)((ulong)(VDt * 100) - Value001) / (float)VDt;
                // 編成E001の数値変換
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    // A unit with its own E001 rate folds it in as one more independent chance.
                    // With ValueE 60 and E001 30 the result is (10000 - 40 × 70) / 100 = 72.
                    // Without a division value the unit keeps its own E001, and without its own
                    // rate it takes ValueE.
                    if (battleDivision[i].unit[j].work.CalcE001[0] > 0)
                    {
                        if (ValueE > 0)
                        {
                            // ValueE is truncated to int before it is combined here, so fractional
                            // division values are dropped first.
                            battleDivision[i].unit[j].work.CalcE001_2[0] = (int)((10000 - (100 - (int)ValueE) * (100 - ((int)battleDivision[i].unit[j].work.CalcE001[0]))) / 100);
                        }
                        else
                        {
                            battleDivision[i].unit[j].work.CalcE001_2[0] = (int)battleDivision[i].unit[j].work.CalcE001[0];
                        }
                    }
                    else
                    {
                        battleDivision[i].unit[j].work.CalcE001_2[0] = (int)ValueE;
                    }
                }
                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対術スキル】　障壁：" + battleDivision[i].unit[j].work.CalcE001[0] + " 結界：" + battleDivision[i].unit[j].work.CalcE002[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE001_2[0]);
                }
            }
            // Set once every enabled division has been processed.
            flgCalcE001002 = true;
        }
        // 編成E-003の数値変換
        public void CalcE003M()
        {
            // Combines each enabled division's E003 rates as independent chances, as CalcC001
            // does, and gives every unit of the division the same truncated total in CalcE003_2.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                ulong Value001 = 0;
                ulong VDt = 0;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (battleDivision[i].CheckUnit(j) && battleDivision[i].unit[j].work.CalcE003[0] > 0)
                    {
                        // 率/d→率/d
                        Value001 = VDt == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE003[0]) : (ulong)((ulong)Value001 * (ulong)(100 - battleDivision[i].unit[j].work.CalcE003[0]));
                        VDt = VDt == 0 ? (ulong)1 : (ulong)VDt * 100;
                    }
                }
                // 小数点以下切り捨て
                DOUBLE ValueE = VDt == 0 ? 0f : (DOUBLE)(float)((ulong)(VDt * 100) - Value001) / (float)VDt;
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    battleDivision[i].unit[j].work.CalcE003_2[0] = (int)ValueE;
                }

                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対術スキル】　反射：" + battleDivision[i].unit[j].work.CalcE003[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE003_2[0]);
                }
            }
        }
        // 編成E-003の数値変換
        public void CalcE003()
        {
            // Per-unit variant of CalcE003M: each unit's CalcE003_2 is its own E003 rate, with no
            // combining across the division.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    battleDivision[i].unit[j].work.CalcE003_2[0] = battleDivision[i].unit[j].work.CalcE003[0];
                }
                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対術スキル】　反射：" + battleDivision[i].unit[j].work.CalcE003[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE003_2[0]);
                }
            }
        }
        // 編成E-004の数値変換
        public void CalcE004M()
        {
            // Combined form for E004, computed the same way as CalcE003M and stored per unit in
            // CalcE004_2.
            for (int i = 0; i < battleDivision.Count; i++)
            {

                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                // The division-level E004 value is set to 0 first and is not written again in this
                // method.
                battleDivision[i].work.CalcE004[0] = 0;
                ulong Value004 = 0;
                ulong VDt = 0;
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (battleDivision[i].CheckUnit(j) && battleDivision[i].unit[j].work.CalcE004[0] > 0)
                    {
                        // 率/d→率/d
                        Value004 = VDt == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE004[0]) : (ulong)((ulong)Value004 * (ulong)(100 - battleDivision[i].unit[j].work.CalcE004[0]));
                        VDt = VDt == 0 ? (ulong)1 : (ulong)VDt * 100;
                    }
                }
                // 小数点以下切り捨て
                DOUBLE ValueE = VDt == 0 ? 0f : (DOUBLE)(float)((ulong)(VDt * 100) - Value004) / (float)VDt;
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    battleDivision[i].unit[j].work.CalcE004_2[0] = (int)ValueE;
                }
                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対術スキル】　吸収：" + battleDivision[i].unit[j].work.CalcE004[0] + " 吸収：" + battleDivision[i].unit[j].work.CalcE004_2[0]);
                }
            }
        }
        // 編成E-004の数値変換
        public void CalcE004()
        {
            // Per-unit copy of E004 into CalcE004_2, with no combining and no reset of the
            // division's own E004 value.
            for (int i = 0; i < battleDivision.Count; i++)
            {

                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    battleDivision[i].unit[j].work.CalcE004_2[0] = battleDivision[i].unit[j].work.CalcE004[0];
                }
                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対術スキル】　吸収：" + battleDivision[i].unit[j].work.CalcE004[0] + " 吸収：" + battleDivision[i].unit[j].work.CalcE004_2[0]);
                }
            }
        }
        // 編成E-007の数値変換
        public void CalcE007M()
        {
            // Combined form for E007: two units with rate 30 give 100 - 70 × 70 / 100 = 51, which
            // every unit of the division receives.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                ulong Value001 = 0;
                ulong VDt = 0;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (battleDivision[i].CheckUnit(j) && battleDivision[i].unit[j].work.CalcE007[0] > 0)
                    {
                        // 率/d→率/d
                        Value001 = VDt == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE007[0]) : (ulong)((ulong)Value001 * (ulong)(100 - battleDivision[i].unit[j].work.CalcE007[0]));
                        VDt = VDt == 0 ? (ulong)1 : (ulong)VDt * 100;
                    }
                }
                // 小数点以下切り捨て
                DOUBLE ValueE = VDt == 0 ? 0f : (DOUBLE)(float)((ulong)(VDt * 100) - Value001) / (float)VDt;
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    battleDivision[i].unit[j].work.CalcE007_2[0] = (int)ValueE;
                }

                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対砲スキル】　反射：" + battleDivision[i].unit[j].work.CalcE007[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE007_2[0]);
                }
            }
        }
        // 編成E-007の数値変換
        public void CalcE007()
        {
            // Per-unit copy of each unit's E007 rate into CalcE007_2, with no combining across the
            // division.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE == false)
                {
                    continue;
                }
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckUnit(j))
                    {
                        continue;
                    }
                    battleDivision[i].unit[j].work.CalcE007_2[0] = battleDivision[i].unit[j].work.CalcE007[0];
                }
                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (battleDivision[i].unit[j].IsNull())
                    {
                        continue;
                    }
                    Debug.Log("【" + battleDivision[i].unit[j].unique + "の対砲スキル】　反射：" + battleDivision[i].unit[j].work.CalcE007[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE007_2[0]);
                }
            }
        }
    }
}
