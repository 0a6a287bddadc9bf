/*
 * Defines passive skill R004 with timing 報酬. When execActive is set and the holder is alive, it
 * adds one to the slot of the division's CalcR004 chosen by power. It returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_R004 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "R004";
			this.type = SkillBase.SkillType.Passive0;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "撃破金運";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.報酬;
			this.comment = "敵を撃破した際に、追加でスキル値と同レベルの素材を落とすようになる。複数所持していても加算されず、所持数分のドロップ判定処理を行う。";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				if (this.power == 0)
				{
					return null;
				}
				// Power must lie in 1..COUNT_BATTLESKILLWORK_R004. For example, power 3 increments
				// CalcR004[2]; powers outside that range, including negative ones, are ignored.
				if (!this.unitFrom.DEATH && this.power >= 1 && this.power <= DataSetDef.COUNT_BATTLESKILLWORK_R004)
				{
					this.divFrom.work.CalcR004[this.power - 1]++;
				}
			}
			return null;
		}
	}
}
