/*
 * Declares a continuous passive skill: setInfo loads fixed values into the SkillBase fields and
 * execCalac forwards them to btlCalc.SkillExecEndDawnSuper. setInfo must run first, because id,
 * name, timing, index and power are passed through unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 超毒気陣
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_B019 : SkillBase {
        public Skill_B019() { }

        public override void setInfo() {
            id         = "B019";
            type       = SkillType.Passive2;
            mode       = SkillMode.Skill;
            name       = "超毒気陣";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.継続;
            comment    = "敵師団に毒属性の継続ダメージ。種族「毒・死」は効果がない。障壁、結界、吸収、反射で効果が軽減されない";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }


        public override List<string> execCalac() {
            // With execActive false the method returns null before any battle call is made.
            if (!execActive) return null;

            GetBattleCalcObj();

            // The flag is true here, and the tribe array holds two names, 毒 and 死, each built from
            // ENUM_TRIBE with ToString.
            btlCalc.SkillExecEndDawnSuper(
                divFrom, index, timing,
                unitFrom, id, name,
                power, true, new string[] { DataSetDef.ENUM_TRIBE.毒.ToString(), DataSetDef.ENUM_TRIBE.死.ToString() }
            );

            return null;
        }

    }


}
