/*
 * Defines the revive tactic, whose target selection matches the heal tactic. Every returned unit,
 * dead or alive, has GetTacticsRecovery subtracted from work.BattleDamages. A unit whose damage
 * does not end at exactly 0 then has work.Death copied from DEATH. A dead unit also gets
 * work.Recoverys set to the negated damage and work.Resuscitation set to 1. One UI effect tag is
 * returned.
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
    public class Skill_TCS011 : SkillBase
    {
        public Skill_TCS011(){}
        /// <summary>
        /// Sets fixed values: power 0 and count at MAXCOUNT. Dominion and index start at -1, and
        /// index is later passed to GetUnitLocation.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS011";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "蘇生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "自軍死亡した対象を蘇生し、回復する。生存している場合は回復のみ行う";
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
                GetBattleCalcObj();
                // DOMINIONS 1 maps to side 0 and anything else to side 1, with true passed as in
                // the heal tactic.
                btlCalc.Set2Target((DataSetDef.ENUM_BATTLE_SIDE)(divFrom.DOMINIONS == 1 ? 0 : 1), btlCalc.GetDivisionLocation(divFrom), true);

                // posUnit feeds only the log messages that follow.
                int posUnit = btlCalc.BTL_Position(unitFrom);

                if (divFrom.dominion == 0)
                {
                    Debug.Log("自軍蘇生[" + posUnit + "]-セットターゲット(※敵軍目標参照)【" + btlCalc.Enemy2PlayerTarget[0] + "組" + btlCalc.Enemy2PlayerTarget[1] + "番】");
                }
                else
                {
                    Debug.Log("敵軍蘇生[" + posUnit + "]-セットターゲット(※自軍目標参照)【" + btlCalc.Player2EnemyTarget[0] + "組" + btlCalc.Player2EnemyTarget[1] + "番】");                    
                }



                // Dominion 0 reads the Enemy2PlayerTarget pair, and other dominions read
                // Player2EnemyTarget. The own and foe lists follow dominion directly.
                List<DataSet.BattleSelectTarget> ltg = divFrom.SetSelectTarget((divFrom.dominion == 0 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy), (divFrom.dominion == 0 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player),  target, btlCalc.GetDivisionLocation(divFrom), divFrom.GetUnitLocation(index),(divFrom.dominion == 0 ? btlCalc.Enemy2PlayerTarget[0] : btlCalc.Player2EnemyTarget[0]), (divFrom.dominion == 0 ? btlCalc.Enemy2PlayerTarget[1] : btlCalc.Player2EnemyTarget[1]), timing);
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


                DataSet.DivisionData dfTarget;

                for (int i = 0;i < ltg.Count;i++)
                {
                    List<DataSet.UnitData> udf = ltg[i].GetTargetUnitData(BTLf, BTLd, out dfTarget);
                    // Entries with no units, or a division at NONINDEX, are skipped and not added
                    // to targetDivision.
                    if (udf.Count == 0 || dfTarget.index == DataSetDef.NONINDEX || dfTarget == null){continue;}

                    btlCalc.targetDivision.Add(btlCalc.GetDivisionLocation(dfTarget, false));
                    btlCalc.CalcO003004(dfTarget);  //対象師団ステータス再計算

                    Debug.Log("udf.Count=" +udf.Count);

                    // There is no DEATH check before healing, so dead units are healed as well as
                    // living ones.
                    for (int k = 0; k < udf.Count; k++)
                    {
                        //回復する
                        int recovery = btlCalc.GetTacticsRecovery(unitFrom, dfTarget, udf[k], attribute, power);
                        udf[k].work.BattleDamages -= recovery;


                        // When damage lands on exactly 0, the unit skips the Death copy, the
                        // revive marks and the log; for example, 50 damage healed by 50 stops
                        // here.
                        if(udf[k].work.BattleDamages == 0)
                        {
                            continue;
                        }


                        // Worked case: 30 damage healed by 50 gives -20, so the unit reaches this
                        // line.
                        udf[k].work.Death = udf[k].DEATH;


                        // If DEATH was set, Recoverys becomes 20 from the -20 above and
                        // Resuscitation becomes 1. A living unit keeps -20 with no marks.
                        if (udf[k].work.Death)
                        {
                            udf[k].work.Recoverys = - udf[k].work.BattleDamages;
                            udf[k].work.Resuscitation = 1;
                        }

                            Debug.Log("蘇生-師団内位置：" + udf[k].location + " 名称：" + udf[k].unique + " ダメージ：" + udf[k].work.BattleDamages);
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
