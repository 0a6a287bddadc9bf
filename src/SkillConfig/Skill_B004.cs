/*
 * Skill B004: setInfo fills in its fixed stats with 継続 timing, and execCalac, only while
 * execActive is true, passes them to btlCalc.SkillExecEndDawnRadiation with the race string "雷".
 */
namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_B004:SkillBase
	{
		public Skill_B004()
		{
		}

		/// <summary>
		/// Skills the information.
		/// </summary>
		public override void setInfo()
		{
			id = "B004";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "雷撃放射";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "敵目標に雷属性の継続ダメージ。種族「雷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// 追加スキル効果計算
		/// </summary>
		/// <returns>The calac.</returns>
		public override List<string> execCalac()
		{
			if (execActive) {
				GetBattleCalcObj (null);
				// "雷" is the race the comment text lists as unaffected; the method then returns
				// null.
				btlCalc.SkillExecEndDawnRadiation (divFrom, index, timing, unitFrom, id, name, power, false, "雷");
			}

			return null;
		}
	}
}
