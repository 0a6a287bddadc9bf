/*
 * Skill A014: setInfo fills in its fixed stats, and execCalac, only while execActive is true,
 * passes them to btlCalc.SkillExecEndDawnSuper, then returns null.
 */
namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_A014:SkillBase
	{
		public Skill_A014()
		{
		}

		/// <summary>
		/// Skills the information.
		/// </summary>
		public override void setInfo()
		{
			id = "A014";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "超魔術砲";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕;
			comment = "敵軍団に闇属性の開幕ダメージ。障壁、結界、吸収、反射で効果が軽減される";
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
				// No race strings are passed, which fits comment text that names no unaffected
				// race.
				btlCalc.SkillExecEndDawnSuper (divFrom, index, timing, unitFrom, id, name, power, false);
			}

			return null;
		}
	}
}
