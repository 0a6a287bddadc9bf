/*
 * Passive skill L046 fills fixed metadata (power 0, count SkillBase.MAXCOUNT, timing オール) and,
 * only while execActive is true, calls btlCalc.SkillExecL4 with power and value.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_L046 : SkillBase
    {
        public Skill_L046()
        {
        }

        public override void setInfo()
        {
            id = "L046";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "攻勢転化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "師団全員に自己の攻撃値をスキル値％分、攻撃に上乗せする。（所持者が生存している場合のみ）";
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
                btlCalc.SkillExecL4(divFrom, unitFrom, SkillBase.L4UP_STATUS.攻勢転化, power, value);
            }

            // Null is returned on both paths.
            return null;
        }
    }
}
