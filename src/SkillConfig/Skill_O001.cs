/*
 * Defines passive skill O001 with timing 無し. When execActive is set, it passes power and value to
 * DataSetDef.SetList2Val in 加算 mode against CalcO001 on the first target division. execCalac
 * returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_O001 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "O001";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "戦術妨害";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.無し;
			this.comment = "敵軍師団の戦術スキルのフォース消費量が、スキル性能値の数だけ増加される。（0～500）";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// Only divTo[0] is written, however many target divisions there are.
				DataSetDef.SetList2Val(this.divTo[0].work.CalcO001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
