/*
 * Declares an InitPassive skill timed 初期 whose execCalac merges power and value into
 * unitFrom.work.CalcD004 through DataSetDef.SetList2Val in 加算 mode, then logs slot 0. No limit is
 * applied to the merged total in this method, and it always returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 戦意高揚
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_D004 : SkillBase {

        public Skill_D004() { }

        public override void setInfo() {
            id = "D004";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "戦意高揚";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "戦闘開始時に、スキル性能値分、フォース値を増加させる。フォースの最大値は600";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }

        public override List<string> execCalac() {
            if (!execActive) return null;

            // 所持したフォースで加算する
            DataSetDef.SetList2Val(
                unitFrom.work.CalcD004,
                2,
                0,
                DataSetDef.ENUM_SETPOWVAL.加算,
                new int[]{ power, value }
            );

            // The log shows CalcD004[0] after the merge, labelled with the skill name.
            Debug.Log(name + ":" + unitFrom.work.CalcD004[0]);

            return null;

        }

    }

}
