/*
 * Passive skill M051. While execActive is true and CHECK_H108 is not set on the owner, it writes a
 * pair into the owner's CalcM051 work entry: power times the death count of the owner's own
 * division, then value.
 */
namespace SkillConfig
{
    using System.Collections.Generic;

    [System.Serializable]
	[SkillClassSetup]
    public class Skill_M051 : SkillBase 
    {
        public Skill_M051() : base ()  {}

        public override void setInfo()
		{
            id 			= "M051";
            type 		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "報復の牙";
            power 		= 0;
            hierarchy   = Hierarchy;   
            timing  	= SkillTiming.オール;
			comment     = "自軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            // Example: with power 5 and divFrom.CheckDeath() returning 2, the pair is {10, value}.
            // With power left at 0 from setInfo, the first value is 0 whatever the count.
            if (execActive && !unitFrom.work.CHECK_H108)  
			{
				DataSetDef.SetList2Val(unitFrom.work.CalcM051, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{power * divFrom.CheckDeath(), value});
			}
			return null; 
		}
    }
}
