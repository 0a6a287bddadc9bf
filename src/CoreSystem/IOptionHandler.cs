namespace CoreSystem
{
    /// <summary>
    /// コア:オプション画面の各ページ
    /// </summary>
    public interface IOptionHandler
    {
        /// <summary>
        /// 初期値に戻す
        /// </summary>
        void ResetOptionValue();

        /// <summary>
        /// 値の変更
        /// </summary>
        void OnSetParam(string s, float value);

        /// <summary>
        /// 値を表示に反映
        /// </summary>
        void SetOptionViewValue();

        /// <summary>
        /// 値をシステムに反映
        /// </summary>
        void SetOptionValueSet();

        /// <summary>
        /// Tells the page whether the options screen is opening or closing.
        /// </summary>
        void OnOpenClose(bool b);
    }

    /// <summary>
    /// コア:オプションのデータセット
    /// </summary>
    public interface IOptionDataSetBase
    {
        /// <summary>
        /// 初期値に戻す
        /// </summary>
        void ResetValue();
    }
}
