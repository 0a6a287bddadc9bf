/*
 * Passive skill M001: setInfo sets the same kind of fixed metadata as the L skills, and execCalac,
 * only while execActive is true, passes DataSetDef.STR_TRIBE[0] with power and value to
 * btlCalc.SkillExecM1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace SkillConfig
{
    /// <summary>
    /// スキル説明：男性指揮
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_M001 : SkillBase
    {
        #region コンストラクタ
        public Skill_M001()
        {

        }
        #endregion

        #region メソッド
        /// <summary>
        /// スキより基本情報をセットする。
        /// </summary>
        public override void setInfo()
        {
            id = "M001";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "男性指揮";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「男」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// スキルを実行する。
        /// </summary>
        public override List<string> execCalac()
        {
            // Comparing with == true acts the same as the bare execActive test in the L skills.
            if (execActive == true)
            {
                // Called before btlCalc is touched; keep it ahead of the SkillExecM1 call.
                GetBattleCalcObj(null);
                // Same tribe entry as L001, but sent to SkillExecM1; this description states a
                // percentage boost where L001's states a flat one.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[0], power, value);
            }

            // Null is returned on both paths.
            return null;
        }
        #endregion
    }
}
