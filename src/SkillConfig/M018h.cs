namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M018 : SkillBase
    {
        public Skill_M018()
        {
        }

        //スキル情報のセット
        public override void setInfo()
        {
            //スキル定数
            id = "M018";    //スキルＩＤ
            type = SkillType.Passive0;       //スキルタイプ 00:能力値固定加算  01:能力値割り増し加算 02:ダメージ割り増し加算
            mode = SkillMode.Skill;    //モード
            name = "騎士指揮";    //スキルネーム
            power = 0;     //%数値
            hierarchy = Hierarchy; //使用可能枠
            timing = SkillTiming.オール;      //発動タイミング
            comment = "種族「騎」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";     //説明文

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
                // Must run before btlCalc is used on the next line.
                GetBattleCalcObj(null);
                // STR_TRIBE[17] picks the tribe this skill boosts. Each tribe skill passes its own
                // index.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[17], power, value);
            }
            // Always null here, so callers must accept a null list.
            return null;
        }

    }
}
