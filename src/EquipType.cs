/*
 * Equipment type holding one id, clamped into MIN_EQUIPTYPE_ID..MAX_EQUIPTYPE_ID and written back
 * on each read; the name is looked up in DataSetDef.STR_EQUIPTYPE_NAME by that clamped id.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using DataSet;

/// <summary>
/// 装備タイプ
/// </summary>
[DataContract]
public class EquipType : DataSetBase
{

    #region フィールド
    [DataMember]
    private int _id;
    #endregion

    #region コンストラクタ
    public EquipType()
    {
        _id = DataSetDef.MIN_EQUIPTYPE_ID;
    }

    public EquipType(EquipType dat)
    {
        Set(dat);
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// ID
    /// </summary>
    [IgnoreDataMember]
    public int id
    {
        get { return _id = Math.Min(DataSetDef.MAX_EQUIPTYPE_ID, Math.Max(DataSetDef.MIN_EQUIPTYPE_ID, _id)); }
        set { _id = value; }
    }

    /// <summary>
    /// 名前（ ウエポン、アイテム、ネオ、ミソロジィ ）
    /// </summary>
    [IgnoreDataMember]
    public string name
    {
        // STR_EQUIPTYPE_NAME needs an entry at every index from MIN_EQUIPTYPE_ID to
        // MAX_EQUIPTYPE_ID, or this lookup throws.
        get { return DataSetDef.STR_EQUIPTYPE_NAME[id]; }
    }
    #endregion

    #region パブリックメソッド
    /// <summary>
    /// コピー
    /// </summary>
    public void Set(EquipType dat)
    {
        _id = dat.id;
    }
    #endregion

}
