/*
 * Defines Title-mode skill S001. When execActive is set, it adds power straight into the holder's
 * work.status.pow and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_S001 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "S001";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Title;
			this.name = "攻撃増減";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.オール;
			this.comment = "称号/装備による攻撃値の増減を行う。";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// A negative power lowers the stat: pow 50 with power -5 ends at 45, and each run
				// adds again.
				this.unitFrom.work.status.pow += this.power;
			}
			return null;
		}
	}
}
