/*
 * Defines ten passive skills, I020 through I029, each as a SkillBase subclass. setInfo fills the
 * shared descriptor fields, and execCalac records the skill's effect for the unit that owns it.
 * When execActive is set, eight of them pass the current power and value, in that order, to
 * DataSetDef.SetList2Val. The target is the list in unitFrom.work named after the same skill id,
 * so each skill writes only to its own list. I026 and I027 record nothing there. Every execCalac
 * returns null, so the effect travels only through the work lists and never through the return
 * value.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    //I020 全力攻撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I020 : SkillBase
    {
        /// <summary>
        /// The constructor assigns nothing. Every descriptor field is set in setInfo, so a new
        /// instance holds only default values until setInfo has run.
        /// </summary>
        public Skill_I020()
        {
        }

        /// <summary>
        /// Assigns fixed descriptor values only and reads no state. I020, I021 and I022 use the
        /// ラウンド timing, while I023 through I029 use 計算.
        /// </summary>
        public override void setInfo()
        {
            id = "I020";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "全力攻撃";
            // power starts at zero here. execCalac sends whatever power holds at the moment it
            // runs, so the recorded power is nonzero only if power is assigned after setInfo.
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時にスキル値％分のダメージを上乗せするかわりに、反撃ダメージがスキル値％分増加される。また、攻撃時のフォース増加量を(１＋スキル値×0.005)倍にする。上限3倍。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// When execActive is false, this returns null and changes nothing. When it is true, it
        /// passes the pair {power, value} to SetList2Val, together with the arguments 2 and 0 and
        /// the 加算 mode.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                // power goes first and value second, the same order used by every recording skill
                // in this file.
                DataSetDef.SetList2Val(unitFrom.work.CalcI020, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //I021 反撃耐性
    [Serializable]
    [SkillClassSetup]
    public class Skill_I021 : SkillBase
    {
        public Skill_I021()
        {
        }

        public override void setInfo()
        {
            id = "I021";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "反撃耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時にスキル値%分の反撃ダメージを低減させる。最大値は90。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // Same path as I020, but it targets only CalcI021. The list is fixed by the skill
                // id and is not passed in.
                DataSetDef.SetList2Val(unitFrom.work.CalcI021, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }



    //I022 多段攻撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I022 : SkillBase
    {
        public Skill_I022()
        {
        }

        public override void setInfo()
        {
            id = "I022";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "多段攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時、一撃の威力を（１＋スキル値×0.35）倍にする。（性能値＋1）×５％のパリングとイベイドの確率を低下させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcI022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //I023 心核穿ち
    [Serializable]
    [SkillClassSetup]
    public class Skill_I023 : SkillBase
    {
        public Skill_I023()
        {
        }

        public override void setInfo()
        {
            id = "I023";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "心核穿ち";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "与ダメージが性能値％アップ。無形体躯によるダメージ低下と必殺耐性効果を無視する。反撃可。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // The owner test sits inside the execActive branch, so an inactive skill returns
                // before unitFrom is ever read. A missing owner gives the same null result as a
                // successful write, except that no list is touched, so a caller cannot tell the
                // two cases apart by the return value.
                if (unitFrom == null)
                    return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI023, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }



    //I024 不殺の誓
    [Serializable]
    [SkillClassSetup]
    public class Skill_I024 : SkillBase
    {
        public Skill_I024()
        {
        }

        public override void setInfo()
        {
            id = "I024";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "不殺の誓";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃で敵を倒さない。攻撃により必ず敵のHPを1残す。反撃可。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (unitFrom == null)
                    return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI024, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //I025 無効喰い
    [Serializable]
    [SkillClassSetup]
    public class Skill_I025 : SkillBase
    {
        public Skill_I025()
        {
        }

        public override void setInfo()
        {
            id = "I025";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "無効喰い";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "与ダメージがスキル値％増加する。範囲無効等、範囲攻撃を無効化する効果をスキル値％の確率で無視する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (unitFrom == null)
                    return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI025, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }



    //I026 闇雲攻撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I026 : SkillBase
    {
        public Skill_I026()
        {
        }

        public override void setInfo()
        {
            id = "I026";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "闇雲攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "指定ターゲットに関わらず、ランダムに目標を決定する。ターゲットを絞れない代わりに防御陣形・前進防御・標的後逸の効果を無効化する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Nothing is recorded whether or not execActive is set, so holding this skill changes no
        /// work list through this method.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //I027 集約攻撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I027 : SkillBase
    {
        public Skill_I027()
        {
        }

        public override void setInfo()
        {
            id = "I027";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "集約攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "敵のブロックを無効化する。範囲攻撃と一緒に所持すると、範囲効果が消える代わりに、ターゲットに対するダメージが倍化する（貫通で２倍、扇形・十字・全域・軍団３倍）。該当する範囲攻撃が無効化されていても効果は発揮する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Like I026, the active branch is empty, and null comes back with no side effect.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }

    //I028 巨人狩り
    [Serializable]
    [SkillClassSetup]
    public class Skill_I028 : SkillBase
    {
        public Skill_I028()
        {
        }

        public override void setInfo()
        {
            id = "I028";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "巨人狩り";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "与ダメージがスキル性能値％上昇し、攻撃時に敵の巨大体躯/巨神体躯のスキル値を２５低減する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (unitFrom == null)
                    return null;

                // Writes only CalcI028. The descriptor text mentions lowering enemy skill values,
                // but this method touches only the owner's own list.
                DataSetDef.SetList2Val(unitFrom.work.CalcI028, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }



    //I029 暴走攻撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I029 : SkillBase
    {
        public Skill_I029()
        {
        }

        public override void setInfo()
        {
            id = "I029";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "暴走攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "スキル値分敵のパリング・イベイド・ブロック値を低減する。(100-スキル値)％の確率で味方を攻撃する(魅了のFFと同じ)。スキル値が100を超えた場合は味方攻撃判定を行わない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (unitFrom == null)
                    return null;

                // Writes CalcI029 on every active call. No random roll or ally-targeting choice is
                // made here.
                DataSetDef.SetList2Val(unitFrom.work.CalcI029, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
