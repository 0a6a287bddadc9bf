/*
 * Per-force save state: the DataContract serializer writes only the private fields, while the
 * public properties, marked IgnoreDataMember, normalize values as they are read. Most scalars are
 * clamped and stored back, fixed-size lists are passed through DataSetDef.SetList with their
 * DataSetDef count, the ingot, budget and payment entries are clamped one by one, and missions and
 * domestic are created when null. Set copies another instance through those getters, so the source
 * is normalized as it is read, and GetLabLevel turns labExp into a level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;

/// <summary>
/// デフォルトの軍団データ
/// </summary>
[DataContract]
public class ForceData : DataSetBase
{
    #region フィールド
    /// <summary>
    /// Deserialized values are not range-checked until read through a property, and the constructor
    /// does not run then, so missing fields stay null until a getter fills them.
    /// </summary>
    [DataMember]
    private int _index;
    [DataMember]
    private string _name;
    [DataMember]
    private List<string> _ensign;
    [DataMember]
    private List<bool> _medals;
    [DataMember]
    private List<int> _ingot;
    [DataMember]
    private int _exp;
    [DataMember]
    private List<int> _budget;
    [DataMember]
    private List<int> _payment;
    [DataMember]
    private int _labExp;
    [DataMember]
    private List<ResultInfo> _result;
    [DataMember]
    private List<MissionInfo> _missions;
    [DataMember]
    private DomesticData _domestic;
    [DataMember]
    private List<ResourceData> _resource;
    [DataMember]
    private int _killing;
    [DataMember]
    private List<int> _resultNow;
    [DataMember]
    private List<int> _labLevels;
    [DataMember]
    private List<bool> _labOpens;

    #endregion

    #region コンストラクタ
    public ForceData()
    {
        _index = DataSetDef.NONINDEX;
        _name = DataSetDef.NULL;
        _ensign = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_ENSIGN, DataSetDef.NULL);
        _medals = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_MEDALS, false);
        _ingot = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_INGOT, DataSetDef.NON_FORCEDATA_INGOT);
        _exp = DataSetDef.MIN_FORCEDATA_EXP;
        _budget = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_BUDGET, DataSetDef.MIN_FORCEDATA_BUDGET);
        _payment = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_PAYMENT, DataSetDef.MIN_FORCEDATA_PAYMENT);
        _labExp = DataSetDef.MIN_FORCEDATA_LABEXP;
        _result = DataSetDef.SetInitialize<ResultInfo>(DataSetDef.FORCEDATA_RESULTINFO);
        // missions starts empty with no fixed count, unlike the other lists.
        _missions = new List<MissionInfo>();
        // A new DomesticData sets up its own city list through InitCity.
        _domestic = new DomesticData();
        _resource = DataSetDef.SetInitialize<ResourceData>(DataSetDef.FORCEDATA_RESOURCE);
        _killing = 0;
        _resultNow = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_RESULTNOW, 0);
        _labLevels = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_LABLEVELS, 0);
        _labOpens = DataSetDef.SetInitialize(DataSetDef.FORCEDATA_LABOPENS, false);
    }

    public ForceData(ForceData dat)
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
        // Clamps into NONINDEX..MAXINDEX and stores the result, so the first read corrects
        // out-of-range data.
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
    /// 国詞名
    /// </summary>
    [IgnoreDataMember]
    public List<string> ensign
    {
        // On every read the list goes through DataSetDef.SetList with the FORCEDATA_ENSIGN count
        // and DataSetDef.NULL as fill value, and whatever it returns replaces the field.
        get { return _ensign = DataSetDef.SetList(_ensign, DataSetDef.FORCEDATA_ENSIGN, DataSetDef.NULL); }
        set { _ensign = value; }
    }

    /// <summary>
    /// メダル
    /// </summary>
    [IgnoreDataMember]
    public List<bool> medals
    {
        get { return _medals = DataSetDef.SetList(_medals, DataSetDef.FORCEDATA_MEDALS, false); }
        set { _medals = value; }
    }

    /// <summary>
    /// 金塊
    /// </summary>
    [IgnoreDataMember]
    public List<int> ingot
    {
        get {
            // SetList runs first so the loop walks the list it returns; each entry is then limited
            // to NON_FORCEDATA_INGOT..MAX_FORCEDATA_INGOT in place, e.g. with a maximum of 999 a
            // stored 1200 becomes 999.
            _ingot = DataSetDef.SetList(_ingot, DataSetDef.FORCEDATA_INGOT, DataSetDef.NON_FORCEDATA_INGOT);
            for (int i = 0; i < _ingot.Count; i++)
            {
                _ingot[i] = Math.Min(DataSetDef.MAX_FORCEDATA_INGOT, Math.Max(DataSetDef.NON_FORCEDATA_INGOT, _ingot[i]));
            }
            return _ingot;
        }
        set { _ingot = value; }
    }

    /// <summary>
    /// 経験地
    /// </summary>
    [IgnoreDataMember]
    public int exp
    {
        // Clamped and stored like index, using MIN_FORCEDATA_EXP..MAX_FORCEDATA_EXP.
        get { return _exp = Math.Min(DataSetDef.MAX_FORCEDATA_EXP, Math.Max(DataSetDef.MIN_FORCEDATA_EXP, _exp)); }
        set { _exp = value; }
    }

    /// <summary>
    /// 出資
    /// </summary>
    [IgnoreDataMember]
    public List<int> budget
    {
        get { 
            // Same pattern as ingot: SetList first, then each entry is clamped into
            // MIN_FORCEDATA_BUDGET..MAX_FORCEDATA_BUDGET and written back.
            _budget = DataSetDef.SetList<int>(_budget, DataSetDef.FORCEDATA_BUDGET, DataSetDef.MIN_FORCEDATA_BUDGET);
            for (int i = 0; i < _budget.Count; i++)
            {
                _budget[i] = Math.Min(DataSetDef.MAX_FORCEDATA_BUDGET, Math.Max(DataSetDef.MIN_FORCEDATA_BUDGET, _budget[i]));
            }
            return _budget;
        }
        set { _budget = value; }
    }

    /// <summary>
    /// 経費
    /// </summary>
    [IgnoreDataMember]
    public List<int> payment
    {
        get { 
            // Same pattern as ingot, with the MIN_FORCEDATA_PAYMENT..MAX_FORCEDATA_PAYMENT bounds.
            _payment = DataSetDef.SetList<int>(_payment, DataSetDef.FORCEDATA_PAYMENT, DataSetDef.MIN_FORCEDATA_PAYMENT);
            for (int i = 0; i < _payment.Count; i++)
            {
                _payment[i] = Math.Min(DataSetDef.MAX_FORCEDATA_PAYMENT, Math.Max(DataSetDef.MIN_FORCEDATA_PAYMENT, _payment[i]));
            }
            return _payment;
        }
        set { _payment = value; }
    }

    /// <summary>
    /// 研究所経験地
    /// </summary>
    [IgnoreDataMember]
    public int labExp
    {
        // Clamped on read; GetLabLevel reads through this property, so it always works from an
        // in-range value.
        get { return _labExp = Math.Min(DataSetDef.MAX_FORCEDATA_LABEXP, Math.Max(DataSetDef.MIN_FORCEDATA_LABEXP, _labExp));}
        set { _labExp = value; }
    }

    /// <summary>
    /// 戦績
    /// </summary>
    [IgnoreDataMember]
    public List<ResultInfo> result
    {
        // No fill value is passed here, unlike the value lists.
        get { return _result = DataSetDef.SetList(_result, DataSetDef.FORCEDATA_RESULTINFO); }
        set { _result = value; }
    }

    /// <summary>
    /// ミッション
    /// </summary>
    [IgnoreDataMember]
    public List<MissionInfo> missions
    {
        get { return _missions ?? (_missions = new List<MissionInfo>()); }
        set { _missions = value; }
    }

    /// <summary>
    /// ドメスティック系
    /// </summary>
    [IgnoreDataMember]
    public DomesticData domestic
    {
        // Created on demand when deserialized data leaves it null.
        get { return _domestic ?? (_domestic = new DomesticData()); }
        set { _domestic = value; }
    }

    /// <summary>
    /// 同盟ボーナス(勢力)
    /// </summary>
    [IgnoreDataMember]
    public List<ResourceData> resource
    {
        get { 
            _resource = DataSetDef.SetList<ResourceData>(_resource, DataSetDef.FORCEDATA_RESOURCE);

            return _resource;
        }
        set { _resource = value; }
    }


    /// <summary>
    /// 生存戦力〈軍団TEAM単位〉
    /// </summary>
    [IgnoreDataMember]
    public int killing
    {
        // Plain value with no clamp, unlike the other counters.
        get { return _killing; }
        set { _killing = value; }
    }

    /// <summary>
    /// 戦績表示用
    /// </summary>
    [IgnoreDataMember]
    public List<int> resultNow
    {
        get { return _resultNow = DataSetDef.SetList(_resultNow, DataSetDef.FORCEDATA_RESULTNOW, 0); }
        set { _resultNow = value; }
    }

    /// <summary>
    /// 研究所レベル
    /// </summary>
    [IgnoreDataMember]
    public List<int> labLevels
    {
        // Kept apart from labExp; GetLabLevel does not read this list.
        get { return _labLevels = DataSetDef.SetList(_labLevels, DataSetDef.FORCEDATA_LABLEVELS, 0); }
        set { _labLevels = value; }
    }

    /// <summary>
    /// 研究所解放
    /// </summary>
    [IgnoreDataMember]
    public List<bool> labOpens
    {
        get { return _labOpens = DataSetDef.SetList(_labOpens, DataSetDef.FORCEDATA_LABOPENS, false); }
        set { _labOpens = value; }
    }
    #endregion

    #region パブリックメソッド
    /// <summary>
    /// コピー
    /// </summary>
    public void Set(ForceData dat)
    {
        // Each source value is read through its property, which clamps or resizes it and writes
        // that back into dat before it is copied; dat must not be null.
        _index = dat.index;
        _name = dat.name;
        _ensign = DataSetDef.ListCopy(dat.ensign);
        _medals = DataSetDef.ListCopy(dat.medals);
        _ingot = DataSetDef.ListCopy(dat.ingot);
        _exp = dat.exp;
        _budget = DataSetDef.ListCopy(dat.budget);
        _payment = DataSetDef.ListCopy(dat.payment);
        _labExp = dat.labExp;
        _result = DataSetDef.ListClassCopy(dat.result);
        _missions = DataSetDef.ListClassCopy(dat.missions);
        // The domestic data goes through DomesticData's copy constructor, which also re-stamps its
        // city categories.
        _domestic = new DomesticData(dat.domestic);
        _resource = DataSetDef.ListClassCopy(dat.resource);
        _killing = dat.killing;
        _resultNow = DataSetDef.ListCopy(dat.resultNow);
        _labLevels = DataSetDef.ListCopy(dat.labLevels);
        _labOpens = DataSetDef.ListCopy(dat.labOpens);
    }

    /// <summary>
    /// 研究所レベル取得
    /// </summary>
    public int GetLabLevel()
    {
        // labExp / 10 is integer division before the square root, then 1 is added and the cast
        // truncates: 0 gives 1, 95 gives 9 then 3 then 4, 399 gives 39 then about 6.24 then 7.
        return (int)(Mathf.Sqrt((float)(labExp / 10)) + 1);
    }
    #endregion

}
