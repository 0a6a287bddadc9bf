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
    public class Skill_TCS066 : SkillBase {

        public Skill_TCS066() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            this.id = "TCS066";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "治療付与";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "自軍陣営の全ての異常効果を無効化する。また、同ラウンド中は異常攻撃の全てを無効化する。";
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
                // The array's only element is the NULL constant brought in by the static import of
                // DataSetDef. When execActive is false, nothing is called and the list stays
                // empty.
                logText.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] { NULL })); 
            }

            return logText;
        }
    }
}
