/*
 * Raises a wall value held in divisionF, using the same target search as the wall-breaking skill.
 * btlCalc sets targets, candidates come from divFrom.SetSelectTarget, and the first candidate that
 * resolves to a usable division gets the effect. The amount comes from btlCalc.GetTacticsRecovery
 * and is added to divisionF[fromside].wall. The division is then recorded in
 * btlCalc.targetDivision and tagged D002 with its buff flag.
 */
using System;
using System.Collections.Generic;

using DataSet;
using static DataSetDef;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS071 : SkillBase {

        public Skill_TCS071() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            this.id = "TCS071";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "城壁構築";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "対象陣営の城壁を増加させる。";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// スキル計算
        /// </summary>
        /// <returns>戦闘ログ</returns>
        public override List<string> execCalac() {
            List<string> logText = new List<string>();

            if (execActive == true) {
                GetBattleCalcObj();
                btlCalc.Set2Target((ENUM_BATTLE_SIDE)((divFrom.DOMINIONS == 1) ? (int)ENUM_BATTLE_SIDE.プレイヤー側 : (int)ENUM_BATTLE_SIDE.敵側),
                    btlCalc.GetDivisionLocation(divFrom));
                List<BattleSelectTarget> bst; 
                List<UnitData> udf;
                List<DivisionData> dd_from;
                List<DivisionData> dd_to;
                DivisionData tardd;
                int befsub = NONINDEX;
                int fromside;
                // Here fromside equals the caster's own side index (dominion 0 gives 0, anything
                // else gives 1). The wall raised is therefore the caster's entry in divisionF, the
                // reverse of the wall-breaking skill.
                if(divFrom.dominion == 0) {
                    dd_from = btlCalc.BTL_Player;
                    dd_to = btlCalc.BTL_Enemy;
                    fromside = 0;
                }
                else {
                    dd_from = btlCalc.BTL_Enemy;
                    dd_to = btlCalc.BTL_Player;
                    fromside = 1;
                }
                // Candidates are drawn from the opposing side's list, passed twice, with the
                // target slots taken from Player2EnemyTarget or Enemy2PlayerTarget according to
                // dominion.
                bst = divFrom.SetSelectTarget(((divFrom.dominion == 0) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player) ,
                                                ((divFrom.dominion == 0) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player) ,
                                                target,
                                                btlCalc.GetDivisionLocation(divFrom), 
                                                divFrom.GetUnitLocation(index), 
                                                ((divFrom.dominion == 0) ? btlCalc.Player2EnemyTarget[0] : btlCalc.Enemy2PlayerTarget[0]), 
                                                ((divFrom.dominion == 0) ? btlCalc.Player2EnemyTarget[1] : btlCalc.Enemy2PlayerTarget[1]), 
                                                timing);
                for(int j=0; j<bst.Count; j++) {
                    udf = bst[j].GetTargetUnitData(dd_from, dd_to, out tardd);
                    // Skips candidates with an empty unit list, a null division or a NONINDEX
                    // index. Because the loop breaks after the first hit, at most one recovery
                    // amount is added per cast.
                    if(udf.Count == 0 || tardd == null || tardd.index == DataSetDef.NONINDEX || tardd.index == befsub) {
                        continue;
                    } 
                    btlCalc.targetDivision.Add(btlCalc.GetDivisionLocation(tardd, false));
                    befsub = tardd.index;
                    int wall = btlCalc.GetTacticsRecovery(unitFrom, tardd, attribute, power);
                    // The wall stacks: an existing wall of 100 plus a recovery of 40 becomes 140.
                    divisionF[fromside].wall += wall;
                    tardd.work.divTacticsD002 = "D002";
                    tardd.work.buff = true;
                    break;
                }
            }

            return logText;
        }
    }
}
