/*
 * Declares a continuous passive skill: setInfo loads fixed values into the SkillBase fields and
 * execCalac forwards them to btlCalc.SkillExecEndDawnTeam. setInfo must run first, because id,
 * name, timing, index and power are passed through unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 大神術陣
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_B013 : SkillBase {
        public Skill_B013() { }

        public override void setInfo() {
            id         = "B013";
            type       = SkillType.Passive2;
            mode       = SkillMode.Skill;
            name       = "大神術陣";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.継続;
            comment    = "敵師団に光属性の継続ダメージ。障壁、結界、吸収、反射で効果が軽減される";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }


        public override List<string> execCalac() {
            // With execActive false the method returns null before any battle call is made.
            if (!execActive) return null;

            GetBattleCalcObj();

            // An empty tribe array is passed, so no tribe name goes with this call.
            btlCalc.SkillExecEndDawnTeam(
                divFrom, index, timing,
                unitFrom, id, name,
                power, false, new string[] { }
            );

            return null;
        }

    }


}
