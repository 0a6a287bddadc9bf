/*
 * Builds a barrier value for the skill's own unit. When execActive is true and assistDiv holds an
 * index, power plus the truncated square root of divFrom.WISALIVE is clamped to the Z total range.
 * The clamped value is multiplied by divFrom.LEVELAVERAGEBARRIER + 50, and {power, val} is added
 * into unitFrom.work.CalcD003 through SetList2Val in 加算 mode. assistDiv is cleared after each
 * active call.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using Debug = UnityEngine.Debug;

//=====================================================
// 指揮値から[D003:バリアー]値を付与する
//=====================================================
namespace SkillConfig {
    [Serializable, SkillClassSetup()]
    public class Skill_Z042 : SkillBase {
        public Skill_Z042() {
        }
        // ●初期情報登録処理
        public override void setInfo() {
            id = "Z042";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "バリアー";
            power = 0;//スキル計算値
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;//画面更新直前に実行
            comment = "戦闘開始時に、(使用者レベル+50)×スキル性能値のバリアを展開する";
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
                    divFrom.work.CalcZ042[0] = power;

                    DOUBLE w = (DOUBLE)(float)divFrom.WISALIVE;
                    int val = divFrom.work.CalcZ042[0] + (int)(w.Sqrt);
                    // The clamp comes before the level multiplication, so the final val can exceed
                    // MAX_BATTLESKILLWORK_Z_TOTAL. Example: a clamped 10 with LEVELAVERAGEBARRIER
                    // 30 becomes 10 × 80 = 800.
                    val = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, val));
                    // 師団平均レベルを加算して設定
                    val *= divFrom.LEVELAVERAGEBARRIER + 50;


                    // The pair is ordered {power, val}, with the unscaled power first and the
                    // level-scaled val second; value is not passed.
                    DataSetDef.SetList2Val(unitFrom.work.CalcD003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, val });
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
