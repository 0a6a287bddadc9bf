/*
 * At SkillTiming.初期, execCalac adds a separate J024 skill to every alive unit of each eligible
 * division on divFrom's side, and sets divFrom and unitFrom as its source. The work runs only when
 * execActive is set and assistDiv holds an index, and assistDiv is cleared afterwards.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// スキル情報[Passive]:地形無効
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_Z019 : SkillBase
	{
		/// <summary>
		/// スキル情報設定
		/// </summary>
		public override void setInfo()
		{
			id = "Z019";
			type = SkillType.Passive0;
			mode = SkillMode.Assist;
			name = "地形無効";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.初期;
			comment = "【地形無効】を攻撃師団に付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// 計算式
		/// </summary>
		/// <returns></returns>
		public override List<string> execCalac()
		{
			if (execActive) {
				if (assistDiv > DataSetDef.NONINDEX) {
					GetBattleCalcObj(null);
					// No intelligence term or clamp is used here; the raw stored power becomes the
					// first J024 parameter.
					divFrom.work.CalcZ019[0] = power;				// スキル値は攻撃対象が取る
					List<DataSet.DivisionData> enemys = (divFrom.PLAYER) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int i = 0; i < enemys.Count; i++) {		//攻撃師団全員
						if (enemys[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, enemys[i], assistDiv)) {
							List<DataSet.UnitData> targets = enemys[i].GetAliveUnitData();
							for (int j = 0; j < targets.Count; j++) {
								//【地形無効】付与
								SkillBase skill = targets[j].skills.AddSkillsId(
										"J024",  // cs_skill値:0は未使用、を防ぐXと2を入れる、divFrom.使用済回数の0と、unit.indexをdivFrom.dominionに
										new int[] { divFrom.work.CalcZ019[0], 0, targets[j].index, divFrom.dominion, SkillBase.MAXCOUNT }
									);
								// setBase receives one-element lists, so each J024 instance is
								// tied only to the one division and unit it was added to.
								skill.setBase(divFrom, new List<DataSet.DivisionData>() { enemys[i] },
										unitFrom, new List<DataSet.UnitData>() { targets[j] }
									);
								skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
								skill.assistUnit = unitFrom.location;
							}
						}
					}
				}
				assistDiv = DataSetDef.NONINDEX;
			}
			return null;
		}
	}
}
