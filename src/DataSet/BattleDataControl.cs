/*
 * Holds the state of one battle for data-contract serialization: mode flag, attacker, player and
 * enemy index lists, assist data, battle field, base name and result. Only the private fields are
 * serialized. Setters store values unchanged, and each getter repairs its field in place by
 * clamping ints to DataSetDef bounds, reshaping lists and replacing nulls, so reads see in-range
 * values. Set and the copy constructor copy through those getters. The assist and division queries
 * pass the repaired index lists to the base class's divisionD to look up divisions for a side.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
    //IgnoreDataMemberはフィールドやプロパティにつける
    //DataMemberは主にフィールド
    /// <summary>
    /// 　戦闘用データ
    /// </summary>
    [DataContract]
    public class BattleDataControl : DataSetBase {
        /// <summary>
        /// Only these fields carry DataMember and every property is IgnoreDataMember, so
        /// serialization writes the raw field values, not the clamped ones.
        /// </summary>
        [DataMember] private bool          _mode;
        [DataMember] private int           _attacker;
        [DataMember] private List<int>     _player;
        [DataMember] private List<int>     _enemy;
        [DataMember] private AssistDataControl _assistData;
        [DataMember] private int           _battleField;
        [DataMember] private string        _baseName;
        [DataMember] private int           _result;

        /// <summary>
        /// The lists start filled with NONINDEX and attacker and result start at their minimums, so
        /// a fresh instance already satisfies every getter's bounds.
        /// </summary>
        public BattleDataControl () {
            _mode = false;
            _attacker = DataSetDef.MIN_BATTLEDATACONTROL_ATTACKER;

            _player = DataSetDef.SetInitialize<int>(DataSetDef.BATTLEDATACONTROL_PLAYER, DataSetDef.NONINDEX);
            _enemy = DataSetDef.SetInitialize<int>(DataSetDef.BATTLEDATACONTROL_ENEMY, DataSetDef.NONINDEX);

            _assistData = new AssistDataControl();
            _battleField = DataSetDef.NONINDEX;
            _baseName = DataSetDef.NULL;

            _result = DataSetDef.MIN_BATTLEDATACONTROL_RESULT;
        }

        /// <summary>
        /// Set reads dat through its getters, so the copy receives clamped values even when dat's
        /// fields are out of range; a null dat throws a NullReferenceException.
        /// </summary>
        public BattleDataControl (BattleDataControl dat) {
            Set(dat);
        }

        //. ゲッターセッター
        /// <summary>
        /// 　攻守フラグ
        /// </summary>
        [IgnoreDataMember]
        public bool mode {
            get {
                return this._mode;
            }
            set {
                this._mode = value;
            }
        }

        /// <summary>
        /// 　先攻フラグ
        /// </summary>
        [IgnoreDataMember]
        public int attacker {
            get {
                // Clamps into MIN_BATTLEDATACONTROL_ATTACKER..MAX_BATTLEDATACONTROL_ATTACKER and
                // writes the result back; for example, a value above MAX is stored and returned as
                // MAX.
                return (_attacker = Math.Min(DataSetDef.MAX_BATTLEDATACONTROL_ATTACKER, Math.Max(DataSetDef.MIN_BATTLEDATACONTROL_ATTACKER, _attacker)));
            }
            set {
                this._attacker = value;
            }
        }

        /// <summary>
        /// 　自軍入力情報
        /// </summary>
        [IgnoreDataMember]
        public List<int> player {
            get {
                // Reshapes the stored list with SetList against BATTLEDATACONTROL_PLAYER, with
                // NONINDEX as filler, then clamps each entry into NONINDEX..MAXINDEX. For example,
                // an entry one below NONINDEX becomes NONINDEX. The repaired list is kept in the
                // field and returned.
                this._player = DataSetDef.SetList<int>(_player, DataSetDef.BATTLEDATACONTROL_PLAYER, DataSetDef.NONINDEX);
                for (int i = 0; i < _player.Count; ++i) {
                    this._player[i] = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _player[i]));
                }
                return this._player;
            }
            set {
                this._player = value;
            }
        }

        /// <summary>
        /// 　敵軍入力情報
        /// </summary>
        [IgnoreDataMember]
        public List<int> enemy {
            get {
                // Same repair as player, but shaped against BATTLEDATACONTROL_ENEMY.
                this._enemy = DataSetDef.SetList<int>(_enemy, DataSetDef.BATTLEDATACONTROL_ENEMY, DataSetDef.NONINDEX);
                for (int i = 0; i < _enemy.Count; ++i) {
                    this._enemy[i] = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _enemy[i]));
                }
                return this._enemy;
            }
            set {
                this._enemy = value;
            }
        }

        /// <summary>
        /// 　自軍アシスト情報
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> assistPlayer {
            get {
                return GetAssistSkill(player,DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍);
            }
        }
        /// <summary>
        /// 　敵軍アシスト情報
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> assistEnemy {
            get {
                return GetAssistSkill(enemy, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.敵軍);
            }
        }
        /// <summary>
        /// 　アシスト情報
        /// </summary>
        List<SkillData> GetAssistSkill(List<int> idx, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side) {
            // Both sides start from the list that SetInitialize builds with
            // BATTLEDATACONTROL_ASSISTPLAYER. Each division's assist skills are then appended
            // after it, in the order divisionD returns the divisions.
            var skills = DataSetDef.SetInitialize<SkillData>(DataSetDef.BATTLEDATACONTROL_ASSISTPLAYER);
            var divisions = base.divisionD.GetDivision(idx.ToArray(),side);
            foreach(var item in divisions) {
                skills.AddRange(item.assist);
            }
            return skills;
        }

        /// <summary>
        /// 　武将情報
        /// </summary>
        [IgnoreDataMember]
        public AssistDataControl assistData {
            get {
                // A null field is replaced by a new AssistDataControl and kept. Data-contract
                // deserialization does not run constructors, so the field can be null after a
                // load.
                return (_assistData = _assistData ?? new AssistDataControl());
            }
            set {
                this._assistData = value;
            }
        }

        /// <summary>
        /// 　戦場情報
        /// </summary>
        [IgnoreDataMember]
        public int battleField {
            get {
                return (_battleField = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _battleField)));
            }
            set {
                this._battleField = value;
            }
        }

        /// <summary>
        /// 　戦場名
        /// </summary>
        [IgnoreDataMember]
        public string baseName {
            get {
                // A null name becomes DataSetDef.NULL and is stored back.
                return (_baseName = _baseName ?? DataSetDef.NULL);
            }
            set {
                this._baseName = value;
            }
        }

        /// <summary>
        /// 　戦闘結果
        /// </summary>
        [IgnoreDataMember]
        public int result {
            get {
                // Clamps into MIN_BATTLEDATACONTROL_RESULT..MAX_BATTLEDATACONTROL_RESULT and
                // stores the result back.
                return (_result = Math.Min(DataSetDef.MAX_BATTLEDATACONTROL_RESULT, Math.Max(DataSetDef.MIN_BATTLEDATACONTROL_RESULT, _result)));
            }
            set {
                this._result = value;
            }
        }

        /// <summary>
        /// 　データセット
        /// </summary>
        public void Set(BattleDataControl dat) {
            this._mode = dat.mode;
            this._attacker = dat.attacker;
            // The lists are copied through ListCopy, and assistData is rebuilt with
            // AssistDataControl's copy constructor instead of sharing dat's instance.
            this._player = DataSetDef.ListCopy(dat.player);
            this._enemy = DataSetDef.ListCopy(dat.enemy);
            this._assistData = new AssistDataControl(dat.assistData);
            this._battleField = dat.battleField;
            this._baseName = dat.baseName;
            this._result = dat.result;
        }

        /// <summary>
        /// 　出撃武将情報
        /// </summary>
        public List<DivisionData> GetDivision(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side) {
            return base.divisionD.GetDivision(
                side == DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍 ? 
                player.ToArray(): 
                enemy.ToArray(),
                side
            );
        }
    }
}
