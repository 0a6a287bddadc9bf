/*
 * Defines passive skill N040. When execActive is set, it finds the holder's division slot through
 * btlCalc and calls SkillExecN3 with selector 0 on the target division there. The returned list is
 * always empty.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_N040 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "N040";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "火属弱体";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.オール;
			this.comment = "加護属性「火」を持つ敵の各能力値をスキル値分弱化する。（所持者が生存している限り）";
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
				if (num > DataSetDef.NONINDEX)
				{
					// Across N040 to N045, selectors 0 to 5 line up with the element named in each
					// description; here it is 火.
					this.btlCalc.SkillExecN3(this.divTo[num], this.unitFrom, 0, this.power, this.value);
				}
			}
			return list;
		}
	}
}
