namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M048 : SkillBase
    {
        public Skill_M048()
        {
        }

        //スキル情報のセット
        public override void setInfo()
        {
            //スキル定数
            id = "M048";    //スキルＩＤ
            type = SkillType.Passive0;       //スキルタイプ 00:能力値固定加算 01:能力値割り増し加算 02:ダメージ割り増し加算
            mode = SkillMode.Skill;    //モード
            name = "狂戦士化";    //スキルネーム
            power = 0;     //%数値
            hierarchy = Hierarchy; //使用可能枠
            timing = SkillTiming.オール;      //発動タイミング
            comment = "戦術スキルが使えなくなる代わりに、攻撃・防御・速度がスキル値％増加し、知力が１になる。魅了攻撃・解除攻撃を無効化する。";     //説明文

            //スキル共有設定（０＝クリアしない  １以上＝その値まで識別できる）
            count = MAXCOUNT;           //残り使用回数
            dominion = -1;        //発動済み支配値
            index = -1;           //スキル配列ＩＤ

        }

        // スキル発動実行命令
        public override System.Collections.Generic.List<string> execCalac()
        {
            // When the holder's CHECK_H108 is set, nothing is written. The flag is only read here,
            // never set.
            if (execActive && !unitFrom.work.CHECK_H108)
            {
                GetBattleCalcObj(null);

                // Writes to the holder's CalcM048 in 加算 mode, power first and then value.
                DataSetDef.SetList2Val(unitFrom.work.CalcM048, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            // Always null here, so callers must accept a null list.
            return null;
        }

    }
}
