/*
 * Defines twenty-three passive skills, J001 to J007 and J010 to J025, as SkillBase subclasses that
 * follow one pattern. setInfo fills fixed descriptor fields. When execActive is set and unitFrom
 * exists, execCalac passes {power, value} to DataSetDef.SetList2Val for the owner's list in
 * unitFrom.work named after the same skill id. J001 through J007 are typed Passive0 and, like J015
 * and J016, record nothing. J021 and J022 fire only once: after recording, they call
 * LockExecActive and set count to zero, which their count > 0 guard then rejects. Every execCalac
 * returns null.
 */
using System;
using System.Collections.Generic;
using static SkillConfig.SkillBase;

namespace SkillConfig
{
    //J001 側面無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J001 : SkillBase
    {
        /// <summary>
        /// The constructor assigns nothing. All fields come from setInfo, so setInfo has to run
        /// before the descriptor values mean anything.
        /// </summary>
        public Skill_J001()
        {
        }

        /// <summary>
        /// Passive0 is used only by J001 through J007, and all seven also use the 計算 timing.
        /// </summary>
        public override void setInfo()
        {
            id = "J001";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "側面無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、側面攻撃を無効化し通常攻撃とする。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// No work list is touched and null is returned in every case, so execActive makes no
        /// difference inside this method for this skill.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //J002 遠隔無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J002 : SkillBase
    {
        public Skill_J002()
        {
        }

        public override void setInfo()
        {
            id = "J002";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "遠隔無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、遠隔攻撃を無効化し通常攻撃とする。※次元斬撃の遠隔機能は無効化できない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Empty in the same way as J001. The effect described in the descriptor text is not
        /// carried out here.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //J003 貫通無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J003 : SkillBase
    {
        public Skill_J003()
        {
        }

        public override void setInfo()
        {
            id = "J003";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "貫通無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、貫通攻撃を無効化し通常攻撃とする。十字攻撃の貫通部分を無効化し扇形攻撃とする。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //J004 扇形無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J004 : SkillBase
    {
        public Skill_J004()
        {
        }

        public override void setInfo()
        {
            id = "J004";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "扇形無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、扇形攻撃を無効化し通常攻撃とする。十字攻撃の扇形部分を無効化し貫通攻撃とする。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //J005 十字無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J005 : SkillBase
    {
        public Skill_J005()
        {
        }

        public override void setInfo()
        {
            id = "J005";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "十字無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、十字/貫通/扇形攻撃を無効化し通常攻撃とする。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // Covers cross attacks in its descriptor text, but like the other Passive0 skills,
            // this method itself records nothing.
            if (execActive)
            {
            }
            return null;
        }
    }


    //J006 全域無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J006 : SkillBase
    {
        public Skill_J006()
        {
        }

        public override void setInfo()
        {
            id = "J006";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "全域無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、全域攻撃を無効化し通常攻撃とする。※全域無効は全域攻撃のみを無効化できる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }



    //J007 範囲無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J007 : SkillBase
    {
        public Skill_J007()
        {
        }

        public override void setInfo()
        {
            id = "J007";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "範囲無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "所持ユニットが生存中は、すべての範囲攻撃を無効化し通常攻撃とする。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same empty body as J001 through J006, so none of the seven Passive0 skills writes a work
        /// list.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //J010 特攻防御
    [Serializable]
    [SkillClassSetup]
    public class Skill_J010 : SkillBase
    {
        public Skill_J010()
        {
        }

        /// <summary>
        /// From J010 on, the type is Passive1, except for J021, J022 and J023, which are Passive3.
        /// </summary>
        public override void setInfo()
        {
            id = "J010";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "特攻防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "スキル性能値％分、敵からの種族特攻によるダメージボーナス効果を減少させる。";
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

                // Indexing element 0 needs the list to hold at least one element. On an empty
                // list, ArgumentOutOfRangeException is thrown before SetList2Val is reached, so
                // nothing is recorded.
                List<int> ary = unitFrom.work.CalcJ010;
                int aaa = ary[0];
                DataSetDef.SetList2Val(unitFrom.work.CalcJ010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //J011 パリング
    [Serializable]
    [SkillClassSetup]
    public class Skill_J011 : SkillBase
    {
        public Skill_J011()
        {
        }

        public override void setInfo()
        {
            id = "J011";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "パリング";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "クリティカル以外の被弾ダメージを、スキル性能値の確率で無効化する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // A null owner returns early with the same null result as the normal path, so the
                // return value does not show whether anything was written.
                if (unitFrom == null)
                    return null;

                // The pair goes to CalcJ011 on every active call. power and value are read fresh
                // each time rather than cached at setInfo.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ011, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //J012 ブロック
    [Serializable]
    [SkillClassSetup]
    public class Skill_J012 : SkillBase
    {
        public Skill_J012()
        {
        }

        public override void setInfo()
        {
            id = "J012";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "ブロック";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "スキル値％の確率で、被ダメージ・継続開幕ダメージ・戦術ダメージを1/4に軽減する。スキルが発動した場合、状態異常を無効化する。";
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

                // Records into CalcJ012 only. No chance roll or damage division happens in this
                // method.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ012, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //J013 イベイド
    [Serializable]
    [SkillClassSetup]
    public class Skill_J013 : SkillBase
    {
        public Skill_J013()
        {
        }

        public override void setInfo()
        {
            id = "J013";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "イベイド";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "遠隔攻撃をスキル性能値の確率で回避し、無効化する。（状態以上が付随する攻撃を回避した場合、状態異常も無効化する）敵が側面攻撃を持つ場合、側面攻撃のスキル値分、回避する確率が減少する。（最低値は1）";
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

                // The descriptor text describes a minimum probability, but no clamping happens
                // here, so power and value reach SetList2Val unchanged.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ013, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }



    //J014 専守防衛
    [Serializable]
    [SkillClassSetup]
    public class Skill_J014 : SkillBase
    {
        public Skill_J014()
        {
        }

        public override void setInfo()
        {
            id = "J014";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "専守防衛";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "スキル所持者は能動的に攻撃を行わなくなり、受けるダメージ値が半減する。反撃は可能。遠隔系スキルと同時所持の場合、攻撃が可能。";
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

                // Writes CalcJ014 like the other Passive1 skills. Nothing here stops the owner
                // from attacking.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ014, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //J015 前進防御
    [Serializable]
    [SkillClassSetup]
    public class Skill_J015 : SkillBase
    {
        public Skill_J015()
        {
        }

        public override void setInfo()
        {
            id = "J015";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "前進防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "自分のひとつ前の隊列番号にいるユニットへの攻撃を引き受ける。対象が存在しないか、HP0の場合、麻痺・魅了の場合は発動しない。０番目のユニットが保持している場合は、５番目のユニットへの攻撃を肩代わりする。範囲攻撃による巻き込みダメージや開幕継続ダメージには効果が無い。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Records nothing when active. Its descriptor text describes redirecting attacks, but no
        /// redirection happens in this method.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }



    //J016 標的後逸
    [Serializable]
    [SkillClassSetup]
    public class Skill_J016 : SkillBase
    {
        public Skill_J016()
        {
        }

        public override void setInfo()
        {
            id = "J016";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "標的後逸";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "自分への攻撃目標を自分の1つ後ろのユニットに移し替える。対象のユニットが存在しないか、HP0の場合、麻痺・魅了の場合は発動しない。５番目のユニットの場合は０番目のユニットへ移る。範囲攻撃による巻き込みダメージや開幕継続ダメージには効果が無い。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Empty like J015, so both formation skills leave the work lists untouched here.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }


    //J017 巨大体躯
    [Serializable]
    [SkillClassSetup]
    public class Skill_J017 : SkillBase
    {
        public Skill_J017()
        {
        }

        public override void setInfo()
        {
            id = "J017";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "巨大体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "被ダメージ、継続ダメージ、戦術スキル、回復スキル、継続回復効果による数値を、スキル性能値％差し引く。矮小体躯と同時所持していた場合、大きい方が差分値で有効になる。";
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

                // Records into CalcJ017 separately from J018 and J019. Each body skill keeps its
                // own list, and this method does not compare or combine them.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //J018 巨神体躯
    [Serializable]
    [SkillClassSetup]
    public class Skill_J018 : SkillBase
    {
        public Skill_J018()
        {
        }

        public override void setInfo()
        {
            id = "J018";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "巨神体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "被ダメージ、継続ダメージ、戦術スキル、回復スキル、継続回復効果による数値を、スキル性能値％差し引く。巨大体躯と同時所持していた場合、大きい方が有効。矮小体躯と同時所持が可能。また、スキル値％分の自爆障壁効果も内包する。（自爆障壁とは加算計算される。最大100）";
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

                // Writes only CalcJ018. Any combining with J017 or J019 described in the comment
                // text is not done here.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ018, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }


    //J019 矮小体躯
    [Serializable]
    [SkillClassSetup]
    public class Skill_J019 : SkillBase
    {
        public Skill_J019()
        {
        }

        public override void setInfo()
        {
            id = "J019";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "矮小体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "被ダメージがスキル性能％増える代わりに、継続・戦術以外の攻撃をスキル性能％の確率で回避する。巨大体躯と同時所持していた場合、大きい方が差分値で有効になり、巨神体躯とは同時所持が可能。";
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

                // Writes only CalcJ019, in the same shape as J017 and J018.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ019, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    //J020 竜鱗守護
    [Serializable]
    [SkillClassSetup]
    public class Skill_J020 : SkillBase
    {
        public Skill_J020()
        {
        }

        public override void setInfo()
        {
            id = "J020";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "竜鱗守護";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ユニットが与えたダメージのスキル性能％以下のダメージを敵から受けた場合、そのダメージを０として扱う。ただし、敵が特攻：竜を持つ場合、この効果は無効化される。このスキルは攻撃・反撃に関わらず発動する。";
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

                // Records CalcJ020 on every active call, whether the owner is attacking or
                // counterattacking. No role is tested here.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ020, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    //J021 リカバリ
    [Serializable]
    [SkillClassSetup]
    public class Skill_J021 : SkillBase
    {
        public Skill_J021()
        {
        }

        /// <summary>
        /// Passive3 with ラウンド継続 timing. count starts at MAXCOUNT and is the value that execCalac's
        /// once-only guard tests.
        /// </summary>
        public override void setInfo()
        {
            id = "J021";
            type = SkillType.Passive3;
            mode = SkillMode.Skill;
            name = "リカバリ";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "戦闘中に死亡したあと、一度だけスキル値％分のＨＰを回復して復活する。呪い・封印の状態異常を受けた場合は発動しない。継続ダメージで死亡した場合でも発動する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // Runs only when execActive is set, count is positive, the owner exists and
            // unitFrom.DEATH is true. Because && evaluates left to right and stops at the first
            // false, the unitFrom != null test keeps DEATH from being read on a null owner. While
            // the owner is alive, nothing changes, so the same instance can be called on every
            // pass until the owner is dead.
            if (execActive && count > 0 && unitFrom != null && unitFrom.DEATH)
            {
                if (unitFrom == null)
                    return null;

                // Recording happens before locking, so the values written are the power and value
                // current on the call that first finds the owner dead.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ021, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                LockExecActive();
                // Setting count to zero makes the count > 0 test fail on later calls until count
                // is set again, for example when setInfo restores MAXCOUNT. Example: count =
                // MAXCOUNT, the owner dies, one write happens and count becomes 0. The next call,
                // with the owner still dead, writes nothing.
                count = 0;
            }
            return null;
        }
    }


    //J022 リバイブ
    [Serializable]
    [SkillClassSetup]
    public class Skill_J022 : SkillBase
    {
        public Skill_J022()
        {
        }

        public override void setInfo()
        {
            id = "J022";
            type = SkillType.Passive3;
            mode = SkillMode.Skill;
            name = "リバイブ";
            power = 0;
            hierarchy = Hierarchy;
            // The timing is 無し, unlike J021's ラウンド継続. Otherwise the descriptor mirrors J021:
            // Passive3, power 0 and count MAXCOUNT.
            timing = SkillTiming.無し;
            comment = "師団内で最初に死亡したユニットを一度だけスキル値％分のＨＰを回復して復活する。復活するユニットがリカバリを所持していた場合、スキル値を合算して復活する(最大100％)。範囲や継続で複数ユニットが死亡した場合、全員復活可能。呪いの状態異常を受うけているユニットは復活できない。また、リバイブ所持者が封印を受けている場合はスキルが発動しない。複数のユニットがリバイブを所持していた場合は積算で計算する。累計最大値は75";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Unlike J021, this does not test unitFrom.DEATH. The first call with execActive set,
        /// count positive and an owner present records the entry, whatever state the owner is in.
        /// </summary>
        public override List<string> execCalac()
        {
            // Logs execActive, count and power on every call, including calls the guard then
            // rejects, so skipped calls also show in the Unity console.
            UnityEngine.Debug.Log("Skill_J022    execActive = " + execActive + "    count = " + count +"    power = " + power);
            if (execActive && count > 0)
            {
                if (unitFrom == null)
                    return null;
                // This second log appears only on the call that actually records.
                UnityEngine.Debug.Log("Skill_J022実行");

                DataSetDef.SetList2Val(unitFrom.work.CalcJ022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                // Same pattern as J021: lock, then set count to zero, so the count > 0 guard
                // rejects every later call until count is reset.
                LockExecActive();
                count = 0;
            }
            return null;
        }
    }




    //J023 兵士運搬
    [Serializable]
    [SkillClassSetup]
    public class Skill_J023 : SkillBase
    {
        public Skill_J023()
        {
        }

        /// <summary>
        /// Passive3 like J021 and J022, but with 計算 timing. Since this skill never changes count,
        /// it records on every active call rather than once.
        /// </summary>
        public override void setInfo()
        {
            id = "J023";
            type = SkillType.Passive3;
            mode = SkillMode.Skill;
            name = "兵士運搬";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "師団が受ける地形のマイナス効果を無効化";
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

                DataSetDef.SetList2Val(unitFrom.work.CalcJ023, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    //J024 地形無効
    [Serializable]
    [SkillClassSetup]
    public class Skill_J024 : SkillBase
    {
        public Skill_J024()
        {
        }

        /// <summary>
        /// Uses the 開幕計算 timing, which no other skill in this file shares. It is still Passive1.
        /// </summary>
        public override void setInfo()
        {
            id = "J024";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "地形無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕計算;
            comment = "両軍全師団の地形効果と、自軍にかかる「愚者の嘘」の効果を無効化する。";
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

                // Writes only the owner's CalcJ024. Nothing in this method touches other divisions
                // or the opposing side.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ024, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }



    //J025 必殺耐性
    [Serializable]
    [SkillClassSetup]
    public class Skill_J025 : SkillBase
    {
        public Skill_J025()
        {
        }

        public override void setInfo()
        {
            id = "J025";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "必殺耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            // The 5% floor in the descriptor text is not applied here. power and value go to
            // SetList2Val exactly as they are held.
            comment = "敵のクリティカル確率をスキル威力値分減少する。（クリティカル率５％以下にはならない）";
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

                // Records into CalcJ025 in the shared {power, value} order, and null is returned
                // whether or not the write happened.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ025, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
