namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M049 : SkillBase
    {
        public Skill_M049()
        {
        }

        //スキル情報のセット
        public override void setInfo()
        {
            //スキル定数
            id = "M049";    //スキルＩＤ
            type = SkillType.Passive0;       //スキルタイプ 00:能力値固定加算 01:能力値割り増し加算 02:ダメージ割り増し加算
            mode = SkillMode.Skill;    //モード
            name = "竜歌共鳴";    //スキルネーム
            power = 0;     //%数値
            hierarchy = Hierarchy; //使用可能枠
            timing = SkillTiming.オール;      //発動タイミング
            comment = "竜歌覚醒の効果を内包しつつ、師団内にいる竜歌覚醒所持者の活性枠を戦術スキルを使用しなくても自動で発動させる効果。";     //説明文

            //スキル共有設定（０＝クリアしない  １以上＝その値まで識別できる）
            count = MAXCOUNT;           //残り使用回数
            dominion = -1;        //発動済み支配値
            index = -1;           //スキル配列ＩＤ

        }

        // スキル発動実行命令
        public override System.Collections.Generic.List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj(null);

                // The same pair is written twice: once to the holder's work and once to its
                // division's work.
                DataSetDef.SetList2Val(unitFrom.work.CalcM049, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                // The division copy is what lets other members see it. Both writes must take the
                // same values in the same order.
                DataSetDef.SetList2Val(divFrom.work.CalcM049, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            // Always null here, so callers must accept a null list.
            return null;
        }

    }

}
