namespace CoreSystem
{
    /// <summary>
    /// コア:ゲーム開始時に呼ばれる
    /// </summary>
    public interface IGameStarterCallback
    {
        /// <summary>
        /// Named after Unity's Awake and Start phases and called at game start in that order.
        /// </summary>
        void AwakeCallBack();

        void StartCallBack();
    }
}
