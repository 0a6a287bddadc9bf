/*
 * Passive assist skill at SkillTiming.オール. When execActive is set and assistDiv holds an index,
 * execCalac passes the clamped bonus and value to btlCalc.SkillExecL2, with 1 as its third
 * argument, once per eligible division on divFrom's side, and then clears assistDiv.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// スキル情報[Passive]:防御布陣
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_Z025 : SkillBase
	{
		/// <summary>
		/// スキル情報設定
		/// </summary>
		public override void setInfo()
		{
			id = "Z025";
			type = SkillType.Passive1;
			mode = SkillMode.Assist;
			name = "防御布陣";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "(スキル値＋√支援師団知力合計※上限25)を【防御布陣】として攻撃師団全員に付与する。";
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
					divFrom.work.CalcZ025[0] = power;			// スキル値は攻撃対象が取る
					DOUBLE div = divFrom.WISALIVE;				// 自身の支援師団の知力を計算に加える
					// For example, power 3 and a WISALIVE Sqrt of 14 give 17, which the next line
					// then clamps.
					int val = divFrom.work.CalcZ025[0] + (int)div.Sqrt;
					val = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, val));
					List<DataSet.DivisionData> enemys = (divFrom.PLAYER) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int i = 0; i < enemys.Count; i++) {		//攻撃師団全員
						// A division is skipped when ENABLE is false or when CheckAssistSkillExec
						// rejects it for this dominion and assistDiv.
						if (enemys[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, enemys[i], assistDiv)) {
							//【防御布陣】L2使用
							btlCalc.SkillExecL2(enemys[i], unitFrom, 1, val, value);
						}
					}
				}
				assistDiv = DataSetDef.NONINDEX;
			}
			return null;
		}
	}
}
