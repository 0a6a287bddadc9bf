namespace CoreSystem.Conditions
{
    /// <summary>
    /// コア:条件判定の基本クラス (フラグとユーザーデータから判定する)
    /// </summary>
    public abstract class ConditionsBase
    {
        /// <summary>
        /// プレイアブルフラグ
        /// </summary>
        protected DataFlagSet _Flg { get { return GameDataSaveSet.Instance.userControlDataSet.Flg; } }

        /// <summary>
        /// ユーザーデータ
        /// </summary>
        protected UserDataSet _userData { get { return UserDataSet.Save; } }

        /// <summary>
        /// idの条件を満たしているか
        /// </summary>
        public abstract bool GetConditions(object id);
    }
}
