/*
 * Works out one side's battle effects: the opening-round or ongoing damage of a skill, whether
 * status ailments land before or after a hit, and the per-battle setup of divisions, walls and
 * unit stats. Damage and reflected damage are added into each unit's work.BattleDamages and are
 * not subtracted from HP here. The ailment methods fill a caller-supplied ret list slot by slot
 * and add panel ids to the ref panel lists; both route their chance rolls through CheckAilment and
 * GetAilmentDivine. SetBattleData has to run first: it fills battleDivision, resets work data and
 * then calls skill activation, leader setup, round initialisation and the leader backup, in that
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using BattleSystem;
using CoreSystem;
using DataSet;
using static UserDataSet;
using NCalc;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ionic.Zlib;

using Random = UnityEngine.Random;

namespace BattleSystem
{
	/**
	 * <summary>戦闘計算クラス</summary>
	 */
	public partial class BattleCalc : MonoBehaviour
	{
		/// <summary>
		/// Computes one skill hit from unitFrom on tud and the reflected damage back onto tud2[0].
		/// Absorption is stored on the target unit and on its division. Nothing happens when tud's
		/// tribe matches any of str.
		/// </summary>
		public void SkillExecZ1Proc(DivisionData divFrom, int index, SkillConfig.SkillBase.SkillTiming timing, UnitData unitFrom, string id, string name, int power, bool invalid, DivisionData tdd, UnitData tud, List<UnitData> tud2, params string[] str)
		{
			if ( tud.tribe.NTCompareStr( str ) == false )
			{
				//発動スキルパネル記録
				if (unitFrom.work.PanelEnv.FindIndex(a => a == id) == -1)
				{unitFrom.work.PanelEnv.Add(id);}

				// The opening timing pits attacker POW against defender DEF; every other timing
				// pits WIS against WIS. The difference, halved, moves the coefficient away from
				// 100 and is then clamped to the MIN/MAX_COEFF_START range.
				int help;
				//開幕攻撃
				if(timing == SkillConfig.SkillBase.SkillTiming.開幕)
				{
					help = unitFrom.POW - tud.DEF;
				}
				else
				{
					help = unitFrom.WIS - tud.WIS;
				}
				//ダメージ係数
				int sttdmgcoef = 100 + help/2;
				
				// 上下限値になるように調整
				sttdmgcoef = Math.Min(DataSetDef.MAX_COEFF_START,Math.Max(DataSetDef.MIN_COEFF_START,sttdmgcoef));

				Debug.Log(string.Format("ダメージ係数:{0} = 100 + (unitFrom.POW:{1} - tu.DEF:{2}) / 2",sttdmgcoef,unitFrom.POW,tud.DEF));

				// Damage scales with the attacker's current HP, not an attack stat. Each division
				// truncates in turn: HP 1000, power 30, coefficient 120 gives 1000*30/100 = 300,
				// then 300*120/100 = 360.
				int damage = unitFrom.HP * power / 100 * sttdmgcoef / 100;
				Debug.Log(string.Format("基礎ダメージ:{0} = unitFrom.HP:{1} * power:{2} / 100 * sttdmgcoef:{3} / 100",damage,unitFrom.HP,power,sttdmgcoef));

				// CalcC001_2[0] is a percentage boost: a value of 20 turns 360 into 360*1.2 = 432.
				damage = (int)(double)((DOUBLE)(float)damage * ((DOUBLE)1f + (DOUBLE)(float)unitFrom.work.CalcC001_2[0] / (DOUBLE)100d));
				Debug.Log("増幅効果　ダメージ：" + damage + " unitFrom.work.CalcC001_2[0]:" + unitFrom.work.CalcC001_2[0]);
				
				int damage2 = 0;
				// invalid selects which branch runs: when it is false the target's reduction,
				// reflection and absorption percentages apply, and when it is true only the
				// division-level halving can apply.
				if(!invalid)  //シールドが貼られていない場合のダメージ
				{
					if (timing == SkillConfig.SkillBase.SkillTiming.開幕)
					{
						Debug.Log("ー開幕軽減効果");
						// Reflection is taken from the damage before any reduction, so a 20%
						// reflect on 432 returns 86 to tud2[0], no matter how much is reduced
						// afterwards.
						damage2 = (int)(double)((DOUBLE)(float)damage * ((DOUBLE)(float)tud.work.CalcE007_2[0] / (DOUBLE)100d));
						Debug.Log("反射効果　ダメージ：" + damage2 + " 反射値:" + tud.work.CalcE007_2[0]);

						// Absorption is also based on the unreduced damage and is added to the
						// unit's running total. The division then receives the unit's whole
						// running total, not just this increment.
						tud.work.Absorption += (int)(double)((DOUBLE)(float)damage * ((DOUBLE)(float)tud.work.CalcE008_2[0] / (DOUBLE)100d));
						tdd.work.Absorption += tud.work.Absorption;

						Debug.Log("吸収効果　　(累計吸収量：" + tdd.work.Absorption + ")吸収量：" + tud.work.Absorption + " 吸収値:" + tud.work.CalcE008_2[0]);

						// The four percentages multiply rather than add: with 10, 0, 20 and 0 on
						// 432 the result is 432*0.9*1.0*0.8*1.0 = 311.04, which truncates to 311.
						// A percentage of 100 on any factor reduces the damage to 0.
						damage = (int)(double)((DOUBLE)(float)damage
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE005_2[0] / (DOUBLE)100d)
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE006_2[0] / (DOUBLE)100d)
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE007_2[0] / (DOUBLE)100d)
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE008_2[0] / (DOUBLE)100d));
						Debug.Log("低減効果　ダメージ：" + damage + " 対砲値:" + tud.work.CalcE005_2[0] + " 対砲アシスト:" + tud.work.CalcE006_2[0] + " 反射値:" + tud.work.CalcE007_2[0] + " 吸収値:" + tud.work.CalcE008_2[0]);
					}
					else
					{
						Debug.Log("ー継続軽減効果");
						// The ongoing branch does the same as the opening branch but reads the
						// E001–E004 slots instead of E005–E008.
						damage2 = (int)(double)((DOUBLE)(float)damage * ((DOUBLE)(float)tud.work.CalcE003_2[0] / (DOUBLE)100d));
						Debug.Log("反射効果　ダメージ：" + damage2 + " 反射値:" + tud.work.CalcE003_2[0]);

						tud.work.Absorption += (int)(double)((DOUBLE)(float)damage * ((DOUBLE)(float)tud.work.CalcE004_2[0] / (DOUBLE)100d));
						tdd.work.Absorption += tud.work.Absorption;

						Debug.Log("吸収効果　　(累計吸収量：" + tdd.work.Absorption + ")吸収量：" + tud.work.Absorption + " 吸収値:" + tud.work.CalcE008_2[0]);

						damage = (int)(double)((DOUBLE)(float)damage
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE001_2[0] / (DOUBLE)100d)
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE002_2[0] / (DOUBLE)100d)
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE003_2[0] / (DOUBLE)100d)
							* ((DOUBLE)1f - (DOUBLE)(float)tud.work.CalcE004_2[0] / (DOUBLE)100d));
						Debug.Log("低減効果　ダメージ：" + damage + " 対術値:" + tud.work.CalcE001_2[0] + " 対術アシスト:" + tud.work.CalcE002_2[0] + " 反射値:" + tud.work.CalcE003_2[0] + " 吸収値:" + tud.work.CalcE004_2[0]);
					}
				}
				else
				{
					// シールドを突破した上で、
					// 相手の師団が解毒治療を持っていたらば、ダメージを半減
					if ( tdd.GetActiveSkills("解毒治療") > 0 )
					{
						// Integer halving, so odd damage rounds down (e.g. 311 becomes 155). It
						// applies only when at least one 解毒治療 is active in the target division.
						damage /= 2;
						Debug.Log("解毒治療による半減:" + damage);
					}
				}

				//暗殺者固有スキル
				if (damage > 0 && tud.BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027")))
				{
					// A successful block cuts damage to a quarter (311 becomes 77). J012 is added
					// to the defender's panel list at most once.
					damage = (int)(damage / 4);
					//ブロック表示用
					if (tud.work.PanelDef.FindIndex(a => a == "J012") == -1)
					{tud.work.PanelDef.Add("J012");}
				}

				// The reflected hit gets the same block check, but against tud2[0], using tud's
				// own I027 active count.
				if (damage2 > 0 && tud2[0].BTL_CheckBlock(tud.skills.skills.GetSkillIdActiveCount("I027")))
				{
					damage2 = (int)(damage2 / 4);
					//ブロック表示用
					if (tud2[0].work.PanelDef.FindIndex(a => a == "J012") == -1)
					{tud2[0].work.PanelDef.Add("J012");}		
				}

				// Both totals grow even when damage2 is 0, so tud2 must hold at least one unit on
				// every call that passes the tribe check.
				tud.work.BattleDamages += damage;
				tud2[0].work.BattleDamages += damage2;

				Debug.Log("【" + tud.unique + "】.継続ダメージ値：" + tud.work.BattleDamages);
				Debug.Log("【" + tud2[0].unique + "】.反射ダメージ値：" + tud2[0].work.BattleDamages);
			}
		}

		/// <summary>
		/// Applies the after-damage ailments (charm, or paralysis in its place, and seal) to unitTo
		/// and returns ret. ret is written by index, so it must hold at least
		/// DataSetDef.STR_TAGAILMENT.Count entries. type 0 is the attacking side, any other value
		/// the counterattacking side, and i is the hit number within a ranged attack.
		/// </summary>
		public List<string> SetAilmentAfter(List<string> ret, int type, UnitData unitFrom, UnitData unitTo, DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef)
		{
			Debug.Log(type == 0 ? "+++ダメージ後<color=red>攻撃側</color>異常判定+++" : "+++ダメージ後<color=green>反撃側</color>異常判定+++");
			Debug.Log("　　範囲回数:" + i + " /　" + unitTo.unique + ".異常耐性:" + unitTo.work.CalcG006[0]);

			//異常回帰を確認する
			for (int l = 0; l < DataSetDef.STR_TAGAILMENT.Count; l++)
			{
				// Ailments unitTo already carries are copied into ret first, so the result lists
				// both old and newly added ailments.
				if (unitTo.skills.skills.GetSkillIdActiveCount(DataSetDef.STR_TAGAILMENT[l]) > 0)
				{
					ret[l] = DataSetDef.STR_TAGAILMENT[l];
				}
			}

			//―攻撃側―
			if (type == 0)
			{
				Debug.Log(unitFrom.unique + ".複数異常："+unitFrom.skills.skills.GetSkillNameActiveCount("複数異常"));
				// The attacking side gives up when the target has any ailment resistance
				// (CalcG006). It also gives up on every hit after the first (i > 0) unless the
				// attacker has 複数異常.
				if(unitTo.work.CalcG006[0] > 0 || (i > 0 && unitFrom.skills.skills.GetSkillNameActiveCount("複数異常")==0))
				{
					return ret;
				}
				if(unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0)
				{
					if (panelAtt.FindIndex(a => a == "H050") == -1)
					{panelAtt.Add("H050");Debug.Log("!!複数異常確定!!");}
				}
			}
			else
			{
				Debug.Log(unitFrom.unique + ".反撃異常："+unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常"));
				// The counter side only ever acts on the first hit, only against a target without
				// resistance, and only when the attacker has 反撃異常.
				if(i > 0 || unitTo.work.CalcG006[0] > 0 || unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常")==0)
				{
					return ret;
				}
				if(unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常") > 0)
				{
					if (panelDef.FindIndex(a => a == "H051") == -1)
					{panelDef.Add("H051");}
				}
			}


			//魅了　炎・超は無効
			if (unitFrom.work.CalcH006[0] > 0 && unitTo.work.CHECK_J030 == false
				&& unitTo.work.CHECK_M048 == false
				&& unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0
				&& unitTo.tribe.NTCompareStr("炎", "超") == false)
			{
				// Charm needs opposite 男/女 tribes and carries CalcH006 as its power. Any other
				// pairing turns the same trigger into paralysis with power 1 instead.
				if ((unitFrom.tribe.NTCompareStr("男") && unitTo.tribe.NTCompareStr("女")) || (unitFrom.tribe.NTCompareStr("女") && unitTo.tribe.NTCompareStr("男")))
				{
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["魅了攻撃"], new int[]{unitFrom.work.CalcH006[0]});
					// SetG001005 is called on the target division after charm or seal is added.
					divTo.SetG001005();

					if (panelAtt.FindIndex(a => a == "H006") == -1)
					{panelAtt.Add("H006");}
					ret[4] = DataSetDef.STR_TAGAILMENT[4];
				}
				else
				{
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["麻痺攻撃"], new int[]{1});

					if (panelAtt.FindIndex(a => a == "H004") == -1)
					{panelAtt.Add("H004");}
					ret[2] = DataSetDef.STR_TAGAILMENT[2];
				}
			}

			//封印　超付加　無効
			if (unitFrom.work.CalcH007[0] > 0
				&& unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0
				&&  unitTo.tribe.NTCompareStr("超") == false)
			{
				// Seal ignores 完全絶対防御 (CHECK_M048) and only 勇猛果敢 or the 超 tribe stops it.
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["封印攻撃"]);
				divTo.SetG001005();

				if (panelAtt.FindIndex(a => a == "H007") == -1)
				{panelAtt.Add("H007");}
				ret[5] = DataSetDef.STR_TAGAILMENT[5];
			}
			return ret;
		}


		/// <summary>
		/// Applies the before-damage ailments and returns ret. It uses the same ret indexing and
		/// type/i rules as SetAilmentAfter, except that ailment resistance does not end it early
		/// here; resistance is weighed inside CheckAilment for each ailment.
		/// </summary>
		public List<string> SetAilmentBefore(List<string> ret, int type, UnitData unitFrom, UnitData unitTo, DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef)
		{
			Debug.Log(type == 0 ? "+++ダメージ前<color=red>攻撃側</color>異常判定+++" : "+++ダメージ前<color=green>反撃側</color>異常判定+++");
			Debug.Log("　　範囲回数:" + i + " /　" + unitTo.unique + ".異常耐性" + unitTo.work.CalcG006[0] + " 絶対治療：" + divTo.GetActiveSkills("絶対治療"));
			Debug.Log("　　強制異常(攻撃側)：" + unitFrom.work.CalcH052[0] + "　強制異常(反撃側)：" + unitTo.work.CalcH052[0]);
			Debug.Log("　　パネル(攻撃側)：" + string.Join("/", panelAtt.ToArray()) + "　パネル(防御側)：" + string.Join("/", panelDef.ToArray()));

			//異常回帰を確認する
			for (int l = 0; l < DataSetDef.STR_TAGAILMENT.Count; l++)
			{
				if (unitTo.skills.skills.GetSkillIdActiveCount(DataSetDef.STR_TAGAILMENT[l]) > 0)
				{
					ret[l] = DataSetDef.STR_TAGAILMENT[l];
					Debug.Log("ret[" + l + "]=" + ret[l]);
				}
			}

			//―攻撃側―
			if (type == 0)
			{
				if(i > 0 && unitFrom.skills.skills.GetSkillNameActiveCount("複数異常")==0)
				{
					return ret;
				}

				if(unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0)
				{
					if (panelAtt.FindIndex(a => a == "H050") == -1)
					{panelAtt.Add("H050");}		
				}
			}
			else
			{
				// Counter side: only the first hit, and only with 反撃異常 active.
				if(i > 0 || unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常")==0)
				{
					return ret;
				}

				if(unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常") > 0)
				{
					if (panelDef.FindIndex(a => a == "H051") == -1)
					{panelDef.Add("H051");}		
				}
			}


			//毒　死・毒・超は無効
			//毒に抵抗しているかをチェック
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH003[0], divTo.work.CalcG001[0], "死", "毒", "超"))
			{
				// Poison carries CalcH003 as its power. The guard value passed to CheckAilment is
				// the division's CalcG001.
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["毒化攻撃"], new int[]{unitFrom.work.CalcH003[0]});
				Debug.Log("panelAtt:" + (panelAtt.FindIndex(a => a == "H003") == -1));
				if (panelAtt.FindIndex(a => a == "H003") == -1)
				{panelAtt.Add("H003");}
				ret[1] = DataSetDef.STR_TAGAILMENT[1];
			}

			//麻痺　雷・超は無効
			//麻痺に抵抗しているかをチェック
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH004[0], divTo.work.CalcG003[0], "雷", "超"))
			{
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["麻痺攻撃"], new int[]{unitFrom.work.CalcH004[0]});
				// When the target's H104 power is above 1 and it is the tactics user of a placed
				// division (index > -1), that division's plate is removed. view.statusMode 0
				// selects the name panels, and any other mode the status panels.
				if(unitTo.skills.skills.GetSkillIdPowerValue("H104")[0] > 1)
				{
					if(divTo.index > -1)
					{
						if(divTo.tactics.user == unitTo.location)
						{
							if(view.statusMode == 0)
							{
								// The plate is given the division data before it is deleted.
								main.divisionNamePanels[GetDivisionLocation(divTo, false)].GetComponent<DivisionPlateControl>().SetDiviData(divTo, this);
								main.divisionNamePanels[GetDivisionLocation(divTo, false)].GetComponent<DivisionPlateControl>().DivisonPlateDelete();
							}
							else
							{
								main.statusDiviPanels[GetDivisionLocation(divTo, false)].GetComponent<DivisionStatusController>().DivisonPlateDelete();
							}
						}
					}
				}
				if (panelAtt.FindIndex(a => a == "H004") == -1)
				{panelAtt.Add("H004");}
				ret[2] = DataSetDef.STR_TAGAILMENT[2];
			}

			//呪　神・超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH005[0], divTo.work.CalcG002[0], "神", "超"))
			{
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["呪の一撃"]);
				if (panelAtt.FindIndex(a => a == "H005") == -1)
				{panelAtt.Add("H005");}
				ret[3] = DataSetDef.STR_TAGAILMENT[3];
			}

			//解除　超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH008[0], divTo.work.CalcG004[0], "超"))
			{
				//完全絶対防御状態じゃないかもしくは強制異常だったら
				if (unitTo.work.CHECK_M048 == false || (unitTo.work.CHECK_M048 == true && unitFrom.work.CalcH052[0] > 0))
				{
					// With CHECK_M048 set, release lands only if the attacker has a forcing value
					// (CalcH052) above 0.
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["解除攻撃"]);
					if (panelAtt.FindIndex(a => a == "H008") == -1)
					{panelAtt.Add("H008");}
					ret[6] = DataSetDef.STR_TAGAILMENT[6];
				}
			}

			//攻撃削減　超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[0], divTo.work.CalcG004[0], "超"))
			{
				// The stat-reduction ailments read even slots of CalcHStatus (0 attack, 2 defence,
				// 4 speed, 6 wisdom). All four share the guard CalcG004.
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["攻撃削減"], new int[]{unitFrom.work.CalcHStatus[0]});

				if (panelAtt.FindIndex(a => a == "H009") == -1)
				{panelAtt.Add("H009");}
				ret[7] = DataSetDef.STR_TAGAILMENT[7];
			}

			//防御削減　超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[2], divTo.work.CalcG004[0], "超"))
			{
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["防御削減"], new int[]{unitFrom.work.CalcHStatus[2]});

				if (panelAtt.FindIndex(a => a == "H010") == -1)
				{panelAtt.Add("H010");}
				ret[8] = DataSetDef.STR_TAGAILMENT[8];
			}

			//速度削減　超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[4], divTo.work.CalcG004[0], "超"))
			{
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["速度削減"], new int[]{unitFrom.work.CalcHStatus[4]});

				if (panelAtt.FindIndex(a => a == "H011") == -1)
				{panelAtt.Add("H011");}
				ret[9] = DataSetDef.STR_TAGAILMENT[9];
			}

			//知力削減　超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[6], divTo.work.CalcG004[0], "超"))
			{
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["知力削減"], new int[]{unitFrom.work.CalcHStatus[6]});
				if (panelAtt.FindIndex(a => a == "H012") == -1)
				{panelAtt.Add("H012");}
				ret[10] = DataSetDef.STR_TAGAILMENT[10];
			}

			//凍結　氷・超は無効
			if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH014[0], divTo.work.CalcG005[0], "氷", "超"))
			{
				// Freeze rolls a second time after CheckAilment passes: Random.Range(0,100) gives
				// 0–99, so a CalcH014 of 30 passes on 30 of the 100 values.
				if(UnityEngine.Random.Range(0,100)<unitFrom.work.CalcH014[0])
				{
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["凍結攻撃"]);
					if (panelAtt.FindIndex(a => a == "H014") == -1)
					{panelAtt.Add("H014");}
					ret[11] = DataSetDef.STR_TAGAILMENT[11];
				}
			}

			//停止　なし
			if(CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH015[0], 0))
			{
				// Stop is checked with a guard of 0 and no tribe list, then rolled once more
				// against CalcH015 in the same way as freeze.
				if(UnityEngine.Random.Range(0,100)<unitFrom.work.CalcH015[0])
				{
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["停止攻撃"]);
					if (panelAtt.FindIndex(a => a == "H015") == -1)
					{panelAtt.Add("H015");}
					ret[12] = DataSetDef.STR_TAGAILMENT[12];
				}
			}
			return ret;
		}

		
		//聖獣攻撃が入った場合の有効抵抗範囲倍率
		private float GetAilmentDivine(List<int> from, List<int> to)
		{
			//初期値等倍
			float ret = 1f;
			//攻撃側自分の特殊結晶を測る
			for (int i = 0; i < from.Count; i++)
			{
				// NON_DIVINE entries on the attacker side are skipped.
				if(from[i] == DataSetDef.NON_DIVINE)
				{continue;}
				// Elements pair up as 0/1, 2/3 and 4/5: the same element on the defender gives 0.5
				// and its partner gives 2. Later matches overwrite earlier ones, so for from {0}
				// and to {1, 0} the 2 is replaced by 0.5. With no match the factor stays 1.
				switch(from[i])
				{
					//炎
					case 0:
						for (int j = 0; j < to.Count; j++)
						{
							if(to[j] == 0)
							{ret = 0.5f;}
							if(to[j] == 1)
							{ret = 2f;}
						}
						break;
					//水
					case 1:
						for (int j = 0; j < to.Count; j++)
						{
							if(to[j] == 1)
							{ret = 0.5f;}
							if(to[j] == 0)
							{ret = 2f;}
						}
					break;
				
					//雷
					case 2:
						for (int j = 0; j < to.Count; j++)
						{
							if(to[j] == 2)
							{ret = 0.5f;}
							if(to[j] == 3)
							{ret = 2f;}
						}
						break;
					//氷
					case 3:
						for (int j = 0; j < to.Count; j++)
						{
							if(to[j] == 3)
							{ret = 0.5f;}
							if(to[j] == 2)
							{ret = 2f;}
						}
						break;
				
					//生
					case 4:
						for (int j = 0; j < to.Count; j++)
						{
							if(to[j] == 4)
							{ret = 0.5f;}
							if(to[j] == 5)
							{ret = 2f;}
						}
						break;
					//死
					case 5:
						for (int j = 0; j < to.Count; j++)
						{
							if(to[j] == 5)
							{ret = 0.5f;}
							if(to[j] == 4)
							{ret = 2f;}
						}
						break;
				}
			}
			return ret;
		}

		//異常付与判定→unitToに異常が入るならtrue
		private bool CheckAilment(UnitData unitFrom, UnitData unitTo, DivisionData divTo, int ailmentPower, int ailmentGuard, params string[] tribe)
		{
			// Returns true when the ailment lands. Without any forcing value, one guard,
			// resistance or tribe match is enough to block it.
			bool flag = false;
			//冒涜の仮面
			int force = unitFrom.work.CalcH052[0];

			if (ailmentPower > 0)
			{
				Debug.Log(" └─> 治療値：" + ailmentGuard + " 異常耐性：" + unitTo.work.CalcG006[0] + " 種族耐性(" + string.Join("", tribe) + "==" + unitTo.tribe + "　)：" + unitTo.tribe.NTCompareStr(tribe));
			}
			// The normal path needs ailmentPower > 0 and zero division guard, zero unit resistance
			// and no tribe match; it then always succeeds, with no roll.
			if (ailmentPower > 0 && ailmentGuard == 0 && unitTo.work.CalcG006[0] == 0 && !(unitTo.tribe.NTCompareStr(tribe)))
			{
				flag = true;
				Debug.Log("　　⇨通常判定：<color=red>異常付与</color>");
			}
			else if (force > 0 && ailmentPower > 0)
			{
				//√の速度差	自分の速度-相手の速度 0より小さい場合は0になる
				DOUBLE dstatus = (float)(unitFrom.SPD - unitTo.SPD < 0 ? 0 : unitFrom.SPD - unitTo.SPD);
				//特殊系加護の有効数 特殊加護(攻撃側)と特殊加護(防御側)を適用するかの係数
				float divine = GetAilmentDivine(unitFrom.divine, unitTo.divine);
				//異常遷移表(0=対異常(抵抗x10),1=種族(超x15),2=師団(絶対治療x10))
				int ailmentTransition = unitTo.skills.skills.GetSkillNameActiveCount("異常耐性") * 10 + unitTo.tribe.NTCountStr("超") * 15 + divTo.GetActiveSkills("絶対治療") * 10;
				Debug.Log(" 抵抗値[" + ailmentTransition + "]内訳：　異常耐性[*10]＝" + unitTo.skills.skills.GetSkillNameActiveCount("異常耐性") * 10 + "　種族「超」[*15]＝" + unitTo.tribe.NTCountStr("超") * 15 + "　師団内絶対治療[*10]：" + divTo.GetActiveSkills("絶対治療") * 10);
				//攻撃側と防御側のレベル差
				int difLv = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H016, unitTo.LEVEL - unitFrom.LEVEL));
				//確率　強制値＋√差-抵抗値−レベル差
				int power = (int)((force + dstatus.Sqrt - ailmentTransition - difLv) * divine);
				//実際の判定値
				int san = Random.Range(0, 100);
				Debug.Log("　確率値:" + power + " = ( ( 強制値:" + force + " + √速度差[" + dstatus + "]:" + dstatus.Sqrt + " ) - 抵抗係数:" + ailmentTransition + " - レベル差:" + difLv + " ) * 加護係数:" + divine + "　＞　ランダム[0～99]" + san);
				if (power > san)
				{
					flag = true;
					// H052 goes into unitFrom.work.PanelAtt, not into the panel lists passed to
					// the ailment methods.
					if (unitFrom.work.PanelAtt.Contains("H052") == false)
					{unitFrom.work.PanelAtt.Add("H052");}
				}
				else
				{flag = false;}
				Debug.Log("　　⇨抵抗判定：" + (flag ? "<color=red>強制異常付与</color>" : "強制異常抵抗"));
			}
			return flag;
		}

		/// <summary>
		/// Builds the battle line-up: player slots from index 0 and enemy slots from index 3, where
		/// -1 marks an empty slot that is skipped. It then resets work data, sets walls and enemy
		/// tactics, and runs the skill and leader setup.
		/// </summary>
		public void SetBattleData()
		{
			for (int i = 0; i < gamedata.battleData.player.Count; i++)
			{
				if (gamedata.battleData.player[i] == -1)
				{continue;}
				Debug.Log("gamedata.battleData.player[" + i + "]=" + gamedata.battleData.player[i]);

				battleDivision[i] = divisions.player[gamedata.battleData.player[i]];		
				// SetBattleHPAll is called on every division placed into a slot.
				battleDivision[i].SetBattleHPAll();
			}
			for (int i = 3, j = 0; i < (3 + gamedata.battleData.enemy.Count); i++, j++)
			{
				if (gamedata.battleData.enemy[j] == -1)
				{continue;}
				Debug.Log("gamedata.battleData.enemy[" + j + "]=" + gamedata.battleData.enemy[j]);
				Debug.Log("divisions.enemy=" + divisions.enemy.Count);

				battleDivision[i] = divisions.enemy[gamedata.battleData.enemy[j]];
				battleDivision[i].SetBattleHPAll();
			}

			// Work data is cleared only after all slots are filled, so each placed division starts
			// with freshly reset work and refreshed status.
			ClearBTLWork();

			//城壁設定
			if(!gamedata.selecter)
			{
				Debug.Log("城壁設定:" + Save.forceData.resource[5].add);
				if(gamedata.battleData.attacker == 0)
				{
					// When gamedata.attacker is 0, the enemy wall comes from the battlefield's
					// geography data and the player wall from resource[5].add. Both are added to
					// any value already in the field.
					divisionField[1].wall += geographDataSet[Save.gameData.battleData.battleField].GetWallEnemy(gamedata.difficulty, gamedata.difficulty2);
					divisionField[0].wall += Save.forceData.resource[5].add;
				}
				else
				{
					// Otherwise the enemy wall grows with difficulty and turn: difficulty 10, turn
					// 16, difficulty2 1 gives 10*2*4 + 50 = 130.
					divisionField[1].wall += (int)((float)gamedata.difficulty * 2f * Mathf.Sqrt((float)gamedata.turn)) + gamedata.difficulty2 * 50;
					divisionField[0].wall += geographDataSet[Save.gameData.battleData.battleField].GetWallPlayer(Save.forceData.resource[5].add);
				}
			}
			Debug.Log("城壁値Ｐ＝" + divisionField[0].wall);
			Debug.Log("城壁値Ｅ＝" + divisionField[1].wall);

			//敵設定
			for(int i = 0; i < BTL_Enemy.Count; i++)
			{
				// Divisions with no units are left out of the tactics reset.
				if(BTL_Enemy[i].CheckUnit() == 0)
				{continue;}

				BTL_Enemy[i].ClearTacticsData();
			}

			if(GameDatas.debugLevel > 1)
			{
				for (int i = 0; i < battleDivision.Count; i++)
				{
					if(battleDivision[i].CheckUnit() == 0)
					{continue;}
					// With a debug level above 1, every occupied division's force is set to 500.
					battleDivision[i].force = 500;
				}
			}

			// The order matters: skills are activated first, then leader skills, then the
			// round-start initialisation, and last the leader backup.
			SetSkillExecActiveAll();
			SetLeader();
			InitUnitDataBattleAll();
			BackUpDivLeaderPush();
		}

		public void ClearBTLWork()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				if(battleDivision[i].CheckUnit() == 0)
				{continue;}

				// The division's work is reset before its units'. Each unit's status is then
				// refreshed with the division's dominion.
				battleDivision[i].work.Init();
				List<UnitData> unitDatas = battleDivision[i].GetUnitData();
				for (int j = 0; j < unitDatas.Count; j++)
				{
					unitDatas[j].work.Init();
					unitDatas[j].GetStatusRefresh(battleDivision[i].dominion);
				}
			}
		}

		#region スキル計算

		public void SetSkillExecActiveAll()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{	
				for (int j = 0; j < battleDivision[i].divs.Count; j++)
				{
					if (battleDivision[i].CheckUnit(j) == true)
					{
						// The base skills are set from the unit's own data before every skill is
						// marked for execution.
						battleDivision[i].unit[j].SetBaseSkill(battleDivision[i].unit[j].unitDatas, battleDivision[i].dominion);
						battleDivision[i].unit[j].skills.skills.SetExecActiveAll();
					}
				}
			}
		}

		public void SetLeader()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				if(battleDivision[i].CheckUnit(battleDivision[i].leader) == true)
				{
					// The division's slot index is passed to the leader skill. A division whose
					// leader slot is empty gets no leader skill.
					battleDivision[i].unit[battleDivision[i].leader].SetLeaderSkill(i);
				}
			}
		}

		#endregion
	
		//戦闘時能力値初期化計算処理
		public void InitUnitDataBattleAll()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				for (int j = 0; j < battleDivision[i].divs.Count; j++)
				{
					if (battleDivision[i].CheckUnit(j) == true)
					{
						// BTL_InitBattleRoundStart runs once for each occupied slot in every
						// division.
						battleDivision[i].unit[j].BTL_InitBattleRoundStart();
					}
				}
			}
		}

		//戦闘時能力値初期化計算処理
		public void InitStatusUnit(DivisionData divFrom, DivisionData divTo, UnitData ud)
		{
			// Passes the full battleDivision list along with the from/to divisions, so each unit's
			// stats can depend on the other divisions.
			ud.SetBattleStatusAll(divFrom, divTo, battleDivision);
		}

		//師団単位で能力更新
		public void InitStatusDivisionUnitAll(DivisionData dd, DivisionData dd2)
		{
			//set ud status
			for (int i = 0; i < dd.unit.Count; i++)
			{
				// Empty slots are skipped. dd2 is passed through unchanged and may be null.
				if(dd.CheckUnit(i))
				{InitStatusUnit(dd, dd2, dd.unit[i]);}
			}
		}

		//アシストスキルかどうかを判定して返す
		public bool CheckAssist(string id)
		{
			// Only Z033 to Z037 count as assist skills; every other id, null included, returns
			// false.
			switch(id)
			{
				case "Z033": case "Z034": case "Z035": case "Z036":case "Z037": 
				return true;

				default: return false;
			}
		}

		//全師団、ステータスアップ計算
		public void StatusDivisionAll()
		{
			// The elapsed real time is logged with five decimals after the recalculation.
			float time = Time.realtimeSinceStartup;

			//師団に対する バフ・デバフ計算を実施
			InitAllTimingSkillExecCalc();

			for (int i = 0; i < battleDivision.Count; i++)
			{
				// Every division is recalculated with a null opposing division, after the
				// timing-skill calculation has run.
				InitStatusDivisionUnitAll(battleDivision[i], null);
			}

			time = Time.realtimeSinceStartup - time;
			Debug.Log("--[能力値計算-RD処理時間(全師団)：" + time.ToString("0.00000") + "]");
		}
		public void StatusDivisionAll(int dominions)
		{
			float time = Time.realtimeSinceStartup;

			// 0 selects the player divisions and any other value the enemy divisions.
			List<DivisionData> targets = (dominions == 0 ? BTL_Player : BTL_Enemy);

			for (int i = 0; i < targets.Count; i++)
			{
				// Each division in the chosen side is recalculated through the single-division
				// overload.
				StatusDivisionAll(targets[i]);
			}

			time = Time.realtimeSinceStartup - time;
			Debug.Log("--[能力値計算-RD処理時間(陣営)：" + time.ToString("0.00000") + "]");
		}
	}
}
