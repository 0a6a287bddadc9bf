/*
 * Defines passive skill O004 with timing 無し. When execActive is set, DataSetDef.SetList2Val is
 * called in 加算 mode with power and value against CalcO004 on the holder unit's work, and null is
 * returned.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_O004 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "O004";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "戦術結界";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.無し;
			this.comment = "所属する師団への戦術スキルの被害を軽減する。（スキル性能値％分カット）戦術障壁との累積は可能";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// The description speaks of the division, but the write goes to unitFrom.work, not
				// divFrom.work.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcO004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
