/*
 * Keeps two count lists and a fixed-size list of city entries as DataContract fields, with
 * properties that rebuild defaults on read. Reading city always runs InitCity, which passes the
 * list through DataSetDef with the DOMESTICDATA_CITY count and stamps each entry's category with
 * its position. Set copies another instance through its getters, so the source is normalized as a
 * side effect of being read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;

/// <summary>
/// ドメスティックデータ
/// </summary>
[DataContract]
public class DomesticData : DataSetBase
{
    #region フィールド
    [DataMember]
    private List<int> _mapCount;
    [DataMember]
    private List<int> _mapOverrideCount;
    [DataMember]
    private List<BaseInfo> _city;    
    #endregion

    #region コンストラクタ
    public DomesticData()
    {
        _mapCount = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_MAPCOUNT, 0);
        _mapOverrideCount = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_MAPOVERRIDECOUNT, 0);
        InitCity();
    }

    public DomesticData(DomesticData dat)
    {
        // dat must not be null; its getters run and normalize it before the values are copied.
        Set(dat);
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 全国力
    /// </summary>
    [DataMember, IgnoreDataMember]
    public List<int> total
    {
        get {
            // Built by DataSetDef.SetInitialize on each read and kept in no field, so changes made
            // to the returned list are not stored in this object.
            return DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_TOTAL, 0);
        }
    }

    /// <summary>
    /// 所有マップ
    /// </summary>
    [IgnoreDataMember]
    public List<int> mapCount
    {
        // The serializer does not run constructors, so a missing field stays null; the getter then
        // stores DataSetDef.SetInitialize(DOMESTICDATA_MAPCOUNT, 0) in its place.
        get { return _mapCount ?? (_mapCount = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_MAPCOUNT, 0)); }
        set { _mapCount = value; }
    }

    /// <summary>
    /// 版図マップ
    /// </summary>
    [IgnoreDataMember]
    public List<int> mapOverrideCount
    {
        get { return _mapOverrideCount ?? (_mapOverrideCount = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_MAPOVERRIDECOUNT, 0)); }
        set { _mapOverrideCount = value; }
    }

    /// <summary>
    /// 街
    /// </summary>
    [IgnoreDataMember]
    public List<BaseInfo> city
    {
        get {
            // Every read re-runs InitCity, so any category a caller set on an entry is overwritten
            // with that entry's index.
            return InitCity();
        }
        set { _city = value; }
    }
    #endregion

    #region パブリックメソッド
    /// <summary>
    /// コピー
    /// </summary>
    public void Set(DomesticData dat)
    {
        _mapCount = DataSetDef.ListCopy(dat.mapCount);
        _mapOverrideCount = DataSetDef.ListCopy(dat.mapOverrideCount);
        InitCity(dat.city);
    }

    public List<BaseInfo> InitCity()
    {
        // A null or empty list is built fresh from DataSetDef.SetInitialize; a filled one is
        // passed through DataSetDef.SetList with the same count.
        if (_city == null || _city.Count == 0)
        {
            _city = DataSetDef.SetInitialize<BaseInfo>(DataSetDef.DOMESTICDATA_CITY);
        }
        else
        {
            _city = DataSetDef.SetList(_city, DataSetDef.DOMESTICDATA_CITY);
        }

		// Category equals position: entry 0 gets 0, entry 3 gets 3; the list must hold at least
		// DOMESTICDATA_CITY entries for this loop.
		for (int i = 0; i < DataSetDef.DOMESTICDATA_CITY; i++)
		{
            _city[i].category = i;
        }
        
        return _city;
    }

    public List<BaseInfo> InitCity(List<BaseInfo> dat)
    {
        // A null source keeps the current list, which InitCity then normalizes.
        if(dat != null) {
            _city = DataSetDef.ListClassCopy(dat);
		}
		
		return InitCity();
    }

    #endregion

}
