namespace ExtraScene
{
	/// <summary>
	/// 回想の種類（回想の終わりを示すタグが違う）
	/// ALL・H は EoS; 、ETC は EoE; で鑑賞画面に戻る
	/// </summary>
	public enum ExtraMode
	{
		ALL,
		H,
		ETC
	}
}
