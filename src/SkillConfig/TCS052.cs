/*
 * Moves force gauge value from each division in divTo to the casting division. For each target,
 * execCalac caps the transfer at that target's force, subtracts it from the target's work gauge,
 * adds the same amount to divFrom's, and sets the debuff and buff flags. Debug.Log writes the
 * before and after values to the Unity console, and the returned log list stays empty.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using DataSet;
using static DataSetDef;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS052 : SkillBase {

        public Skill_TCS052() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            this.id = "TCS052";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "ＦＰ吸収";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "敵軍のフォースゲージを威力値分減少させ、同量を自軍のフォースゲージに加算する。";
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
            // Holds the amount moved for the current target and is recomputed on each pass of the
            // loop.
            int absorption;                             //  吸収量

            if (execActive == true) {
                Debug.Log("**********  TCS052(ＦＰ吸収)  ************************************************************");
                Debug.Log("power = " + power + "    divFrom.work.divTacticsForce = " + divFrom.work.divTacticsForce);
                for(int i = 0; i < divTo.Count; i++) {
                    // Takes the smaller of the target's force and power. With power 50 and force
                    // 30 the transfer is 30; with force 80 it is 50.
                    absorption = divTo[i].force < power ? divTo[i].force : power;
                    Debug.Log("divTo[" + i + "].work.divTacticsForce" + divTo[i].work.divTacticsForce + 
                                "    divTo[" + i + "].force = " + divTo[i].force + "    power = " + power + "    absorption = " + absorption);
                    divTo[i].work.divTacticsForce -= absorption;
                    divTo[i].work.debuff = true;
                    // divFrom gains once per target, so two targets that each hold at least power
                    // give the caster twice power.
                    divFrom.work.divTacticsForce += absorption;
                    divFrom.work.buff = true;
                    Debug.Log("divTo[" + i + "].work.divTacticsForce" + divTo[i].work.divTacticsForce + 
                                "    divFrom.work.divTacticsForce = " + divFrom.work.divTacticsForce);
                }
                Debug.Log("**********  TCS052(ＦＰ吸収)  ************************************************************");
            }

            return logText;
        }
    }
}
