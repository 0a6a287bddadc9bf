using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 対象治癒
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_F002 : SkillBase {
        /// <summary>
        /// Heals only by power, which setInfo sets to 0, so the healed amount depends on power
        /// being assigned before execCalac runs.
        /// </summary>
        public Skill_F002() { }

        public override void setInfo() {
            id         = "F002";
            type       = SkillType.Passive2;
            mode       = SkillMode.Skill;
            name       = "対象治癒";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.継続;
            comment    = "ターゲットされている味方を回復。ただし、「死」の種族属性を持つ者、呪いの状態異常を受けた者には効かない";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }
        

        /// <summary>
        /// Heals each ally picked as a single own-side target, once per call. It returns null
        /// whether or not anything was healed.
        /// </summary>
        public override List<string> execCalac() {
            if (!execActive) return null;

            GetBattleCalcObj();

            // A dominion of 0 takes the player list as its own side. Any other value, including
            // the -1 from setInfo, takes the enemy list as its own side.
            var UnitList = dominion == 0 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
            var EnemyUnitList = dominion == 0 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;


            var fromDivIndex = btlCalc.GetDivisionLocation(divFrom);
            var fromSelect = divFrom.GetDivsIndex(index);
            var toEnemyDivIndex = DataSetDef.NONINDEX;
            var toEnemyUnitIndex = DataSetDef.NONINDEX;

            // The opposing side's current target is computed first so SetSelectTarget can receive
            // its division and unit indexes.
            if (dominion == 0) {
                // 敵ターゲット先の算出
                btlCalc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, fromDivIndex, true);
                toEnemyDivIndex = btlCalc.Enemy2PlayerTarget[0];
                toEnemyUnitIndex = btlCalc.Enemy2PlayerTarget[1];
            } else {
                btlCalc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, fromDivIndex, true);
                toEnemyDivIndex = btlCalc.Player2EnemyTarget[0];
                toEnemyUnitIndex = btlCalc.Player2EnemyTarget[1];
            }
            

            var targetSel = divFrom.SetSelectTarget(UnitList, EnemyUnitList, DataSetDef.STR_EFFECT_TARGET[(int)DataSetDef.ENUM_EFFECT_TARGET.自軍単体], fromDivIndex, fromSelect, toEnemyDivIndex, toEnemyUnitIndex, timing);

            foreach (var select in targetSel) {
                var toUnits = select.GetTargetUnitData(UnitList, EnemyUnitList);
                foreach (var to in toUnits) {
                    // Units of the 死 tribe and dead units are skipped. Every other unit in each
                    // selection is healed.
                    if (to.tribe.NTCompareStr(DataSetDef.ENUM_TRIBE.死.ToString())) continue;
                    if (to.DEATH) continue;
                    btlCalc.SkillHeeling(unitFrom, to, power, name);
                }
            }

            return null;
        }

    }
}
