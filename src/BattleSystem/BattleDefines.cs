namespace BattleSystem
{
    /// <summary>
    /// ユニットの表示位置の目印（UnitMotionControl.guideBeacons の並び）
    /// </summary>
    public enum Beacon
    {
        /// <summary>ダメージ数値</summary>
        Damage,
        /// <summary>攻撃パネル</summary>
        Attack,
        /// <summary>防御パネル</summary>
        Defence,
        /// <summary>環境パネル</summary>
        Environment,
        /// <summary>セリフボード</summary>
        Script,
        /// <summary>被弾位置</summary>
        Hit,
        /// <summary>足元</summary>
        Bottom,
    }

    /// <summary>
    /// ダメージ数値プレハブの種類（UnitMotionControl.damageTextPrefab の並び）
    /// </summary>
    public enum DamageNumberId
    {
        Damage, Heal, Recovery
    }

    /// <summary>
    /// 攻撃タイプ　0=通常，1=魔法，2=スキル
    /// </summary>
    public enum SkillDef
    {
        Normal, Magic, Skill
    }

    /// <summary>
    /// ユニットの所属勢力（日本＝0，他外国＝1）
    /// </summary>
    public static class DominionSide
    {
        /// <summary>日本（自軍）</summary>
        public const int Ja = 0;
    }
}
