/*
 * Subtracts this skill's power from the force gauge work value of every division in divTo and sets
 * each one's debuff flag. setInfo fills the fixed fields, and execCalac applies the effect when
 * execActive is true and always returns an empty log list.
 */
using System;
using System.Collections.Generic;

using DataSet;
using static DataSetDef;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS051 : SkillBase {

        public Skill_TCS051() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            this.id = "TCS051";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "ＦＰ減少";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "敵軍のフォースゲージを威力値分減少させる。";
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
                // Each target loses the full power whatever its current gauge holds, unlike the
                // absorb skill, which caps the amount. An empty divTo changes nothing.
                for(int i = 0; i < divTo.Count; i++) {
                    divTo[i].work.divTacticsForce -= power;
                    divTo[i].work.debuff = true;
                }
            }

            return logText;
        }
    }
}
