/*
 * Runs one division's tactics skill for a given timing and turns the outcome into an ordered list
 * of string tags for the presentation side; an empty list means nothing fired.
 * SkillBattleTacticsExec checks whether the division may trigger and pay for its tactic, then
 * applies the effect through the three-argument overload. It then settles damage, deaths, revivals
 * and force changes across every division and emits its tags in a fixed order. It records the
 * acting and target division in tacDivision, which NextTagTactics later advances to the next pair.
 * The other methods compute tactic damage, recovery, wall destruction and week-time values, and
 * write buffs, debuffs and special-attack grants into division work data and the shared
 * tacticsEffectPanel.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SkillConfig;
using DataSet;
using static DataSetDef;

using Debug = UnityEngine.Debug;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        public List<string> SkillBattleTacticsExec(int divi, ENUM_TACTICALDATA_TIMING tm)
        {
            // These are cleared before the trigger check, so a failed check leaves tacDivision at
            // -1/-1 and tacTarget false for later readers such as NextTagTactics.
            tacDivision = DataSetDef.SetInitialize<int>(2, -1);
            tacTarget = false;
            List<string> outdef = new List<string>();
            int def = -1;
            int mark = 0;
            List<int> tar;

            // Division indices 0 to 2 read the player-to-enemy target list; 3 and up read the
            // enemy list shifted by three, so divi 4 uses Enemy2PlayerTargetList[1].
            if (divi < 3)
            {
                tar = ConvertLocalLocation(Player2EnemyTargetList[divi], false);
            }
            else
            {
                tar = ConvertLocalLocation(Enemy2PlayerTargetList[divi - 3], false);
            }

            Debug.Log("***********************************************************");
            Debug.Log("＋戦術発動チェック[" + tm + "]");
            Debug.Log("　.コスト　：" + tacticsCost[divi]);
            Debug.Log("　.戦術妨害：" + battleDivision[divi].work.CalcO001[0]);
            Debug.Log("　.戦術補助：" + battleDivision[divi].work.CalcO002[0]);
            Debug.Log("　.フォース：" + battleDivision[divi].force);
            Debug.Log("　.番号　　：" + battleDivision[divi].tactics.index);
            Debug.Log("　.使用者　：" + battleDivision[divi].tactics.user);

            // The tactic fires only when every condition holds: it is enabled, an index is set,
            // its timing matches tm, the ailment check passes, and the adjusted cost fits the
            // division's force. For example, cost 30 with obstruction CalcO001 10 and support
            // CalcO002 5 needs force of at least 35.
            if (battleDivision[divi].work.enableTacticsSkill == 0
                && battleDivision[divi].tactics.index > DataSetDef.NONINDEX
                && battleDivision[divi].tactics.timing == (int)tm
                && CheckAilmentTactics(battleDivision[divi], battleDivision[divi].tactics.user)
                && tacticsCost[divi] + battleDivision[divi].work.CalcO001[0] - battleDivision[divi].work.CalcO002[0] <= battleDivision[divi].force)
            {
                Debug.Log("＋＋＋ 戦術スキル発動可能 ＋＋＋");
                targetDivision.Clear();
                // Two display strings, filled below from item.display[0] and item.display[1], so
                // item.display needs at least two entries.
                List<string> stmsg = DataSetDef.SetInitialize<string>(2, String.Empty);

                //変数をリセットして戦術効果時の各種計算の下準備を行う
                InitAllTimingSkillExecCalc();

                //計算対象となっている師団とコストを比較して戦術条件を満たしていれば効果を発動させる
                //戦術効果は現在演算している師団に対して行られるが対象の絞り込みが行われていないので、
                //戦術絞り込み条件を満たさない師団に対しては計算しないようにチェックする必要があると思われる。
                List<string> ret = SkillBattleTacticsExec(divi, tar[0], tm);
                // Both tar[0] and tar[1] are read here, so the converted target list must hold at
                // least two entries whenever the tactic fires.
                Debug.Log("SkillBattleTacticsExec()    divi = " + divi
                    + "    x[0] = " + tar[0]
                    + "    x[1] = " + tar[1]);
                Debug.Log("SkillBattleTacticsExec()    targetDivision.Count = " + targetDivision.Count);
                for (int i = 0; i < targetDivision.Count; i++)
                {
                    Debug.Log("SkillBattleTacticsExec()    targetDivision[" + i + "] = " + targetDivision[i]);
                }

                //戦術効果の発動からエフェクト情報を作成する
                TacticsDataSet item = tactics.Find(a => a.id == battleDivision[divi].tactics.id);

                // Each of the four scans below checks the whole effect list for one effect id; any
                // match sets its flag, and duplicates make no difference.
                bool alias = false;
                for (int i = 0; i < item.effect.Count; i++)
                {
                    if (item.effect[i].id == "TCS000")
                    {
                        alias = true;
                    }
                }

                bool inheri1 = false;
                for (int i = 0; i < item.effect.Count; i++)
                {
                    if (item.effect[i].id == "TCS051")
                    {
                        inheri1 = true;
                    }
                }

                bool inheri2 = false;
                for (int i = 0; i < item.effect.Count; i++)
                {
                    if (item.effect[i].id == "TCS052")
                    {
                        inheri2 = true;
                    }
                }

                bool teamtac = false;
                for (int i = 0; i < item.effect.Count; i++)
                {
                    if (item.effect[i].id == "TCS070")
                    {
                        teamtac = true;
                    }
                }

                battleDivision[divi].work.InitTacticsField();
                tacDivision[0] = divi;
                // The target falls back to tar[0] when the effect produced no target divisions or
                // when any of the four flags is set; otherwise the first entry of targetDivision
                // is used. Example: targetDivision = [4] with no flags gives def 4, while the same
                // list with the TCS070 effect present gives tar[0].
                def = targetDivision.Count == 0
                    || alias
                    || inheri1
                    || inheri2
                    || teamtac
                    ? tar[0] : targetDivision[0];
                // def, mark and tacDivision[1] all hold the same target index from here on;
                // tacDivision[0] keeps the acting division for NextTagTactics.
                tacDivision[1] = mark = def;

                Debug.Log("発動師団：" + divi + " 目標師団：" + mark);

                //戦術効果があったという結果をタグ文字列にする
                Debug.Log("戦術実行戻り値：" + string.Join("/", ret.ToArray()));
                // A "陣営" entry in the overload's return list sets tacTarget; the flag stays true
                // until the next call resets it at the top.
                if (ret.FindIndex(a => a == "陣営") != -1)
                {
                    tacTarget = true;
                }
                // The cut-in record names the acting division, the unit recorded as the tactic
                // user and that unit's id; type becomes 1 when item.type is true, else 0.
                CutinCode cutinCode = new CutinCode();
                cutinCode.divi = divi;
                cutinCode.unit = battleDivision[divi].tactics.user;
                cutinCode.id = battleDivision[divi].unit[cutinCode.unit].id;
                cutinCode.type = item.type ? 1 : 0;
                cutinCode.image = item.image;
                cutinCode.voice = item.voice;
                cutinCode.text = item.text;

                //画面演出読み込み
                for (int i = 0; i < 2; i++)
                {
                    stmsg[i] = item.display[i];
                }

                Debug.Log("戦術スキル名[" + cutinCode.unit + "：" + battleDivision[divi].unit[cutinCode.unit].unique + "]：" + item.name);
                for (int i = 0; i < item.effect.Count; i++)
                {
                    Debug.Log("　⇨効果ID：" + item.effect[i].id + " 名称：" + item.effect[i].type + " 範囲：" + item.effect[i].target + " 威力：" + item.effect[i].power);
                }
                Debug.Log("　⇨画面効果：" + stmsg[0] + " / " + stmsg[1]);
                // The tactic name is stored on the using unit's work data.
                battleDivision[divi].unit[cutinCode.unit].work.useTactics = item.name;

                //計算対象が行動した時に発動するスキル効果
                ResetPanelLists();

                // Timing-based skill effects are calculated after the panel lists are reset and
                // before any HP is subtracted below.
                AllBattleCalcTimingSkillExecCalc();

                //バリア吸収値を初期化
                barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);

                //基本攻撃の計算
                for (int i = 0; i < battleDivision.Count; i++)
                {
                    // Every unit slot of every division is visited, including the acting and
                    // target divisions.
                    for (int j = 0; j < battleDivision[i].unit.Count; j++)
                    {
                        if (battleDivision[i].CheckUnit(j))
                        {
                            Debug.Log("[" + i + "." + j + "]" + battleDivision[i].unit[j].unique + ".BattleDamages=" + battleDivision[i].unit[j].work.BattleDamages);
                        }
                        // Living units take their damage, and so do existing units with positive
                        // battle max HP and a pending Resuscitation value, so a unit about to be
                        // revived still has its damage applied.
                        if (battleDivision[i].CheckAlive(j) || (battleDivision[i].CheckUnit(j) && battleDivision[i].unit[j].MAXHPBATTLE > 0 && battleDivision[i].unit[j].work.Resuscitation > 0))
                        {
                            //巨大体躯＆巨神体躯について、ダメージが上限値になっている場合に補正を実施
                            battleDivision[i].unit[j].work.BattleDamages = HugeStature(battleDivision[i].unit[j].work.BattleDamages, battleDivision[i].unit[j]);
                            Debug.Log("[" + i + "." + j + "]【" + battleDivision[i].unit[j].unique + "】巨大体躯＆巨神体躯：" + battleDivision[i].unit[j].work.BattleDamages);

                            //キャラのHPをダメージ計算から減算
                            barrierAbsorption[GetDivisionLocation(battleDivision[i], false)] += battleDivision[i].SubHP(
                                    battleDivision[i].unit[j].location
                                    , battleDivision[i].unit[j].work.BattleDamages
                                    , i <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER ? BTL_Player : BTL_Enemy
                                );

                            // The Death flag is copied from DEATH only when no resuscitation is
                            // pending, so a unit awaiting revival keeps its previous Death value.
                            if (battleDivision[i].unit[j].work.Resuscitation == 0)
                            {
                                battleDivision[i].unit[j].work.Death = battleDivision[i].unit[j].DEATH;
                            }
                            if (battleDivision[i].unit[j].DEATH)
                            {
                                Debug.Log("【" + battleDivision[i].unit[j].unique + "】死亡フラグ：" + battleDivision[i].unit[j].DEATH);
                            }
                            Debug.Log("[" + i + "." + j + "]【" + battleDivision[i].unit[j].unique + "】HP減算値：" + battleDivision[i].unit[j].work.BattleDamages);

                            //倒した師団数、倒した部隊数をリザルトに加算する
                            if (battleDivision[i].unit[j].DEATH && i == 0)
                            {
                                // Only divisions 0 and 1 are counted: deaths in division 0 add to
                                // resultNow[3], deaths in division 1 add to resultNow[2].
                                force.resultNow[3]++;
                            }
                            if (battleDivision[i].unit[j].DEATH && i == 1)
                            {
                                force.resultNow[2]++;
                            }
                        }
                    }

                    //戦術結果を守備側の連鎖効果に適用する処理（まもる、あまえない　など）
                    List<int> dms = new List<int>();
                    // This block sits inside the outer division loop, so it runs once for each i
                    // while only using divi and def. dms holds the DOMINIONS of the acting and
                    // target divisions and picks their panel lists.
                    dms.Add(battleDivision[divi].DOMINIONS);
                    dms.Add(battleDivision[def].DOMINIONS);
                    // When a tactic targets its own division, divTacticsForce is added only once,
                    // so the same change is not counted twice.
                    if (divi == def)
                    {
                        battleDivision[divi].force += battleDivision[divi].work.divTacticsForce;
                    }
                    else
                    {
                        battleDivision[divi].force += battleDivision[divi].work.divTacticsForce;
                        battleDivision[def].force += battleDivision[def].work.divTacticsForce;
                    }
                    Debug.Log("FP増減処理　divi[" + divi + "]=" + battleDivision[divi].work.divTacticsForce + " / mark[" + def + "]=" + battleDivision[def].work.divTacticsForce);

                    // A gain on the acting side paired with a loss on the target side is shown as
                    // absorption: TCS052 on the acting side and TCS051 on the target side, each
                    // added only if not already present.
                    if (battleDivision[divi].work.divTacticsForce > 0 && battleDivision[def].work.divTacticsForce < 0)
                    {
                        if (panelLists[dms[0]].FindIndex(a => a == "TCS052") == -1)     //戦術吸収＋
                        {
                            panelLists[dms[0]].Add("TCS052");
                        }
                        if (panelLists[dms[1]].FindIndex(a => a == "TCS051") == -1)     //戦術吸収ー
                        {
                            panelLists[dms[1]].Add("TCS051");
                        }

                        Debug.Log("panel:フォース吸収");
                    }
                    else
                    {
                        // Otherwise the gain and the loss are shown separately: TCS050 for an
                        // acting-side gain and TCS051 for a target-side loss; either, both or
                        // neither may be added.
                        if (battleDivision[divi].work.divTacticsForce > 0)
                        {
                            if (panelLists[dms[0]].FindIndex(a => a == "TCS050") == -1)     //戦術増幅
                            {
                                panelLists[dms[0]].Add("TCS050");
                                Debug.Log("panel:フォース増加");
                            }
                        }
                        if (battleDivision[def].work.divTacticsForce < 0)
                        {
                            if (panelLists[dms[1]].FindIndex(a => a == "TCS051") == -1)     //戦術減衰
                            {
                                panelLists[dms[1]].Add("TCS051");
                                Debug.Log("panel:フォース減少");
                            }
                        }
                    }

                    // For D001, D002 and D003 the check looks for the literal code in the list,
                    // but what gets added is the division's matching work string.
                    if (panelLists[dms[0]].FindIndex(a => a == "D001") == -1)
                    {
                        panelLists[dms[0]].Add(battleDivision[divi].work.divTacticsD001);
                    }
                    if (panelLists[dms[1]].FindIndex(a => a == "D001") == -1)
                    {
                        panelLists[dms[1]].Add(battleDivision[def].work.divTacticsD001);
                    }

                    if (panelLists[dms[0]].FindIndex(a => a == "D002") == -1)
                    {
                        panelLists[dms[0]].Add(battleDivision[divi].work.divTacticsD002);
                    }
                    if (panelLists[dms[1]].FindIndex(a => a == "D002") == -1)
                    {
                        panelLists[dms[1]].Add(battleDivision[def].work.divTacticsD002);
                    }

                    if (panelLists[dms[0]].FindIndex(a => a == "D003") == -1)
                    {
                        panelLists[dms[0]].Add(battleDivision[divi].work.divTacticsD003);
                    }
                    if (panelLists[dms[1]].FindIndex(a => a == "D003") == -1)
                    {
                        panelLists[dms[1]].Add(battleDivision[def].work.divTacticsD003);
                    }

                    //一時的な戦術結果を初期化する
                    battleDivision[divi].work.InitTacticsFieldStatus();
                    // Both divisions' temporary tactic results are reinitialised after their force
                    // changes and panels have been read.
                    battleDivision[def].work.InitTacticsFieldStatus();

                    Debug.Log("発動側フォース値[" + battleDivision[divi].unique + ":" + divi + "]：" + battleDivision[divi].force);
                    Debug.Log("受動側フォース値[" + battleDivision[def].unique + ":" + def + "]：" + battleDivision[def].force);

                }//師団ループ

                // A second pass over every division handles deaths only after all HP subtraction
                // has finished, so death-triggered skills of the fallen units can still be read.
                for (int i = 0; i < battleDivision.Count; i++)
                {
                    if (battleDivision[i] != null)
                    {
                        battleDivision[i].ClearJ021J022();
                    }
                    //死亡した部隊の死亡時系スキル情報を取得して効果を部隊または師団にバラまく（死亡処理後なので死亡したキャラのスキル効果を取得できている）
                    for (int j = 0; j < battleDivision[i].unit.Count; j++)
                    {
                        // For each dead unit, its own death skill (J021) runs first, then a revive
                        // scan, then CalcJ022 and RecoveryExec decide recovery or revival from the
                        // CalcJ021 and CalcJ022_2 values.
                        if (battleDivision[i].CheckDeath(j))
                        {
                            Debug.Log(battleDivision[i].unit[j].unique + "死亡判定[" + battleDivision[i].unit[j].unique + "](HP:" + battleDivision[i].unit[j].hp.now + ")");
                            //味方・敵共に死亡時に発動する可能性があるスキルを読み出す
                            battleDivision[i].unit[j].skills.skills.BattleJ021ExecCalc(battleDivision[i], battleDivision[i], battleDivision[i].unit[j], battleDivision[i].unit.ToList());
                            //死亡した部隊の前列から復活できる可能性があるスキルをチェックして復活するキャラがいたら復活させる
                            for (int k = 0; k < battleDivision[i].unit.Count; k++)
                            {
                                // The revive scan goes through existing units in slot order and
                                // stops at the first one whose CalcJ022[0] comes out positive, so
                                // at most one unit provides a revival for each dead unit.
                                if (battleDivision[i].CheckUnit(k))
                                {
                                    battleDivision[i].unit[k].skills.skills.BattleJ022ExecCalc(battleDivision[i], battleDivision[i].unit[k]);
                                    if (battleDivision[i].unit[k].work.CalcJ022[0] > 0)
                                    {
                                        break;
                                    }
                                }
                            }

                            //死亡した部隊にスキルで回復した結果の情報が入っている場合はそのスキルを解釈して回復・復活を審議する
                            CalcJ022(battleDivision[i], battleDivision[i].unit[j]);
                            // The three lists line up by position: the J021 value pairs with
                            // "リカバリ", and the J022 value pairs with "リバイブ".
                            string pan = RecoveryExec(battleDivision[i],
                                                        battleDivision[i].unit[j],
                                                        new List<int>(){battleDivision[i].unit[j].work.CalcJ021[0],
                                                                        battleDivision[i].unit[j].work.CalcJ022_2[0]},
                                                        new List<string>() { "リカバリ", "リバイブ" },
                                                        new List<string>() { "J021", "J022" });

                            // Only a positive Recoverys value is added to current HP; zero or
                            // negative values leave HP unchanged.
                            if (battleDivision[i].unit[j].work.Recoverys > 0)
                            {
                                battleDivision[i].unit[j].hp.now += battleDivision[i].unit[j].work.Recoverys;
                            }

                        }
                    }
                }

                //★★スキルなどに紐づいたエフェクト
                exec.SetTacticsEffects(item.display, item.sound);

                StatusDivisionAll();

                // Tag order is fixed: modal, optional unitOut, the encoded cut-in, optional
                // theWorld, defence tags, field tags, the effect-panel tag, division plates,
                // optional lastAttack, and finally restore.
                outdef.Add("modal");

                // unitOut is emitted only on the first firing while ctrl.firstAttack is false, and
                // the flag is then set so later tactics skip it.
                if (!ctrl.firstAttack)
                {
                    outdef.Add("unitOut");
                    ctrl.firstAttack = true;
                }

                outdef.Add(cutinCode.Encode());

                // An "Ｒ終了" entry from the overload's return adds the theWorld tag.
                if (ret.FindIndex(a => a == "Ｒ終了") != -1)
                {
                    outdef.Add("theWorld");
                }

                Debug.Log("【防御タグ生成】divi=" + divi + " mark=" + mark);
                List<DivisionData> tt = new List<DivisionData>();
                // Defence tags cover only the target when both divisions share a DOMINIONS value,
                // and both divisions otherwise.
                if (battleDivision[divi].DOMINIONS == battleDivision[mark].DOMINIONS)
                {
                    tt.Add(battleDivision[mark]);
                }
                else
                {
                    tt.Add(battleDivision[divi]);
                    tt.Add(battleDivision[mark]);
                }

                outdef.AddRange(exec.TagDefensAll(tt, true));

                Debug.Log("バリアダメージ：" + string.Join("/", barrierAbsorption.ConvertAll<string>(a => a.ToString()).ToArray()));

                List<int> order = DataSetDef.SetInitialize<int>(2, 0); ;
                // The field tag order puts divi first when its DOMINIONS is 0 and mark first
                // otherwise; for example, divi 4 on side 1 with mark 1 gives order [1, 4].
                if (battleDivision[divi].DOMINIONS == 0)
                {
                    order[0] = divi;
                    order[1] = mark;
                }
                else
                {
                    order[0] = mark;
                    order[1] = divi;
                }
                outdef.AddRange(exec.SetFieldTag(order));

                FoolsLie();

                Debug.Log("戦術効果パネル数：" + tacticsEffectPanel.Count);
                outdef.Add(exec.CreateTacticsEffectTag(tacticsEffectPanel, true));

                // Non-permanent tactics have their data cleared once used.
                if (!battleDivision[divi].tactics.permanency)
                {
                    battleDivision[divi].ClearTacticsData();
                }

                outdef.AddRange(exec.CreateDivisionPlate());
                // lastAttack is added only once initiativeListNo has gone past the end of
                // initiativeList.
                if (initiativeListNo > initiativeList.Count)
                {
                    outdef.Add("lastAttack");
                }
                outdef.Add("restore");
            }

            return outdef;
        }

        /// <summary>
        /// Advances a two-entry division pair in place and returns the same list. Entry 0 runs
        /// 0→1→2→0 and entry 1 runs 3→4→5→3, because any value above its limit (2 or 5) drops by 3.
        /// Example: [2, 5] becomes [3, 6], then [0, 3]; an unset [-1, -1] becomes [0, 0]. The input
        /// must not have more than two entries, and count is only logged.
        /// </summary>
        private List<int> DivisionOutput(List<int> inDiv, int count)
        {
            Debug.Log("DivisionOutput-今の師団(＋" + count + ")：" + string.Join("/", inDiv.ConvertAll(a=>a.ToString()).ToArray()));
            int[] def = new int[2] { 2, 5 };
            for (int i = 0; i < inDiv.Count; i++)
            {
                inDiv[i]++;
                if (inDiv[i] > def[i])
                {
                    inDiv[i] -= 3;
                }
            }
            Debug.Log("DivisionOutput-次の師団：" + string.Join("/", inDiv.ConvertAll(a => a.ToString()).ToArray()));
            return inDiv;
        }

        /// <summary>
        /// Builds the tag list for the next division pair; it advances tacDivision itself, so each
        /// call moves the pair one step further.
        /// </summary>
        public List<string> NextTagTactics(int count)
        {
            Debug.Log("戦術効果-次の師団 count=" + count);
            List<string> outdef = new List<string>();
            List<int> mark = DivisionOutput(tacDivision, count);
            outdef.Add("modal");
            // Both divisions of the advanced pair are passed to the defence tags, even when the
            // two indices point at the same division.
            outdef.AddRange(exec.TagDefensAll(new List<DivisionData>() { battleDivision[mark[0]], battleDivision[mark[1]] }, true));

            outdef.AddRange(exec.CreateDivisionPlate());
            if (initiativeListNo > initiativeList.Count)
            {
                outdef.Add("lastAttack");
            }
            outdef.Add("restore");
            return outdef;
        }

        /// <summary>
        /// Each of these three wrappers runs the tactic check for one fixed timing and returns its
        /// tags unchanged.
        /// </summary>
        public List<string> SkillBattleTactics2(int div)    //チャージ発動：timing:2
        {
            Debug.Log("戦術効果発動判定：チャージ即.師団＝" + div);
            return SkillBattleTacticsExec(div, ENUM_TACTICALDATA_TIMING.チャージ後即発動);
        }
        public List<string> SkillBattleTactics3(int div)    //ラウンド処理発動：timing:3
        {
            Debug.Log("戦術効果発動判定：ラウンド始.師団＝" + div);
            return SkillBattleTacticsExec(div, ENUM_TACTICALDATA_TIMING.ラウンド開始時のみ);
        }

        public List<string> SkillBattleTactics4(int div)    //ラウンド処理発動：timing:4
        {
            Debug.Log("戦術効果発動判定：ラウンド終.師団＝" + div);
            return SkillBattleTacticsExec(div, ENUM_TACTICALDATA_TIMING.ラウンド終了時のみ);
        }

        /*------------------------------
         * 戦術スキルのダメージ計算式
         * （戦術効果発動用）
         *------------------------------*/
        public int GetTacticsDamage(UnitData attud, DivisionData defdd, UnitData defud, string atr, int skillpower)
        {
            // Damage = (skillpower + POW) × (1 + 0.01×(LEVEL + cor) − 0.02×√DEF) × (1 −
            // 0.02×√wall) × (1 − 0.01×CalcO003_2). Example: skillpower 100, POW 50, LEVEL 20, cor
            // 0, DEF 100, wall 25 and CalcO003_2 10 give 150 × 1.0 × 0.9 × 0.9 = 121.5, returned
            // as 121.
            DOUBLE damages = 0;

            // The attribute correction uses the position of atr in STR_EFFECT_ATTRIBUTE; a name
            // that is not found gives -1, and that value is cast to the enum.
            int cor = GetAttackCorrection((ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr), defud);

            damages = (skillpower + attud.POW)
                    * (1 + 0.01 * (attud.LEVEL + cor) - 0.02 * ((DOUBLE)defud.DEF).Sqrt)  //バリア防御
                    * (1 - 0.02 * ((DOUBLE)divisionField[defdd.DOMINIONS].wall).Sqrt)     //城壁による防御
                    * (1 - 0.01 * defud.work.CalcO003_2[0]);                    //戦術による防御

            // The zero floor applies to the final product only, not to each factor.
            damages = damages < 0 ? 0 : damages;

            // A successful block quarters the damage, records J012 on the defender's panel and
            // sets IsBlock; the example above, if blocked, would return 30.
            if (defud.BTL_CheckBlock(0, 0))
            {
                damages /= 4;
                defud.work.PanelDef.Add("J012");
                defud.work.IsBlock = true;
            }

            string jtxt = string.Join("/", defud.divine.ConvertAll<string>(a => a.ToString()).ToArray());

            Debug.Log(defud.unique + "への戦術スキル攻撃");
            Debug.Log("　補正値：" + cor + " 属性＝" + (ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr)
                    + " 防御側属性：" + jtxt);

            Debug.Log("　攻撃側POW：" + attud.POW + " スキル威力：" + skillpower);
            Debug.Log("　 ⇨補正計算：" + (1 + 0.01 * (attud.LEVEL + cor)));

            Debug.Log("　防御側DEF：" + defud.DEF + " √(DEF)：" + ((DOUBLE)defud.DEF).Sqrt);
            Debug.Log("　 ⇨防御計算：" + 0.02 * ((DOUBLE)defud.DEF).Sqrt);

            Debug.Log("　防御側城壁：" + divisionField[defdd.DOMINIONS].wall + " √(城壁)：" + ((DOUBLE)divisionField[defdd.DOMINIONS].wall).Sqrt);
            Debug.Log("　 ⇨城壁計算：" + (1 - 0.02 * ((DOUBLE)divisionField[defdd.DOMINIONS].wall).Sqrt));

            Debug.Log("　戦術障壁：" + defud.work.CalcO003[0] + "　戦術結界：" + defud.work.CalcO004[0] + "　戦術累計：" + defud.work.CalcO003_2[0]);
            Debug.Log("　ブロック：" + defud.work.CalcJ012[0] + " [" + (defud.work.IsBlock ? "成功]": "失敗]"));
            Debug.Log("　ダメージ：" + damages);

            return (int)damages;
        }

        /*------------------------------
         * 自然回復イベント用計算式
         * （戦術効果発動用）
         *------------------------------*/
        public int GetTacticsRecovery(UnitData attud, DivisionData defdd, UnitData defud, string atr, int skillpower)
        {
            // A target with the 呪の一撃 ailment flag set to 1 receives no recovery at all.
            List<int> ail = defud.skills.skills.GetAilment();
            if (ail[(int)ENUM_TAGAILMENTNAME.呪の一撃] == 1)
            {
                return 0;
            }

            DOUBLE resp = 0;
            // Recovery = (skillpower + WIS) × (1 + 0.01×(LEVEL + correction)), computed only when
            // battle max HP is positive and left at 0 otherwise. Example: 60 + 40 with LEVEL 10
            // and correction 5 gives 115.
            if (defud.MAXHPBATTLE > 0)
            {

                resp = (skillpower + attud.WIS);
                resp *= (1 + 0.01 * (attud.LEVEL + GetRecoveryCorrection((ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr), defud)));
            }

            return (int)resp;
        }

        /*------------------------------
         * 戦術スキルの効果値計算
         * （戦術効果発動用）
         *------------------------------*/
        public int GetTacticsRecovery(UnitData attud, DivisionData defdd, string atr, int skillpower)
        {
            // This division-level variant uses the same formula with the wall recovery correction,
            // and has neither the ailment check nor the max HP check.
            DOUBLE resp = (skillpower + attud.WIS);
            resp *= (1 + 0.01 * (attud.LEVEL + GetRecoveryCorrectionWall((ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr))));
            

            return (int)resp;
        }

        /*------------------------------
         * 戦術スキルの効果値計算
         * （戦術効果発動用）
         *------------------------------*/
        public int GetWallDestruct(UnitData attud, DivisionData defdd, string atr, int skillpower)
        {

            // Wall damage = (skillpower + POW) × (1 + 0.01×(LEVEL + correction)) × (1 −
            // 0.015×√min(900, wall)) × (1 − 0.01×CalcO003004), floored at 0.
            DOUBLE damages = (skillpower + attud.POW);

            damages *= (1 + 0.01 * (attud.LEVEL + GetDestroyCorrectionWall((ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr))));   //部隊補正

            // Capping the wall at 900 limits √wall to 30, so the wall factor never drops below
            // 0.55. Example: a wall of 400 gives 1 − 0.015×20 = 0.7.
            damages *= (1 - 0.015 * ((DOUBLE)Math.Min(900, divisionField[defdd.DOMINIONS].wall)).Sqrt);   //城壁補正

            damages *= (1 - 0.01 * CalcO003004(defdd));                                 //戦術補正

            // Example: 200 base with LEVEL 10 and correction 0 gives 220; × 0.7 for wall 400 and ×
            // 0.8 for CalcO003004 20 gives 123.2, returned as 123.
            damages = damages < 0 ? 0 : damages;


            return (int)damages;
        }

        /*------------------------------
         * ウィークタイムにより、
         * ステータス値をプラス補正
         *------------------------------*/
        public int GetStatusChange(UnitData attud, int skillpower)
        {
            int damages = 0;

            // Integer division truncates toward zero: skillpower 250 plus a week coefficient of 30
            // gives 280 / 100 = 2.
            damages = skillpower + gamedata.weekTime.GetWeekCoef(attud.divine);
            return damages / 100;
        }

        /*------------------------------*
         * 特殊攻撃付与部分
         *------------------------------*/
        public string TacticsSpecials(DivisionData divFrom, UnitData unitFrom, string id, string name, int power, string target, int index, SkillBase.SkillTiming timing)
        {
            Debug.Log("戦術スキル：特攻付与(" + id + ")");
            // Characters 4 and 5 of the id give the slot number: "TCS023" parses 23, so curidx is
            // 3 and slot CalcKSpecial[6] is written. Ids shorter than six characters or with
            // non-digits there make Substring or int.Parse throw.
            int curidx = int.Parse(id.Substring(4, 2)) - 20;
            // The grant goes to every division on the caster's own side, chosen by dominion 0 for
            // the player list and anything else for the enemy list.
            List<DivisionData> dies = divFrom.dominion == 0 ? BTL_Player : BTL_Enemy;
            for (int i = 0; i < dies.Count; i++)
            {
                dies[i].work.buff = true;
                // A slot is overwritten when it holds exactly 100 or a value below power, so the
                // stronger grant is kept, and a stored 100 is always replaced.
                if ((dies[i].work.CalcKSpecial[curidx * 2] == 100 || dies[i].work.CalcKSpecial[curidx * 2] < power))
                {
                    dies[i].work.CalcKSpecial[curidx * 2] = power;
                }
            }
            // The panel entry for this special is set to power for the caster's side, whether it
            // is new or already present.
            if (!tacticsEffectPanel[divFrom.DOMINIONS].ContainsKey(ConvertSpecialID2Name(id)))
            {
                tacticsEffectPanel[divFrom.DOMINIONS].Add(ConvertSpecialID2Name(id), power);
            }
            else
            {
                tacticsEffectPanel[divFrom.DOMINIONS][ConvertSpecialID2Name(id)] = power;
            }
            return null;
        }

        /*------------------------------*
         * ステータス増減付与処理部分
         *------------------------------*/
        public string TacticsStatus(DivisionData divFrom, string id, int power)
        {
            Debug.Log("戦術スキル：強化弱化");
            // The last three characters pick the effect: 090–093 raise one stat, 094–097 lower one
            // stat, 100 raises all four and 101 lowers all four.
            int numid = int.Parse(id.Substring(3, 3));
            // ft is true for buffs (below 94, or exactly 100); 101 is not below 94 and not 100, so
            // it counts as a debuff.
            bool ft = (numid < 94 || numid == 100) ? true : false;
            List<int> tarIndex = new List<int>();
            List<string> indSts = new List<string>() { "攻", "防", "速", "知" };
            // A single-stat id maps to stat index 0–3 in the order 攻, 防, 速, 知; for example 096 −
            // 94 gives 2, which is 速.
            if (numid < 100)
            {
                tarIndex = new List<int>() { (numid < 94 ? numid - 90 : numid - 94) };
            }
            else
            {
                tarIndex = new List<int>() { 0, 1, 2, 3 };
            }
            // Buffs go to the caster's own side and debuffs to the opposing side, chosen by the
            // caster's dominion.
            List<DivisionData> tdv = ft ? divFrom.dominion == 0 ? BTL_Player : BTL_Enemy : divFrom.dominion == 0 ? BTL_Enemy : BTL_Player;
            for (int i = 0; i < tdv.Count; i++)
            {
                // Divisions with no units, or that are not ENABLE, are skipped and get neither
                // values nor flags.
                if (tdv[i].CheckUnit() == 0 || !tdv[i].ENABLE)
                {
                    continue;
                }
                // addidx is the buff or debuff list itself, so writes through it change the
                // division's work data directly.
                List<int> addidx = ft ? tdv[i].work.divTacticsStatusAdd : tdv[i].work.divTacticsStatusSub;
                Debug.Log("強化値[" + i + "]：" + string.Join("/", tdv[i].work.divTacticsStatusAdd.ConvertAll<string>(a => a.ToString()).ToArray()));
                Debug.Log("弱化値[" + i + "]：" + string.Join("/", tdv[i].work.divTacticsStatusSub.ConvertAll<string>(a => a.ToString()).ToArray()));
                if (ft)
                {
                    tdv[i].work.buff = true;
                }
                else
                {
                    tdv[i].work.debuff = true;
                }
                for (int j = 0; j < tarIndex.Count; j++)
                {
                    // Only a single-stat 知 effect stores power × 4; all-stat ids store plain power
                    // for every stat, 知 included.
                    int addval = tarIndex.Count == 1 ? tarIndex[j] == 3 ? power * 4 : power : power;
                    Debug.Log("tarList[addidx[j:" + j + "]:" + tarIndex[j] + "]=" + addidx[tarIndex[j]] + " < addval=" + addval);
                    // A new value is applied only when it exceeds what that list already holds, so
                    // a weaker or equal effect changes nothing.
                    if (addidx[tarIndex[j]] < addval)
                    {
                        addidx[tarIndex[j]] = addval;

                        // The display value is the signed net, buff minus debuff, taken before the
                        // two lists are settled below.
                        int val_hyouzi = tdv[i].work.divTacticsStatusAdd[tarIndex[j]] - tdv[i].work.divTacticsStatusSub[tarIndex[j]];

                        //計算用の値
                        int add = tdv[i].work.divTacticsStatusAdd[tarIndex[j]] - tdv[i].work.divTacticsStatusSub[tarIndex[j]];
                        // Settling leaves at most one side nonzero. Example: buff 0 and debuff 10,
                        // then a buff of 30, gives buff 20 and debuff 0, with a display value of
                        // 20.
                        add = add < 0 ? 0 : add;

                        int sub = tdv[i].work.divTacticsStatusSub[tarIndex[j]] - tdv[i].work.divTacticsStatusAdd[tarIndex[j]];
                        sub = sub < 0 ? 0 : sub;
                        tdv[i].work.divTacticsStatusAdd[tarIndex[j]] = add;
                        tdv[i].work.divTacticsStatusSub[tarIndex[j]] = sub;

                        Debug.Log(" 表示値：" + val_hyouzi);

                        // All-stat ids key the panel by stat character and divide 知 by 4 for
                        // display; single-stat ids key it by ConvertSAW2Name instead.
                        if (id == "TCS100" || id == "TCS101")
                        {
                            Debug.Log("アイコン：" + id + " 値：" + val_hyouzi);
                            if (!tacticsEffectPanel[tdv[i].DOMINIONS].ContainsKey(indSts[tarIndex[j]]))
                            {
                                Debug.Log("全種新規");
                                tacticsEffectPanel[tdv[i].DOMINIONS].Add(indSts[tarIndex[j]], tarIndex[j] == 3 ? val_hyouzi / 4 : val_hyouzi);
                            }
                            else
                            {
                                Debug.Log("全種上書");
                                tacticsEffectPanel[tdv[i].DOMINIONS][indSts[tarIndex[j]]] = tarIndex[j] == 3 ? val_hyouzi / 4 : val_hyouzi;
                            }
                        }
                        else
                        {
                            // Single-stat 知 ids were stored ×4, so their display value is divided
                            // back by 4 here.
                            if (id == "TCS093" || id == "TCS097")
                            {
                                val_hyouzi /= 4;
                            }
                            Debug.Log("アイコン：" + id + " 値：" + val_hyouzi);
                            if (!tacticsEffectPanel[tdv[i].DOMINIONS].ContainsKey(ConvertSAW2Name(id)))
                            {
                                Debug.Log("個別新規");
                                tacticsEffectPanel[tdv[i].DOMINIONS].Add(ConvertSAW2Name(id), val_hyouzi);
                            }
                            else
                            {
                                Debug.Log("個別上書");
                                tacticsEffectPanel[tdv[i].DOMINIONS][ConvertSAW2Name(id)] = val_hyouzi;
                            }
                        }
                    }
                }
            }
            return null;
        }

        private string ConvertSAW2Name(string id)
        {
            // Maps each single-stat raise id and its matching lower id to the same stat character.
            switch (id)
            {
                case "TCS090":
                case "TCS094":
                    return "攻";
                case "TCS091":
                case "TCS095":
                    return "防";
                case "TCS092":
                case "TCS096":
                    return "速";
                case "TCS093":
                case "TCS097":
                    return "知";
            }
            // Any other id, including TCS100 and TCS101, gets string.Empty.
            return string.Empty;
        }
    }
}
