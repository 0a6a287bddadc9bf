/// <summary>
/// 文字列の拡張 (書式とログ用の色)
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// string.Formatの書式 ("{0}")
    /// </summary>
    public static string Params(this string format, params object[] args)
    {
        // string.Format throws FormatException when a placeholder's index is at or beyond
        // args.Length, for example "{1}" with one argument.
        return string.Format(format, args);
    }

    /// <summary>
    /// nullか空
    /// </summary>
    public static bool IsEmpty(this string s)
    {
        return string.IsNullOrEmpty(s);
    }

    /// <summary>
    /// ログ用 "名前 = 値"
    /// </summary>
    public static string Field(this string name, object value)
    {
        // For example, "hp".Field(5) returns "hp = 5".
        return "{0} = {1}".Params(name, value);
    }

    /// <summary>
    /// 監視用のログの書式
    /// </summary>
    public static string Monitor(this string format, params object[] args)
    {
        // Formats exactly as Params does, and so does Tests; only the name at the call site
        // differs.
        return format.Params(args);
    }

    /// <summary>
    /// テスト用のログの書式
    /// </summary>
    public static string Tests(this string format, params object[] args)
    {
        return format.Params(args);
    }

    /// <summary>
    /// The colour helpers produce Unity rich-text markup, which the Console and UI text render in
    /// colour.
    /// </summary>
    public static string Red(this string s)
    {
        return Color(s, "red");
    }

    public static string Yellow(this string s)
    {
        return Color(s, "yellow");
    }

    public static string Magenta(this string s)
    {
        return Color(s, "magenta");
    }

    public static string Cyan(this string s)
    {
        return Color(s, "cyan");
    }

    public static string Green(this string s)
    {
        return Color(s, "green");
    }

    /// <summary>
    /// リッチテキストの色タグ
    /// </summary>
    static string Color(string s, string color)
    {
        // For example, "ok".Green() gives "<color=green>ok</color>". s is not escaped, so tags
        // inside it nest.
        return "<color=" + color + ">" + s + "</color>";
    }
}
