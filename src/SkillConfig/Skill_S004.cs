/*
 * Defines Title-mode skill S004. When execActive is set, it adds power straight into the holder's
 * work.status.wis and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_S004 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "S004";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Title;
			this.name = "知力増減";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.オール;
			this.comment = "称号/装備による知力値の増減を行う。";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// A negative power lowers the stat: wis 20 with power -3 ends at 17, and each run
				// adds again.
				this.unitFrom.work.status.wis += this.power;
			}
			return null;
		}
	}
}
