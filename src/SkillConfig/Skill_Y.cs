/*
 * Skill_Y001 is a round-timed attack. execCalac passes the caster, its division, the first target
 * division and the target unit to btlExec.SkillExecAttack and returns that list. It then resets
 * two target fields on that target division. LoadSet restores only power, count, dominion and
 * index from saved data, and GetTypeName reports the runtime type's full name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace SkillConfig
{
    [System.Serializable]
    //スキル保持データ
    [SkillClassSetup]
    public class Skill_Y001 : SkillBase
    {
        //コンストラクタ(お約束)
        public Skill_Y001()
        {
        }

        public override void setInfo()
        {
            id = "Y001";
            type = SkillType.Passive9;
            mode = SkillMode.Skill;
            name = "攻撃行動";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵を攻撃する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            // The cast throws InvalidCastException when dat is not a SkillBase. id, name, type and
            // the other fields set by setInfo are not copied and keep their current values.
            SkillBase load = (SkillBase)dat;

            power = load.power;
            count = load.count;
            dominion = load.dominion;
            index = load.index;
        }

        public override string GetTypeName()
        {
            // Returns the runtime type, so a subclass would report its own name, for example
            // SkillConfig.Skill_Y001 for this class.
            return GetType().FullName;
        }

        //計算用
        public override List<string> execCalac()
        {
            List<string> rep = new List<string>();
            if (execActive == true)
            {
                //計算用クラス
                GetBattleCalcObj();

                //スキル実行
                rep = btlExec.SkillExecAttack(divFrom, divTo[0], unitFrom, unitTo, btlCalc.FlgJ031);

                //退避したデータを戻す(なんでこんなことするの？)
                divTo[0].work.targetBackUp = DataSetDef.NONINDEX;
                // Both fields are reset only on divTo[0], the division just attacked, and only
                // after the attack call has run.
                divTo[0].work.changeTargetSkill = DataSetDef.NONINDEX;
            }
            return rep;
        }
    }
}
