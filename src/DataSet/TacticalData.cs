/*
 * Holds one tactical skill slot entry for a unit: list position, unit, skill id, name, timing
 * number and a permanency flag. The private fields are what DataContractSerializer writes. The
 * public properties are excluded from serialization and repair values when read: index and timing
 * are clamped into range and null strings become DataSetDef.NULL, each stored back into its field.
 * Init resets every field, while Init2 (reached through ResetUnitTacticalData) resets all but
 * timing and permanency. The two Set overloads fill the record from another instance or from
 * checked arguments, and ExchangeTiming turns the timing number into a
 * SkillConfig.SkillBase.SkillTiming value.
 */
using System;
using System.Runtime.Serialization;

//----------------------------------------------------------------
// 戦術スキルデータクラス
//----------------------------------------------------------------
namespace DataSet
{
    /// <summary>
    /// 戦術スキルデータ
    /// </summary>
    [DataContract]
    public class TacticalData : DataSetBase
    {
        /// <summary>
        /// Fields carry DataMember and the properties carry IgnoreDataMember, so each value is
        /// serialized once under its field name. DataContractSerializer does not run a constructor
        /// when it deserializes, so a field missing from the data arrives as null or zero and is
        /// only corrected by the getters.
        /// </summary>
        [DataMember]
        private int _index    ;       // リスト上の位置
        [DataMember]
        private int _user    ;       // 装備ユニット
        [DataMember]
        private string _id    ;       // スキルID
        [DataMember]
        private string _name    ;   // スキル名
        [DataMember]
        private int _timing    ;       // タイミング
        [DataMember]
        private bool _permanency   ;   // 発動可能な情況下でのみ継続有効

        /// <summary>
        /// Starts from the same defaults as Init: the NONINDEX and NON_DIVISIONDATASET_POSITION
        /// markers, DataSetDef.NULL strings and the minimum timing.
        /// </summary>
        public TacticalData()
        {
            Init();
        }

        /// <summary>
        /// No defaults are set first and Set reads every property of dat, so dat must not be null.
        /// Those reads also clamp dat's own index and timing in place.
        /// </summary>
        public TacticalData(TacticalData dat)
        {
            Set( dat );
        }

        /// <summary>
        /// リスト上の位置
        /// </summary>
        [IgnoreDataMember]
        public int index{
            // Clamps into NONINDEX..MAXINDEX and writes the result back. For example, a stored
            // value above MAXINDEX reads as MAXINDEX and stays MAXINDEX afterwards.
            get { return _index =Math.Min( DataSetDef.MAXINDEX ,Math.Max( DataSetDef.NONINDEX , _index )); }
            set { _index = value; }
        }

        /// <summary>
        /// 装備ユニット
        /// </summary>
        [IgnoreDataMember]
        public int user{
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// スキルID
        /// </summary>
        [IgnoreDataMember]
        public string id{
            // A null field is replaced by DataSetDef.NULL and stored, so this getter never returns
            // null. The same holds for name.
            get { return ( _id ?? ( _id = DataSetDef.NULL ) ); }
            set { _id = value; }
        }

        /// <summary>
        /// スキル名
        /// </summary>
        [IgnoreDataMember]
        public string name{
            get { return ( _name ?? ( _name = DataSetDef.NULL ) ); }
            set { _name = value; }
        }

        /// <summary>
        /// タイミング
        /// </summary>
        [IgnoreDataMember]
        public int timing{
            // Same clamp-and-store as index, bounded by MIN_TACTICALDATA_TIMING and
            // MAX_TACTICALDATA_TIMING; ExchangeTiming reads this clamped value.
            get { return _timing = Math.Min( DataSetDef.MAX_TACTICALDATA_TIMING ,Math.Max( DataSetDef.MIN_TACTICALDATA_TIMING , _timing )); }
            set { _timing = value; }
        }

        /// <summary>
        /// 発動可能な情況下でのみ継続有効
        /// </summary>
        [IgnoreDataMember]
        public bool permanency{
            get { return _permanency; }
            set { _permanency = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            _index = DataSetDef.NONINDEX;
            _user = DataSetDef.NON_DIVISIONDATASET_POSITION;
            _id = DataSetDef.NULL;
            _name	   = DataSetDef.NULL;
            _timing = DataSetDef.MIN_TACTICALDATA_TIMING;
            _permanency = false;
        }

        /// <summary>
        /// 設定情報以外の初期化
        /// </summary>
        public void Init2()
        {
            // Leaves _timing and _permanency untouched, so the configured timing and flag survive
            // while the unit, position, id and name are cleared.
            _index = DataSetDef.NONINDEX;
            _user = DataSetDef.NON_DIVISIONDATASET_POSITION;
            _id = DataSetDef.NULL;
            _name	   = DataSetDef.NULL;
        }

        /// <summary>
        /// 戦術スキルデータの設定
        /// </summary>
        /// <param name="dat">設定元データ</param>
        public void Set(TacticalData dat)
        {
            // Copies through dat's getters rather than its fields, so index and timing arrive
            // already clamped and null strings arrive as DataSetDef.NULL.
            _user     = dat.user;
            _index   = dat.index;
            _id       = dat.id;
            _name    = dat.name;
            _timing  = dat.timing;
            _permanency = dat.permanency;
        }

        /// <summary>
        /// 戦術スキルデータの設定
        /// </summary>
        /// <param name="usr">装備ユニットNo</param>
        /// <param name="idx">リスト上の位置</param>
        /// <param name="tid">スキルID</param>
        /// <param name="nam">スキル名</param>
        public void Set(int usr, int idx, string tid, string nam, int tmg, bool pmc)
        {
            // All three checks must pass: usr and idx strictly above NONINDEX, and tid not equal
            // to DataSetDef.NULL. Otherwise Init resets the whole record and every argument,
            // including tmg and pmc, is discarded. On success tmg is stored unclamped and is only
            // limited later, when timing is read.
            if(
                usr > DataSetDef.NONINDEX &&
                idx > DataSetDef.NONINDEX &&
                tid != DataSetDef.NULL
            )
            {
                _user  = usr;
                _index    = idx;
                _id       = tid;
                _name     = nam;
                _timing   = tmg;
                _permanency  = pmc;
            }
            else
            {
                Init();
            }
        }

        public SkillConfig.SkillBase.SkillTiming ExchangeTiming()
        {
            SkillConfig.SkillBase.SkillTiming data;
            // Switches on the clamped timing: 1 maps to ラウンド開始時のみ and 2 to ラウンド終了時のみ. Any other
            // value, such as 0 or 3 if inside the clamp range, falls to チャージ後即発動.
            switch( timing )
            {
                case 1:	data = SkillConfig.SkillBase.SkillTiming.ラウンド開始時のみ;  break;
                case 2:	data = SkillConfig.SkillBase.SkillTiming.ラウンド終了時のみ;  break;
                default:data = SkillConfig.SkillBase.SkillTiming.チャージ後即発動;    break;
            }
            return data;
        }

        /// <summary>
        /// 戦術スキルデータの設定
        /// </summary>
        public void SetUnitTacticalData(TacticsData tsd)
        {
        }

        public void ResetUnitTacticalData()
        {
            // Delegates to Init2, so only the identity fields are cleared and timing and
            // permanency keep their values.
            Init2();
        }

     }
}
