/*
 * Declares a Passive1 skill timed 開幕 that reads its holder's ailment array and, when allowed,
 * merges power and value into unitFrom.work.CalcE006 through SetList2Val in 加算 mode. Its id is
 * then added to PanelEnv only when absent, so repeated runs leave one entry. It always returns
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 砲撃結界
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_E006 : SkillBase {
        public Skill_E006() { }

        public override void setInfo() {
            id         = "E006";
            type       = SkillType.Passive1;
            mode       = SkillMode.Skill;
            name       = "砲撃結界";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.開幕;
            comment    = "師団への毒以外の開幕ダメージスキルの威力を性能値％軽減する。対術障壁との累積は積算で可能。同ユニット所持加算、他ユニット所持積算";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }

        public override List<string> execCalac() {
            if (!execActive) return null;

            // 状態異常を取得
            var ary = unitFrom.skills.skills.GetAilment();

            // もし毒以外の場合には、軽減処理を行う
            if (ary[5] != 1 && !unitFrom.work.CHECK_H106_2) {

                // Reached only when ary[5] is not 1 and unitFrom.work.CHECK_H106_2 is false;
                // otherwise neither CalcE006 nor PanelEnv changes.
                DataSetDef.SetList2Val(
                    unitFrom.work.CalcE006,
                    2,
                    0,
                    DataSetDef.ENUM_SETPOWVAL.加算,
                    new int[]{ power, value}
                );

                // 計算した配置紋を保存
                if (unitFrom.work.PanelEnv.FindIndex(a=>a==id)==-1) unitFrom.work.PanelEnv.Add(id);
            }

            return null;
        }

    }

}
