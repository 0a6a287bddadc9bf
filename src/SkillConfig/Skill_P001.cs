/*
 * Defines init-time skill P001 (InitPassive, timing 初期, count 1). When execActive is set, it adds
 * power to the first element of the holder's CalcP001 and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_P001 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "P001";
			this.type = SkillBase.SkillType.InitPassive;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "行動増加";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.初期;
			this.comment = "戦闘ラウンド数を、スキル性能値分増加させる。ラウンドの最大値は10";
			this.count = 1;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// Each run adds again; for example, power 2 applied twice raises CalcP001[0] by 4.
				this.unitFrom.work.CalcP001[0] += this.power;
			}
			return null;
		}
	}
}
