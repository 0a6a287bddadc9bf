/*
 * Defines InitPassive skill Q001 with timing 初期. When execActive is set, it finds the holder
 * division's slot and logs the holder, slot, dominion and power. It then feeds power and value
 * through DataSetDef.SetList2Val in 加算 mode into CalcQ001 of a division chosen by dominion, and
 * returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[global::System.Serializable]
	[SkillClassSetup]
	public class Skill_Q001 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "Q001";
			this.type = SkillBase.SkillType.InitPassive;
			this.mode = SkillBase.SkillMode.Skill;
			this.name = "奇襲戦法";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillBase.SkillTiming.初期;
			this.comment = "味方全員の奇襲戦法スキル値の合計÷１０の隊列ずらしを敵に発生させる。（戦闘終了時にＳＬＧデータを戻す際には、元の隊列に戻す）";
			this.count = SkillBase.MAXCOUNT;
			this.dominion = -1;
			this.index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive)
			{
				this.GetBattleCalcObj(null);
				int divisionLocation = this.btlCalc.GetDivisionLocation(this.divFrom, true);
				// The log runs before the slot check, so it fires even when no slot is found.
				// Because it reads unitFrom.unique, a null unitFrom throws here.
				UnityEngine.Debug.Log(string.Concat(new object[]
				{
					"Q001：奇襲戦法    ",
					this.unitFrom.unique,
					"    divpos = ",
					divisionLocation,
					"    dominion = ",
					this.divFrom.dominion,
					"    power = ",
					this.power
				}));
				if (divisionLocation > DataSetDef.NONINDEX)
				{
					// divFrom.dominion picks the side: 0 writes to BTL_Enemy[slot], and any other
					// value writes to BTL_Player[slot].
					DataSetDef.SetList2Val((this.divFrom.dominion != 0) ? this.btlCalc.BTL_Player[divisionLocation].work.CalcQ001 : this.btlCalc.BTL_Enemy[divisionLocation].work.CalcQ001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
					{
						this.power,
						this.value
					});
				}
			}
			return null;
		}
	}
}
