/// <summary>
/// データセットにて使用する固定データの定義（旧版の名前で参照される定義）
/// </summary>
public partial class DataSetDef
{
    /// <summary>
    /// 天候（ENUM_WEEK と同じ並び）
    /// </summary>
    public enum WEEK
    {
        /// <summary>
        /// Each member reuses the integer of the ENUM_WEEK member it names, so casting between WEEK
        /// and ENUM_WEEK keeps the value. Reordering ENUM_WEEK changes these values.
        /// </summary>
        SUN = (int)ENUM_WEEK.火, MON = (int)ENUM_WEEK.水, TUE = (int)ENUM_WEEK.風, WED = (int)ENUM_WEEK.土, THU = (int)ENUM_WEEK.光, FRI = (int)ENUM_WEEK.闇
    }
    /// <summary>
    /// ユニットの加護（ENUM_DIVINE と同じ並び）
    /// </summary>
    public enum DIVINE
    {
        /// <summary>
        /// Each member takes its value from ENUM_DIVINE in the same way, so both enums must stay in
        /// step.
        /// </summary>
        AQUARIUS = (int)ENUM_DIVINE.火, ARIES = (int)ENUM_DIVINE.水, TAURUS = (int)ENUM_DIVINE.風, GEMINI = (int)ENUM_DIVINE.土, CANCER = (int)ENUM_DIVINE.光, LEO = (int)ENUM_DIVINE.闇
    }
    /// <summary>
    /// 師団のユニット配置枠
    /// </summary>
    public enum DIVISIONS
    {
        MAX = 6     // DIVISIONDATASET_DIVS
    }
    /// <summary>
    /// ユニットの雇用状況（ENUM_RELEASE の値）
    /// </summary>
    public enum RELEASE
    {
        /// <summary>
        /// Values come from ENUM_RELEASE, so a stored int compares equal under either enum.
        /// </summary>
        ENABLE = (int)ENUM_RELEASE.雇用中, DELETE = (int)ENUM_RELEASE.離脱中
    }
    /// <summary>
    /// 師団の生存ユニット数（CheckAlive の値）
    /// </summary>
    public enum ALIVE
    {
        OUT_OF_BATTLE = 0
    }
    /// <summary>
    /// 給料の計算（Payment の資源工面値）
    /// </summary>
    public enum PAYMENTS
    {
        INITIAL = 0
    }
    /// <summary>
    /// 拡張定義
    /// </summary>
    public class EnumExpand
    {
        /// <summary>
        /// パネルの重ね表示倍数（PlateView の縮小率の並び）
        /// </summary>
        public enum Multiple
        {
            zero, doubling
        }
    }
    /// <summary>
    /// 攻撃対象 [師団, 師団内位置] の添字
    /// </summary>
    public static readonly int DIV = 0;
    /// <summary>
    /// These index the two-element target array: 0 is the division and 1 is the position. They are
    /// static readonly rather than const, so they cannot be used as switch case labels.
    /// </summary>
    public static readonly int IDX = 1;
    /// <summary>
    /// ゼロ値
    /// </summary>
    public static readonly int ZERO = 0;

    /// <summary>
    /// J系スキルの必要データ量（[スキル値, 効果根底値] の２つ）
    /// </summary>
    public static class ENUM_J011 { public const int II = 2; }
    public static class ENUM_J013 { public const int II = 2; }
    public static class ENUM_J017 { public const int II = 2; }
    public static class ENUM_J020 { public const int II = 2; }
    public static class ENUM_J025 { public const int II = 2; }
    public static class ENUM_J026 { public const int II = 2; }
    public static class ENUM_J027 { public const int II = 2; }
}
