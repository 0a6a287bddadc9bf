/*
 * Defines InitPassive skill Q002 with timing 初期. When execActive is set, it logs the holder's
 * unique and power, then calls DataSetDef.SetList2Val in 加算 mode with power and value on the
 * holder division's CalcQ002, returning null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_Q002 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "Q002";
			this.type = SkillBase.SkillType.InitPassive;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "奇襲警戒";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.初期;
			this.comment = "敵から受けた奇襲戦法のスキル達成値を、奇襲警戒の性能値だけ差し引く";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// The log comes first, so a null unitFrom stops the method before CalcQ002 is
				// touched.
				UnityEngine.Debug.Log("Q002：奇襲警戒    " + this.unitFrom.unique + "    power = " + this.power);
				DataSetDef.SetList2Val(this.divFrom.work.CalcQ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					this.power,
					this.value
				});
			}
			return null;
		}
	}
}
