/*
 * Passive skill L032 fills fixed metadata in setInfo (power 0, count SkillBase.MAXCOUNT, timing
 * オール) and, only while execActive is true, calls btlCalc.SkillExecL2 with power and value.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_L032 : SkillBase
    {
        public Skill_L032()
        {
        }

        public override void setInfo()
        {
            id = "L032";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "防御布陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            // Besides the defense bonus, this description also covers shielding targeted allies;
            // execCalac still makes just the one SkillExecL2 call.
            comment = "スキル値分、防御値にボーナス（スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ）追加で条件により敵師団からの攻撃目標ユニットを庇う効果がある。追加効果は４体以下でも効果継続。範囲攻撃による巻き込みや開幕継続ダメージには効果が無い。";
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
                btlCalc.SkillExecL2(divFrom, unitFrom, SkillBase.L2ADD_FORMATION.防御布陣, power, value);
            }

            // Null is returned on both paths.
            return null;
        }
    }
}
