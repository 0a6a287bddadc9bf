/*
 * Declares an InitPassive skill timed 初期 whose execCalac adds straight into two slots of
 * unitFrom.work.CalcD003 instead of going through SetList2Val.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// バリアー
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_D003 : SkillBase {

        public Skill_D003() { }

        public override void setInfo() {
            id = "D003";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "バリアー";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "戦闘開始時に、(使用者レベル+50)×スキル性能値のバリアを展開する";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }

        public override List<string> execCalac() {
            if (!execActive) return null;

            // Both slots grow on every run: with LEVEL 30 and power 4, slot 0 gains 4 and slot 1
            // gains (30 + 50) × 4 = 320.
            unitFrom.work.CalcD003[0] += power;
            unitFrom.work.CalcD003[1] += (unitFrom.LEVEL + 50)  * power;


            return null;

        }

    }

}
