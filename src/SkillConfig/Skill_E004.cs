/*
 * Declares a Passive1 skill timed 継続 that reads the ailment array of unitTo[0], so unitTo must
 * hold at least one unit. When allowed it merges power and value into unitFrom.work.CalcE004 in 加算
 * mode and adds its id to PanelEnv only when absent. It always returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 対術吸収
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_E004 : SkillBase {
        public Skill_E004() { }

        public override void setInfo() {
            id         = "E004";
            type       = SkillType.Passive1;
            mode       = SkillMode.Skill;
            name       = "対術吸収";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.継続;
            comment    = "自分への毒以外の継続ダメージスキルの威力を性能値％軽減し、軽減したダメージを師団全体へ等分割値を回復値として扱う。対術障壁や対術結界の計算を行う前に処理される";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }

        public override List<string> execCalac() {
            if (!execActive) return null;

            // 状態異常を取得
            var ary = unitTo[0].skills.skills.GetAilment();

            // もし毒以外の場合には、軽減処理を行う
            if (ary[5] != 1 && !unitFrom.work.CHECK_H106_2) {

                // Reached only when the target's ary[5] is not 1 and the holder's CHECK_H106_2 is
                // false; otherwise neither CalcE004 nor PanelEnv changes.
                DataSetDef.SetList2Val(
                    unitFrom.work.CalcE004,
                    2,
                    0,
                    DataSetDef.ENUM_SETPOWVAL.加算,
                    new int[]{ power, value }
                );

                // 計算した配置紋を保存
                if (unitFrom.work.PanelEnv.FindIndex(a=>a==id)==-1) unitFrom.work.PanelEnv.Add(id);
            }

            return null;
        }

    }

}
