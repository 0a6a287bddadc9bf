/*
 * Holds a tactical skill's master entry as five strings: id, name, image file, voice file and
 * script. The private fields are serialized through DataContract and the properties are skipped.
 * Each getter replaces a null field with DataSetDef.NULL and stores it. The parameterless
 * constructor and Init apply the same defaults, and Set, which the copy constructor also uses,
 * copies all five fields from another instance through its getters.
 */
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
    public class TacticsData : DataSetBase
    {
        /// <summary>
        /// After deserialization a field missing from the data stays null because no constructor
        /// runs. The getters below correct it on first read.
        /// </summary>
        [DataMember]
        private string _id    ;     // スキルID
        [DataMember]
        private string _name  ;     // スキル名
        [DataMember]
        private string _image ;     // 画像ファイル
        [DataMember]
        private string _voice ;     // 音声ファイル
        [DataMember]
        private string _script;    // スクリプト文字列

        public TacticsData()
        {
            _id    = DataSetDef.NULL;
            _name  = DataSetDef.NULL;
            _image = DataSetDef.NULL;
            _voice = DataSetDef.NULL;
            _script= DataSetDef.NULL;
        }

        public TacticsData( TacticsData dat )
        {
            // No defaults are applied before Set assigns all five fields, so dat must not be null.
            Set( dat );
        }

        /// <summary>
        /// スキルID
        /// </summary>
        [IgnoreDataMember]
        public string id{
            // A null field becomes DataSetDef.NULL on first read and remains so. The same pattern
            // applies to name, image, voice and script.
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
        /// 画像ファイル
        /// </summary>
        [IgnoreDataMember]
        public string image{
            get { return ( _image ?? ( _image = DataSetDef.NULL ) ); }
            set { _image = value; }
        }

        /// <summary>
        /// 音声ファイル
        /// </summary>
        [IgnoreDataMember]
        public string voice{
            get { return ( _voice ?? ( _voice = DataSetDef.NULL ) ); }
            set { _voice = value; }
        }

        /// <summary>
        /// スクリプト文字列
        /// </summary>
        [IgnoreDataMember]
        public string script{
            get { return ( _script ?? ( _script = DataSetDef.NULL ) ); }
            set { _script = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Same defaults as the parameterless constructor, so an existing instance can be reset
            // in place.
            _id    = DataSetDef.NULL;
            _name  = DataSetDef.NULL;
            _image = DataSetDef.NULL;
            _voice = DataSetDef.NULL;
            _script= DataSetDef.NULL;
        }

        /// <summary>
        /// 戦術スキルデータの設定
        /// </summary>
        /// <param name="dat">設定元データ</param>
        public void Set(TacticsData dat)
        {
            // Reads through dat's getters, so a null in the source becomes DataSetDef.NULL in both
            // objects.
            _id    = dat.id;
            _name  = dat.name;
            _image = dat.image;
            _voice = dat.voice;
            _script= dat.script;
        }
    }
}
