/*
 * Passive skill L008: setInfo fills fixed metadata (power 0, count SkillBase.MAXCOUNT, timing
 * オール), and execCalac, only while execActive is true, hands DataSetDef.STR_TRIBE[7] with power and
 * value to btlCalc.SkillExecL1.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_L008 : SkillBase
    {
        public Skill_L008()
        {
        }

        public override void setInfo()
        {
            id = "L008";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "海洋活性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「海」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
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
                btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[7], power, value);
            }

            // Null is returned on both paths, active or not.
            return null;
        }
    }
}
