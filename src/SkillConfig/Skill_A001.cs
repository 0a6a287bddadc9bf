/*
 * Skill A001: setInfo fills in its fixed stats, and execCalac, only while execActive is true,
 * passes them to btlCalc.SkillExecEndDawnTeam with the race string "炎".
 */
namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_A001:SkillBase
	{
		public Skill_A001()
		{
		}

		/// <summary>
		/// Skills the information.
		/// </summary>
		public override void setInfo()
		{
			id = "A001";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "火炎砲弾";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕;
			comment = "敵師団に火属性の開幕ダメージ。種族「炎」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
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
			// rtnL is never filled, so this override returns null.
			List<string> rtnL = null;

			if (execActive) {
				GetBattleCalcObj (null);

				// The trailing "炎" is the race that the comment text says is unaffected.
				btlCalc.SkillExecEndDawnTeam (divFrom, index, timing, unitFrom, id, name, power, false, "炎");
			}

			return rtnL;
		}
	}
}
