/*
 * Passive skill L030 sets the same fixed metadata as the tribe skills and, only while execActive
 * is true, calls btlCalc.SkillExecL1 with power and value.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_L030 : SkillBase
    {
        public Skill_L030()
        {
        }

        public override void setInfo()
        {
            id = "L030";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "師団活性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "味方の４種ステータスを性能値の数値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // Called before btlCalc is touched; keep it ahead of the SkillExecL1 call.
                GetBattleCalcObj(null);
                // DataSetDef.NULL sits where L001 to L020 pass an STR_TRIBE entry, so this call
                // names no single tribe.
                btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.NULL, power, value);
            }

            // Null is returned on both paths, active or not.
            return null;
        }
    }
}
