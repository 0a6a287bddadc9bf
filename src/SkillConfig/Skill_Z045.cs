/*
 * Gives skill G002 to the leaders of the source division's allied divisions before combat. With
 * execActive true and assistDiv set, each enabled same-side division that CheckAssistSkillExec
 * accepts has G002 added to its LEADER's skills. The new skill receives power, 0, the leader's
 * index, divFrom.dominion and MAXCOUNT, and is bound to divFrom and unitFrom through setBase and
 * its assist fields. Nothing is scaled by WISALIVE, and assistDiv is reset at the end.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using Debug = UnityEngine.Debug;
//=====================================================
// 自身が受けた【呪い】状態を完治させるのスキルを付与する
//=====================================================
namespace SkillConfig {
    [Serializable, SkillClassSetup()]
    public class Skill_Z045 : SkillBase {
        public Skill_Z045() {
        }
        // ●初期情報登録処理
        public override void setInfo() {
            id = "Z045";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "解呪治療";
            power = 0;//スキル計算値
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;//画面更新直前に実行
            comment = "【解呪治療】を師団に付与。";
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
                    // power goes into CalcZ045[0] and is passed unchanged as the granted skill's
                    // first array element.
                    divFrom.work.CalcZ045[0] = power;
                    List<DivisionData> tdivList = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < tdivList.Count; i++) {
                        if (tdivList[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, tdivList[i], assistDiv)) {
                            // The target is each qualifying division's LEADER, so one G002 is
                            // added per accepted division.
                            SkillBase skill2 = tdivList[i].LEADER.skills.AddSkillsId("G002", new int[] { divFrom.work.CalcZ045[0], 0, tdivList[i].LEADER.index, divFrom.dominion, MAXCOUNT });
                            skill2.setBase(divFrom, divTo, unitFrom, new List<UnitData> { unitFrom });
                            // Records the source division's location and, on the next line, the
                            // source unit's location on the new skill.
                            skill2.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            skill2.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Without a fresh assistDiv, later calls skip the loop and add no duplicate G002.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
