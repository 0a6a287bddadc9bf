/*
 * Defines InitPassive skill P010 with timing 計算. When execActive is set and a holder unit exists,
 * it calls DataSetDef.SetList2Val in 加算 mode on CalcP010 with the fixed pair 1 and 0. It returns
 * null in every case.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_P010 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "P010";
			this.type = SkillBase.SkillType.InitPassive;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "挑発行為";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.計算;
			this.comment = "ターゲットしている敵の専守防衛を無効化する。能動的なターゲットのみ有効。振替によるターゲットの変更では発動しない";
			this.count = 1;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				if (this.unitFrom == null)
				{
					return null;
				}
				// These arguments stay the same whatever power and value hold.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcP010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					1,
					0
				});
			}
			return null;
		}
	}
}
