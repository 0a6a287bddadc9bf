/*
 * Equipment entry kept as DataContract fields, with properties that clamp index into
 * NONINDEX..MAXINDEX and replace null strings with DataSetDef.NULL on read. One Set overload
 * copies another EquipData through its getters; the other fills the entry from an ItemDataSet,
 * taking the equip id and name from its equipType.
 */
using UnityEngine;
using System.Runtime.Serialization;
using DataSet;

/// <summary>
/// 装備データ
/// </summary>
[DataContract]
public class EquipData : DataSetBase
{
    #region フィールド
    [DataMember]
    private int _index;
    [DataMember]
    private string _name;
    [DataMember]
    private int _equipID;
    [DataMember]
    private string _possible;
    #endregion

    #region コンストラクタ
    public EquipData()
    {
        _index = DataSetDef.NONINDEX;
        _name = DataSetDef.NULL;
        _equipID = DataSetDef.NON_EQUIPDATA_EQUIPID;
        _possible = DataSetDef.NULL;
    }

    public EquipData(EquipData dat)
    {
        Set(dat);
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 配列番号
    /// </summary>
    [IgnoreDataMember]
    public int index
    {
        // Clamps and writes back, so an out-of-range value stored by the setter or by
        // deserialization is corrected on the first read.
        get { return _index = Mathf.Min(DataSetDef.MAXINDEX, Mathf.Max(DataSetDef.NONINDEX, _index)); }
        set { _index = value; }
    }

    /// <summary>
    /// 名前
    /// </summary>
    [IgnoreDataMember]
    public string name
    {
        get { return _name ?? (_name = DataSetDef.NULL); }
        set { _name = value; }
    }

    /// <summary>
    /// 装備ID
    /// </summary>
    [IgnoreDataMember]
    public int equipID
    {
        // Returned unclamped, unlike index.
        get { return _equipID; }
        set { _equipID = value; }
    }

    /// <summary>
    /// 装備可能（article）
    /// </summary>
    [IgnoreDataMember]
    public string possible
    {
        get { return _possible ?? (_possible = DataSetDef.NULL); }
        set { _possible = value; }
    }

    #endregion

    #region パブリックメソッド
    /// <summary>
    /// コピー
    /// </summary>
    public void Set(EquipData dat)
    {
        _index = dat.index;
        _name = dat.name;
        _equipID = dat.equipID;
        _possible = dat.possible;
    }
	
    /// <summary>
    /// 変換コピー
    /// </summary>
	public void Set(ItemDataSet dat)
	{
		// Values are taken as ItemDataSet returns them; an out-of-range index here is clamped only
		// when index is next read.
		_index = dat.index;
		_name = dat.name;
		_equipID = dat.equipType.id;
		// possible holds the equip type's name rather than a value of its own.
		_possible = dat.equipType.name;
	}
    #endregion

}
