/*
 * Skill A011: setInfo fills in its fixed stats, and execCalac, only while execActive is true,
 * passes them to btlCalc.SkillExecEndDawnSuper with the race string "雷", then returns null.
 */
namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_A011:SkillBase
	{
		public Skill_A011()
		{
		}

		/// <summary>
		/// Skills the information.
		/// </summary>
		public override void setInfo()
		{
			id = "A011";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "超雷撃砲";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕;
			comment = "敵軍団に雷属性の開幕ダメージ。種族「雷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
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
				// The Super call goes with comment text that targets the whole enemy army; "雷" is
				// the unaffected race.
				btlCalc.SkillExecEndDawnSuper (divFrom, index, timing, unitFrom, id, name, power, false, "雷");
			}

			return null;
		}
	}
}
