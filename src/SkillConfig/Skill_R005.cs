/*
 * Defines passive skill R005 with timing 報酬. Unless the holder is marked DEATH, an active run
 * calls DataSetDef.SetList2Val in 加算 mode with power and value on CalcR005 of the holder's
 * division, then returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_R005 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "R005";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "資源工面";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.報酬;
			this.comment = "戦闘終了後の各ユニットに支払う報酬量をスキル％分軽減する。（最大で75％）";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive && !this.unitFrom.DEATH)
			{
				// This is the same call shape as R003, writing CalcR005 instead of CalcR003.
				DataSetDef.SetList2Val(this.divFrom.work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
