/*
 * Defines passive skill R006 with timing 報酬 and mode Skill at MAXCOUNT. Its execCalac changes no
 * battle state and returns a new empty list whether or not execActive is set.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_R006 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "R006";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "勇猛果敢";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.報酬;
			this.comment = "戦闘完勝時の士気値増加量が＋１0上昇する。";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			List<string> result = new List<string>();
			if (this.execActive)
			{
			}
			return result;
		}
	}
}
