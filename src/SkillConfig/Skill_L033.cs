/*
 * Passive skill L033 fills fixed metadata in setInfo (power 0, count SkillBase.MAXCOUNT, timing
 * オール) and, only while execActive is true, calls btlCalc.SkillExecL2 with power and value.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_L033 : SkillBase
    {
        public Skill_L033()
        {
        }

        public override void setInfo()
        {
            id = "L033";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "速度布陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "スキル値分、速度値にボーナス（スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // Called before btlCalc is touched; keep it ahead of the SkillExecL2 call.
                GetBattleCalcObj(null);
                // The L2ADD_FORMATION member selects the formation; L031 to L034 differ only in
                // this argument and their metadata.
                btlCalc.SkillExecL2(divFrom, unitFrom, SkillBase.L2ADD_FORMATION.速度布陣, power, value);
            }

            // Null is returned on both paths.
            return null;
        }
    }
}
