/*
 * Represents one skill with an id, name, power and threshold. Power and the threshold are clamped
 * to their ranges only when the skill has an id or a name other than the DataSetDef.NULL sentinel.
 * A skill with neither reads, and stores, the range minimum instead. Init resets all four fields,
 * and Set copies through the getters, so the same rule applies to copies.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    // スキル情報
    //=========================================================================================
    [DataContract, Serializable]
    public class SkillData: DataSetBase
    {
        [DataMember] private string _id;                        // ID
        [DataMember] private string _name;                      // スキル名
        [DataMember] private int _power;                        // 威力
        [DataMember] private int _value;                        // 境界値

        public SkillData() {Init();}
        public SkillData(SkillData dat) {Set(dat);}
        
        // ID
        [IgnoreDataMember]
        public string id
        {
            get {return _id = _id ?? DataSetDef.NULL;}
            set {_id = value;}
        }
        // スキル名
        [IgnoreDataMember]
        public string name
        {
            get {return _name = _name ?? DataSetDef.NULL;}
            set {_name = value;}
        }
        // 威力
        [IgnoreDataMember]
        public int power {
            // Example: after Init, id and name both equal NULL, so reading power returns
            // MIN_SKILLDATA_POWER and overwrites the INIT_SKILLDATA_POWER that Init just set. Once
            // an id is assigned, the stored power is clamped instead. The strings are compared by
            // value here.
            get {return _power = ((id!=DataSetDef.NULL || name!=DataSetDef.NULL) ?  Math.Min(DataSetDef.MAX_SKILLDATA_POWER, Math.Max(DataSetDef.MIN_SKILLDATA_POWER, _power)) : DataSetDef.MIN_SKILLDATA_POWER);}
            set {_power = value;}
        }
        // 境界値
        [IgnoreDataMember]
        public int value {
            get {return _value = ((id!=DataSetDef.NULL || name!=DataSetDef.NULL) ? Math.Min(DataSetDef.MAX_SKILLDATA_VALUE, Math.Max(DataSetDef.MIN_SKILLDATA_VALUE, _value)) : DataSetDef.MIN_SKILLDATA_VALUE);}
            // Inside this setter, value is the implicit setter parameter, not the property itself.
            set {_value = value;}
        }
        //-------------------------------------------------------------------------------------

        /*----------------------------------------------------------------------
        　初期化
        ----------------------------------------------------------------------*/
        public void Init()
        {
            _id     = DataSetDef.NULL;
            _name   = DataSetDef.NULL;
            _power  = DataSetDef.INIT_SKILLDATA_POWER;
            _value  = DataSetDef.INIT_SKILLDATA_VALUE;
        }

        /*----------------------------------------------------------------------
        　コピー
        ----------------------------------------------------------------------*/
        public void Set(SkillData dat)
        {
            _id    = dat.id;
            _name  = dat.name;
            _power = dat.power;
            _value = dat.value;
        }
    }
}
