/*
 * Defines the basic damage tactic. When execActive is set, execCalac works out the caster's side
 * and asks divFrom.SetSelectTarget for target entries aimed at the opposing side. It resolves each
 * entry into a division and its units, then adds GetTacticsDamage to every living unit's
 * work.BattleDamages. Each hit division's location is appended to btlCalc.targetDivision, and the
 * returned list carries one UI effect tag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSet;

using TMPro;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;

using NCalc;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup()]
    public class Skill_TCS000 : SkillBase
    {
        public Skill_TCS000(){}
        /// <summary>
        /// Sets fixed values: power 0 and count at MAXCOUNT. Dominion and index start at -1, and
        /// index is later passed to GetUnitLocation.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS000";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象にダメージを与える。【単体】でターゲットに、【一列】でターゲットを含む一列、【全体】で師団全員。";

            count = MAXCOUNT;

            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Returns an empty list when execActive is false; otherwise it returns exactly one string.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();

            if (execActive)
            {
                Debug.Log("<b>" + name + " ID=" + id + " pow=" + power + " target=" + target + "</b>");
                // GetBattleCalcObj must run first because every later step reads btlCalc.
                // Set2Target also runs before the Player2EnemyTarget and Enemy2PlayerTarget pairs
                // are read below.
                GetBattleCalcObj();
                btlCalc.Set2Target((DataSetDef.ENUM_BATTLE_SIDE)(divFrom.DOMINIONS == 0 ? 0 : 1), btlCalc.GetDivisionLocation(divFrom));

                // For dominion 0 the own list is BTL_Player, the foe list is BTL_Enemy, and both
                // aim values come from Player2EnemyTarget; any other dominion swaps all three.
                List<DataSet.BattleSelectTarget> ltg = divFrom.SetSelectTarget((divFrom.dominion == 0 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy), (divFrom.dominion == 0 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player),  target, btlCalc.GetDivisionLocation(divFrom), divFrom.GetUnitLocation(index),(divFrom.dominion == 0 ? btlCalc.Player2EnemyTarget[0] : btlCalc.Enemy2PlayerTarget[0]), (divFrom.dominion == 0 ? btlCalc.Player2EnemyTarget[1] : btlCalc.Enemy2PlayerTarget[1]), timing);

                // Same side mapping as above, used to turn each selected entry into a division and
                // its unit list.
                List<DataSet.DivisionData> BTLf, BTLd;
                if (divFrom.dominion == 0)
                {
                    BTLf = btlCalc.BTL_Player;
                    BTLd = btlCalc.BTL_Enemy;
                }
                else
                {
                    BTLf = btlCalc.BTL_Enemy;
                    BTLd = btlCalc.BTL_Player;
                }

                Debug.Log("戦術攻撃-目標師団数：" + ltg.Count);

                DataSet.DivisionData dfTarget;

                for (int i = 0;i < ltg.Count;i++)
                {
                    List<DataSet.UnitData> udf = ltg[i].GetTargetUnitData(BTLf, BTLd, out dfTarget);
                    // Entries that yield no units, or a division at NONINDEX, are skipped, so they
                    // add nothing to targetDivision.
                    if (udf.Count == 0 || dfTarget.index == DataSetDef.NONINDEX || dfTarget == null){continue;}

                    btlCalc.targetDivision.Add(btlCalc.GetDivisionLocation(dfTarget, false));
                    btlCalc.CalcO003004(dfTarget);  //対象師団ステータス再計算

                    Debug.Log("udf.Count=" +udf.Count);

                    for (int k = 0; k < udf.Count; k++)
                    {
                        // Units with DEATH set take no damage and are not logged.
                        if (udf[k].DEATH)
                        {
                            ;//対象ユニットが戦闘不能なら何もしない
                        }
                        else
                        {
                            //ダメージを入れる

                            udf[k].work.BattleDamages += btlCalc.GetTacticsDamage(unitFrom, dfTarget, udf[k], attribute, power);

                            Debug.Log("攻撃-師団内位置：" + udf[k].location + " 名称：" + udf[k].unique + " ダメージ：" + udf[k].work.BattleDamages);
                        }
                    }
                }

                //UIのエフェクト指定
                string obj = string.Empty;
                // The tag is 陣営 only when that text appears after the first character of target;
                // otherwise an empty string is still added.
                if (target.IndexOf("陣営") > 0)
                {
                    obj = "陣営";
                }
                ret.Add(obj);
            }
            return ret;
        }
    }
}
