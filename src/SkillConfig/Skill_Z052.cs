/*
 * Passive assist skill that works out one value from its power and the source division's WISALIVE,
 * clamps it, and gives a skill with id I014 carrying that value to every living unit of each
 * qualifying division on the caster's side. setInfo fixes the metadata. execCalac grants once for
 * each assistDiv assignment and then clears assistDiv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using DataSet;

namespace SkillConfig {
	[Serializable]
	[SkillClassSetup]
	public class Skill_Z052 : SkillBase {
		public Skill_Z052() {
		}

		public override void setInfo() {
			id = "Z052";
			type = SkillType.Passive1;
			mode = SkillMode.Assist;
			name = "必殺増加";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.初期;
			comment = "(スキル値＋√支援師団知力合計※上限25)を【必殺増加】として師団に加算。";

			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac() {
			if (execActive) {
				if (assistDiv > DataSetDef.NONINDEX) {
					// Runs only while execActive and assistDiv is above NONINDEX. btlCalc is used
					// only after GetBattleCalcObj.
					GetBattleCalcObj();

					// 師団単位効果値保存
					divFrom.work.CalcZ052[0] = power;
					// 知力保存
					DOUBLE value = divFrom.WISALIVE;
					// power stored in CalcZ052[0] plus the truncating int cast of value.Sqrt. For
					// example, power 3 with a Sqrt of 20.25 gives 23 before clamping.
					int powVal = divFrom.work.CalcZ052[0] + (int)value.Sqrt;
					// 未来仕様にするため範囲内制御
					powVal = Math.Min(
						DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL,
						Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, powVal)
					);
					// 支援スキルつける人達の師団種別チェック
					List<DivisionData> BTL_Div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					// The side is chosen by divFrom.PLAYER. Divisions that are not ENABLE, or that
					// fail CheckAssistSkillExec, get nothing.
					for (int divItr = 0; divItr < BTL_Div.Count; ++divItr) {
						if (BTL_Div[divItr].ENABLE) {
							if (btlCalc.CheckAssistSkillExec(dominion, BTL_Div[divItr], assistDiv)) {
								// マップの人物全てにスキル付与
								List<UnitData> tmpUnits = BTL_Div[divItr].GetAliveUnitData();
								// Only units returned by GetAliveUnitData are granted. A division
								// with no living units gets no skill.
								for (int utIt = 0; utIt < tmpUnits.Count; ++utIt) {
									// 人物にスキル付与
									var skill = tmpUnits[utIt].skills.AddSkillsId(
										"I014",
										new int[]{
											powVal,
											0,
											tmpUnits[utIt].index,
											divFrom.dominion,
											SkillBase.MAXCOUNT,
										}
									);
									// The target is just this division and this one unit, so each
									// granted skill applies to its own holder.
									skill.setBase(
										divFrom,
										new List<DivisionData>() { BTL_Div[divItr] },
										unitFrom,
										new List<UnitData>() { tmpUnits[utIt] }
									);
									skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
									skill.assistUnit = unitFrom.location;
								}
							}
						}
					}
				}
				// Resetting assistDiv here keeps a later call from granting the skill a second
				// time.
				assistDiv = DataSetDef.NONINDEX;
			}
			return null;
		}
	}
}
