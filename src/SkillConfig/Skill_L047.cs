/*
 * Passive skill L047 fills fixed metadata (power 0, count SkillBase.MAXCOUNT, timing オール) and,
 * only while execActive is true, calls btlCalc.SkillExecL4 with power and value.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_L047 : SkillBase
    {
        public Skill_L047()
        {
        }

        public override void setInfo()
        {
            id = "L047";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "守勢転化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "師団全員に自己の防御値をスキル値％分、防御に上乗せする。（所持者が生存している場合のみ）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // Called before btlCalc is touched; keep it ahead of the SkillExecL4 call.
                GetBattleCalcObj(null);
                // Only this L4UP_STATUS member sets L046 to L049 apart, apart from metadata.
                btlCalc.SkillExecL4(divFrom, unitFrom, SkillBase.L4UP_STATUS.守勢転化, power, value);
            }

            // Null is returned on both paths.
            return null;
        }
    }
}
