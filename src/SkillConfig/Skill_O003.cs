/*
 * Defines passive skill O003 with timing 無し. When execActive is set, power and value go through
 * DataSetDef.SetList2Val in 加算 mode into the holder unit's CalcO003, and execCalac returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_O003 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "O003";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "戦術障壁";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.無し;
			this.comment = "自分への戦術スキルの被害を軽減する。（スキル性能値％分カット）戦術結界との累積は可能";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// O004 makes the same call on unitFrom.work and differs only in using CalcO004
				// instead of CalcO003.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcO003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
