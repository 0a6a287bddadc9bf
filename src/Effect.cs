/*
 * Holds one effect entry as DataContract fields behind properties that normalize on read: power is
 * clamped into the DataSetDef effect range and written back, target and attribute pass through
 * MyStringExtensions.NTCheckStr with DataSetDef.STR_EFFECT_TARGET and STR_EFFECT_ATTRIBUTE, and a
 * null id becomes DataSetDef.NULL. Set copies through those getters, so the copy holds the
 * normalized values.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using DataSet;

/// <summary>
/// エフェクトデータ
/// </summary>
[DataContract]
public class Effect : DataSetBase
{
    #region フィールド
    [DataMember]
    private string _id;
    [DataMember]
    private string _type;
    [DataMember]
    private string _target;
    [DataMember]
    private int _power;
    [DataMember]
    private string _attribute;

    #endregion

    #region コンストラクタ
    public Effect()
    {
        _id = DataSetDef.NULL;
        _type = DataSetDef.NULL;
        _target = DataSetDef.NULL;
        _power = DataSetDef.MIN_EFFECT_POWER;
        _attribute = DataSetDef.NULL;
    }

    public Effect(Effect dat)
    {
        Set(dat);
    }

    #endregion

    #region プロパティ
    /// <summary>
    /// ID
    /// </summary>
    [IgnoreDataMember]
    public string id
    {
        // A null id, for example after deserialization, is replaced and stored as DataSetDef.NULL.
        get { return _id ?? (_id = DataSetDef.NULL); }
        set { _id = value; }
    }

    /// <summary>
    /// タイプ（ 補正 増減 ）
    /// </summary>
    [IgnoreDataMember]
    public string type
    {
        // type has no default on read, so a null value stays null, including through Set.
        get { return _type; }
        set { _type = value; }
    }

    /// <summary>
    /// ターゲット（ ATK DEF SPD MOV HP SP LUK 配列指定なら 000,001,002,003,004,005,006 ）
    /// </summary>
    [IgnoreDataMember]
    public string target
    {
        // The stored _target is left as it is; only the returned value is checked, and Set stores
        // that checked value.
        get { return MyStringExtensions.NTCheckStr(_target, DataSetDef.STR_EFFECT_TARGET, false); }
        set { _target = value; }
    }

    /// <summary>
    /// パワー（ 100 0 -100 ）
    /// </summary>
    [IgnoreDataMember]
    public int power
    {
        // Clamps and stores back: with the -100 to 100 range the summary lists, a stored 250 reads
        // as 100 and -300 as -100.
        get { return _power = Math.Min(DataSetDef.MAX_EFFECT_POWER, Math.Max(DataSetDef.MIN_EFFECT_POWER, _power)); }
        set { _power = value; }
    }

    /// <summary>
    /// 属性（ 000 001 002 003 000,001,002,003 空白 ）
    /// </summary>
    [IgnoreDataMember]
    public string attribute
    {
        get { return MyStringExtensions.NTCheckStr(_attribute, DataSetDef.STR_EFFECT_ATTRIBUTE, false); }
        set { _attribute = value; }
    }

    #endregion

    #region パブリックメソッド
    /// <summary>
    /// コピー
    /// </summary>
    public void Set(Effect dat)
    {
        _id = dat.id;
        _type = dat.type;
        _target = dat.target;
        _power = dat.power;
        _attribute = dat.attribute;
    }

    #endregion
}
