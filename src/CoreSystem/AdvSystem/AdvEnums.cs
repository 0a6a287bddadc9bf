namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVの動作モード
    /// </summary>
    public enum AdvMode
    {
        /// <summary> 通常 (スキップ・オート・セーブ可) </summary>
        normal,
        /// <summary> 操作ボタンを使えない </summary>
        locked,
        /// <summary> 簡易表示 (フェード無し、操作ボタン無し) </summary>
        simple,
        /// <summary> normal の別名 </summary>
        normalMode = normal,
    }

    /// <summary>
    /// ADVのカット処理の段階
    /// </summary>
    public enum AdvStageStatus
    {
        start,
        CheckDrawViewData,
        SetViewDataStage,
        snapScreen,
        execTransScene,
        execAnimePlay,
        execMovePlay,
        execSoundPlay,
        execViewTxt,
        execViewSelector,
        /// <summary> クリック待ち </summary>
        clickWaits,
        /// <summary> スキップで送った </summary>
        clickSkip,
        /// <summary> シーンジャンプ中 </summary>
        sceneSkip,
    }

    /// <summary>
    /// スポットライトの左右
    /// </summary>
    public enum SpotSide
    {
        Left,
        Right,
    }
}
