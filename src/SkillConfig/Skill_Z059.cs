/*
 * Passive assist skill with timing 計算. It writes its stored power and its value field into the
 * CalcI023 work list of each living unit in qualifying divisions on the caster's side, through
 * SetList2Val. Unlike the intelligence-based skills, it adds no square-root term and applies no
 * clamp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using DataSet;

namespace SkillConfig {
	[Serializable]
	[SkillClassSetup]
	public class Skill_Z059 : SkillBase {
		public Skill_Z059() {
		}

		public override void setInfo() {
			id = "Z059";
			type = SkillType.Passive1;
			mode = SkillMode.Assist;
			name = "心核穿ち";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "【心核穿ち】として師団に加算。";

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
					divFrom.work.CalcZ059[0] = power;
					// 支援スキルつける人達の師団種別チェック
					List<DivisionData> BTL_Div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int divItr = 0; divItr < BTL_Div.Count; ++divItr) {
						if (BTL_Div[divItr].ENABLE) {
							if (btlCalc.CheckAssistSkillExec(dominion, BTL_Div[divItr], assistDiv)) {
								// マップの人物全てにスキル付与
								List<UnitData> tmpUnits = BTL_Div[divItr].GetAliveUnitData();
								// The raw CalcZ059[0] is passed unclamped with the 加算 mode. Here
								// value is the field itself, because no local of that name is
								// declared in this method.
								for (int utIt = 0; utIt < tmpUnits.Count; ++utIt) {
									// 人物にスキル付与
									DataSetDef.SetList2Val(tmpUnits[utIt].work.CalcI023,
										2, 0,
										DataSetDef.ENUM_SETPOWVAL.加算,
										new int[2] { divFrom.work.CalcZ059[0], value }
									);
								}
							}
						}
					}
				}
				// Resetting assistDiv here keeps a later call from writing to the units' lists
				// again.
				assistDiv = DataSetDef.NONINDEX;
			}
			// Always null, whether or not any unit was changed.
			return null;
		}
	}
}
