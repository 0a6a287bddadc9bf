/*
 * Defines one SkillBase subclass per skill ID: F skills heal, G skills record protection against
 * status effects, and H skills apply status effects on attack. Each class's setInfo fills the
 * shared metadata fields and leaves power at 0. Its execCalac then acts only while execActive is
 * set. F skills call GetBattleCalcObj and then pass units to btlCalc healing methods. G skills
 * write into DataSetDef work lists on divFrom.work, or on unitFrom.work for G006. H skills raise
 * or set counters in unitFrom.work.Calc lists, so the effect leaves this class as stored values,
 * not as a change to a target.
 */
using UnityEngine;
using DataSet;
using System.Collections.Generic;
using NCalc;
using SkillConfig;

// スキル効果の記述は
// 基本的に対象は
// fromUnit  を攻撃ユニット
// toUnit    を防御ユニット
// unitFrom  が所有ユニット
// unitTo    が敵のユニット（対象不定）
// などに分かれると考える

namespace SkillConfig
{
    // -----------------------------------------------------------------------------------
    // *= F =* 特殊用１("F"～)
    // -----------------------------------------------------------------------------------

    // -----------------------------------------------------------------------------------
    // スキル *F003* 全体治癒
    // -----------------------------------------------------------------------------------
    // ID            :F003                             ：
    // 名称          :全体治癒                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :使用した師団全体を毎ターン回復   ：
    // コメント      :師団全体を回復、ただし種族属性に：
    //               ：死を持つ者は回復しない　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F003 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F003() {}
        /// <summary>
        /// Sets only the descriptive fields. Power is reset to 0 here, so the heal strength passed
        /// to SkillHeeling is whatever power holds when execCalac runs, not a value fixed by this
        /// method.
        /// </summary>
        public override void setInfo()
        {
            id = "F003";                            // スキルid
            // Passive2 with 継続 timing is the pairing shared by F003 through F008. F009 below uses
            // Passive0 with 無し instead.
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "全体治癒";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.継続;              // スキル効果発動タイミング
            comment = "師団全体を回復。ただし、「死」の種族属性を持つ者、呪いの状態異常を受けた者には効かない";
            // The count starts at SkillBase.MAXCOUNT, as for most skills in this file. H014 and
            // H015 are the only ones given their own count constants.
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            // Every class in this file starts with dominion -1, and of the methods shown here only
            // F009's execCalac reads it.
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            // Every skill here starts with index -1. Nothing in this class assigns a sorted
            // position.
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // When execActive is false nothing is healed and the method still returns null, so
            // callers see the same result either way.
            if(execActive)
            {
                // BattleCalcにこのスキルを持っているDivisionおよびUnitをセットする。
                GetBattleCalcObj(null);

                // レギオン配下の全ユニットが対象
                List<UnitData> units = divFrom.GetAliveUnitData();
                // The loop reads divFrom only after GetBattleCalcObj has run. An empty alive list
                // means no SkillHeeling call and no error.
                for(int n=0;n<units.Count;n++)
                {
                    // Only units whose tribe matches 死 through NTCompareStr are skipped, and this
                    // is the only filter in the loop. With alive units of tribes 人, 死 and 魔, there
                    // are two SkillHeeling calls. A division made only of 死 units gets none.
                    if (units[n].tribe.NTCompareStr("死")) continue;
                    // 対象ユニットの回復処理
                    btlCalc.SkillHeeling(unitFrom, units[n], power, name);
                }
            }
            // Returns null. Any healing has already gone through btlCalc and is not reported in
            // the return value.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *F004* 平等治癒
    // -----------------------------------------------------------------------------------
    // ID            :F004                             ：
    // 名称          :平等治癒                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :使用した師団全体を毎ターン回復   ：
    // コメント      :師団全体を回復。種族属性を選ばず：
    //               ：回復を行う                      ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F004 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F004() {}
        /// <summary>
        /// Same metadata shape as F003: only id, name and comment differ, and power is again left
        /// at 0 for execCalac to use.
        /// </summary>
        public override void setInfo()
        {
            id = "F004";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "平等治癒";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.継続;              // スキル効果発動タイミング
            comment = "師団全体を回復。呪いの状態異常を受けた者には効かない";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // The whole effect is skipped while execActive is false, exactly as in F003.
            if(execActive)
            {
                // BattleCalcにこのスキルを持っているDivisionおよびUnitをセットする。
                GetBattleCalcObj(null);

                // レギオン配下の全ユニットが対象
                List<UnitData> units = divFrom.GetAliveUnitData();
                // Heals every alive unit of divFrom with no tribe test, the only difference from
                // F003's loop. Three alive units give three SkillHeeling calls, all with the same
                // power and name and with unitFrom as the source.
                for(int n=0;n<units.Count;n++)
                {
                    // 対象ユニットの回復処理
                    btlCalc.SkillHeeling(unitFrom, units[n], power, name);
                }
            }
            // Returns null whether or not any unit was healed.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *F005* 魔族医療
    // -----------------------------------------------------------------------------------
    // ID            :F005                             ：
    // 名称          :魔族医療                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :「魔」を持つ師団全体を毎ターン回復:
    // コメント      :「魔」または「死」の種族属性を　　：
    //               ：持った師団全体を回復する        ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F005 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F005() {}
        /// <summary>
        /// Metadata mirrors F003 and F004. The comment text speaks of allies with 魔 or 死, and
        /// execCalac enforces that through the tribe test.
        /// </summary>
        public override void setInfo()
        {
            id = "F005";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "魔族医療";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.継続;              // スキル効果発動タイミング
            comment = "「魔」または「死」の種族属性を持った味方全体を回復する。呪いの状態異常を受けた者には効かない";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // Nothing runs unless execActive is set; GetBattleCalcObj is called first so divFrom
            // and btlCalc are ready for the loop.
            if(execActive)
            {
                // BattleCalcにこのスキルを持っているDivisionおよびUnitをセットする。
                GetBattleCalcObj(null);

                // レギオン配下の全ユニットが対象
                List<UnitData> units = divFrom.GetAliveUnitData();
                // Reverses F003's filter: a unit gets a SkillHeeling call only when its tribe
                // passes NTCompareStr against 魔 and 死, and other units are passed over without a
                // call. For alive units of tribes 魔, 人 and 死, the 魔 and 死 units are healed once
                // each and the 人 unit not at all.
                for(int n=0;n<units.Count;n++)
                {
                    // 種族属性「魔」または「死」の場合は対象ユニットの回復処理
                    if (units[n].tribe.NTCompareStr("魔","死")) btlCalc.SkillHeeling(unitFrom, units[n], power, name);
                }
            }
            // Returns null. A division with no matching tribe simply receives no heal.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *F006* 軍団治癒
    // -----------------------------------------------------------------------------------
    // ID            :F006                             ：
    // 名称          :軍団治癒                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自軍全体のレギオンを毎ターン回復 ：
    // コメント      :自軍師団の師団含む全員を回復。　 ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F006 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F006() {}
        /// <summary>
        /// Described as following 平等治癒, but its execCalac goes through a separate btlCalc method
        /// rather than F004's per-unit loop.
        /// </summary>
        public override void setInfo()
        {
            id = "F006";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "軍団治癒";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.継続;              // スキル効果発動タイミング
            comment = "自軍レギオン全体を回復する。呪いの状態異常を受けた者には効かない。効果は平等治癒に準拠";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // GetBattleCalcObj must run before btlCalc and unitFrom are used, so it stays inside
            // the execActive branch ahead of the heal call.
            if(execActive)
            {
                // BattleCalcにこのスキルを持っているDivisionおよびUnitをセットする。
                GetBattleCalcObj(null);
                
                // The debug line prints unitFrom.unique as both holder and target, because no
                // target list is chosen in this method.
                Debug.Log(id + " " + name + "[" + power + "] 所持：" +unitFrom.unique + " 目標：" + unitFrom.unique);

                // Passes only the holder, power and name to SkillHeelingF006. Unlike F003 through
                // F005, no unit list is built here, so which units are healed is decided inside
                // btlCalc.
                btlCalc.SkillHeelingF006(unitFrom, power, name);

            }
            // Returns null. Any healing result stays inside btlCalc.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *F007* 日中再生
    // -----------------------------------------------------------------------------------
    // ID            :F007                             ：
    // 名称          :日中再生                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自身を毎ターン回復               ：
    // コメント      :昼に自分を回復                   ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F007 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F007() {}
        /// <summary>
        /// Self-heal by day. Power is 0 after this method and is read later by execCalac as the
        /// heal amount.
        /// </summary>
        public override void setInfo()
        {
            id = "F007";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "日中再生";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.継続;              // スキル効果発動タイミング
            comment = "昼に自分を回復。呪いの状態異常を受けた者には効かない";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // GetBattleCalcObj is called before gameD and btlCalc are used below. With execActive
            // false, the day check is never reached.
            if(execActive)
            {
                // BattleCalcにこのスキルを持っているDivisionおよびUnitをセットする。
                GetBattleCalcObj(null);
                
                // Heals only while gameD.weekTime.Day is true. F008 tests the negation, so for one
                // weekTime state exactly one of the two skills would heal. Source and target are
                // both unitFrom.
                if (gameD.weekTime.Day)
                {
                    // 対象ユニット自身の回復
                    btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
                }
            }
            // Returns null on day and night alike.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *F008* 夜間再生
    // -----------------------------------------------------------------------------------
    // ID            :F008                             ：
    // 名称          :夜間再生                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自身を毎ターン回復               ：
    // コメント      :夜に自分を回復                   ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F008 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F008() {}
        /// <summary>
        /// Mirror of F007 with the day test inverted. Every other field is set identically.
        /// </summary>
        public override void setInfo()
        {
            id = "F008";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "夜間再生";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.継続;              // スキル効果発動タイミング
            comment = "夜に自分を回復。呪いの状態異常を受けた者には効かない";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // GetBattleCalcObj runs before the time check so btlCalc is available for the heal.
            if(execActive)
            {
                // BattleCalcにこのスキルを持っているDivisionおよびUnitをセットする。
                GetBattleCalcObj(null);
                
                // Heals only while weekTime.Day is false, the exact complement of F007's
                // condition.
                if (!gameD.weekTime.Day)
                {
                    // 対象ユニット自身の回復
                    btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
                }
            }
            // Returns null whether or not the heal ran.
            return null;
        }
    }


    // -----------------------------------------------------------------------------------
    // スキル *F009* 回帰治癒
    // -----------------------------------------------------------------------------------
    // ID            :F009                             ：
    // 名称          :回帰治癒                         ：
    // 種類          :パッシブ0                        ：
    // モード        :スキル                           ：
    // 性能          :ダメージ減軽％、回復量％         ：
    // 効果          :ダメージが減少し、死亡を阻止する ：
    // コメント      :被ダメージをスキル値％分軽減する。：
    //               ：ターンエンドダメージ集計開始時にＨＰが％マイナスの場合、スキル値％までの回復値を得る。：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_F009 : SkillBase
    {
        // ---------------------------------------
        // Skill_Fx構造体の初期化処理
        public Skill_F009() {}
        /// <summary>
        /// Both a damage cut and a recovery are described in the comment text. execCalac contains
        /// only the recovery side, gated by a scan of one side's divisions.
        /// </summary>
        public override void setInfo()
        {
            id = "F009";                            // スキルid
            // Passive0 with timing 無し differs from the Passive2/継続 heals above.
            type = SkillType.Passive0;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "回帰治癒";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.無し;              // スキル効果発動タイミング
            comment = "被ダメージをスキル値％分軽減する。ターンエンドダメージ集計開始時にＨＰがスキル値％未満かつ１以上の場合、スキル値％までの回復値を得る。この回復効果は敵師団に加速進化がある場合、無効化される";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            // Dominion is -1 here, so execCalac picks BTL_Player unless dominion has been changed
            // to 0 before it runs.
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 継続計算処理
        public override List<string> execCalac()  
        {
            // All of the logic, including the debug trace, runs only while execActive is set.
            if(execActive)
            {
                Debug.Log("**************************************** Skill_F009.execCalac()");
                // GetBattleCalcObj has to come before BTL_Enemy and BTL_Player are read from
                // btlCalc on the next line.
                GetBattleCalcObj(null);
                // Only dominion 0 selects BTL_Enemy. Both 1 and the default -1 select BTL_Player.
                List<DivisionData> divAry = (dominion == 0) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;

                // allM starts true and only a qualifying division clears it. An empty division
                // list therefore leaves it true, and the heal goes ahead.
                bool allM = true;
                // Scans each division on the chosen side until one blocks the heal.
                foreach (DivisionData div in divAry) {
                    // A division blocks the heal only if all three hold: CheckUnit() above 0,
                    // ENABLE set, and CheckM053() above 0. Division A (CheckUnit 3, enabled, M053
                    // 0) and division B (CheckUnit 2, disabled, M053 1) leave allM true. A
                    // division with CheckUnit 1, enabled and M053 1 clears it.
                    if (div.CheckUnit() > 0 && div.ENABLE && div.CheckM053() > 0) 
                    {
                        allM = false;
                        // The scan stops at the first blocking division, since one is enough to
                        // cancel the heal.
                        break;
                    }
                }

                // A holder with DEATH set is never healed, even when allM stays true.
                // RegressionHealing receives the holder as both source and target, plus power and
                // name.
                if(allM && !unitFrom.DEATH)
                {
                    // 対象ユニット自身の回復
                    btlCalc.RegressionHealing(unitFrom, unitFrom, power, name);
                }
            }
            // Returns null in every path.
            return null;
        }
    }



    // -----------------------------------------------------------------------------------
    // *= G=* 状態異常スキル("200"～)
    // -----------------------------------------------------------------------------------

    // -----------------------------------------------------------------------------------
    // スキル *G001* 解毒治療
    // -----------------------------------------------------------------------------------
    // ID            :G001                             ：
    // 名称          :解毒治療                         ：
    // 種類          :パッシブ3                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自軍の毒の異常を無効化する       ：
    // コメント      :自軍師団への毒化の状態異常を無効化：
    //               ：する                            ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_G001 : SkillBase
    {
        // ---------------------------------------
        // Skill_Gx構造体の初期化処理
        public Skill_G001() {}
        /// <summary>
        /// Passive3 with 計算 timing. Power is left at 0 and execCalac never reads it, so this cure
        /// does not scale with a skill value.
        /// </summary>
        public override void setInfo()
        {
            id = "G001";                            // スキルid
            type = SkillType.Passive3;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "解毒治療";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            // 計算 timing is shared by every G skill and most H skills in this file.
            timing = SkillTiming.計算;              // スキル効果発動タイミング
            comment = "自軍師団への毒化の異常付与を無効化する。毒の開幕継続ダメージを半減する";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 計算処理
        public override List<string> execCalac()  
        {
            // The null checks come before any member access and && stops at the first false test.
            // A missing or disabled division, an unindexed or dead unit, or a false
            // work.CHECK_NoSeal therefore skips the write quietly, with no exception.
            if(execActive 
                && divFrom != null 
                && divFrom.ENABLE 
                && unitFrom != null 
                && unitFrom.index > DataSetDef.NONINDEX 
                && !unitFrom.DEATH
                && unitFrom.work.CHECK_NoSeal)
            {
                // Marks the holder's division rather than the unit, by writing
                // divFrom.work.CalcG001 through SetList2Val in 加算 mode. The middle arguments are 2
                // and 0, and MAX_BATTLESKILLWORK_G fills both of the slots where H013 passes power
                // and value.
                DataSetDef.SetList2Val(divFrom.work.CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);

            }
            // Returns null whether or not the guard passed.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *G002* 解呪治療
    // -----------------------------------------------------------------------------------
    // ID            :G002                             ：
    // 名称          :解呪治療                         ：
    // 種類          :パッシブ3                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自軍の呪の異常を無効化する       ：
    // コメント      :自軍師団への呪いの状態異常を無効：
    //               ：化する                          ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_G002 : SkillBase
    {
        // ---------------------------------------
        // Skill_Gx構造体の初期化処理
        public Skill_G002() {}
        /// <summary>
        /// Same metadata pattern as G001. Only the id, name and comment differ, and power is not
        /// read.
        /// </summary>
        public override void setInfo()
        {
            id = "G002";                            // スキルid
            type = SkillType.Passive3;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "解呪治療";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算;              // スキル効果発動タイミング
            comment = "自軍師団への呪いの異常付与を無効化する";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // スキル計算処理
        public override List<string> execCalac()  
        {
            // Identical guard to G001, including CHECK_NoSeal. A holder failing any test
            // contributes nothing to its division.
            if(execActive 
                && divFrom != null 
                && divFrom.ENABLE 
                && unitFrom != null 
                && unitFrom.index > DataSetDef.NONINDEX 
                && !unitFrom.DEATH
                && unitFrom.work.CHECK_NoSeal)
            {
                // Same call as G001, with only the list changed to CalcG002. G005 writes this list
                // with identical arguments, so both skills feed one list.
                DataSetDef.SetList2Val(divFrom.work.CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
            }
            // Returns null in both branches.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *G003* 麻痺治療
    // -----------------------------------------------------------------------------------
    // ID            :G003                             ：
    // 名称          :麻痺治療                         ：
    // 種類          :パッシブ3                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自軍の麻痺の異常を無効化する     ：
    // コメント      :自軍師団への麻痺の状態異常を無効：
    //               ：化する                          ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_G003 : SkillBase
    {
        // ---------------------------------------
        // Skill_Gx構造体の初期化処理
        public Skill_G003() {}
        /// <summary>
        /// Paralysis cure, built exactly like G001 and G002. Power stays 0 and is unused.
        /// </summary>
        public override void setInfo()
        {
            id = "G003";                            // スキルid
            type = SkillType.Passive3;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "麻痺治療";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算;              // スキル効果発動タイミング
            comment = "自軍師団への麻痺の異常付与を無効化する";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 計算処理
        public override List<string> execCalac()  
        {
            // Same five-part guard. The unit must have an index above DataSetDef.NONINDEX and must
            // not be dead.
            if(execActive 
                && divFrom != null 
                && divFrom.ENABLE 
                && unitFrom != null 
                && unitFrom.index > DataSetDef.NONINDEX 
                && !unitFrom.DEATH
                && unitFrom.work.CHECK_NoSeal)
            {
                // Writes CalcG003 with the shared G argument pattern. G005 writes this list too.
                DataSetDef.SetList2Val(divFrom.work.CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *G004* 削減治療
    // -----------------------------------------------------------------------------------
    // ID            :G004                             ：
    // 名称          :削減治療                         ：
    // 種類          :パッシブ3                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自軍の削減の異常を無効化する     ：
    // コメント      :自軍師団への削減と解除の状態異常を：
    //               ：無効化                          ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_G004 : SkillBase
    {
        // ---------------------------------------
        // Skill_Gx構造体の初期化処理
        public Skill_G004() {}
        /// <summary>
        /// The comment text covers both 削減 and 解除, yet only one list, CalcG004, is written for
        /// both.
        /// </summary>
        public override void setInfo()
        {
            id = "G004";                            // スキルid
            type = SkillType.Passive3;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "削減治療";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算;              // スキル効果発動タイミング
            comment = "自軍師団への削減と解除の異常付与を無効化";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // スキル計算処理
        public override List<string> execCalac()  
        {
            // Same guard as the other division cures. CHECK_NoSeal must be true for the write to
            // happen.
            if(execActive 
                && divFrom != null 
                && divFrom.ENABLE 
                && unitFrom != null 
                && unitFrom.index > DataSetDef.NONINDEX 
                && !unitFrom.DEATH
                && unitFrom.work.CHECK_NoSeal)
            {
                // Writes CalcG004 with the shared arguments. H008's comment text names this skill
                // and G005 as the counters to 解除, and both write this list.
                DataSetDef.SetList2Val(divFrom.work.CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *G005* 絶対治療
    // -----------------------------------------------------------------------------------
    // ID            :G005                             ：
    // 名称          :絶対治療                         ：
    // 種類          :パッシブ3                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自軍の全異常を無効化する         ：
    // コメント      :自軍師団への全状態異常を無効化   ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_G005 : SkillBase
    {
        // ---------------------------------------
        // Skill_Gx構造体の初期化処理
        public Skill_G005() {}
        /// <summary>
        /// Covers everything G001 through G004 do and adds its own list, CalcG005.
        /// </summary>
        public override void setInfo()
        {
            id = "G005";                            // スキルid
            type = SkillType.Passive3;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "絶対治療";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算;              // スキル効果発動タイミング
            comment = "自軍師団への毒化・呪い・麻痺・解除・削減の異常付与を無効化";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 計算処理
        public override List<string> execCalac()  
        {
            // Unlike G001 through G004, the outer test is execActive alone. The detailed checks
            // come after the logging and the division fallback.
            if(execActive)
            {
                // These debug lines report which of unitFrom, divFrom and unitFrom.DIVISION are
                // null. They run whenever execActive is set, even if the guard below then fails.
                Debug.Log("G005");
                if(unitFrom == null) Debug.Log("unitFrom == null");
                else Debug.Log("unitFrom == " + unitFrom.unique);

                if(divFrom == null) Debug.Log("divFrom == null");
                else Debug.Log("divFrom == " + divFrom.unique);

                // unitFrom is tested for null before DIVISION is read, so this log line cannot
                // dereference a null unit.
                if(unitFrom == null || unitFrom.DIVISION == null) Debug.Log("unitFrom.DIVISION == null");
                else Debug.Log("unitFrom.DIVISION == " + unitFrom.DIVISION.unique);

                // When divFrom is null but a unit is present, the unit's DIVISION is assigned to
                // fromDiv before the guard.
                if(divFrom == null && unitFrom != null) fromDiv = unitFrom.DIVISION;

                // Same guard as G001 through G004. The five writes below happen together or not at
                // all, and a false CHECK_NoSeal blocks all of them.
                if(divFrom != null
                    && divFrom.ENABLE 
                    && unitFrom != null 
                    && unitFrom.index > DataSetDef.NONINDEX 
                    && !unitFrom.DEATH
                    && unitFrom.work.CHECK_NoSeal)
                {
                    // The four lines from here write CalcG001 through CalcG004 with exactly the
                    // arguments G001 through G004 use. Holding this skill therefore has the same
                    // effect on those lists as holding all four.
                    DataSetDef.SetList2Val(divFrom.work.CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                    DataSetDef.SetList2Val(divFrom.work.CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                    DataSetDef.SetList2Val(divFrom.work.CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                    DataSetDef.SetList2Val(divFrom.work.CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                    // CalcG005 is written only by this skill in this file, on top of the four
                    // lists above.
                    DataSetDef.SetList2Val(divFrom.work.CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                }
            }
            // Returns null after the logging, whether or not any list was written.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *G006* 異常耐性
    // -----------------------------------------------------------------------------------
    // ID            :G006                             ：
    // 名称          :異常耐性                         ：
    // 種類          :パッシブ3                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :自身への全ての異常を無効化する   ：
    // コメント      :スキル所持者への状態異常付与を全：
    //               ：て無効化　　　　　              ：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_G006 : SkillBase
    {
        // ---------------------------------------
        // Skill_Gx構造体の初期化処理
        public Skill_G006() {}
        /// <summary>
        /// Self-only protection. The target is the holder's own work list, not the division's.
        /// </summary>
        public override void setInfo()
        {
            id = "G006";                            // スキルid
            type = SkillType.Passive3;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "異常耐性";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算;              // スキル効果発動タイミング
            comment ="スキル所持者への状態異常付与を全て無効化";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 計算処理
        public override List<string> execCalac()  
        {
            // This guard has no CHECK_NoSeal test, unlike G001 through G005, so the write happens
            // even when that check would be false. divFrom must still be non-null and ENABLE,
            // although nothing is written to it.
            if(execActive 
                && divFrom != null
                && divFrom.ENABLE 
                && unitFrom != null 
                && unitFrom.index > DataSetDef.NONINDEX 
                && !unitFrom.DEATH)
            {
                // Writes unitFrom.work.CalcG006 with the same SetList2Val arguments the division
                // cures use, which keeps the effect to the holder.
                DataSetDef.SetList2Val(unitFrom.work.CalcG006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                // Logs element 0 of CalcG006 after the write, so the value shown already includes
                // this call.
                Debug.Log(unitFrom.unique + ".CalcG006[0]=" + unitFrom.work.CalcG006[0]);
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // *= H =* 攻撃系スキル("9001"～)
    // -----------------------------------------------------------------------------------

    // -----------------------------------------------------------------------------------
    // スキル *H001* 愚者の嘘
    // -----------------------------------------------------------------------------------
    // ID            :H001                             ：
    // 名称          :愚者の嘘                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :0=オフ,1=オン                    ：
    // 効果          :敵軍全ユニットのパッシブスキルを無効化：
    // コメント      :レギオンを含む敵軍ユニット全てのパ：
    //               ：ッシブスキル効果を基礎部分(スキ：
    //               ：ルリストの0番)からスキル性能値の：
    //               ：数だけスキル効果を消滅させる。同：
    //               ：軍他ユニットのスキル値は加算され：
    //               ：ずに、軍団内で一番大きな値を持つ：
    //               ：効果が発揮される。両軍が同時に所：
    //               ：持している場合は差分で効果が現れ：
    //               ：、所持しているユニットが死亡する：
    //               ：と効果がなくなる。               ：
    // コメント2     :初期化は効果を受けているユニットが死亡しても継続。：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H001 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H001() {}
        /// <summary>
        /// Timing オール, where the other H skills use 計算 or ラウンド. Power is left at 0, and execCalac
        /// never reads it.
        /// </summary>
        public override void setInfo()
        {
            id = "H001";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "愚者の嘘";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            // オール appears only on this skill in this file.
            timing = SkillTiming.オール; 			// スキル効果発動タイミング
            comment = "レギオンを含む敵軍ユニット全てのパッシブスキル効果を基礎部分(スキルリストの0番)からスキル性能値の数だけスキル効果を消滅させる。同軍他ユニットのスキル値は加算されずに、軍団内で一番大きな値を持つ効果が発揮される。両軍が同時に所持している場合は差分で効果が現れ、所持しているユニットが死亡すると効果がなくなる。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // The list is created before the execActive test, so callers always get a non-null
            // empty list. Every other skill here returns null instead.
            List<string> toLog = new List<string>();
            if(execActive)
            {
                
            }
            // The returned list holds no entries in either branch.
            return toLog;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H002* 虹の毒撃
    // -----------------------------------------------------------------------------------
    // ID            :H002                             ：
    // 名称          :虹の毒撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :攻撃基礎ファクター、攻撃を受けた敵：
    //               :に与える毒性値、防御及び攻撃削減減：
    // 効果          :攻撃で毒を与え、防御削減等を起こす：
    // コメント      :レギオンの持つスキル性能値を加算し、範囲攻撃対：
    //               ：象人数分をスキル性能値としてセット：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H002 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H002() {}
        /// <summary>
        /// Bundles the effects of H003, H004, H005 and H009 through H012 by writing the same
        /// attacker-side work lists those skills write.
        /// </summary>
        public override void setInfo()
        {
            id = "H002";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "虹の毒撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            // 計算 timing matches the single-effect H skills it combines.
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "毒化攻撃・呪の一撃・麻痺攻撃・攻撃削減・防御削減・速度削減・知力削減の効果を持つ攻撃を行う。スキル値は毒性と各種削減の値。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // One active call raises CalcH003[0] by power, raises CalcH004[0] by a fixed 2
            // regardless of power, sets CalcH005[0] to 1, and adds power to each even index of
            // CalcHStatus. With power 5 and eight entries, indices 0, 2, 4 and 6 each gain 5,
            // while 1, 3, 5 and 7 stay unchanged.
            if(execActive)
            {
                // 毒性付与
                unitFrom.work.CalcH003[0] += power;

                // 麻痺付与
                unitFrom.work.CalcH004[0] += 2;

                // 呪付与
                unitFrom.work.CalcH005[0] = 1;

                // 攻撃・防御・速度・知力削減（偶数番のみ）
                for (int i = 0; i < unitFrom.work.CalcHStatus.Count; i += 2) {
                    // The step of 2 matches the slots H009 through H012 use: 0, 2, 4 and 6. If
                    // CalcHStatus has more than eight entries, later even entries also receive
                    // power, and an empty list skips the loop entirely.
                    unitFrom.work.CalcHStatus[i] += power;
                }
            }
            // Returns null, and the effect stays in unitFrom.work.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H003* 毒化攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H003                             ：
    // 名称          :毒化攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :与える毒性値                     ：
    // 効果          :攻撃を受けた敵に毒性値を累積     ：
    // コメント      :攻撃した敵にスキル性能値の数だけ毒：
    //               ：性値を与える。累計毒性値の最大は：
    //               ：50まで。継続効果時に現在ＨＰが、：
    //               ：毒性値％減少する　　　　　　　　：
    //               ：死毒超種族無効　　　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H003 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H003() {}
        /// <summary>
        /// The comment text gives a total toxicity cap of 50 and immunity for 死, 毒 and 超 tribes.
        /// This class checks neither and only adds power to the attacker's counter.
        /// </summary>
        public override void setInfo()
        {
            id = "H003";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "毒化攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "攻撃した敵にスキル性能値の数だけ毒性値を与える。累計毒性値の最大は５０まで。継続効果時に現在ＨＰが毒性値％減少する。「死・毒・超」の種族を持つものには効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Inside the active branch, CalcH003[0] accumulates with nothing here resetting it.
            // Two active calls with power 3 leave it 6 higher, and H002 adds to the same counter.
            if(execActive)
            {
                // 毒性付与
                unitFrom.work.CalcH003[0] += power;
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H004* 麻痺攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H004                             ：
    // 名称          :麻痺攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :与える麻痺値                     ：
    // 効果          :攻撃を受けた敵の一定時間行動停止 ：
    // コメント      :攻撃した時、スキル性能値の数だけ、：
    //               ：敵に麻痺値を与える。１回行動不能：
    //               ：が完了した後に麻痺値は初期化され：
    //               ：る。　　　　　　　　　　　　　　：
    //               ：麻痺値が２以上貯まった場合は、行：
    //               ：動不能となり、攻撃反撃不可、設定：
    //               ：戦術スキルの解除、庇う・前進防御：
    //               ：・イベイドの各効果が無効化される：
    //               ：。追加攻撃による複数回攻撃では、：
    //               ：それぞれの効果に麻痺値がセットさ：
    //               ：れる　　　　　　　　　　　　　　：
    //               ：雷属性起因は無効　　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H004 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H004() {}
        /// <summary>
        /// The comment text treats a paralysis value of 2 or more as incapacitating. H002 adds a
        /// fixed 2 to this same counter, enough on its own to reach that level.
        /// </summary>
        public override void setInfo()
        {
            id = "H004";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "麻痺攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "攻撃した際、スキル性能値の数だけ、敵に麻痺値を与える。１回行動不能が完了した後に麻痺値は初期化される。麻痺値が２以上貯まった場合は、行動不能となり、攻撃反撃不可、設定戦術スキルの解除、庇う・前進防御・イベイドの各効果が無効化される。追加攻撃による複数回攻撃では、それぞれの効果に麻痺値がセットされる。「雷・超」の種族を持つものには効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Only the counter update is gated. The tribe immunity named in the comment text (雷,
            // 超) is not tested in this method.
            if(execActive)
            {
                // Adds rather than sets, so CalcH004[0] keeps a running total. Power 1 applied
                // twice gives 2.
                unitFrom.work.CalcH004[0] += power; // 麻痺付与
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H005* 呪の一撃
    // -----------------------------------------------------------------------------------
    // ID            :H005                             ：
    // 名称          :呪の一撃                         ：
    // 種類          :パッシブ0                        ：
    // モード        :スキル                           ：
    // 性能          :性能値なし                       ：
    // 効果          :攻撃を受けた敵に呪の効果を与える ：
    // コメント      :攻撃した時、その対象に「呪」の異：
    //               ：常効果により、攻撃／防御／速度／：
    //               ：知力の全パラメータを10％低下させ：
    //               ：、一切のＨＰ回復効果が無効になる：
    //               ：のでリカバリも不能。　　　　　　：
    //               ：種族効果で「神」「超」の を持つ：
    //               ：ものには効かない。　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H005 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H005() {}
        /// <summary>
        /// Passive0, unlike the Passive2 attack skills beside it. Its header says it has no power
        /// value, and execCalac does not read power.
        /// </summary>
        public override void setInfo()
        {
            id = "H005";                            // スキルid
            type = SkillType.Passive0;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "呪の一撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment="攻撃した対象に呪いの効果を与える。「神・超」の種族を持つものには効かない。呪いを受けたユニットは、全パラメータが10％低下し、一切のＨＰ回復効果が機能しなくなる。リカバリも不能";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // The only work here is the flag write below, guarded by execActive.
            if(execActive)
            {
                // Assigning 1 instead of adding makes repeated calls leave the flag unchanged.
                // H002 sets the same flag the same way.
                unitFrom.work.CalcH005[0] = 1;  // 呪付与
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H006* 魅了攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H006                             ：
    // 名称          :魅了攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :基本1                            ：
    // 効果          :攻撃を受けた敵の一定時間行動停止 ：
    // コメント      :対象にダメージを与えた場合、対象の：
    //               ：敵を魅了状態にする。魅了値１で行：
    //               ：動不能状態にし、魅了値２で味方を：
    //               ：攻撃するようになる。　　　　　　：
    //               ：ただし、攻撃側に「男または女」が：
    //               ：ついており、防御側は対になる種族：
    //               ：属性であること。「炎・超」の種族：
    //               ：を持つもの、スキル「勇猛果敢」を：
    //               ：持つものには効かない。　　　　　：
    //               ：追加で魅了値1で麻痺効果、魅了値２：
    //               ：で封印状態と同じ効果が現れる。魅：
    //               ：了効果はラウンド終了時に自動で効：
    //               ：果が終了する。　　　　　　　　　：
    //               ：魅了条件を満たしていない場合は、：
    //               ：麻痺１に振り替えられる。　　　　：
    //               ：魅了による麻痺は、麻痺無効種族や：
    //               ：麻痺治療・絶対治療で無効化されない：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H006 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H006() {}
        /// <summary>
        /// The comment text lists gender pairing, 炎 and 超 immunity, the 勇猛果敢 exception and a
        /// fallback to paralysis 1. None of these is checked here, where only the charm counter is
        /// raised.
        /// </summary>
        public override void setInfo()
        {
            id = "H006";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "魅了攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象にダメージを与えた場合、対象の敵を魅了状態にする。魅了値１で行動不能状態にし、魅了値２で味方を攻撃するようになる。ただし、攻撃側に「男または女」がついており、防御側は対になる種族属性であること。「炎・超」の種族を持つもの、スキル「勇猛果敢」を持つものには効かない。追加で魅了値1で麻痺効果、魅了値２で封印状態と同じ効果が現れる。魅了効果はラウンド終了時に自動で効果が終了する。魅了条件を満たしていない場合は、麻痺１に振り替えられる。魅了による麻痺は、麻痺無効種族や麻痺治療・絶対治療で無効化されない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Gated on execActive like the other H skills. unitFrom is used directly, with no
            // GetBattleCalcObj call first.
            if(execActive)
            {
                // Accumulates power into CalcH006[0]. Power 1 applied twice gives 2, the value the
                // comment text ties to attacking allies.
                unitFrom.work.CalcH006[0] += power;  // 魅了付与
                // Logs the running total after the addition, not the amount added.
                Debug.Log(unitFrom.unique + ".CalcH006[0]=" + unitFrom.work.CalcH006[0]);
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H007* 封印攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H007                             ：
    // 名称          :封印攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :基本1                            ：
    // 効果          :攻撃を受けた敵の一定時間行動停止 ：
    // コメント      :対象にダメージを与えた場合、対象の：
    //               ：持つ継続ダメージスキル、回復スキ：
    //               ：ル、状態異常治癒系スキル、リカバ：
    //               ：リ、リバイブ、戦術スキルを発動不：
    //               ：可能状態にする。　　　　　　　　：
    //               ：「超」の種族を持つもの、スキル「：
    //               ：勇猛果敢」を持つものには効かない：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H007 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H007() {}
        /// <summary>
        /// Seal effect. The header lists a base of 1, but power is reset to 0 here and execCalac
        /// does not read it.
        /// </summary>
        public override void setInfo()
        {
            id = "H007";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "封印攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象にダメージを与えた場合、対象の持つ継続ダメージスキル、回復スキル、状態異常治癒系スキル、リカバリ、リバイブ、戦術スキルを発動不能状態にする。「超」の種族を持つもの、スキル「勇猛果敢」を持つものには効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Only the flag write below depends on execActive.
            if(execActive)
            {
                // Set to 1 rather than incremented, so any number of active calls leaves the same
                // state.
                unitFrom.work.CalcH007[0] = 1;  // 封印付与
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H008* 解除攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H008                             ：
    // 名称          :解除攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :攻撃を受けた敵の強化バフを解除する     ：
    // コメント      :攻撃した対象に異常効果を与える。解：
    //               ：除を受けたユニットは、全ての強化効果：
    //               ：（活性／指揮／布陣／特殊）による強：
    //               ：化補正が無効化される。削減治療お：
    //               ：よび絶対治療で無効化可能。超属性を：
    //               ：持つものには効かない　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H008 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H008() {}
        /// <summary>
        /// Buff removal. The comment text names 削減治療 (G004) and 絶対治療 (G005) as counters, and both
        /// write CalcG004.
        /// </summary>
        public override void setInfo()
        {
            id = "H008";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "解除攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "攻撃した対象に、解除の効果を与える。解除を受けたユニットは、全ての強化効果（活性/指揮/布陣/特殊）による強化補正が無効化される。削減治療および絶対治療で無効化可能。「超」の属性を持つものには効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // The 超 immunity in the comment text is not checked in this gate.
            if(execActive)
            {
                // The flag is set to 1 rather than added to, so it stays 1 however often the skill
                // runs.
                unitFrom.work.CalcH008[0] = 1;  // 解除付与
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H009* 攻撃削減
    // -----------------------------------------------------------------------------------
    // ID            :H009                             ：
    // 名称          :攻撃削減                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :削減性能値                       ：
    // 効果          :攻撃を受けた敵に攻撃力減少       ：
    // コメント      :対象の攻撃（ＰＯＷ）を性能値の数：
    //               ：だけ減少させる。能力値の最低は１：
    //               ：。種族対象外は種族「超」　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H009 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H009() {}
        /// <summary>
        /// Attack reduction. Power, read at execCalac time, is the amount added to the attacker's
        /// record.
        /// </summary>
        public override void setInfo()
        {
            id = "H009";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "攻撃削減";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象の攻撃（POW）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Gated on execActive only. The floor of 1 and the 超 immunity in the comment text are
            // not applied here.
            if(execActive)
            {
                // Index 0 of CalcHStatus is the attack slot, and H002 adds to it as well. Holding
                // both with power 4 and 3 raises it by 7 per pass.
                unitFrom.work.CalcHStatus[0] += power; // 攻撃削減
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H010* 防御削減
    // -----------------------------------------------------------------------------------
    // ID            :H010                             ：
    // 名称          :防御削減                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :削減性能値                       ：
    // 効果          :攻撃を受けた敵に防御力減少       ：
    // コメント      :対象の防御（ＤＥＦ）を性能値の数だ：
    //               ：け減少させる。能力値の最低は１。種：
    //               ：族対象外は種族「超」　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H010 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H010() {}
        /// <summary>
        /// Defense reduction, using the same pattern as H009 with a different CalcHStatus slot.
        /// </summary>
        public override void setInfo()
        {
            id = "H010";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "防御削減";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象の防御（DEF）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Only the slot update below is gated on execActive.
            if(execActive)
            {
                // Index 2 is the defense slot. The slots step by 2 across H009 through H012, so
                // these skills never write the odd indices.
                unitFrom.work.CalcHStatus[2] += power; // 防御削減
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H011* 速度削減
    // -----------------------------------------------------------------------------------
    // ID            :H011                             ：
    // 名称          :速度削減                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :削減性能値                       ：
    // 効果          :攻撃を受けた敵に速度減少         ：
    // コメント      :対象の速度（ＳＰＤ）を性能値の数だ：
    //               ：け減少させる。能力値の最低は１。種：
    //               ：族対象外は種族「超」　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H011 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H011() {}
        /// <summary>
        /// Speed reduction, same pattern as H009 and H010.
        /// </summary>
        public override void setInfo()
        {
            id = "H011";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "速度削減";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象の速度（SPD）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // The gate is execActive alone, as in the other reduction skills.
            if(execActive)
            {
                // Index 4 is the speed slot and is also raised by H002's even-index loop.
                unitFrom.work.CalcHStatus[4] += power; // 速度削減
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H012* 知力削減
    // -----------------------------------------------------------------------------------
    // ID            :H012                             ：
    // 名称          :知力削減                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :削減性能値                       ：
    // 効果          :攻撃を受けた敵に知力減少         ：
    // コメント      :対象の知力（ＷＩＳ）を性能値の数だ：
    //               ：け減少させる。能力値の最低は１。種：
    //               ：族対象外は種族「超」　　　　　　　：

    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H012 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H012() {}
        /// <summary>
        /// Wisdom reduction, the last of the four CalcHStatus slot skills.
        /// </summary>
        public override void setInfo()
        {
            id = "H012";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "知力削減";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象の知力（WIS）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Only the slot update is gated on execActive.
            if(execActive)
            {
                // Index 6 is the wisdom slot, so CalcHStatus must hold at least seven entries for
                // this access to be valid.
                unitFrom.work.CalcHStatus[6] += power; // 知力削減
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H013* 吸血攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H013                             ：
    // 名称          :吸血攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :対象にダメージを与えた際に、自身の：
    //               ：現在HP値のスキル％分を回復とする ：
    // コメント      :対象にダメージを与えた際に、自身の：
    //               ：現在HP値のスキル％分を回復とする ：
    //               ：ＨＰ吸収を行う。複数異常を所持し：
    //               ：ていれば、範囲攻撃対象人数から吸：
    //               ：収可能。反撃異常を所持していれば：
    //               ：、反撃時にも吸収を行える。       ：
    //               ：死・器種族無効吸収　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H013 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H013() {}
        /// <summary>
        /// HP drain. Both power and value are read at execCalac time. The 死 and 器 exclusion in the
        /// comment text is not checked in this class.
        /// </summary>
        public override void setInfo()
        {
            id = "H013";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "吸血攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "対象にダメージを与えた際に、自身の現在HP値のスキル％分を回復とするHP吸収を行う。複数異常を所持していれば、範囲攻撃対象人数から吸収可能。反撃異常を所持していれば、反撃時にも吸収を行える。対象が「死・器」種族の場合は吸収不可。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            // Unlike the plain += H skills, this one goes through SetList2Val.
            if(execActive)
            {
                // Passes power and value to SetList2Val with 2, 0 and 加算 mode, the same shape G001
                // uses with MAX_BATTLESKILLWORK_G. How the two numbers are combined is left to
                // SetList2Val.
                DataSetDef.SetList2Val(unitFrom.work.CalcH013, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H014* 凍結攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H014                             ：
    // 名称          :凍結攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :特殊確率値                       ：
    // 効果          :確率割合で攻撃を受けた敵の行動停止：
    // コメント      :攻撃した際にスキル値％の確率で、凍：
    //               ：結を付与する。凍結状態のユニット：
    //               ：は、２ラウンドの間４５％の確率で：
    //               ：行動不能状態になる。凍結状態でＨ：
    //               ：Ｐがなくなると残機が減る　　　　：
    //               ：氷・超種族対象外　　　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H014 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H014() {}
        /// <summary>
        /// Freeze on a chance. Power is the percentage in the comment text, but no roll happens in
        /// this class.
        /// </summary>
        public override void setInfo()
        {
            id = "H014";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "凍結攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "攻撃した際にスキル値％の確率で、凍結を付与する。「氷・超」の種族を持つものには効かない。凍結されたユニットは２ラウンドの間45％の確率で行動不能。継続効果時に効果が残っていた場合、現在HPの10％を継続ダメージとして与える。";
            // The count comes from DataSetDef.COUNT_BATTLESKILLWORK_H014 rather than
            // SkillBase.MAXCOUNT, one of only two skills here with their own count constant.
            count = DataSetDef.COUNT_BATTLESKILLWORK_H014;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            if(execActive)
            {
                // Adds power to CalcH014[0]. Two active calls with power 20 leave it 40 higher,
                // and the 氷 and 超 immunity is not checked here.
                unitFrom.work.CalcH014[0] += power;
            }
            // Returns null.
            return null;
        }
    }

    // -----------------------------------------------------------------------------------
    // スキル *H015* 停止攻撃
    // -----------------------------------------------------------------------------------
    // ID            :H015                             ：
    // 名称          :停止攻撃                         ：
    // 種類          :パッシブ2                        ：
    // モード        :スキル                           ：
    // 性能          :特殊確率                         ：
    // 効果          :確率割合で攻撃を受けた敵の行動停止：
    // コメント      :攻撃した際にスキル値％の確率で、停：
    //               ：止を付与する。停止状態のユニット：
    //               ：は、２ラウンドの間８５％の確率で：
    //               ：行動不能状態になる。　　　　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H015 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H015() {}
        /// <summary>
        /// Stop on a chance, parallel to H014. The comment text gives 85 percent incapacity instead
        /// of 45.
        /// </summary>
        public override void setInfo()
        {
            id = "H015";                            // スキルid
            type = SkillType.Passive2;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "停止攻撃";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            timing = SkillTiming.計算; 				// スキル効果発動タイミング
            comment = "攻撃した際にスキル値％の確率で、停止を付与する。停止状態のユニットは２ラウンドの間85％の確率で行動不能となる。";
            // Like H014, the count uses its own constant, COUNT_BATTLESKILLWORK_H015, instead of
            // MAXCOUNT.
            count = DataSetDef.COUNT_BATTLESKILLWORK_H015;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            if(execActive)
            {
                // Accumulates power into CalcH015[0]. Power 30 applied twice adds 60, and no
                // probability is resolved here.
                unitFrom.work.CalcH015[0] += power;
            }
            // Returns null.
            return null;
        }
    }



    // -----------------------------------------------------------------------------------
    // *= H050番代=* 攻撃系スキル("9050"～)：H2タイプ用様
    // -----------------------------------------------------------------------------------

    // -----------------------------------------------------------------------------------
    // スキル *H050* 複数異常
    // -----------------------------------------------------------------------------------
    // ID            :H050                             ：
    // 名称          :複数異常                         ：
    // 種類          :パッシブ0                        ：
    // モード        :スキル                           ：
    // 性能          :                                 ：
    // 効果          :複数攻撃対象異常              ：
    // コメント      :複数人数を対象とする攻撃と毒化等異常：
    //               ：が同時に発生する場合は複数対象に異：
    //               ：常が付加される。性能は不要。　　　：
    // -----------------------------------------------------------------------------------
    [SkillClassSetup()]
    [System.Serializable]
    public class Skill_H050 : SkillBase
    {
        // ---------------------------------------
        // Skill_Hx構造体の初期化処理
        public Skill_H050() {}
        /// <summary>
        /// Extends status effects to extra targets of multi-target attacks. The comment text says
        /// no power is needed, yet execCalac still passes power.
        /// </summary>
        public override void setInfo()
        {
            id = "H050";                            // スキルid
            // Passive0, shared in this file only with F009 and H005.
            type = SkillType.Passive0;              // スキル効果発動タイプ
            mode = SkillMode.Skill;                 // モード
            name = "複数異常";                      // スキル名
            power = 0;
            hierarchy = Hierarchy;	                // 継承フラグ
            // Timing ラウンド is used by no other skill in this file.
            timing = SkillTiming.ラウンド; 				// スキル効果発動タイミング
            comment = "複数攻撃と状態異常を同時に持つ場合、追加対象にも異常効果が発揮される。";
            count = SkillBase.MAXCOUNT;             // 実行可能回数
            dominion = -1;                          // -1:AllDomain,0:Enemy,1:Player
            index = -1;                             // スキル効果発動タイミング用のソートされたスキルID順
        }
        // ---------------------------------------
        // 攻撃計算処理
        public override List<string> execCalac()  
        {
            if(execActive)
            {
                // Writes CalcH050 with the same SetList2Val call shape as H013: 2, 0, 加算, power
                // and value.
                DataSetDef.SetList2Val(unitFrom.work.CalcH050, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }
            // Returns null.
            return null;
        }
    }
}
