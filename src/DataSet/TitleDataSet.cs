/*
 * Defines the full title record: temporary index, id, a medal count list, name, rank, camp
 * position, a base status list of SkillData, tribe, special, divine, a single attached SkillData,
 * recipe and comment. Only the private fields are serialized. Every getter returns its field as
 * stored, with no clamping or null replacement. The constructor builds the two lists at fixed
 * sizes and a fresh attach object. Set copies another instance, running both lists through
 * DataSetDef helpers and rebuilding attach with the SkillData copy constructor. LDTitleDataSet
 * binds the generic LDDataSetBase to this record type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SkillConfig;

//----------------------------------------------------------------
// 陣営名データセットクラス
//----------------------------------------------------------------
namespace DataSet
{
    /// <summary>
    /// Supplies itself and TitleDataSet as the type arguments of LDDataSetBase and adds no members
    /// of its own.
    /// </summary>
    public class LDTitleDataSet : LDDataSetBase<LDTitleDataSet,TitleDataSet>
    {
        public LDTitleDataSet()
        {
        }
    }

    /// <summary>
    /// 陣営名
    /// </summary>
    [DataContract]
    public class TitleDataSet : DataSetBase
    {
        [DataMember]
        private int _index           ;  // 仮ｉｄ
        [DataMember]
        private string _id           ;  // 肩書きid
        /// <summary>
        /// The medal list is created at TITLEDATASET_MEDAL entries and the status list at
        /// TITLEDATASET_STATUS entries; code indexing them depends on those sizes.
        /// </summary>
        [DataMember]
        private List<int> _medal         ;  // 功名受容数
        [DataMember]
        private string _name         ;  // 肩書き名
        [DataMember]
        private int _rank            ;  // 階級
        [DataMember]
        private int _pos             ;  // 陣営
        [DataMember]
        private List<SkillData> _status  ;  // 基礎ステータス
        [DataMember]
        private string _tribe        ;  // 種族
        [DataMember]
        private string _special      ;  // SPチャージ
        [DataMember]
        private int _divine          ;  // 神力
        /// <summary>
        /// A separate SkillData from the status list entries; it is serialized and copied on its
        /// own.
        /// </summary>
        [DataMember]
        private SkillData _attach       ;  // 付与ステータス
        [DataMember]
        private string _recipe       ;    // 合成方法

        [DataMember]
        private string _comment      ;    // 用語用コメント

        /// <summary>
        /// Medals start as TITLEDATASET_MEDAL zeros and status uses SetInitialize with no explicit
        /// fill value. Rank, pos and divine start at their MIN_ constants and every string starts
        /// as DataSetDef.NULL.
        /// </summary>
        public TitleDataSet()
        {
            _index = DataSetDef.NONINDEX ;
            _id = DataSetDef.NULL;
            _medal = DataSetDef.SetInitialize<int>( DataSetDef.TITLEDATASET_MEDAL , 0 );
            _name = DataSetDef.NULL;
            _rank = DataSetDef.MIN_TITLEDATASET_RANK;
            _pos = DataSetDef.MIN_TITLEDATASET_POS;
            _status = DataSetDef.SetInitialize<SkillData>( DataSetDef.TITLEDATASET_STATUS );
            _tribe = DataSetDef.NULL;
            _special = DataSetDef.NULL;
            _divine = DataSetDef.MIN_DIVINE;
            _attach = new SkillData();
            _recipe = DataSetDef.NULL;
            _comment = DataSetDef.NULL;
        }

        public TitleDataSet( TitleDataSet dat )
        {
            // Skips the constructor defaults, so every field comes from Set and dat must not be
            // null.
            Set( dat );
        }

        /// <summary>
        /// 仮ｉｄ
        /// </summary>
        [IgnoreDataMember]
        public int index{
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// 肩書きid
        /// </summary>
        [IgnoreDataMember]
        public string id{
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 功名受容数
        /// </summary>
        [IgnoreDataMember]
        public List<int> medal{
            // Returns the list object itself, so changes made through it affect this record. The
            // same holds for status and attach.
            get { return _medal; }
            set { _medal = value; }
        }

        /// <summary>
        /// 肩書き名
        /// </summary>
        [IgnoreDataMember]
        public string name{
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 階級
        /// </summary>
        [IgnoreDataMember]
        public int rank{
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// 陣営
        /// 	0 : 独立
        /// 	1 : 国際
        /// 	2 : 連邦
        /// 	3 : 帝国
        /// </summary>
        [IgnoreDataMember]
        public int pos{
            // The setter stores any integer without checking the documented 0–3 range, so keeping
            // pos in range is left to callers.
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// 基礎ステータス
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> status{
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 種族
        /// </summary>
        [IgnoreDataMember]
        public string tribe{
            get { return _tribe; }
            set { _tribe = value; }
        }

        /// <summary>
        /// SPチャージ
        /// </summary>
        [IgnoreDataMember]
        public string special{
            get { return _special; }
            set { _special = value; }
        }

        /// <summary>
        /// 神力
        /// </summary>
        [IgnoreDataMember]
        public int divine{
            get { return _divine; }
            set { _divine = value; }
        }

        /// <summary>
        /// 付与ステータス
        /// </summary>
        [IgnoreDataMember]
        public SkillData attach{
            get { return _attach; }
            set { _attach = value; }
        }

        /// <summary>
        /// 合成方法
        /// </summary>
        [IgnoreDataMember]
        public string recipe{
            get { return _recipe; }
            set { _recipe = value; }
        }

        /// <summary>
        /// 用語用コメント
        /// </summary>
        [IgnoreDataMember]
        public string comment{
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// 陣営名データセットの設定
        /// </summary>
        /// <param name="dat">設定元データ</param>
        public void Set(TitleDataSet dat)
        {
            // Every field is taken from dat's getters without range or null checks.
            _index   = dat.index;
            _id      = dat.id;
            _medal   = DataSetDef.ListCopy<int>( dat. medal );
            _name    = dat.name;
            _rank    = dat.rank;
            _pos     = dat.pos;
            _status  = DataSetDef.ListClassCopy<SkillData>( dat.status );
            _tribe   = dat.tribe;
            _special = dat.special;
            _divine  = dat.divine;
            // Builds a new SkillData from dat.attach, so this record and dat do not hold the same
            // attach object.
            _attach  = new SkillData( dat.attach );
            _recipe  = dat.recipe;
            _comment = dat.comment;
        }
    }
}
