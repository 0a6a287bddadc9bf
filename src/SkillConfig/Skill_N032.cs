/*
 * Defines passive skill N032. When execActive is set, it looks up the holder's division slot and
 * calls SkillExecN2 with selector 1 on the target division in that slot. It returns an empty list
 * either way.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_N032 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "N032";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "防御弱体";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.オール;
			this.comment = "敵師団ユニットの防御値を弱化する。（所持者が生存している限り）";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			List<string> list = new List<string>();
			if (this.execActive)
			{
				this.GetBattleCalcObj(null);
				int num = this.btlCalc.GetDivisionLocation(this.unitFrom.DIVISION);
				// A slot at or below DataSetDef.NONINDEX skips the call, so divTo is never indexed
				// with it.
				if (num > DataSetDef.NONINDEX)
				{
					this.btlCalc.SkillExecN2(this.divTo[num], this.unitFrom, 1, this.power, this.value);
				}
			}
			return list;
		}
	}
}
