namespace MapScene
{
	/// <summary>
	/// マップ演出キューの種類 (MapMotionCueControl.QueExec で実行)
	/// </summary>
	public enum MAPMOTIONS
	{
		/// <summary> 任意の処理 (action) </summary>
		Action,
		/// <summary> システム音再生 (AudioClip) </summary>
		Audio,

		/// <summary> 画面インの演出 (時間, 待ち) </summary>
		FrontOpen,
		/// <summary> 画面アウトの演出 </summary>
		FrontClose,

		/// <summary> カメラ移動 (位置) </summary>
		Camera,
		/// <summary> カメラを即座に設定 (位置[, 生値]) </summary>
		CameraPos,
		/// <summary> カメラ移動 高さそのまま (位置) </summary>
		CameraRaw,
		/// <summary> 拠点へカメラ移動 (位置) </summary>
		CameraTown,
		/// <summary> 2拠点の中間へカメラ移動 (位置, 位置) </summary>
		CameraTownHF,
		/// <summary> 拠点へカメラ移動 (拠点の並び番号) </summary>
		CameraTownID,
		/// <summary> 拠点へカメラ寄せ (位置) </summary>
		CameraTownZoom,

		/// <summary> 師団の降下 (拠点の並び番号) </summary>
		Drop,
		/// <summary> 師団の降下 (拠点ID, 位置) </summary>
		DropID,
		/// <summary> 拠点の全師団の降下 (拠点ID) </summary>
		DropIDAll,
		/// <summary> 師団の降下 待ちなし (拠点の並び番号) </summary>
		DropNoWait,
		/// <summary> 師団の表示のみ (拠点の並び番号) </summary>
		DropShow,
		/// <summary> 全拠点の師団の降下 </summary>
		dropAll,
		/// <summary> 師団の撤収 (拠点ID, 位置の配列) </summary>
		UnDropID,
		/// <summary> 拠点の全師団の撤収 (拠点ID) </summary>
		UnDropIDAll,

		/// <summary> 拠点から師団が出る (拠点ID, 位置の配列) </summary>
		Outside,
		/// <summary> 拠点へ師団が入る (拠点ID) </summary>
		Inside,
		/// <summary> 師団の移動 (拠点ID, 移動先拠点ID, 位置の配列) </summary>
		UnitMove,
		/// <summary> 師団のワープアウト (拠点ID, -, 対象) </summary>
		unitwarpout,
		/// <summary> 師団のワープイン (拠点ID, -, 対象) </summary>
		unitwarpin,

		/// <summary> 師団の位置更新 (拠点ID) </summary>
		PosUpdate,
		/// <summary> 全拠点の師団の位置更新 (除外拠点ID, 除外拠点ID) </summary>
		PosUpdateAll,
		/// <summary> 全拠点の師団の位置更新と待機 (除外拠点ID, 除外拠点ID) </summary>
		PosUpdateStandbyAll,
		/// <summary> 師団の待機 (拠点ID) </summary>
		Standby,
		/// <summary> 全拠点の師団の待機 (除外拠点ID, 除外拠点ID) </summary>
		StandbyAll,

		/// <summary> 拠点の表示更新 (拠点ID) </summary>
		TownUpdate,
		/// <summary> 拠点間の線の更新 </summary>
		LineUpdate,
	}
}
