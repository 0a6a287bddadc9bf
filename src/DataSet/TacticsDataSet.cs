/*
 * Defines the full tactical skill definition record: temporary index, id, name, level, cost,
 * power, an effect list, timing, a type flag, media and text strings, display and sound string
 * lists, memo, comment and icon. Only the private fields are serialized. Most getters return their
 * field as stored, with no range or null guard; the sound getter instead re-normalizes its list on
 * every read, and USELEVEL derives a level from cost. The constructor builds fixed-size lists
 * through DataSetDef.SetInitialize, and Set copies another instance with list fields going through
 * DataSetDef list helpers. LDTacticsDataSet binds the generic LDDataSetBase to this record type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

//----------------------------------------------------------------
// 戦術スキルデータセットクラス
//----------------------------------------------------------------
namespace DataSet
{
    /// <summary>
    /// Supplies itself and TacticsDataSet as the type arguments of LDDataSetBase and adds no
    /// members of its own.
    /// </summary>
    public class LDTacticsDataSet : LDDataSetBase<LDTacticsDataSet,TacticsDataSet>
    {
        public LDTacticsDataSet()
        {
        }
    }

    /// <summary>
    /// 戦術スキルデータセット
    /// </summary>
    [DataContract]
    public class TacticsDataSet : DataSetBase
    {
        [DataMember]
        private int _index       ;    // 仮ＩＤ
        [DataMember]
        private string _id       ;    // スキルＩＤ
        [DataMember]
        private string _name     ;    // スキル名称
        [DataMember]
        private int _level       ;    // 戦術Ｌｖ
        [DataMember]
        private int _cost        ;    // 発動コスト
        [DataMember]
        private int _power       ;    // 威力
        /// <summary>
        /// The three list fields are created at fixed sizes in the constructor, so code indexing
        /// into them depends on those sizes.
        /// </summary>
        [DataMember]
        private List<Effect> _effect;    // 効果
        [DataMember]
        private int _timing      ;    // タイミング
        [DataMember]
        private bool _type       ;    // 属性
        [DataMember]
        private string _image    ;    // 画像
        [DataMember]
        private string _voice    ;    // 音声
        [DataMember]
        private string _text     ;    // テキスト
        [DataMember]
        private List<string> _display;    // 表示文字列
        [DataMember]
        private List<string> _sound  ;    // サウンド
        [DataMember]
        private string _memo     ;    // メモ
        [DataMember]
        private string _comment  ;    // 用語用コメント
        [DataMember]
        private int _icon        ;    // アイコン

        /// <summary>
        /// Display and sound lists are both sized by TACTICSDATASET_DISPLAYSOUND and filled with
        /// DataSetDef.NULL. The effect list is sized by TACTICSDATASET_EFFECT with no explicit fill
        /// value. Level, cost, power and timing start at their MIN_ constants, and icon starts at
        /// MIN_JOB.
        /// </summary>
        public TacticsDataSet()
        {
            _index = DataSetDef.NONINDEX ;
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
            _level =DataSetDef.MIN_TACTICSDATASET_LEVEL ;
            _cost  =DataSetDef.MIN_TACTICSDATASET_COST  ;
            _power =DataSetDef.MIN_TACTICSDATASET_POWER ;
            _effect = DataSetDef.SetInitialize<Effect>( DataSetDef.TACTICSDATASET_EFFECT );
            _timing=DataSetDef.MIN_TACTICSDATASET_TIMING;
            _type  =false;
            _image = DataSetDef.NULL;
            _voice = DataSetDef.NULL;
            _text = DataSetDef.NULL;
            _display = DataSetDef.SetInitialize<string>( DataSetDef.TACTICSDATASET_DISPLAYSOUND , DataSetDef.NULL ); 
            _sound =DataSetDef.SetInitialize<string>( DataSetDef.TACTICSDATASET_DISPLAYSOUND , DataSetDef.NULL ); 
            _memo = DataSetDef.NULL;
            _comment = DataSetDef.NULL;
            _icon = DataSetDef.MIN_JOB;
        }

        public TacticsDataSet( TacticsDataSet dat )
        {
            // Skips the constructor defaults and relies on Set to assign every field, so dat must
            // not be null.
            Set( dat );
        }

        /// <summary>
        /// 仮ＩＤ
        /// </summary>
        [IgnoreDataMember]
        public int index{
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// スキルＩＤ
        /// </summary>
        [IgnoreDataMember]
        public string id{
            // Returns the field as stored, so after deserializing data that lacks it, id can
            // return null. The same applies to the other plain string getters here.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// スキル名称
        /// </summary>
        [IgnoreDataMember]
        public string name{
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 戦術Ｌｖ
        /// </summary>
        [IgnoreDataMember]
        public int level{
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// 発動コスト
        /// </summary>
        [IgnoreDataMember]
        public int cost{
            get { return _cost; }
            set { _cost = value; }
        }

        /// <summary>
        /// 威力
        /// </summary>
        [IgnoreDataMember]
        public int power{
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// 効果
        /// </summary>
        [IgnoreDataMember]
        public List<Effect> effect{
            // Returns the list object itself, so a caller that modifies it changes this record.
            get { return _effect; }
            set { _effect = value; }
        }

       /// <summary>
        /// タイミング
        /// </summary>
        [IgnoreDataMember]
        public int timing{
            get { return _timing; }
            set { _timing = value; }
        }

        /// <summary>
        /// 属性
        /// 	0 : チャージ後、即発動なら攻撃扱い
        /// 	1 : 常時効果
        /// </summary>
        [IgnoreDataMember]
        public bool type{
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 画像
        /// </summary>
        [IgnoreDataMember]
        public string image{
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// 音声
        /// </summary>
        [IgnoreDataMember]
        public string voice{
            get { return _voice; }
            set { _voice = value; }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        [IgnoreDataMember]
        public string text{
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// 表示文字列
        /// </summary>
        [IgnoreDataMember]
        public List<string> display{
            get { return _display; }
            set { _display = value; }
        }

        /// <summary>
        /// サウンド
        /// </summary>
        [IgnoreDataMember]
        public List<string> sound{
            // Each read passes _sound to DataSetDef.SetList with the TACTICSDATASET_DISPLAYSOUND
            // count and string.Empty, then stores whatever list comes back. Reading sound can
            // therefore replace the field.
            get { return _sound = DataSetDef.SetList( _sound , DataSetDef.TACTICSDATASET_DISPLAYSOUND , string.Empty ); }
            set { _sound = value; }
        }

        /// <summary>
        /// メモ
        /// </summary>
        [IgnoreDataMember]
        public string memo{
            get { return _memo; }
            set { _memo = value; }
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
        /// アイコン
        /// </summary>
        [IgnoreDataMember]
        public int icon{
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// 使用Lv
        /// 	cost/100を切り上げたもの
        /// </summary>
        [IgnoreDataMember]
        public int USELEVEL{
            // Rounds cost/100 up for positive remainders. For example, cost 250 gives remainder
            // 50, so 2 + 1 = 3, while cost 300 gives exactly 3. Negative costs truncate toward
            // zero: -50 % 100 is -50, not above 0, so the result is -50 / 100 = 0.
            get { return ( cost % 100 ) > 0 ? cost / 100 + 1 : cost / 100; }
        }
        /// <summary>
        /// 戦術スキルデータセットの設定
        /// </summary>
        /// <param name="dat">設定元データ</param>
        public void Set(TacticsDataSet dat)
        {
            _index   = dat.index;
            _id      = dat.id;
            _name    = dat.name;
            _level   = dat.level;
            _cost    = dat.cost;
            _power   = dat.power;
            // Effect elements go through ListClassCopy and the string lists through ListCopy,
            // instead of taking dat's list objects directly.
            _effect  = DataSetDef.ListClassCopy<Effect>( dat.effect );
            _timing  = dat.timing;
            _type    = dat.type;
            _image   = dat.image;
            _voice   = dat.voice;
            _text    = dat.text;
            _display = DataSetDef.ListCopy<string>( dat.display );
            // dat.sound is read through its normalizing getter, so this line also rewrites dat's
            // own _sound before the copy helper receives it.
            _sound   = DataSetDef.ListCopy<string>( dat.sound );
            _memo    = dat.memo;
            _comment = dat.comment;
            _icon    = dat.icon;
        }
    }
}
