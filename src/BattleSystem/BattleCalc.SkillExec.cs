/*
 * Applies skill effects during battle: buffs for allied units, debuffs for enemy units, recovery
 * and revive, ongoing healing, and radiation damage that also sends reflected damage back. Most
 * buff methods walk a division's unit list, skip null slots and units with work.CHECK_H108 set,
 * and add pow and val into per-unit work lists through DataSetDef.SetList2Val in add mode, so
 * repeated effects stack. Healing and damage methods change work.BattleDamages directly,
 * subtracting for heals and adding for hits. They also record the skill ID once in the caster's
 * PanelDef or PanelEnv list. The radiation methods call Set2Target first, because the forward
 * targets are read from the fields it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkillConfig;
using UnityEngine;

namespace BattleSystem {
	public partial class BattleCalc : MonoBehaviour {
		/// <summary>
		/// 数値加減算スキル：JSON方式
		/// </summary>
		/// <param name="divFrom">使用者師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="str">対象パラメータ</param>
		public void SkillExecK(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val) {
			// Hands the target parameter name and both amounts to the unit's own work object,
			// which stores them in work.CalcKSpecial; divFrom is not used.
			unitFrom.work.SetSpecialPowVal(unitFrom.work.CalcKSpecial, str, pow, val);
		}

		//スキル効果を数値で処理：割合は元の値から、加減算値は割合処理後
		#region 友軍補助スキル

		/// <summary>
		/// 友軍への効果補助
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="str">適用する種族名　nullはスキル所持者以外</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecL1(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val) {
			// The short overload passes allFlg false, so the skill holder is left out and only its
			// allies are buffed.
			SkillExecL1(divFrom, unitFrom, str, pow, val, false);
		}

		/// <summary>
		/// 友軍への効果補助
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="str">適用する種族名　nullはスキル所持者以外</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		/// <param name="allFlg">全体適用フラグ</param>
		public void SkillExecL1(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val, bool allFlg) {
			foreach (DataSet.UnitData ud in divFrom.unit) {
				if (ud == null) continue;
				// With allFlg false, the caster is matched by index and skipped; with allFlg true,
				// it is buffed along with the others.
				if (!allFlg && ud.index == unitFrom.index) continue;
				if (ud.work.CHECK_H108) continue;
				// Dead units are skipped here, which the M1 variants below do not do.
				if (ud.DEATH) continue;
				// A unit qualifies when NTCountStr finds str in its tribe string, or when str is
				// null or DataSetDef.NULL; in those two cases every remaining unit qualifies.
				if (MyStringExtensions.NTCountStr(ud.tribe, str) > 0 || str == null || str == DataSetDef.NULL)
					DataSetDef.SetList2Val(ud.work.CalcL1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
			}
		}
		/// <summary>
		/// 友軍への効果補助
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="typ">適用する特性　0:炎 1:獣 2:大地 3:風 4:雷 5:水</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecL2(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			// The buff applies only when CheckAlive() returns more than 3; with 3 or fewer,
			// nothing is written. Inside the loop the caster is included and dead units are not
			// filtered.
			if (divFrom.CheckAlive() > 3) {
				foreach (DataSet.UnitData ud in divFrom.unit) {
					if (ud == null) continue;
					if (ud.work.CHECK_H108) continue;
					// The offset typ * 2 gives each type its own position in CalcL03Status; for
					// example, typ 3 writes from offset 6.
					DataSetDef.SetList2Val(ud.work.CalcL03Status, 2, typ * 2, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
				}
			}
		}
		/// <summary>
		/// 友軍への効果補助
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="typ">適用する属性　0:火 1:闇 2:土 3:風 4:雷 5:水</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecL3(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			foreach (DataSet.UnitData ud in divFrom.unit) {
				if (ud == null) continue;
				if (ud.index == unitFrom.index) continue;
				if (ud.work.CHECK_H108) continue;
				// Each matching entry in divine adds again, so a unit that lists typ twice
				// receives the buff twice.
				for (int i = 0; i < ud.divine.Count; i++) {
					if (ud.divine[i] == typ) DataSetDef.SetList2Val(ud.work.CalcL1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
				}
			}
		}

		/// <summary>
		/// 自分への影響
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="typ">補正するパラメータ</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecL4(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			Debug.Log("******************** SkillExecL4 ********************");
			Debug.Log(unitFrom.unique);
			Debug.Log(unitFrom.DEATH ? "死亡" : "生存");
			Debug.Log(typ == 0 ? "攻撃" : typ == 1 ? "防御" : typ == 2 ? "速度" : "知力");
			Debug.Log("pow = " + pow);

			// Only a living caster adds the bonus; a dead caster leaves the division untouched.
			if (unitFrom.DEATH == false) {
				// The stat is read from a new UnitData built from unitFrom and refreshed with its
				// DOMINIONS value, not from unitFrom's current fields.
				DataSet.UnitData data = new DataSet.UnitData(unitFrom);
				data.GetStatusRefresh(data.DOMINIONS);

				// typ 0 reads POW, 1 reads DEF, 2 reads SPD, and any other value reads WIS.
				int powbase = (typ == 0 ? data.POW : typ == 1 ? data.DEF : typ == 2 ? data.SPD : data.WIS);
				Debug.Log("powbase = " + powbase);
				// The bonus goes to the division's CalcL04Status, not to the unit. Its amount is
				// powbase * pow / RATE100 in integer arithmetic, so fractions are dropped before
				// val is added. typ is parsed as numeric text, so it maps to the ENUM_STATUS
				// member with that underlying value.
				divFrom.work.CalcStatusPowVal(divFrom.work.CalcL04Status, (DataSetDef.ENUM_STATUS)Enum.Parse(typeof(DataSetDef.ENUM_STATUS), typ.ToString(), true), DataSetDef.ENUM_SETPOWVAL.加算, (powbase * pow / DataSetDef.RATE100), val);
			}
		}

		/// <summary>
		/// 友軍への影響
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="str">適用する種族名　nullはスキル所持者</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecM1(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val) {
			// The short overload passes allFlg false, so the skill holder is excluded.
			SkillExecM1(divFrom, unitFrom, str, pow, val, false);
		}

		/// <summary>
		/// 友軍への影響
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="str">適用する種族名　nullはスキル所持者</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		/// <param name="allFlg">全体適用フラグ</param>
		public void SkillExecM1(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val, bool allFlg) {
			// Same selection as SkillExecL1 but writes CalcM1, and dead units are not skipped.
			foreach (DataSet.UnitData ud in divFrom.unit) {
				if (ud == null) continue;
				if (!allFlg && ud.index == unitFrom.index) continue;
				if (ud.work.CHECK_H108) continue;
				if (MyStringExtensions.NTCountStr(ud.tribe, str) > 0 || str == null || str == DataSetDef.NULL)
					DataSetDef.SetList2Val(ud.work.CalcM1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
			}
		}

		/// <summary>
		/// 友軍への影響
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="str">適用する種族名　nullはスキル所持者</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecM1_M046(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val) {
			// Behaves the same as SkillExecM1 with allFlg false: the caster is always excluded,
			// and the tribe test is unchanged.
			foreach (DataSet.UnitData ud in divFrom.unit) {
				if (ud == null) continue;
				if (ud.index == unitFrom.index) continue;
				if (ud.work.CHECK_H108) continue;
				if (MyStringExtensions.NTCountStr(ud.tribe, str) > 0 || str == null || str == DataSetDef.NULL)
					DataSetDef.SetList2Val(ud.work.CalcM1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
			}
		}
		/// <summary>
		/// 友軍への影響
		/// </summary>
		/// <param name="divFrom">自身の師団</param>
		/// <param name="unitFrom">自身のユニット</param>
		/// <param name="typ">適用する特性　0:炎 1:獣 2:大地 3:風 4:雷 5:水</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecM2(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			// Same gate as SkillExecL2 (more than 3 counted by CheckAlive), but writes
			// CalcM03Status at offset typ * 2.
			if (divFrom.CheckAlive() > 3) {
				foreach (DataSet.UnitData ud in divFrom.unit) {
					if (ud == null) continue;
					if (ud.work.CHECK_H108) continue;
					DataSetDef.SetList2Val(ud.work.CalcM03Status, 2, typ * 2, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
				}
			}
		}

		/// <summary>
		/// 友軍への影響
		/// </summary>
		/// <param name="divFrom">使用者師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="power">効果値</param>
		/// <param name="name">スキル名</param>
		/// <param name="id">スキルID</param>
		public string RecoveryExec(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, List<int> power, List<string> name, List<string> id) {
			// power, name and id must each hold at least two entries. Index 0 drives recovery and
			// index 1 drives revive, as the branches below show.
			Debug.Log(
				"利用師団[" + divFrom.unique + "]　" +
				"利用者：" + unitFrom.unique + "　[" + id[0] + "]" + name[0] + "：" + power[0] + "　[" + id[1] + "]" + name[1] + "：" + power[1]
			);

			// Stays empty when nothing is applied, so an empty return means no recovery and no
			// revive took place.
			string proc = "";

			// An active H105 on the caster replaces power with two zeros, so the whole call does
			// nothing and returns empty. Only the local reference changes; the caller's list is
			// not altered.
			if (unitFrom.skills.skills.GetSkillIdActiveCount("H105") > 0) {
				Debug.Log("呪い無効");
				power = DataSetDef.SetInitialize<int>(2, 0);
			}

			// The recovery share is zeroed when H107 is active or the first H106 power value is
			// above 1. This writes into the caller's list, and revive (index 1) is not affected.
			if (power[0] > 0) {
				if (unitFrom.skills.skills.GetSkillIdActiveCount("H107") > 0
					|| unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) {
					Debug.Log("封印無効(リカバリ)");
					power[0] = 0;
				}
			}
			if (power.Sum() > 0) {
				// Uses the combined total of both entries. For example, MAXHPBATTLE 850 with power
				// {30, 0} gives 255.0, so Recoverys becomes 255.
				DOUBLE recovery = ((DOUBLE)(unitFrom.MAXHPBATTLE * power.Sum())) / (DOUBLE)100f;
				// Any positive amount below 1 rounds up to 1, so a 40 HP unit with power {1, 0}
				// (0.4) still recovers 1; zero stays 0.
				unitFrom.work.Recoverys = recovery >= 1 ? (int)recovery : recovery > 0 ? 1 : 0;
				// Both branches can run. proc is assigned in order, so when power[1] is positive
				// the result is "Revive" even if recovery also ran.
				if (power[0] > 0) {
					unitFrom.work.CalcJ021[0] = 0;
					proc = "Recovery";
				}
				if (power[1] > 0) {
					unitFrom.work.CalcJ022_2[0] = 0;
					unitFrom.work.Revive = true;
					proc = "Revive";
				}
				Debug.Log(name + "値：" + unitFrom.MAXHPBATTLE * power.Sum() / 100 + " = " +
					"unitFrom.work.HP:" + unitFrom.MAXHPBATTLE + " * power:" + power + " / 100"
				);
			}
			return proc;
		}

		/// <summary>
		/// 判断分岐友軍への影響
		/// </summary>
		/// <param name="divFrom">使用者師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="typ">適用する特性　0:炎 1:獣 2:大地 3:風 4:雷 5:水</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecM3(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			// Like SkillExecL3 but writes CalcM1, and dead units are not skipped.
			foreach (DataSet.UnitData ud in divFrom.unit) {
				if (ud == null) continue;
				if (ud.index == unitFrom.index) continue;
				if (ud.work.CHECK_H108) continue;
				for (int i = 0; i < ud.divine.Count; i++) {
					if (ud.divine[i] == typ) DataSetDef.SetList2Val(ud.work.CalcM1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
				}
			}
		}

		/// <summary>
		/// 自分への影響
		/// </summary>
		/// <param name="divFrom">使用者師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecM4(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int pow, int val) {
			// cnt counts units in the caster's division whose tribe contains
			// DataSetDef.STR_TRIBE[8], skipping units with H108 set. The caster itself counts if
			// it matches.
			int cnt = 0;
			// When the caster has H108 set, cnt stays 0 and the call below adds zeros.
			if (unitFrom.work.CHECK_H108 == false) {
				foreach (DataSet.UnitData ud in divFrom.unit) {
					if (ud == null) continue;
					if (ud.work.CHECK_H108) continue;
					if (MyStringExtensions.NTCountStr(ud.tribe, DataSetDef.STR_TRIBE[8]) > 0) cnt++;
				}
			}
			// Both amounts scale with the count. For example, 3 matching units with pow 10 and val
			// 5 add 30 and 15 to the caster's CalcM1.
			DataSetDef.SetList2Val(unitFrom.work.CalcM1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow * cnt, val * cnt);
		}
		#endregion
		#region 敵軍対象スキル
		/// <summary>
		/// 数値加減算スキル：ステータス処理
		/// </summary>
		/// <param name="divTo">効果対象師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="str">対象種族名</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecN1(DataSet.DivisionData divTo, DataSet.UnitData unitFrom, string str, int pow, int val) {
			// Debuffs every non-null unit of the target division that passes the tribe test.
			// Unlike the ally methods, there is no H108, death or caster check, and unitFrom is
			// unused.
			foreach (DataSet.UnitData ud in divTo.unit) {
				if (ud == null) continue;
				if (MyStringExtensions.NTCountStr(ud.tribe, str) > 0 || str == null || str == DataSetDef.NULL)
					DataSetDef.SetList2Val(ud.work.CalcN1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
			}
		}
		/// <summary>
		/// 数値加減算スキル：ステータス処理
		/// </summary>
		/// <param name="divTo">効果対象師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="typ">左記参照0:炎 1:獣 2:大地 3:風 4:雷 5:水</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecN2(DataSet.DivisionData divTo, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			// Writes at offset typ * 2 for every non-null unit, with no alive-count gate, unlike
			// SkillExecL2 and SkillExecM2.
			foreach (DataSet.UnitData ud in divTo.unit) {
				if (ud == null) continue;
				DataSetDef.SetList2Val(ud.work.CalcN03Status, 2, typ * 2, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
			}
		}
		/// <summary>
		/// 数値加減算スキル：ステータス処理
		/// </summary>
		/// <param name="divTo">効果対象師団</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="typ">左記参照0:火,1:闇,2:土,3:風,4:雷,5:水</param>
		/// <param name="pow">倍率</param>
		/// <param name="val">加算値</param>
		public void SkillExecN3(DataSet.DivisionData divTo, DataSet.UnitData unitFrom, int typ, int pow, int val) {
			// Each divine entry equal to typ adds once into CalcN1, so repeated entries stack.
			foreach (DataSet.UnitData ud in divTo.unit) {
				if (ud == null) continue;
				for (int j = 0; j < ud.divine.Count; j++) {
					if (ud.divine[j] == typ) DataSetDef.SetList2Val(ud.work.CalcN1, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
				}
			}
		}
		#endregion
		#region 継続回復スキル
		/// <summary>
		/// 継続回復
		/// </summary>
		/// <param name="unitFrom">発動者</param>
		/// <param name="unitTo">受動者</param>
		/// <param name="power">倍率</param>
		/// <param name="name">スキル名</param>
		public void SkillHeeling(DataSet.UnitData unitFrom, DataSet.UnitData unitTo, int power, string name) {
			Debug.Log("継続回復スキル効果 受動者：" + unitTo.unique + " 発動者：" + unitFrom.unique);
			List<int> ailment = unitFrom.skills.skills.GetAilment();
			// Nothing happens when the caster's ailment[5] is 1 or its first H106 power value is
			// above 1.
			if (ailment[5] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) return;
			ailment = unitTo.skills.skills.GetAilment();
			// A receiver whose ailment[3] is 1 gets no healing, and the panel entry below is not
			// added either.
			if (ailment[3] == 1) return;

			// Looks up the passive skill by display name to get its ID, which is added to the
			// caster's PanelDef only if not already present.
			DataSet.PassiveDataSet data = UserDataSet.passiveDataSet.Find(a => a.name == name);
			if (unitFrom.work.PanelDef.FindIndex(a => a == data.id) == -1) unitFrom.work.PanelDef.Add(data.id);

			// Healing is applied by lowering accumulated BattleDamages rather than by raising HP
			// directly.
			int heal = CalcSkillHeeling(unitFrom, power);
			unitTo.work.BattleDamages -= heal;
			Debug.Log(unitTo.unique + "の回復値：" + unitTo.work.BattleDamages);
		}

		/// <summary>
		/// 軍団治癒
		/// </summary>
		/// <param name="unitFrom">発動者</param>
		/// <param name="power">倍率</param>
		/// <param name="name">スキル名</param>
		public void SkillHeelingF006(DataSet.UnitData unitFrom, int power, string name) {
			// Computes the heal once from the caster, then applies it to every division on the
			// caster's side.
			Debug.Log("軍団治癒：power値加算用");
			List<int> ailment = unitFrom.skills.skills.GetAilment();
			if (ailment[5] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) return;

			DataSet.PassiveDataSet data = UserDataSet.passiveDataSet.Find(a => a.name == name);
			if (unitFrom.work.PanelDef.FindIndex(a => a == data.id) == -1) unitFrom.work.PanelDef.Add(data.id);

			int heal = CalcSkillHeeling(unitFrom, power);
			// dominion 0 selects the player divisions; any other value selects the enemy
			// divisions.
			List<DataSet.DivisionData> divs = unitFrom.dominion == 0 ? this.BTL_Player : this.BTL_Enemy;
			for (int i = 0; i < divs.Count; i++) {
				Debug.Log("軍団回復：" + divs[i].unique);
				// Adds {heal, 0} to each division's CalcF006 record before healing its units.
				divs[i].work.CalcF006 = DataSetDef.SetList2List(divs[i].work.CalcF006, new List<int> { heal, 0 }, DataSetDef.ENUM_SETPOWVAL.加算);
				// Only units returned by GetAliveUnitData are healed, and those with ailment[3]
				// equal to 1 are skipped; the caster is included if alive.
				List<DataSet.UnitData> alive = divs[i].GetAliveUnitData();
				for (int j = 0; j < alive.Count; j++) {
					ailment = alive[j].skills.skills.GetAilment();
					if (ailment[3] == 1) continue;
					alive[j].work.BattleDamages -= heal;
					Debug.Log(alive[j].unique + ".回復適用：" + alive[j].work.BattleDamages);
				}
			}
		}

		/// <summary>
		/// 継続回復量の算出
		/// </summary>
		/// <param name="unitFrom">発動者</param>
		/// <param name="power">倍率</param>
		private int CalcSkillHeeling(DataSet.UnitData unitFrom, int power) {
			// Coefficient is 100 + WIS, clamped between MIN_COEFF_RECOVERY and MAX_COEFF_RECOVERY.
			int coef = 100 + unitFrom.WIS;
			coef = Math.Min(DataSetDef.MAX_COEFF_RECOVERY, Math.Max(DataSetDef.MIN_COEFF_RECOVERY, coef));
			// Based on the caster's current HP, not its maximum. For example, HP 500, power 20 and
			// WIS 30 (coef 130 if inside the clamp) give 500*20/100 = 100, then 100*130/100 = 130.
			int heal = (int)((DOUBLE)unitFrom.HP * (double)power / 100d * (double)coef / 100d);
			// The amplifier is applied after truncation. With CalcC001_2[0] at 10, 130 becomes
			// 143; a negative value lowers the heal.
			heal = (int)(heal * (1 + (DOUBLE)unitFrom.work.CalcC001_2[0] / 100d));
			return heal;
		}

		/// <summary>
		/// 回帰治癒
		/// </summary>
		/// <param name="unitFrom">発動者</param>
		/// <param name="unitTo">受動者</param>
		/// <param name="power">回復後のHP割合</param>
		/// <param name="name">スキル名</param>
		public void RegressionHealing(DataSet.UnitData unitFrom, DataSet.UnitData unitTo, int power, string name) {
			Debug.Log("**************************************** 回帰治癒スキル効果");
			List<int> ailment = unitFrom.skills.skills.GetAilment();
			// The same caster and receiver ailment checks as SkillHeeling apply before anything
			// else.
			if (ailment[5] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) return;
			ailment = unitTo.skills.skills.GetAilment();
			if (ailment[3] == 1) return;

			// Runs only when the receiver's hp.PER is below power, so a unit already at or above
			// the target share is untouched.
			if (unitTo.hp.PER < (float)power) {
				DataSet.PassiveDataSet data = UserDataSet.passiveDataSet.Find(a => a.name == name);
				if (unitFrom.work.PanelDef.FindIndex(a => a == data.id) == -1) unitFrom.work.PanelDef.Add(data.id);

				// Target HP is the given percentage of MAXHPBATTLE; the integer product is taken
				// first, then divided as a double.
				DOUBLE recovery = (DOUBLE)(unitTo.MAXHPBATTLE * power / 100d);
				Debug.Log("回復値：" + recovery);
				// Lowers damage by the gap between target and current HP. For example, MAXHPBATTLE
				// 1000, power 50 and HP 300 give a target of 500, so BattleDamages drops by 200.
				unitTo.work.BattleDamages -= (int)(recovery - (double)unitTo.HP);
			}
		}
		#endregion
		#region 放射効果スキル
		/// <summary>
		/// 放射ダメージ
		/// </summary>
		/// <param name="divFrom">使用者師団</param>
		/// <param name="power">基礎攻撃ダメージ対比倍率</param>
		/// <param name="index">実行インデックス</param>
		/// <param name="timing">実行タイミング</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="id">スキルID</param>
		/// <param name="name">スキル名</param>
		/// <param name="invalid">反射吸収無効フラグ</param>
		/// <param name="str">無視する種族名配列</param>
		public void SkillExecEndDawnRadiation(DataSet.DivisionData divFrom, int index, SkillBase.SkillTiming timing, DataSet.UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str) {
			Debug.Log("継続(放射)スキル効果");
			// A caster with CHECK_H107 or CHECK_H106_2 set deals no radiation damage.
			if (unitFrom.work.CHECK_H107) return;
			if (unitFrom.work.CHECK_H106_2) return;

			// Sides are oriented from the caster: player is the caster's own side and enemy is the
			// opposing side, whichever of the two it is.
			List<DataSet.DivisionData> player = divFrom.PLAYER ? this.BTL_Player : this.BTL_Enemy;
			List<DataSet.DivisionData> enemy = divFrom.PLAYER ? this.BTL_Enemy : this.BTL_Player;
			int locationFrom = GetDivisionLocation(divFrom);
			// The caster's slot within its division becomes NONINDEX when the division's location
			// is not found.
			int indexFrom = locationFrom > DataSetDef.NONINDEX ? player[locationFrom].GetDivsIndex(unitFrom.index) : DataSetDef.NONINDEX;

			int targetFrom1 = DataSetDef.NONINDEX;
			int targetFrom2 = DataSetDef.NONINDEX;
			int targetTo1 = DataSetDef.NONINDEX;
			int targetTo2 = DataSetDef.NONINDEX;

			// Set2Target must run before Player2EnemyTarget or Enemy2PlayerTarget is read, since
			// it fills them for this location.
			if (divFrom.PLAYER) {
				this.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, locationFrom);
				targetFrom1 = this.Player2EnemyTarget[0];
				targetFrom2 = this.Player2EnemyTarget[1];

				List<int> ce2pTarget = DataSetDef.SetInitialize<int>(2, -1);
				// Return targets come from the opposite direction's list at the same location. If
				// the location is past the end of that list, both stay -1.
				if (locationFrom < this.Enemy2PlayerTargetList.Count) {
					// Passes true to ConvertLocalLocation; SkillExecZ1 passes false here.
					ce2pTarget = this.ConvertLocalLocation(this.Enemy2PlayerTargetList[locationFrom], true);
				}
				targetTo1 = ce2pTarget[0];
				targetTo2 = ce2pTarget[1];

			} else {
				this.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, locationFrom);
				targetFrom1 = this.Enemy2PlayerTarget[0];
				targetFrom2 = this.Enemy2PlayerTarget[1];

				List<int> ce2pTarget = DataSetDef.SetInitialize<int>(2, -1);
				if (locationFrom < this.Player2EnemyTargetList.Count) {
					ce2pTarget = this.ConvertLocalLocation(this.Player2EnemyTargetList[locationFrom], true);
				}
				targetTo1 = ce2pTarget[0];
				targetTo2 = ce2pTarget[1];

			}
			// 送信
			List<DataSet.BattleSelectTarget> selectTarget = divFrom.SetSelectTarget(player, enemy, DataSetDef.STR_EFFECT_TARGET[0], locationFrom, indexFrom, targetFrom1, targetFrom2, timing);
			DataSet.DivisionData divTo;
			List<DataSet.UnitData> tud = selectTarget[0].GetTargetUnitData(player, enemy, out divTo);
			// With no forward target there is no damage, no reflection and no panel entry.
			if (tud.Count == 0) return;
			// 返信
			List<DataSet.BattleSelectTarget> selectTarget2 = divFrom.SetSelectTarget(enemy, player, DataSetDef.STR_EFFECT_TARGET[0], this.GetDivisionLocation(divTo), divTo.GetDivsIndex(tud[0].index), targetTo1, targetTo2, timing);
			DataSet.DivisionData divTo2;
			List<DataSet.UnitData> tud2 = selectTarget2[0].GetTargetUnitData(enemy, player, out divTo2);

			if (tud.Count > 0) {
				// 種族指定があり、それが合致したら何もしない
				if (MyStringExtensions.NTCompareStr(tud[0].tribe, str)) return;

				if (unitFrom.work.PanelEnv.FindIndex(a => a == id) == -1) unitFrom.work.PanelEnv.Add(id);
				// Coefficient is 100 plus half the WIS difference, clamped to the START range. For
				// example, caster WIS 80 against target WIS 40 gives 120.
				int sttdmgcoef = 100 + (unitFrom.WIS - tud[0].WIS) / 2;
				sttdmgcoef = Math.Min(DataSetDef.MAX_COEFF_START, Math.Max(DataSetDef.MIN_COEFF_START, sttdmgcoef));
				Debug.Log("ダメージ係数:" + sttdmgcoef + " = 100 + (unitFrom.WIS:" + unitFrom.WIS + " - tud[0].WIS:" + tud[0].WIS + ") / 2");

				// 放射効果はHPを参照するのでHP依存
				int damages = (int)((DOUBLE)unitFrom.HP * (double)power / 100d * (double)sttdmgcoef / 100d);
				Debug.Log("基礎ダメージ:" + damages + " = unitFrom.HP:" + unitFrom.HP + " * power:" + power + " / 100 * sttdmgcoef:" + sttdmgcoef + " / 100");
				damages = (int)(damages * (1 + (DOUBLE)unitFrom.work.CalcC001_2[0] / 100d));
				Debug.Log("増幅効果　ダメージ：" + damages + " unitFrom.work.CalcC001_2[0]:" + unitFrom.work.CalcC001_2[0]);

				// Reflected damage stays 0 when invalid is true.
				int revdamages = 0;
				if (invalid == false) {
					// 逆ダメージ
					revdamages = (int)(damages * ((DOUBLE)tud[0].work.CalcE003_2[0] / 100d));
					Debug.Log("反射効果　ダメージ：" + revdamages + " 反射値:" + tud[0].work.CalcE003_2[0]);
					// Absorption is also taken from pre-reduction damage and added to the target
					// division's CalcE004[0] running total.
					divTo.work.CalcE004[0] += (int)(damages * ((DOUBLE)tud[0].work.CalcE004_2[0] / 100d));
					Debug.Log("吸収効果　　吸収量：" + divTo.work.CalcE004[0] + " 吸収値:" + tud[0].work.CalcE004_2[0]);
					// 対象の低減処理
					damages = (int)(damages * (1 - (DOUBLE)tud[0].work.CalcE001_2[0] / 100d) * (1 - (DOUBLE)tud[0].work.CalcE003_2[0] / 100d) * (1 - (DOUBLE)tud[0].work.CalcE004_2[0] / 100d));
					Debug.Log("低減効果　ダメージ：" + damages + " 対術値:" + tud[0].work.CalcE001_2[0] + " 反射値:" + tud[0].work.CalcE003_2[0] + " 吸収値:" + tud[0].work.CalcE004_2[0]);
				} else {
					// With invalid set, there is no reflection, absorption or reduction. Instead,
					// damage is halved when the target division has the named skill active.
					if (divTo.GetActiveSkills("解毒治療") > 0) {
						damages = damages / 2;
					}
				}
				// 各無効効果
				if (tud[0].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0)) {
					damages = (int)(damages / 4f);
					if (tud[0].work.PanelDef.FindIndex(a => a == "J012") == -1) tud[0].work.PanelDef.Add("J012");
				}
				// The return unit's block check uses the target's I027 count and quarters only the
				// reflected damage.
				if (tud2[0].BTL_CheckBlock(tud[0].skills.skills.GetSkillIdActiveCount("I027"), 0)) {
					revdamages = (int)(revdamages / 4f);
					if (tud2[0].work.PanelDef.FindIndex(a => a == "J012") == -1) tud2[0].work.PanelDef.Add("J012");
				}
				// Damage and reflected damage accumulate in BattleDamages and are applied
				// elsewhere.
				tud[0].work.BattleDamages += damages;
				tud2[0].work.BattleDamages += revdamages;
			}
		}

		/// <summary>
		/// 放射(放雷)ダメージ
		/// </summary>
		/// <param name="divFrom">使用者師団</param>
		/// <param name="power">基礎攻撃ダメージ対比倍率</param>
		/// <param name="index">実行インデックス</param>
		/// <param name="timing">実行タイミング</param>
		/// <param name="unitFrom">使用者</param>
		/// <param name="id">スキルID</param>
		/// <param name="name">スキル名</param>
		/// <param name="invalid">反射吸収無効フラグ</param>
		/// <param name="str">無視する種族名配列</param>
		public void SkillExecZ1(DataSet.DivisionData divFrom, int index, SkillBase.SkillTiming timing, DataSet.UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str) {
			// Same guards, side orientation and two-way target selection as
			// SkillExecEndDawnRadiation. The only difference is the false flag passed to
			// ConvertLocalLocation.
			if (unitFrom.work.CHECK_H107) return;
			if (unitFrom.work.CHECK_H106_2) return;

			List<DataSet.DivisionData> player = divFrom.PLAYER ? this.BTL_Player : this.BTL_Enemy;
			List<DataSet.DivisionData> enemy = divFrom.PLAYER ? this.BTL_Enemy : this.BTL_Player;
			int locationFrom = this.GetDivisionLocation(divFrom);
			int indexFrom = locationFrom > DataSetDef.NONINDEX ? player[locationFrom].GetDivsIndex(unitFrom.index) : DataSetDef.NONINDEX;

			int targetFrom1 = DataSetDef.NONINDEX;
			int targetFrom2 = DataSetDef.NONINDEX;
			int targetTo1 = DataSetDef.NONINDEX;
			int targetTo2 = DataSetDef.NONINDEX;

			if (divFrom.PLAYER) {
				this.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, locationFrom);
				targetFrom1 = this.Player2EnemyTarget[0];
				targetFrom2 = this.Player2EnemyTarget[1];

				List<int> ce2pTarget = DataSetDef.SetInitialize<int>(2, -1);
				if (locationFrom < this.Enemy2PlayerTargetList.Count) {
					ce2pTarget = this.ConvertLocalLocation(this.Enemy2PlayerTargetList[locationFrom], false);
				}
				targetTo1 = ce2pTarget[0];
				targetTo2 = ce2pTarget[1];

			} else {
				this.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, locationFrom);
				targetFrom1 = this.Enemy2PlayerTarget[0];
				targetFrom2 = this.Enemy2PlayerTarget[1];

				List<int> ce2pTarget = DataSetDef.SetInitialize<int>(2, -1);
				if (locationFrom < this.Player2EnemyTargetList.Count) {
					ce2pTarget = this.ConvertLocalLocation(this.Player2EnemyTargetList[locationFrom], false);
				}
				targetTo1 = ce2pTarget[0];
				targetTo2 = ce2pTarget[1];

			}
			// 送信
			List<DataSet.BattleSelectTarget> selectTarget = divFrom.SetSelectTarget(player, enemy, DataSetDef.STR_EFFECT_TARGET[0], locationFrom, indexFrom, targetFrom1, targetFrom2, timing);
			DataSet.DivisionData divTo;
			List<DataSet.UnitData> tud = selectTarget[0].GetTargetUnitData(player, enemy, out divTo);
			if (tud.Count == 0) return;
			// 返信
			List<DataSet.BattleSelectTarget> selectTarget2 = divFrom.SetSelectTarget(enemy, player, DataSetDef.STR_EFFECT_TARGET[0], this.GetDivisionLocation(divTo), divTo.GetDivsIndex(tud[0].index), targetTo1, targetTo2, timing);
			DataSet.DivisionData divTo2;
			List<DataSet.UnitData> tud2 = selectTarget2[0].GetTargetUnitData(enemy, player, out divTo2);

			// Z003 and Z004 hit only the forward target. Any other id hits every alive slot in
			// every opposing division, and each hit sends its reflection to the same return units
			// in tud2.
			bool flg = MyStringExtensions.NTCompareStr(id, new string[] { "Z003", "Z004" });
			if (flg) {
				SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, divTo, tud[0], tud2, str);
			} else {
				foreach (DataSet.DivisionData bd in enemy) {
					for (int j = 0; j < bd.divs.Count; j++) {
						// Slots are checked with CheckAlive(j) and read from bd.unit[j], so divs
						// and unit are indexed together.
						if (bd.CheckAlive(j) == false) continue;
						SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, bd, bd.unit[j], tud2, str);
					}
				}
			}
		}

		#endregion
	}
}
