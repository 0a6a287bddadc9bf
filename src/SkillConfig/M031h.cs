namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M031 : SkillBase
    {
        public Skill_M031()
        {
        }

        //スキル情報のセット
        public override void setInfo()
        {
            //スキル定数
            id = "M031";    //スキルＩＤ
            type = SkillType.Passive0;       //スキルタイプ 00:能力値固定加算  01:能力値割り増し加算 02:ダメージ割り増し加算
            mode = SkillMode.Skill;    //モード
            name = "攻撃指揮";    //スキルネーム
            power = 0;     //%数値
            hierarchy = Hierarchy; //使用可能枠
            timing = SkillTiming.オール;      //発動タイミング
            comment = "スキル値％分、攻撃値にボーナス<br>スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ";     //説明文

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
                // Must run before btlCalc is used below.
                GetBattleCalcObj(null);

                // The third argument 0 selects attack. M032 to M034 pass 1, 2 and 3 for defense,
                // speed and intelligence.
                btlCalc.SkillExecM2(divFrom, unitFrom, 0,  power, value);
            }
            // Always null here, so callers must accept a null list.
            return null;
        }

    }
}
