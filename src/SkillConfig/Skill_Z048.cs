/*
 * Passive assist skill that gives a skill with id G005 to the leader of each enabled division on
 * the caster's side that passes the assist check. setInfo fixes the skill's metadata. execCalac
 * does the granting once for each assistDiv assignment and then clears assistDiv.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using DataSet;

namespace SkillConfig {
	[Serializable]
	[SkillClassSetup]
	public class Skill_Z048 : SkillBase {
		public Skill_Z048() {
		}

		public override void setInfo() {
			id = "Z048";
			type = SkillType.Passive1;
			mode = SkillMode.Assist;
			name = "絶対治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.初期;
			comment = "【絶対治療】を師団に付与。";

			// execCalac passes this dominion of -1 to CheckAssistSkillExec, unless something
			// changes it before execution.
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac() {
			if (execActive) {
				if (assistDiv > DataSetDef.NONINDEX) {
					// Runs only while execActive and assistDiv is above NONINDEX. GetBattleCalcObj
					// comes before any use of btlCalc. The value stored in
					// divFrom.work.CalcZ048[0] becomes the granted skill's first parameter.
					GetBattleCalcObj();

					// 師団単位効果値保存
					divFrom.work.CalcZ048[0] = power;
					// 支援スキルつける人達の師団種別チェック
					List<DivisionData> BTL_Div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
					for (int divItr = 0; divItr < BTL_Div.Count; ++divItr) {
						if (BTL_Div[divItr].ENABLE) {
							if (btlCalc.CheckAssistSkillExec(dominion, BTL_Div[divItr], assistDiv)) {
								// スキル付与
								var skill = BTL_Div[divItr].LEADER.skills.AddSkillsId(
									"G005",
									new int[]{
										divFrom.work.CalcZ048[0],
										0,
										BTL_Div[divItr].LEADER.index,
										divFrom.dominion,
										SkillBase.MAXCOUNT,
									}
								);
								// unitFrom is both the acting unit and the only unit in the list,
								// so the new skill points back to the granter.
								skill.setBase(
									divFrom,
									divTo,
									unitFrom,
									new List<UnitData>() { unitFrom }
								);
								skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
								skill.assistUnit = unitFrom.location;
							}
						}
					}
				}
				// assistDiv is reset even when it was already NONINDEX, so a repeat call grants
				// nothing until assistDiv is set again.
				assistDiv = DataSetDef.NONINDEX;
			}
			// Always null, whether or not anything was granted.
			return null;
		}
	}
}
