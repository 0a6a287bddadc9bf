/*
 * Adds this skill's power to the casting division's force gauge work value and flags that division
 * as buffed. setInfo fills the skill's fixed fields, and execCalac applies the effect only while
 * execActive is true.
 */
using System;
using System.Collections.Generic;

using DataSet;
using static DataSetDef;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS050 : SkillBase {

        public Skill_TCS050() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            // setInfo leaves power at 0, so execCalac adds whatever power holds when it runs.
            this.id = "TCS050";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "ＦＰ増加";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "自軍のフォースゲージを威力値分増加する。";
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
                // The returned log list stays empty in every case, because the effect is written
                // only into divFrom.work.
                divFrom.work.divTacticsForce += power;
                divFrom.work.buff = true;
            }

            return logText;
        }
    }
}
