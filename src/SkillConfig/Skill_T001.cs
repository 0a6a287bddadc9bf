/*
 * Defines Map-mode skill T001. When execActive is set, power and value go through
 * DataSetDef.SetList2Val in 加算 mode into CalcT001 of the holder's division, and null is returned.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_T001 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "T001";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Map;
			this.name = "瞬間移動";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.オール;
			this.comment = "師団のスキル合計値で移動タイプを決定する。";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// T002, T003 and T004 make the identical call on CalcT002, CalcT003 and CalcT004
				// respectively.
				DataSetDef.SetList2Val(this.divFrom.work.CalcT001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
