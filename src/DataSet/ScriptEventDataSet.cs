/*
 * Describes one scripted event entry, together with a loader type paired to it. The eight
 * serialized fields are read through expression-bodied getters that normalize and store their
 * result. Index and id are clamped between NONINDEX and MAXINDEX, type and side are clamped into
 * their DataSetDef ranges, and the four strings have null replaced by the NULL sentinel. Set,
 * which the copy constructor also uses, copies through these getters.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace DataSet
{
    public class LDScriptEventDataSet : LDDataSetBase<LDScriptEventDataSet, ScriptEventDataSet> {}
    [DataContract, Serializable]
    public class ScriptEventDataSet: DataSetBase
    {
        [DataMember] private int _index;
        [DataMember] private int _id;
        [DataMember] private int _type;
        [DataMember] private int _side;
        [DataMember] private string _name;
        [DataMember] private string _image;
        [DataMember] private string _voice;
        [DataMember] private string _text;
        
        public ScriptEventDataSet()
        {
            _index = DataSetDef.NONINDEX;
            _id    = DataSetDef.NONINDEX;
            _type  = DataSetDef.MIN_SCRIPTEVENTDATASET_TYPE;
            _side  = DataSetDef.MIN_SCRIPTEVENTDATASET_SIDE;
            _name  = DataSetDef.NULL;
            _image = DataSetDef.NULL;
            _voice = DataSetDef.NULL;
            _text  = DataSetDef.NULL;
        }
        public ScriptEventDataSet(ScriptEventDataSet dat) {Set(dat);}

        [IgnoreDataMember]
        public int index
        {
            set => _index = value;
            // NONINDEX is the lower bound, so it is a valid result: a value below it reads back as
            // NONINDEX, the same as an entry left at the default constructor's value.
            get => _index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _index));
        }
        [IgnoreDataMember]
        public int id
        {
            set => _id = value;
            get => _id = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _id));
        }
        [IgnoreDataMember]
        public int type
        {
            set => _type = value;
            get => _type = Math.Min(DataSetDef.MAX_SCRIPTEVENTDATASET_TYPE, Math.Max(DataSetDef.MIN_SCRIPTEVENTDATASET_TYPE, _type));
        }
        [IgnoreDataMember]
        public int side
        {
            set => _side = value;
            get => _side = Math.Min(DataSetDef.MAX_SCRIPTEVENTDATASET_SIDE, Math.Max(DataSetDef.MIN_SCRIPTEVENTDATASET_SIDE, _side));
        }
        [IgnoreDataMember]
        public string name
        {
            set => _name = value;
            // Because the getter assigns, a null passed to the setter stays stored as null until
            // the first read replaces it.
            get => _name = _name ?? DataSetDef.NULL;
        }
        [IgnoreDataMember]
        public string image
        {
            set => _image = value;
            get => _image = _image ?? DataSetDef.NULL;
        }
        [IgnoreDataMember]
        public string voice
        {
            set => _voice = value;
            get => _voice = _voice ?? DataSetDef.NULL;
        }
        [IgnoreDataMember]
        public string text
        {
            set => _text = value;
            get => _text = _text ?? DataSetDef.NULL;
        }
        
        public void Set(ScriptEventDataSet dat)
        {
            // Reading through dat's getters also normalizes dat's own fields.
            _index = dat.index;
            _id    = dat.id;
            _type  = dat.type;
            _side  = dat.side;
            _name  = dat.name;
            _image = dat.image;
            _voice = dat.voice;
            _text  = dat.text;
        }
    }
}
