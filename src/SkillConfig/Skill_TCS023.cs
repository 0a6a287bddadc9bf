/*
 * Defines the 魔族特攻 tactic under id TCS023. setInfo fixes its settings, and execCalac hands the
 * whole effect to btlCalc.TacticsSpecials with its id, name, power, target, index and timing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSet;

using TMPro;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;

using NCalc;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup()]
    public class Skill_TCS023 : SkillBase
    {
        public Skill_TCS023(){}
        /// <summary>
        /// Sets power 0, count at MAXCOUNT, and dominion and index at -1. The id, name and power
        /// set here are the values passed to TacticsSpecials.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS023";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "魔族特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "自軍陣営に威力値分の魔族特攻を付与する。";
            count = MAXCOUNT;

            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Returns an empty list when execActive is false. Otherwise it runs GetBattleCalcObj
        /// before btlCalc is read and returns the one string TacticsSpecials gives.
        /// </summary>
        public override List<string> execCalac()
        {
            
            List<string> ret = new List<string>();


            if (execActive)
            {
                GetBattleCalcObj();
                ret.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
            }

            return ret;

        }
    }
}
