/*
 * Keeps a resource's current, additive and reward amounts. The default constructor sets each field
 * to its DataSetDef minimum. Each getter clamps its field into range and writes the result back,
 * and the setters store raw values. Set, which the copy constructor uses, reads the source through
 * those getters, so copied values are clamped.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    // リソース情報
    //=========================================================================================
    [DataContract, Serializable]
    public class ResourceData: DataSetBase
    {
        [DataMember] private int _now;                          // 現在値
        [DataMember] private int _add;                          // 加算値
        [DataMember] private int _reward;                       // 報酬値

        public ResourceData()
        {
            _now    = DataSetDef.MIN_RESOURCEDATA_NOW;
            _add    = DataSetDef.MIN_RESOURCEDATA_ADD;
            _reward = DataSetDef.MIN_RESOURCEDATA_REWARD;
        }
        public ResourceData(ResourceData dat) {Set(dat);}

        // 現在値
        [IgnoreDataMember]
        public int now {
            // A value assigned out of range stays stored until the next read; for example, a
            // serialized snapshot taken before any get keeps the raw number.
            get {return _now = Math.Min(DataSetDef.MAX_RESOURCEDATA_NOW, Math.Max(DataSetDef.MIN_RESOURCEDATA_NOW, _now));}
            set {_now = value;}
        }
        // 加算値
        [IgnoreDataMember]
        public int add {
            get {return _add = Math.Min(DataSetDef.MAX_RESOURCEDATA_ADD, Math.Max(DataSetDef.MIN_RESOURCEDATA_ADD, _add));}
            set {_add = value;}
        }
        // 報酬値
        [IgnoreDataMember]
        public int reward {
            get {return _reward = Math.Min(DataSetDef.MAX_RESOURCEDATA_REWARD, Math.Max(DataSetDef.MIN_RESOURCEDATA_REWARD, _reward));}
            set {_reward = value;}
        }
        //-------------------------------------------------------------------------------------
        
        /*----------------------------------------------------------------------
        　コピー
        ----------------------------------------------------------------------*/
        public void Set(ResourceData dat)
        {
            _now    = dat.now;
            _add    = dat.add;
            _reward = dat.reward;
        }
    }
}
