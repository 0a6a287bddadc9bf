using System.Collections.Generic;
using DataSet;
using FunctionSets;

/// <summary>
/// ユニットリスト(UnitListHandler)のシーン毎の中身 (編成・装備・雇用)
/// UnitListHandler と同じ GameObject に付ける
/// </summary>
public interface IUnitListHandler
{
	/// <summary>
	/// ブロックに渡す前のデータの調整
	/// </summary>
	DivUnitData SetDivUnitData(DivUnitData dv);

	/// <summary>
	/// ユニット数 [0]:編成中 [1]:待機中 [2]:全体
	/// </summary>
	int[] GetUnitCount();

	/// <summary>
	/// メニューに表示するユニットのリスト
	/// </summary>
	List<UnitData> GetUnitList(UnitListHandler.MenuMode mode);
}
