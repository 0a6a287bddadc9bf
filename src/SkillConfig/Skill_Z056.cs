/*
 * Passive assist skill with timing 計算. It does not add a skill object; instead it writes the
 * clamped power plus WISALIVE value, together with the skill's value field, straight into each
 * living unit's CalcI019 work list through SetList2Val. No setBase or assistDiv/assistUnit record
 * is made for those units. assistDiv is cleared afterwards, so each assignment applies once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using DataSet;

namespace SkillConfig {
	[Serializable]
	[SkillClassSetup]
	public class Skill_Z056 : SkillBase {
		public Skill_Z056() {
		}

		public override void setInfo() {
			id = "Z056";
			type = SkillType.Passive1;
			mode = SkillMode.Assist;
			name = "自決自爆";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "(スキル値＋√支援師団知力合計※上限25)を【自決自爆】として師団に加算。";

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
					divFrom.work.CalcZ056[0] = power;
					// 知力保存
					DOUBLE value = divFrom.WISALIVE;
					// power stored in CalcZ056[0] plus the truncating int cast of value.Sqrt. For
					// example, power 3 with a Sqrt of 20.25 gives 23 before clamping.
					int powVal = divFrom.work.CalcZ056[0] + (int)value.Sqrt;
					// 未来仕様にするため範囲内制御
					powVal = Math.Min(
						DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL,
						Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, powVal)
					);
					// 支援スキルつける人達の師団種別チェック
					List<DivisionData> BTL_Div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int divItr = 0; divItr < BTL_Div.Count; ++divItr) {
						if (BTL_Div[divItr].ENABLE) {
							if (btlCalc.CheckAssistSkillExec(dominion, BTL_Div[divItr], assistDiv)) {
								// マップの人物全てにスキル付与
								List<UnitData> tmpUnits = BTL_Div[divItr].GetAliveUnitData();
								// Every living unit of a qualifying division is passed to
								// SetList2Val with sizes 2 and 0, the 加算 mode, and the pair of
								// powVal and the field value. this.value is needed because the
								// local named value hides the field.
								for (int utIt = 0; utIt < tmpUnits.Count; ++utIt) {
									// 人物にスキル付与
									DataSetDef.SetList2Val(tmpUnits[utIt].work.CalcI019,
										2, 0,
										DataSetDef.ENUM_SETPOWVAL.加算,
										new int[2] { powVal, this.value }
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
			return null;
		}
	}
}
