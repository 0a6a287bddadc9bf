/*
 * Skill B008: setInfo fills in its fixed stats with 継続 timing, and execCalac, only while
 * execActive is true, passes them to btlCalc.SkillExecEndDawnTeam with the race string "炎".
 */
namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_B008:SkillBase
	{
		public Skill_B008()
		{
		}

		/// <summary>
		/// Skills the information.
		/// </summary>
		public override void setInfo()
		{
			id = "B008";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "大火炎陣";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "敵師団に火属性の継続ダメージ。種族「炎」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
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
				// Unlike the other B skills, this one calls the Team method, which fits its
				// comment text about hitting the enemy division.
				btlCalc.SkillExecEndDawnTeam (divFrom, index, timing, unitFrom, id, name, power, false, "炎");
			}

			return null;
		}
	}
}
