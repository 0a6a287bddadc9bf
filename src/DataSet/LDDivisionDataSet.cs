/*
 * Defines the division template record that DivisionDataControl reads when it builds enemy
 * divisions, plus an empty loader type bound to it. Each value sits in a private field marked as a
 * data member behind a public property excluded from the contract, so the stored names are the
 * field names. The default constructor fills every field from DataSetDef constants, and Set copies
 * another template field by field, passing the two lists through DataSetDef copy helpers.
 */
namespace DataSet
{
    /// <summary>
    /// Everything this type does comes from LDDataSetBase, specialized with this loader type and
    /// DivisionDataSet.
    /// </summary>
    public class LDDivisionDataSet : LDDataSetBase<LDDivisionDataSet, DivisionDataSet>
    {
    }

    /// <summary>
    /// 師団データセットクラス
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class DivisionDataSet : DataSetBase
    {
        #region ----------インデックス
        /// <summary>
        /// Defaults to NONINDEX. DivisionDataControl copies this value into the new division's
        /// index, which its enemy lookups match; its integer CreateDivisionData overload, however,
        /// picks templates by list position, not by this value.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int _index;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
        #endregion

        #region ----------ID
        /// <summary>
        /// Matched exactly by the string overload of DivisionDataControl.CreateDivisionData and
        /// copied into the division's id.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private string _id;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        #endregion

        #region ----------名前
        [System.Runtime.Serialization.DataMember()]
        private string _name;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        #endregion

        #region ----------独自名称？
        /// <summary>
        /// Copied into the new division's unique by both CreateDivisionData overloads and by
        /// CreateDivisionDataTest.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private string _unique;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string unique
        {
            get
            {
                return _unique;
            }
            set
            {
                _unique = value;
            }
        }
        #endregion

        #region ----------部隊
        [System.Runtime.Serialization.DataMember()]
        private string _troops;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string troops
        {
            get
            {
                return _troops;
            }
            set
            {
                _troops = value;
            }
        }
        #endregion

        #region ----------所属国家
        /// <summary>
        /// Defaults to MIN_DOMINION and is copied into the division's dominion by both
        /// CreateDivisionData overloads and CreateDivisionDataTest.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int _dominion;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int dominion
        {
            get
            {
                return _dominion;
            }
            set
            {
                _dominion = value;
            }
        }
        #endregion

        #region ----------リーダー
        /// <summary>
        /// Defaults to NON_DIVISIONDATASET_LEADER and is copied into the division's leader.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int _leader;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int leader
        {
            get
            {
                return _leader;
            }
            set
            {
                _leader = value;
            }
        }
        #endregion

        #region ----------役割
        [System.Runtime.Serialization.DataMember()]
        private int _role;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int role
        {
            get
            {
                return _role;
            }
            set
            {
                _role = value;
            }
        }
        #endregion

        #region ----------全体攻撃にスキルを使うか
        [System.Runtime.Serialization.DataMember()]
        private int _useSkill;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int useSkill
        {
            get
            {
                return _useSkill;
            }
            set
            {
                _useSkill = value;
            }
        }
        #endregion

        #region ----------全体攻撃にアシストを使うか
        [System.Runtime.Serialization.DataMember()]
        private int _useAssist;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int useAssist
        {
            get
            {
                return _useAssist;
            }
            set
            {
                _useAssist = value;
            }
        }
        #endregion

        #region ----------AI指示
        [System.Runtime.Serialization.DataMember()]
        private int _ai;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int ai
        {
            get
            {
                return _ai;
            }
            set
            {
                _ai = value;
            }
        }
        #endregion

        #region ----------再出撃可能か
        /// <summary>
        /// Only the string overload of CreateDivisionData copies this into the division.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int _reinforcements;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int reinforcements
        {
            get
            {
                return _reinforcements;
            }
            set
            {
                _reinforcements = value;
            }
        }
        #endregion

        #region ----------BGM
        [System.Runtime.Serialization.DataMember()]
        private string _bgm;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string bgm
        {
            get
            {
                return _bgm;
            }
            set
            {
                _bgm = value;
            }
        }
        #endregion

        #region ----------背景マップ
        [System.Runtime.Serialization.DataMember()]
        private string _bg;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string bg
        {
            get
            {
                return _bg;
            }
            set
            {
                _bg = value;
            }
        }
        #endregion

        #region ----------戦闘中フラグ
        /// <summary>
        /// Starts at 0 in the default constructor and is copied into the division's force by
        /// CreateDivisionData and CreateDivisionDataTest.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int _force;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int force
        {
            get
            {
                return _force;
            }
            set
            {
                _force = value;
            }
        }
        #endregion

        #region ----------進捗値
        [System.Runtime.Serialization.DataMember()]
        private int _progress;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
            }
        }
        #endregion

        #region ----------部隊リスト
        /// <summary>
        /// Holds DIVISIONDATASET_DIVS entries after the default constructor; CreateDivisionDataTest
        /// matches each entry's id against player units slot by slot.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private System.Collections.Generic.List<DiviData> _divs;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public System.Collections.Generic.List<DiviData> divs
        {
            get
            {
                return _divs;
            }
            set
            {
                _divs = value;
            }
        }
        #endregion

        #region ----------関連スクリプト名
        [System.Runtime.Serialization.DataMember()]
        private int _script;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int script
        {
            get
            {
                return _script;
            }
            set
            {
                _script = value;
            }
        }
        #endregion

        /// <summary>
        /// Starts with DIVISIONDATASET_IMAGE1 entries, each set to DataSetDef.NULL.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private System.Collections.Generic.List<string> _image1;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public System.Collections.Generic.List<string> image1
        {
            get
            {
                return _image1;
            }
            set
            {
                _image1 = value;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public DivisionDataSet()
        {
            // Every field gets a DataSetDef default, so a new template has fixed-length lists
            // instead of null ones.
            this._index = DataSetDef.NONINDEX;
            this._id = DataSetDef.NULL;
            this._name = DataSetDef.NULL;
            this._unique = DataSetDef.NULL;
            this._troops = DataSetDef.NULL;
            this._dominion = DataSetDef.MIN_DOMINION;
            this._leader = DataSetDef.NON_DIVISIONDATASET_LEADER;
            this._role = DataSetDef.MIN_DIVISIONDATASET_ROLE;
            this._useSkill = DataSetDef.MIN_DIVISIONDATASET_USESKILL;
            this._useAssist = DataSetDef.INIT_DIVISIONDATASET_USEASSIST;
            this._ai = DataSetDef.MIN_DIVISIONDATASET_AI;
            this._reinforcements = DataSetDef.MIN_DIVISIONDATASET_REINFORCEMENTS;
            this._bgm = DataSetDef.NULL;
            this._bg = DataSetDef.NULL;
            this._force = 0;
            this._progress = DataSetDef.MIN_DIVISIONDATASET_PROGRESS;
            this._divs = DataSetDef.SetInitialize<DiviData>(DataSetDef.DIVISIONDATASET_DIVS);
            this._script = DataSetDef.MIN_DIVISIONDATASET_SCRIPT;
            this._image1 = DataSetDef.SetInitialize<string>(DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public DivisionDataSet(DivisionDataSet dat)
        {
            // The copy constructor runs only Set, so it starts from the source's values rather
            // than from the defaults above.
            Set(dat);
        }

        /// <summary>
        /// Scalars and strings are assigned; the two lists go through ListClassCopy and ListCopy
        /// instead of being assigned directly. dat must not be null, since every one of its
        /// properties is read.
        /// </summary>
        public void Set(DivisionDataSet dat)
        {
            this._index = dat.index;
            this._id = dat.id;
            this._name = dat.name;
            this._unique = dat.unique;
            this._troops = dat.troops;
            this._dominion = dat.dominion;
            this._leader = dat.leader;
            this._role = dat.role;
            this._useSkill = dat.useSkill;
            this._useAssist = dat.useAssist;
            this._ai = dat.ai;
            this._reinforcements = dat.reinforcements;
            this._bgm = dat.bgm;
            this._bg = dat.bg;
            this._force = dat.force;
            this._progress = dat.progress;
            this._divs = DataSetDef.ListClassCopy<DiviData>(dat.divs);
            this._script = dat.script;
            this._image1 = DataSetDef.ListCopy<string>(dat.image1);
        }

    }
}
