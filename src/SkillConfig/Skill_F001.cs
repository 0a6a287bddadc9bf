/*
 * Declares a continuous passive skill whose execCalac fetches the battle calculator and asks it to
 * heal the holding unit by power, logging the step first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 自己治癒
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_F001 : SkillBase {
        public Skill_F001() { }

        public override void setInfo() {
            id         = "F001";
            type       = SkillType.Passive2;
            mode       = SkillMode.Skill;
            name       = "自己治癒";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.継続;
            comment    = "自分を回復。ただし、呪いの状態異常を受けた者には効かない";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }


        public override List<string> execCalac() {
            // With execActive false nothing is logged or healed.
            if (!execActive) return null;

            GetBattleCalcObj();

            // The log names the same unit twice, because holder and target are both unitFrom.
            Debug.Log(id + " " + name + "[" + power + "] 所持：" + unitFrom.unique + " 目標：" + unitFrom.unique);
            // unitFrom is passed as both source and target, so this skill only ever aims at its
            // own holder.
            btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);


            return null;
        }


    }
}
