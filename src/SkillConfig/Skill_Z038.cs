/*
 * Registers the descriptive fields of a passive assist skill timed at SkillTiming.報酬. execCalac
 * does no calculation, reads neither execActive nor assistDiv, and always returns null.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using Debug = UnityEngine.Debug;

//=====================================================
// 支援師団のトレハン値を適用する
//=====================================================
namespace SkillConfig {
    [Serializable, SkillClassSetup()]
    public class Skill_Z038 : SkillBase {
        public Skill_Z038() {
        }
        // ●初期情報登録処理
        public override void setInfo() {
            id = "Z038";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "トレハン";
            power = 0;//スキル計算値
            hierarchy = Hierarchy;
            // SkillTiming.報酬 puts this skill at a different point from the battle-time assist
            // skills in this namespace.
            timing = SkillTiming.報酬;//完納処理直前に実行
            comment = "支援師団のトレハン[R003]の合計のスキル値をトレハン値として適用する。" + "※合算せず、支援師団値の方が大きい場合のみ適用される。";
            count = MAXCOUNT;
            dominion = -1; // WorkLandShipID指定用
            index = -1;// SvcSkill.csで自動設定する。
        }
        // ●スキル処理メイン処理
        // 戻り値：状態異常にかかった兵科名一覧
        //         (nullを返して場合、実行後画面更新をしない)
        public override List<string> execCalac() {
            // With nothing computed, the null return means no screen update follows.
            return null;
        }
    }
}
