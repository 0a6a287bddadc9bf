/*
 * Defines init-time skill P002 (InitPassive, timing 初期, count 1). When execActive is set, it adds
 * power to CalcP002[0] on the holder's work and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_P002 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "P002";
			this.type = SkillBase.SkillType.InitPassive;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "行動阻害";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.初期;
			this.comment = "戦闘ラウンド数を、スキル性能値分減少させる。ラウンドの最低値は1";
			this.count = 1;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				// With power 3 and a slot at 0, CalcP002[0] becomes 3.
				this.unitFrom.work.CalcP002[0] += this.power;
			}
			return null;
		}
	}
}
