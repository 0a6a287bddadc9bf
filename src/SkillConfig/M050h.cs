using System;
using System.Collections.Generic;

namespace SkillConfig {
    [Serializable]
    [SkillClassSetup]
    public class Skill_M050 : SkillBase {
        public Skill_M050() {
        }

        //スキル情報のセット
        public override void setInfo() {
            //スキル定数
            id = "M050"; //スキルＩＤ
            type =
                SkillType
                    .Passive0; //スキルタイプ 00:能力値固定加算 01:能力値割り増し加算 02:ダメージ割り増し加算
            mode = SkillMode.Skill; //モード
            name = "背水の陣"; //スキルネーム
            power = 0; //%数値
            hierarchy = Hierarchy; //使用可能枠
            timing = SkillTiming.オール; //発動タイミング
            comment = "自軍ユニット合計が残り３体以下の場合、自軍ユニット全員の全ステータスがスキル性能値分増加する。蘇生などで４体以上になった場合、解除される。"; //説明文

            //スキル共有設定（０＝クリアしない  １以上＝その値まで識別できる）
            count = MAXCOUNT; //残り使用回数
            dominion = -1; //発動済み支配値
            index = -1; //スキル配列ＩＤ
        }

        // スキル発動実行命令
        public override List<string> execCalac() {
            // Unlike the other skills here, this returns an empty list, never null. Nothing is
            // ever added to it.
            List<string> exectbl = new List<string>();

            // CheckAlive() < 4 means three or fewer survivors. With 3 alive the boost applies;
            // with 4 it is skipped.
            if (execActive && divFrom.CheckAlive() < 4) {
                // The loop covers every non-null slot. It does not check whether each unit is
                // alive.
                foreach (DataSet.UnitData tmpUnit in divFrom.unit) {
                    if (tmpUnit == null) {
                        continue;
                    }
                    // Units with CHECK_H108 set are passed over and get no boost.
                    if (tmpUnit.work.CHECK_H108) {
                        continue;
                    }
                    DataSetDef.SetList2Val(tmpUnit.work.CalcM050, 
                        2, 
                        0,
                        DataSetDef.ENUM_SETPOWVAL.加算, 
                        new int[] { power, value });
                }
            }
            return exectbl;
        }
    }
}
