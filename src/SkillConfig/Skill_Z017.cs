/*
 * At SkillTiming.初期, execCalac adds a separate J021 skill, seeded with the clamped bonus, to every
 * alive unit of each eligible division on divFrom's side. Each new skill is bound to divFrom,
 * unitFrom and that single division and unit. As in the other assist skills, the work runs only
 * when execActive is set and assistDiv holds an index, and assistDiv is cleared afterwards.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// スキル情報[Passive]:リカバリ
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_Z017 : SkillBase
	{
		/// <summary>
		/// スキル情報設定
		/// </summary>
		public override void setInfo()
		{
			id = "Z017";
			type = SkillType.Passive0;
			mode = SkillMode.Assist;
			name = "リカバリ";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.初期;
			comment = "(スキル値＋√支援師団知力合計※上限25)を【リカバリ】として攻撃師団全員に付与する。";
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
					divFrom.work.CalcZ017[0] = power;			// スキル値は攻撃対象が取る
					DOUBLE div = divFrom.WISALIVE;				// 自身の支援師団の知力を計算に加える
					// This is the seeded bonus: for example, power 4 and a WISALIVE Sqrt of 10
					// give 14, which is then clamped between the MIN and MAX Z-total constants.
					int val = divFrom.work.CalcZ017[0] + (int)div.Sqrt;
					val = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, val));
					List<DataSet.DivisionData> enemys = (divFrom.PLAYER) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int i = 0; i < enemys.Count; i++) {		//攻撃師団全員
						if (enemys[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, enemys[i], assistDiv)) {
							List<DataSet.UnitData> targets = enemys[i].GetAliveUnitData();
							for (int j = 0; j < targets.Count; j++) {
								//【リカバリ】付与
								SkillBase skill = targets[j].skills.AddSkillsId(
										"J021",  // cs_skill値:0は未使用、を防ぐXと2を入れる、divFrom.使用済回数の0と、unit.indexをdivFrom.dominionに
										new int[] { val, 0, targets[j].index, divFrom.dominion, SkillBase.MAXCOUNT }
									);
								skill.setBase(divFrom, new List<DataSet.DivisionData>() { enemys[i] },
										unitFrom, new List<DataSet.UnitData>() { targets[j] }
									);
								// Each added skill is given divFrom's division location and
								// unitFrom.location as its assist origin.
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
