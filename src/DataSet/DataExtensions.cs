namespace DataSet
{
	/// <summary>
	/// UnitData の拡張（using static で取り込まれる）
	/// </summary>
	public static class UnitDataExtensions
	{
	}

	/// <summary>
	/// プレイヤーデータの拡張（using static で取り込まれる）
	/// </summary>
	public static class PlayerDataExtensions
	{
	}
}
