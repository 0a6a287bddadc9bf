/*
 * Declares a Passive0 skill timed 開幕継続 whose execCalac merges power and value into
 * unitFrom.work.CalcC001 through DataSetDef.SetList2Val in 加算 mode. It then adds its id to
 * PanelEnv only when the list lacks it, so repeated runs leave one entry. It never touches btlCalc
 * and changes only the owner's work data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig {
    /// <summary>
    /// 術式増幅
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_C001 : SkillBase {
        public Skill_C001() { }

        public override void setInfo() {
            id         = "C001";
            type       = SkillType.Passive0;
            mode       = SkillMode.Skill;
            name       = "術式増幅";
            power      = 0;
            hierarchy  = Hierarchy;
            timing     = SkillTiming.開幕継続;
            comment    = "師団の開幕効果と継続効果をスキル性能値％増幅させる。同ユニット所持加算、他ユニット所持積算";

            count      = MAXCOUNT;
            dominion   = -1;
            index      = -1;
        }


        public override List<string> execCalac() {
            if (!execActive) return null;
            // A holder whose CHECK_NoSeal is false gets no CalcC001 change and no PanelEnv entry.
            if (!unitFrom.work.CHECK_NoSeal) return null;

            // 増幅を設定
            DataSetDef.SetList2Val(
                unitFrom.work.CalcC001,
                2,
                0,
                DataSetDef.ENUM_SETPOWVAL.加算,
                new int[]{ power, value }
            );

            // 計算した配置紋を保存
            if (unitFrom.work.PanelEnv.FindIndex(a=>a==id)==-1) unitFrom.work.PanelEnv.Add(id);

            // The result is always null; every effect stays in unitFrom.work.
            return null;

        }

    }


}
