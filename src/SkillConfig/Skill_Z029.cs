/*
 * Adds an attack-command bonus to the source division's own side before combat. When execActive is
 * true and assistDiv holds an index, execCalac adds the truncated square root of divFrom.WISALIVE
 * to power and clamps the sum to the Z total range. It then passes that value, with selector 0, to
 * btlCalc.SkillExecM2 for each enabled division on that side that CheckAssistSkillExec accepts.
 * Each active call clears assistDiv, so it must be set again before the next call.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using Debug = UnityEngine.Debug;

//=====================================================
// 自身の所属する師団の攻撃系の[SkillSupportPrm:攻撃指揮値]を加算する
//=====================================================
namespace SkillConfig {
    [Serializable, SkillClassSetup()]
    public class Skill_Z029 : SkillBase {
        public Skill_Z029() {
        }
        // ●初期情報登録処理
        public override void setInfo() {
            id = "Z029";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "攻撃指揮";
            power = 0;//スキル計算値
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;//戦闘直前に実行
            comment = "(スキル値＋√支援師団知力合計※上限25)を【攻撃指揮】として攻撃師団全員に付与する。";
            count = MAXCOUNT;
            dominion = -1; // WorkLandShipID指定用
            index = -1;// SvcSkill.csで自動設定する。
        }

        // ●スキル処理メイン処理
        // 戻り値：状態異常にかかった兵科名一覧
        //         (nullを返して場合、実行後画面更新をしない)
        public override List<string> execCalac() {
            if (execActive) {
                // 攻撃指揮は師団のCalc配列に情報を置く
                if (assistDiv > DataSetDef.NONINDEX) {
                    GetBattleCalcObj();//ここに作成
                    divFrom.work.CalcZ029[0] = power;//power
                    DOUBLE w = (DOUBLE)(float)divFrom.WISALIVE;
                    // Example: power 5 and WISALIVE 40 give a square root of 6.32..., which the
                    // int cast truncates to 6, so val is 11 before the clamp.
                    int val = divFrom.work.CalcZ029[0] + (int)((w.Sqrt));
                    // Keeps val between MIN_BATTLESKILLWORK_Z_TOTAL and
                    // MAX_BATTLESKILLWORK_Z_TOTAL, so a large WISALIVE cannot push the bonus past
                    // the maximum.
                    val = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, val));
                    // PLAYER picks the source division's own list, so the bonus goes to its
                    // allies.
                    List<DivisionData> tdivList = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < tdivList.Count; i++) {
                        if (tdivList[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, tdivList[i], assistDiv)) {
                            btlCalc.SkillExecM2(tdivList[i], unitFrom, 0, val, value);
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;   // 支援師団はリセットしておく
            }
            return null;
        }
    }
}
