using UnityEngine;
using DataSet;


#region クラス：研究エリアデータセット
/// <summary>
/// 研究エリアデータセットのクラス
/// </summary>
public class LDFieldDataSet : LDDataSetBase<LDFieldDataSet, FieldDataSet>
{
	public LDFieldDataSet() {}

    /// <summary>
	/// 指定されたIDの要素を取得。
	/// </summary>
	/// <returns>The element.</returns>
	/// <param name="i">ID.</param>
	public FieldDataSet GetID(int i)
    {
        // Matches on the id field, not on list position.
        return base.Find(a=>a.id==i);
    }
}
#endregion 
