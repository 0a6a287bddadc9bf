/*
 * Passive skill M052. It sums the death counts of every non-null division on the side opposite its
 * owner and caps the total. It then writes power times that total, then value, into the owner's
 * CalcM052 work entry.
 */
namespace SkillConfig
{
    using System.Collections.Generic;

    [System.Serializable]
	[SkillClassSetup]
    public class Skill_M052 : SkillBase 
    {
        public Skill_M052() : base ()  {}

        public override void setInfo()
		{
            id 			= "M052";
            type 		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "狂奔の牙";
            power 		= 0;
            hierarchy   = Hierarchy;   
            timing  	= SkillTiming.オール;
			comment     = "敵軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            if (execActive)  
			{
				// Fills btlCalc, which the side lookup below reads. It runs even when CHECK_H108
				// then skips the rest.
				GetBattleCalcObj(null);
                if (!unitFrom.work.CHECK_H108)
				{
					int deathCount = 0;

					// Dominion 0 reads BTL_Enemy, and any other dominion reads BTL_Player.
					List<DataSet.DivisionData> btlRef = (unitFrom.dominion == 0)? btlCalc.BTL_Enemy : btlCalc.BTL_Player;

					for (int i = 0; i < btlRef.Count; i++)  
					{
						if (btlRef[i] == null)  continue;
						deathCount += btlRef[i].CheckDeath();
					}

					// Example: divisions with 2 and 1 deaths give 3, so power 5 yields 15. If 3
					// were above MAX_BATTLESKILLWORK_M052, the cap would replace it.
					if (deathCount > DataSetDef.MAX_BATTLESKILLWORK_M052)  deathCount = DataSetDef.MAX_BATTLESKILLWORK_M052;

					DataSetDef.SetList2Val(unitFrom.work.CalcM052, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{power * deathCount, value});
				}
			}
			return null; 
		}
    }
}
