/*
 * Holds reward state as an integer list and a string list. The default constructor builds both
 * through DataSetDef.SetInitialize. The getters pass the stored list through DataSetDef.SetList
 * with a size constant and a default value, keep what it returns, and for the integer list also
 * clamp every element in place. Set instead copies the raw fields with DataSetDef.ListCopy,
 * skipping that normalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    // 報酬情報
    //=========================================================================================
    [DataContract, Serializable]
    public class RewardData: DataSetBase
    {
        [DataMember] private List<int> _resource;               // リソースの報酬状態
        [DataMember] private List<string> _special;             // 報酬アイテム種類

        public RewardData()
        {
            _resource = DataSetDef.SetInitialize(DataSetDef.REWARDDATA_RESOURCE, DataSetDef.MIN_REWARDDATA_RESOURCE);
            _special  = DataSetDef.SetInitialize(DataSetDef.REWARDDATA_SPECIAL , DataSetDef.NULL);
        }
        public RewardData(RewardData dat) {Set(dat);}
        
        // リソースの報酬状態
        [IgnoreDataMember]
        public List<int> resource
        {
            get {
                _resource = DataSetDef.SetList(_resource, DataSetDef.REWARDDATA_RESOURCE, DataSetDef.MIN_REWARDDATA_RESOURCE);
                // Elements are clamped in place, so anyone holding this list sees the change; for
                // example, a stored value above MAX_REWARDDATA_RESOURCE reads back as that
                // maximum.
                for (int i=0;i<_resource.Count;i++) {_resource[i] = Math.Min(DataSetDef.MAX_REWARDDATA_RESOURCE, Math.Max(DataSetDef.MIN_REWARDDATA_RESOURCE, _resource[i]));}
                return _resource;
            }
            set {_resource = value;}
        }

        // 報酬アイテム種類
        [IgnoreDataMember]
        public List<string> special
        {
            get {return _special = DataSetDef.SetList(_special, DataSetDef.REWARDDATA_SPECIAL, DataSetDef.NULL);}
            set {_special = value;}
        }
        //-------------------------------------------------------------------------------------
        
        /*----------------------------------------------------------------------
        　コピー
        ----------------------------------------------------------------------*/
        public void Set(RewardData dat)
        {
            _resource = DataSetDef.ListCopy(dat._resource);
            _special  = DataSetDef.ListCopy(dat._special);
        }
    }
}
