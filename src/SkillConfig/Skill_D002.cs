/*
 * Declares an InitPassive skill timed 初期 whose execCalac merges power and value into
 * unitFrom.work.CalcD002 through DataSetDef.SetList2Val in 加算 mode, then logs slot 0. It needs no
 * btlCalc and always returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 城壁構築
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_D002 : SkillBase {

        public Skill_D002() { }

        public override void setInfo() {
            id = "D002";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "城壁構築";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "戦闘開始時に自軍の城壁防御値を増やす";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }

        public override List<string> execCalac() {
            if (!execActive) return null;

            DataSetDef.SetList2Val(
                unitFrom.work.CalcD002,
                2,
                0,
                DataSetDef.ENUM_SETPOWVAL.加算,
                new int[]{ power, value }
            );

            // The log shows CalcD002[0] after the merge, labelled with the skill name.
            Debug.Log(name + ":" + unitFrom.work.CalcD002[0]);

            return null;

        }

    }

}
