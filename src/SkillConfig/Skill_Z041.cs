/*
 * Adds a wall-building value to the skill's own unit. With execActive true and assistDiv set,
 * power plus the truncated square root of divFrom.WISALIVE is clamped to the Z total range. The
 * pair {val, value} is then written into unitFrom.work.CalcD002 through DataSetDef.SetList2Val in
 * 加算 mode. Only unitFrom is affected, and assistDiv is reset at the end.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using Debug = UnityEngine.Debug;

//=====================================================
// 指揮値から[D002:城壁構築]値を付与する
//=====================================================
namespace SkillConfig {
    [Serializable, SkillClassSetup()]
    public class Skill_Z041 : SkillBase {
        public Skill_Z041() {
        }
        // ●初期情報登録処理
        public override void setInfo() {
            id = "Z041";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "城壁構築";
            power = 0;//スキル計算値
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;//画面更新直前に実行
            comment = "(スキル値＋√支援師団知力合計※上限25)を【城壁構築】として師団に加算。";
            count = MAXCOUNT;
            dominion = -1; // WorkLandShipID指定用
            index = -1;// SvcSkill.csで自動設定する。
        }
        // ●スキル処理メイン処理
        // 戻り値：状態異常にかかった兵科名一覧
        //         (nullを返して場合、実行後画面更新をしない)
        public override List<string> execCalac() {
            if (execActive) {
                if (assistDiv > DataSetDef.NONINDEX) {
                    GetBattleCalcObj();
                    // The base is stored in CalcZ041[0] and read back by the next sum.
                    divFrom.work.CalcZ041[0] = power;

                    DOUBLE w = (DOUBLE)(float)divFrom.WISALIVE;
                    // Example: power 6 and WISALIVE 9 give 6 + 3 = 9 before the clamp.
                    int val = divFrom.work.CalcZ041[0] + (int)(w.Sqrt);
                    val = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, val));
                    // The target is unitFrom's own CalcD002, so divisions other than the source's
                    // unit are not touched here.
                    DataSetDef.SetList2Val(unitFrom.work.CalcD002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { val, value });
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
