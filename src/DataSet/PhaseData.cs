/*
 * Holds a phase's base, additive and total integers as serialized private fields. Each is exposed
 * through a property whose getter clamps the field to its DataSetDef range and writes the clamped
 * value back, while the setter stores whatever it is given. Set and the copy constructor read the
 * source through these getters, so copies are clamped, and reading also clamps the source's own
 * fields.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    // フェイズ情報
    //=========================================================================================
    [DataContract, Serializable]
    public class PhaseData: DataSetBase
    {
        [DataMember] private int _basic;                        // 基本値
        [DataMember] private int _add;                          // 加算値
        [DataMember] private int _now;                          // 合計値

        public PhaseData()
        {
            basic = 0;
            this.add = 0;
            this.now = 0;
        }
        public PhaseData(PhaseData dat)
        {
            this.basic = dat.basic;
            this.add   = dat.add;
            this.now   = dat.now;
        }
        
        // ベース値
        [IgnoreDataMember]
        public int basic
        {
            get {return _basic = Math.Min(DataSetDef.MAX_PHASEDATA_BASIC, Math.Max(DataSetDef.MIN_PHASEDATA_BASIC, _basic));}
            set {_basic = value;}
        }

        // 加算値
        [IgnoreDataMember]
        public int add
        {
            get {return _add = Math.Min(DataSetDef.MAX_PHASEDATA_ADD, Math.Max(DataSetDef.MIN_PHASEDATA_ADD, _add));}
            set {_add = value;}
        }

        // 合計値
        [IgnoreDataMember]
        public int now
        {
            // The total is kept in its own field and nothing here derives it from basic and add,
            // so it changes only when assigned.
            get {return _now = Math.Min(DataSetDef.MAX_PHASEDATA_NOW, Math.Max(DataSetDef.MIN_PHASEDATA_NOW, _now));}
            set {_now = value;}
        }
        //-------------------------------------------------------------------------------------

        /*----------------------------------------------------------------------
        　コピー
        ----------------------------------------------------------------------*/
        public void Set(PhaseData dat)
        {
            this.basic = dat.basic;
            this.add   = dat.add;
            this.now   = dat.now;
        }
    }
}
