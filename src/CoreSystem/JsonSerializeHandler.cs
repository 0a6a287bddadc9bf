namespace CoreSystem
{
    /// <summary>
    /// コア:JSONシリアライズ (using staticで取り込まれるが、使われているメンバーはない。変換はBinaryLoadにある)
    /// </summary>
    public static class JsonSerializeHandler
    {
    }
}
