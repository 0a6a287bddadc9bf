namespace DataSet
{
	/// <summary>
	/// マップの状態（MapDataControl.mapstate）
	/// </summary>
	public enum UIMapState
	{
		/// <summary> プレイヤー操作待ち </summary>
		standby,
		/// <summary> プレイヤーの戦闘 </summary>
		battle,
		/// <summary> 敵の侵攻 </summary>
		enemy,
		/// <summary> 敵の侵攻による戦闘 </summary>
		enemybattle,
		/// <summary> ターン終了 </summary>
		turnend,
		/// <summary> マップシーン終了 </summary>
		sceneend,
	}
}
