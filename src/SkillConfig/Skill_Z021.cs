/*
 * Passive assist skill that, when execActive is set and assistDiv holds an index, adds a clamped
 * bonus (with value) in 加算 mode to the ENUM_J026.II entry of CalcJ026 for every alive unit of each
 * eligible division on divFrom's side, then clears assistDiv. setInfo only fills the descriptive
 * fields.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// スキル情報[Passive]:致命耐性
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_Z021 : SkillBase
	{
		/// <summary>
		/// スキル情報設定
		/// </summary>
		public override void setInfo()
		{
			id = "Z021";
			type = SkillType.Passive1;
			mode = SkillMode.Assist;
			name = "致命耐性";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "(スキル値＋√支援師団知力合計※上限25)を【致命耐性】として攻撃師団全員に付与する。";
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
					divFrom.work.CalcZ021[0] = power;			// スキル値は攻撃対象が取る
					DOUBLE div = divFrom.WISALIVE;				// 自身の支援師団の知力を計算に加える
					// For example, power 1 and a WISALIVE Sqrt of 12 give 13 before the clamp on
					// the next line.
					int val = divFrom.work.CalcZ021[0] + (int)div.Sqrt;
					val = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, val));
					List<DataSet.DivisionData> enemys = (divFrom.PLAYER) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int i = 0; i < enemys.Count; i++) {		//攻撃師団全員
						if (enemys[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, enemys[i], assistDiv)) {
							List<DataSet.UnitData> targets = enemys[i].GetAliveUnitData();
							for (int j = 0; j < targets.Count; j++) {
								//【致命耐性】付与
								DataSetDef.SetList2Val(
										targets[j].work.CalcJ026, DataSetDef.ENUM_J026.II,
										0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { val, value }
									);
							}
						}
					}
				}
				// This is cleared whenever execActive is true, so a repeat call applies nothing
				// until assistDiv is set to an index again.
				assistDiv = DataSetDef.NONINDEX;
			}
			return null;
		}
	}
}
