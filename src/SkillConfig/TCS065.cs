/*
 * Hands the whole effect to btlCalc.TacticsAilment when execActive is true. It passes the caster
 * division and unit, this skill's id, name, power, target, index and timing, plus a fixed string
 * array, and adds the returned string to the log list.
 */
using System;
using System.Collections.Generic;

using DataSet;
using static DataSetDef;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS065 : SkillBase {

        public Skill_TCS065() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            this.id = "TCS065";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "解除付与";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "対象に解除の状態異常を威力値分付与する。異常治療で無効化可能。";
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
                // The array literal is identical to the previous skill's, so within this call only
                // id and name tell the two apart. When execActive is false, the list stays empty.
                logText.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] { "超" })); 
            }

            return logText;
        }
    }
}
