/*
 * When execActive is true, passes the caster division, this skill's id and power to
 * btlCalc.TacticsStatus and adds the returned string to the log list. Otherwise the list comes
 * back empty.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using DataSet;
using static DataSetDef;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS090 : SkillBase {

        public Skill_TCS090() : base() { }

        /// <summary>
        /// スキルセッティング
        /// </summary>
        public override void setInfo() {
            this.id = "TCS090";
            this.type = SkillType.Active0;
            this.mode = SkillMode.Skill;
            this.name = "攻撃強化";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillTiming.チャージ後即発動;
            this.comment = "対象陣営の攻撃値を威力値分％分増加させる。";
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
                // The stat skills in this set make this identical call; the only argument that
                // differs between them is id, which comes from setInfo.
                logText.Add(btlCalc.TacticsStatus( divFrom,id,power)); 
            }

            return logText;
        }
    }
}
