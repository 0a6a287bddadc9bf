/*
 * Defines passive skill R003 with timing 報酬. When execActive is set and the holder is not marked
 * DEATH, power and value go through DataSetDef.SetList2Val in 加算 mode into the holder division's
 * CalcR003. It returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_R003 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "R003";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "トレハン";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.報酬;
			this.comment = "敵を撃破した際の、獲得ドロップレートがスキル性能値分だけボーナスがかかる。";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			// A dead holder contributes nothing, even when execActive is true.
			if (this.execActive && !this.unitFrom.DEATH)
			{
				DataSetDef.SetList2Val(this.divFrom.work.CalcR003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
