/*
 * Skill A005: setInfo fills in its fixed stats, and execCalac, only while execActive is true,
 * passes them to btlCalc.SkillExecEndDawnTeam, then returns null.
 */
namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_A005:SkillBase
	{
		public Skill_A005()
		{
		}

		/// <summary>
		/// Skills the information.
		/// </summary>
		public override void setInfo()
		{
			id = "A005";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "毒気砲弾";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕;
			comment = "敵師団に毒属性の開幕ダメージ。種族「毒・死」は効果がない。障壁、結界、吸収、反射で効果が軽減されない";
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
				// The flag is true here, and two races follow it; the comment text says both are
				// unaffected and that barriers do not reduce the damage.
				btlCalc.SkillExecEndDawnTeam (divFrom, index, timing, unitFrom, id, name, power, true, "毒","死");
			}

			return null;
		}
	}
}
