namespace CoreSystem
{
    /// <summary>
    /// コア:データを受けて表示するハンドラー
    /// </summary>
    public interface IStatusHandler
    {
        void SetData(params object[] obj);

        void UpdateData();

        void ClearData();
    }

    /// <summary>
    /// コア:データを受けて表示するハンドラーの基本クラス
    /// </summary>
    public abstract class StatusHandlerBase : CoreMonoBehaviour, IStatusHandler
    {
        /// <summary>
        /// Only SetData is required. UpdateData and ClearData default to doing nothing, so
        /// subclasses override them only when needed.
        /// </summary>
        public abstract void SetData(params object[] obj);

        public virtual void UpdateData()
        {
        }

        public virtual void ClearData()
        {
        }
    }
}
