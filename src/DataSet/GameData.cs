/*
 * Holds the savable state of one play session: difficulty and mode, turn and clock, chapter and
 * mission progress, several counters, and per-battle counters and result lists. All of it lives in
 * private fields marked [DataMember], which the serializer reads and writes directly. The public
 * properties are kept out of serialization and act as the normalizing view. Most getters clamp
 * numbers into DataSetDef MIN/MAX ranges, replace null objects or strings with defaults, or pass
 * lists through DataSetDef.SetList, and write the result back into the field; setters store raw
 * values. Set and the copy constructor read most of a source's members through those getters, so
 * copying also normalizes the source. IncTurn advances turn and clock together and restarts the
 * battle-progress counter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
/// <summary>
/// ゲームデータ
/// </summary>
namespace DataSet
{
    /// <summary>
    /// Only the [DataMember] fields below are stored, so a freshly loaded instance holds whatever
    /// values the data had until the matching property is read and repairs them.
    /// </summary>
    [DataContract]
    public class GameData : DataSetBase
    {
        // 難易度
        [DataMember]
        private int _difficulty;
        // 難易度遷移(RPGでここから始まったら終盤から準備開始)
        [DataMember]
        private int _difficulty2;
        // ゲームモード
        [DataMember]
        private int _gameMode;
        // チュートリアルフラグ　trueならたまごやからスタート
        [DataMember]
        private bool _tutorial;
        // 転移能力(3/32)
        [DataMember]
        private int _transfers;
        // 特殊ゲーム仕様
        [DataMember]
        private List<bool> _bonus;
        // 無神派
        [DataMember]
        private bool _atheist;
        //　ターン
        [DataMember]
        private int _turn;
        //　戦況
        [DataMember]
        private int _missions;
        // 開始日時(週,時)
        [DataMember]
        private List<int> _startTime; // startTimeWeek, startTimeTime
        // 時間
        [DataMember]
        private WeekTime _weekTime;
        // フェイズ
        [DataMember]
        private PhaseData _phase;
        // チャプター
        [DataMember]
        private int _chapter;
        // ステージ名
        [DataMember]
        private string _title;
        //ステージデータ
        [DataMember]
        private MissionDataSet _missionData;
        // ステージ番号
        [DataMember]
        private int _stage;
        // 攻略中のミッション
        [DataMember]
        private string _mission;
        // 攻略度
        [DataMember]
        private int _advance;
        // ストーリーログ（ログポップUPが出た番号を記録し、重複を防止する）
        [DataMember]
        private string _storyLog;
        // スクリーンモード
        [DataMember]
        private int _screenMode;
        // 進行状況
        [DataMember]
        private int _progress;
        // ミッション解除度
        [DataMember]
        private int _missionClear;
        // 決戦兵器セーブ情報 (秩序)
        [DataMember]
        private int _law;
        // 決戦兵器セーブ情報 (混沌)
        [DataMember]
        private int _chaos;
        // 決戦兵器セーブ情報 (撹乱)
        [DataMember]
        private int _ruin;
        // 決戦兵器セーブ情報 (移動)
        [DataMember]
        private int _moved;
        // 決戦兵器セーブ情報 (ルート)
        [DataMember]
        private int _route;
        // 決戦兵器セーブ情報 (クリア)
        [DataMember]
        private int _clear;
        // 高校生ターム後半(5/30-6/14)
        [DataMember]
        private bool _half;
        // セーブファイル名
        [DataMember]
        private string _file;
        // BGM
        [DataMember]
        private List<string> _bgm;
        // メッセージ
        [DataMember]
        private List<string> _message;
        // スクリプトの実行状態
        [DataMember]
        private List<bool> _scripts;

        // 戦闘用
        // 弱体化
        [DataMember]
        private bool _weakening;
        // 修正
        [DataMember]
        private bool _fix;
        // 各戦闘の情報
        [DataMember]
        private BattleDataControl _battleData;
        // 戦闘経過
        [DataMember]
        private int _countBattle;
        // 戦闘結果[戦闘回数*勝利結果 戦闘回数*敵滅ぼした数]
        [DataMember]
        private List<int> _resultBattle;
        //ミッションの戦闘か
        [DataMember]
        private bool _eventBattle;
        // 戦闘ラウンド数
        [DataMember]
        private int _battleRound;
        // 戦闘残り回数
        [DataMember]
        private int _battleCount;
        // 最終結果
        // 最終結果表示
        [DataMember]
        private List<string> _finalViewList;
        // 最終結果表示[報酬,得点]
        [DataMember]
        private List<string> _finalItemList;
        // 最終結果報酬
        [DataMember]
        private List<int> _finalRewardList;
        // ミッション戦況
        [DataMember]
        private List<int> _missionBattleDatas;
        // セレクタ使用時は一般にBattleDefの値を使わないように注意
        [DataMember]
        private bool _selecter;

        /// <summary>
        /// Builds a fresh state with each field at its DataSetDef starting value. Fixed-size lists
        /// come from SetInitialize with their GAMEDATA_* length and fill value, while the
        /// battle-result and final-view lists start empty.
        /// </summary>
        public GameData()
        {
            _difficulty = DataSetDef.INIT_DIFFICULTY;
            _difficulty2 = DataSetDef.INIT_DIFFICULTY2;
            _gameMode = DataSetDef.MIN_GAMEMODE;
            _tutorial = false;
            _transfers = DataSetDef.MIN_TRANSFERS;
            _bonus = DataSetDef.SetInitialize<bool>(DataSetDef.GAMEDATA_BONUS, false);
            _atheist = false;
            _turn = DataSetDef.MIN_TURN;
            _missions = DataSetDef.MIN_MISSIONS;
            _startTime = DataSetDef.SetInitialize<int>(DataSetDef.GAMEDATA_STARTTIME, 0);
            _weekTime = new WeekTime();
            _phase = new PhaseData();
            _chapter = DataSetDef.MIN_CHAPTER;
            _title = DataSetDef.NULL;
            _missionData = new MissionDataSet();
            _stage = DataSetDef.MIN_STAGE;
            _mission = DataSetDef.NULL;
            _advance = DataSetDef.MIN_ADVANCE;
            _storyLog = DataSetDef.NULL;
            _screenMode = DataSetDef.MIN_SCREENMODE;
            _progress = 0;
            _missionClear = DataSetDef.MIN_MISSIONCLEAR;
            _law = DataSetDef.MIN_LAW;
            _chaos = DataSetDef.MIN_CHAOS;
            // ruin and moved start from, and are later clamped to, the chaos bounds rather than
            // constants of their own.
            _ruin = DataSetDef.MIN_CHAOS;
            _moved = DataSetDef.MIN_CHAOS;
            _route = DataSetDef.MIN_ROUTE;
            _clear = DataSetDef.MIN_CLEAR;
            _half = false;
            _file = DataSetDef.NULL;
            _bgm = DataSetDef.SetInitialize<string>(DataSetDef.GAMEDATA_BGM, DataSetDef.NULL);
            _message = DataSetDef.SetInitialize<string>(DataSetDef.GAMEDATA_MESSAGE, DataSetDef.NULL);
            _scripts = DataSetDef.SetInitialize<bool>(DataSetDef.GAMEDATA_SCRIPTS, false);
            _weakening = false;
            _fix = false;
            _battleData = new BattleDataControl();
            _countBattle = DataSetDef.MIN_COUNTBATTLE;
            _resultBattle = new List<int>();
            _eventBattle = false;
            _battleRound = DataSetDef.MIN_BATTLEROUND;
            // This reads the battleRound property, so _battleRound must already be assigned on the
            // line above; the remaining count therefore starts at the clamped round total.
            _battleCount = battleRound;
            _finalViewList = new List<string>();
            _finalItemList = new List<string>();
            _finalRewardList = DataSetDef.SetInitialize<int>(DataSetDef.GAMEDATA_FINALREWARDLIST, 0);
            _missionBattleDatas = DataSetDef.SetInitialize<int>(DataSetDef.GAMEDATA_MISSIONBATTLEDATAS, 0);
            _selecter = false;
        }

        /// <summary>
        /// Copies another instance through Set; dat must not be null, because Set dereferences it
        /// immediately.
        /// </summary>
        public GameData(GameData dat)
        {
            Set(dat);
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int difficulty
        {
            get
            {
                // Reading clamps the stored value into MIN_DIFFICULTY..MAX_DIFFICULTY and writes
                // it back, so a getter call also repairs the field; e.g. with a range of 0..3, a
                // stored 7 is returned and saved as 3.
                return _difficulty = Math.Min(DataSetDef.MAX_DIFFICULTY, Math.Max(DataSetDef.MIN_DIFFICULTY, _difficulty));
            }
            set
            {
                // Setters here store values unchecked; the range is enforced only on the next
                // read.
                _difficulty = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int difficulty2
        {
            get
            {
                // Same read-time clamp as difficulty, using the MIN/MAX_DIFFICULTY2 bounds.
                return _difficulty2 = Math.Min(DataSetDef.MAX_DIFFICULTY2, Math.Max(DataSetDef.MIN_DIFFICULTY2, _difficulty2));
            }
            set
            {
                _difficulty2 = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int gameMode
        {
            get
            {
                // Clamped into MIN_GAMEMODE..MAX_GAMEMODE and stored back, like the other numeric
                // getters.
                return _gameMode = Math.Min(DataSetDef.MAX_GAMEMODE, Math.Max(DataSetDef.MIN_GAMEMODE, _gameMode));
            }
            set
            {
                _gameMode = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool tutorial
        {
            get
            {
                return _tutorial;
            }
            set
            {
                _tutorial = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int transfers
        {
            get
            {
                // Clamped to MIN_TRANSFERS..MAX_TRANSFERS, the same bounds the constructor starts
                // from.
                return _transfers = Math.Min(DataSetDef.MAX_TRANSFERS, Math.Max(DataSetDef.MIN_TRANSFERS, _transfers));
            }
            set
            {
                _transfers = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<bool> bonus
        {
            get
            {
                // SetList receives the current list, the expected GAMEDATA_BONUS length and the
                // fill value false, and its result replaces the field, so callers always get the
                // list that is now stored.
                return _bonus = DataSetDef.SetList<bool>(_bonus, DataSetDef.GAMEDATA_BONUS, false);
            }
            set
            {
                _bonus = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool atheist
        {
            get
            {
                return _atheist;
            }
            set
            {
                _atheist = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int turn
        {
            get
            {
                // IncTurn relies on this clamp to keep the turn it returns within
                // MIN_TURN..MAX_TURN.
                return _turn = Math.Min(DataSetDef.MAX_TURN, Math.Max(DataSetDef.MIN_TURN, _turn));
            }
            set
            {
                _turn = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int missions
        {
            get
            {
                return _missions = Math.Min(DataSetDef.MAX_MISSIONS, Math.Max(DataSetDef.MIN_MISSIONS, _missions));
            }
            set
            {
                _missions = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<int> startTime
        {
            get
            {
                // The list goes through SetList first because the two lines below index positions
                // 0 and 1 directly.
                _startTime = DataSetDef.SetList<int>(_startTime, DataSetDef.GAMEDATA_STARTTIME, 0);
                // Index 0 is the starting week, clamped to MIN_WEEK..MAX_WEEK, and index 1 the
                // time, clamped to MIN_TIME..MAX_TIME; both clamps change the stored list in
                // place, so the returned reference already holds the corrected values.
                _startTime[0] = Math.Min(DataSetDef.MAX_WEEK, Math.Max(DataSetDef.MIN_WEEK, _startTime[0]));
                _startTime[1] = Math.Min(DataSetDef.MAX_TIME, Math.Max(DataSetDef.MIN_TIME, _startTime[1]));
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public WeekTime weekTime
        {
            get
            {
                // A null clock is replaced by a new WeekTime and kept, so Day, GetTime, SetTime
                // and IncTurn always work on an instance.
                return _weekTime = _weekTime ?? new WeekTime();
            }
            set
            {
                _weekTime = value;
            }
        }

        [IgnoreDataMember]
        public PhaseData phase
        {
            get
            {
                // Same lazy replacement as weekTime, with a new PhaseData.
                return _phase = _phase ?? new PhaseData();
            }
            set
            {
                _phase = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int chapter
        {
            get
            {
                return _chapter = Math.Min(DataSetDef.MAX_CHAPTER, Math.Max(DataSetDef.MIN_CHAPTER, _chapter));
            }
            set
            {
                _chapter = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string title
        {
            get
            {
                // A null title is normalized to DataSetDef.NULL and stored, matching the
                // constructor's initial value.
                return _title = _title ?? DataSetDef.NULL;
            }
            set
            {
                _title = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public MissionDataSet missionData
        {
            get
            {
                return _missionData = _missionData ?? new MissionDataSet();
            }
            set
            {
                _missionData = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int stage
        {
            get
            {
                // Clamped to MIN_STAGE..MAX_STAGE on each read.
                return _stage = Math.Min(DataSetDef.MAX_STAGE, Math.Max(DataSetDef.MIN_STAGE, _stage));
            }
            set
            {
                _stage = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string mission
        {
            get
            {
                return _mission = _mission ?? DataSetDef.NULL;
            }
            set
            {
                _mission = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int advance
        {
            get
            {
                return _advance = Math.Min(DataSetDef.MAX_ADVANCE, Math.Max(DataSetDef.MIN_ADVANCE, _advance));
            }
            set
            {
                _advance = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string storyLog
        {
            get
            {
                // Unlike title, mission and file, this getter returns the field as is, so it
                // yields null if null was assigned or loaded.
                return _storyLog;
            }
            set
            {
                _storyLog = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int screenMode
        {
            get
            {
                return _screenMode = Math.Min(DataSetDef.MAX_SCREENMODE, Math.Max(DataSetDef.MIN_SCREENMODE, _screenMode));
            }
            set
            {
                _screenMode = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int progress
        {
            get
            {
                // progress has no bounds and no normalization in either direction.
                return _progress;
            }
            set
            {
                _progress = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int missionClear
        {
            get
            {
                return _missionClear = Math.Min(DataSetDef.MAX_MISSIONCLEAR, Math.Max(DataSetDef.MIN_MISSIONCLEAR, _missionClear));
            }
            set
            {
                _missionClear = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int law
        {
            get
            {
                return _law = Math.Min(DataSetDef.MAX_LAW, Math.Max(DataSetDef.MIN_LAW, _law));
            }
            set
            {
                _law = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int chaos
        {
            get
            {
                return _chaos = Math.Min(DataSetDef.MAX_CHAOS, Math.Max(DataSetDef.MIN_CHAOS, _chaos));
            }
            set
            {
                _chaos = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int ruin
        {
            get
            {
                // Bounded by the chaos limits, like the constructor's starting value; moved below
                // does the same.
                return _ruin = Math.Min(DataSetDef.MAX_CHAOS, Math.Max(DataSetDef.MIN_CHAOS, _ruin));
            }
            set
            {
                _ruin = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int moved
        {
            get
            {
                return _moved = Math.Min(DataSetDef.MAX_CHAOS, Math.Max(DataSetDef.MIN_CHAOS, _moved));
            }
            set
            {
                _moved = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int route
        {
            get
            {
                return _route = Math.Min(DataSetDef.MAX_ROUTE, Math.Max(DataSetDef.MIN_ROUTE, _route));
            }
            set
            {
                _route = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int clear
        {
            get
            {
                return _clear = Math.Min(DataSetDef.MAX_CLEAR, Math.Max(DataSetDef.MIN_CLEAR, _clear));
            }
            set
            {
                _clear = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool half
        {
            get
            {
                return _half;
            }
            set
            {
                _half = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string file
        {
            get
            {
                return _file = _file ?? DataSetDef.NULL;
            }
            set
            {
                _file = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<string> bgm
        {
            get
            {
                // Passed through SetList with the GAMEDATA_BGM length and DataSetDef.NULL as fill;
                // message and scripts below follow the same pattern.
                return _bgm = DataSetDef.SetList<string>(_bgm, DataSetDef.GAMEDATA_BGM, DataSetDef.NULL);
            }
            set
            {
                _bgm = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<string> message
        {
            get
            {
                return _message = DataSetDef.SetList<string>(_message, DataSetDef.GAMEDATA_MESSAGE, DataSetDef.NULL);
            }
            set
            {
                _message = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<bool> scripts
        {
            get
            {
                return _scripts = DataSetDef.SetList<bool>(_scripts, DataSetDef.GAMEDATA_SCRIPTS, false);
            }
            set
            {
                _scripts = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool weakening
        {
            get
            {
                return _weakening;
            }
            set
            {
                _weakening = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool fix
        {
            get
            {
                return _fix;
            }
            set
            {
                _fix = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public BattleDataControl battleData
        {
            get
            {
                // A null battle record is replaced by a new BattleDataControl, so GetDivision can
                // delegate without a check.
                return _battleData = _battleData ?? new BattleDataControl();
            }
            set
            {
                _battleData = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int countBattle
        {
            get
            {
                // The increment and reset helpers go through this clamp to
                // MIN_COUNTBATTLE..MAX_COUNTBATTLE.
                return _countBattle = Math.Min(DataSetDef.MAX_COUNTBATTLE, Math.Max(DataSetDef.MIN_COUNTBATTLE, _countBattle));
            }
            set
            {
                _countBattle = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<int> resultBattle
        {
            get
            {
                // Clamps each element to MIN_RESULT..MAX_RESULT in place. There is no null
                // replacement here, so the field must hold a list, as the default constructor
                // provides.
                for (var cnt = 0; cnt < _resultBattle.Count; cnt++)
                {
                    _resultBattle[cnt] = Math.Min(DataSetDef.MAX_RESULT, Math.Max(DataSetDef.MIN_RESULT, _resultBattle[cnt]));
                }
                return _resultBattle;
            }
            set
            {
                _resultBattle = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool eventBattle
        {
            get
            {
                return _eventBattle;
            }
            set
            {
                _eventBattle = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int battleRound
        {
            get
            {
                // battleRound is clamped first, because battleCount below uses it as its own upper
                // bound.
                return _battleRound = Math.Min(DataSetDef.MAX_BATTLEROUND, Math.Max(DataSetDef.MIN_BATTLEROUND, _battleRound));
            }
            set
            {
                _battleRound = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int battleCount
        {
            get
            {
                // The upper bound is the current battleRound, read through its clamped getter, and
                // the lower bound is MIN_BATTLEROUND; e.g. if battleRound drops from 5 to 3 while
                // 4 battles remain, the next read returns and stores 3.
                return _battleCount = Math.Min(battleRound, Math.Max(DataSetDef.MIN_BATTLEROUND, _battleCount));
            }
            set
            {
                _battleCount = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<string> finalViewList
        {
            get
            {
                // Null lists are replaced with empty ones; these two have no fixed length.
                return _finalViewList = _finalViewList ?? new List<string>();
            }
            set
            {
                _finalViewList = value;
            }
        }
        [IgnoreDataMember]
        public List<string> finalItemList
        {
            get
            {
                return _finalItemList = _finalItemList ?? new List<string>();
            }
            set
            {
                _finalItemList = value;
            }
        }
        [IgnoreDataMember]
        public List<int> finalRewardList
        {
            get
            {
                // SetList runs before the loop so the entries indexed below exist.
                _finalRewardList = DataSetDef.SetList<int>(_finalRewardList, DataSetDef.GAMEDATA_FINALREWARDLIST, 0);
                // The loop bound is the count of STR_FINALREWARDLIST rather than the stored list's
                // length, so that many leading entries are clamped to the final-reward bounds.
                for (var cnt = 0; cnt < DataSetDef.STR_FINALREWARDLIST.Count; cnt++)
                {
                    _finalRewardList[cnt] = Math.Min(DataSetDef.MAX_FINALREWARDLIST, Math.Max(DataSetDef.MIN_FINALREWARDLIST, _finalRewardList[cnt]));
                }
                return _finalRewardList;
            }
            set
            {
                _finalRewardList = value;
            }
        }
        [IgnoreDataMember]
        public List<int> missionBattleDatas
        {
            get
            {
                _missionBattleDatas = DataSetDef.SetList<int>(_missionBattleDatas, DataSetDef.GAMEDATA_MISSIONBATTLEDATAS, 0);
                // Each of the GAMEDATA_MISSIONBATTLEDATAS entries is clamped using the
                // final-reward bounds.
                for (var cnt = 0; cnt < DataSetDef.GAMEDATA_MISSIONBATTLEDATAS; cnt++)
                {
                    _missionBattleDatas[cnt] = Math.Min(DataSetDef.MAX_FINALREWARDLIST, Math.Max(DataSetDef.MIN_FINALREWARDLIST, _missionBattleDatas[cnt]));
                }
                return _missionBattleDatas;
            }
            set
            {
                _missionBattleDatas = value;
            }
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool selecter
        {
            get
            {
                return _selecter;
            }
            set
            {
                _selecter = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public bool ENDBATTLE
        {
            get
            {
                // True once the clamped remaining-battle count reads exactly zero; DecBattleCount
                // is what moves it down.
                return battleCount == 0 ? true : false;
            }
        }

        /// <summary>
        /// Copies each field from dat, reading most through dat's getters, so the copied values are
        /// already clamped or defaulted; those getters also write the normalized values back into
        /// dat. Lists go through ListCopy, and the nested clock, phase, mission and battle objects
        /// are rebuilt with their own copy constructors rather than assigned by reference.
        /// </summary>
        public void Set(GameData dat)
        {
            _difficulty = dat.difficulty;
            _difficulty2 = dat.difficulty2;
            _gameMode = dat.gameMode;
            _tutorial = dat.tutorial;
            _transfers = dat.transfers;
            _bonus = DataSetDef.ListCopy<bool>(dat.bonus);
            _atheist = dat.atheist;
            _turn = dat.turn;
            _missions = dat.missions;
            _startTime = DataSetDef.ListCopy<int>(dat.startTime);
            _weekTime = new WeekTime(dat.weekTime);
            _phase = new PhaseData(dat.phase);
            _chapter = dat.chapter;
            _title = dat.title;
            _missionData = new MissionDataSet(dat.missionData);
            _stage = dat.stage;
            _mission = dat.mission;
            _advance = dat.advance;
            _storyLog = dat.storyLog;
            _screenMode = dat.screenMode;
            // _progress is read from the field, which gives the same value as its property because
            // progress applies no normalization.
            _progress = dat._progress;
            _missionClear = dat.missionClear;
            _law = dat.law;
            _chaos = dat.chaos;
            _ruin = dat.ruin;
            _moved = dat.moved;
            _route = dat.route;
            _clear = dat.clear;
            _half = dat.half;
            _file = dat.file;
            _bgm = DataSetDef.ListCopy<string>(dat.bgm);
            _message = DataSetDef.ListCopy<string>(dat.message);
            _scripts = DataSetDef.ListCopy<bool>(dat.scripts);
            _weakening = dat.weakening;
            _fix = dat.fix;
            _battleData = new BattleDataControl(dat.battleData);
            _countBattle = dat.countBattle;
            _resultBattle = DataSetDef.ListCopy<int>(dat.resultBattle);
            _eventBattle = dat.eventBattle;
            _battleRound = dat.battleRound;
            // Copied after battleRound; the source's battleCount getter clamps against the
            // source's own battleRound.
            _battleCount = dat.battleCount;
            _finalViewList = DataSetDef.ListCopy<string>(dat.finalViewList);
            // This and the next three members are read straight from dat's fields, so dat's null
            // replacement, SetList and clamping are not applied to them before copying.
            _finalItemList = DataSetDef.ListCopy<string>(dat._finalItemList);
            _finalRewardList = DataSetDef.ListCopy<int>(dat._finalRewardList);
            _missionBattleDatas = DataSetDef.ListCopy<int>(dat._missionBattleDatas);
            _selecter = dat._selecter;
        }

        // Day
        public bool Day
        {
            get
            {
                // Day and the three members below delegate to the lazily created weekTime. Day has
                // no IgnoreDataMember, but only [DataMember] members are stored under this
                // DataContract.
                return weekTime.Day;
            }
        }
        [IgnoreDataMember]
        public double[] GetTime
        {
            get
            {
                return weekTime.GetTime();
            }
        }
        [IgnoreDataMember]
        public string GetWeekS
        {
            get
            {
                return weekTime.GetWeekS;
            }
        }
        [IgnoreDataMember]
        public string GetTimeS
        {
            get
            {
                return weekTime.GetTimeS;
            }
        }
        // startTimeの帳尻合わせ
        public double[] SetTime()
        {
            // Hands the normalized startTime pair to the clock's SetTime and returns its result.
            return weekTime.SetTime(startTime);
        }
        // 時間計算
        public double[] IncTurn()
        {
            // turn++ reads the clamped value, adds one and stores it raw. At MAX_TURN the field
            // becomes MAX_TURN+1, but the getter on the return line clamps it back, so the
            // returned turn never exceeds MAX_TURN.
            turn++;
            weekTime.IncTime();
            // Each new turn also restarts the battle-progress counter.
            InitCountBattle();
            // Returns turn, week and time as doubles, in that order, read after both updates.
            return new double[3] { turn, weekTime.week, weekTime.time };
        }

        // 部隊データ取得
        public List<DivisionData> GetDivision(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            return battleData.GetDivision(side);
        }

        // 戦闘回数リセット
        public int SetBattleCount()
        {
            // An assignment expression yields the assigned value, so this returns the clamped
            // battleRound, which also becomes the new remaining count.
            return battleCount = battleRound;
        }

        // 戦闘回数減退
        public int DecBattleCount()
        {
            // Reads the clamped count, subtracts one, stores and returns it without re-clamping.
            // E.g. a count of 1 returns 0, which ENDBATTLE reports as finished if MIN_BATTLEROUND
            // allows zero; at MIN_BATTLEROUND it returns one below that bound until the next read
            // clamps it.
            return --battleCount;
        }

        // 戦闘経過カウンタ リセット
        public int InitCountBattle()
        {
            // IncTurn calls this, so battle counting starts over each turn.
            return countBattle = DataSetDef.MIN_COUNTBATTLE;
        }

        // 戦闘経過カウンタ インクリメント
        public int IncCountBattle()
        {
            // Same pattern as DecBattleCount: the incremented value is returned unclamped, and
            // MAX_COUNTBATTLE is enforced on the next read.
            return ++countBattle;
        }

        /// <summary>
        /// 最終結果の初期化
        /// </summary>
        public void InitFinalResultData()
        {
            // The reward list is rebuilt at its configured size. The two string lists are cleared
            // in place through their fields, which therefore must not be null here.
            _finalRewardList = DataSetDef.SetInitialize<int>(DataSetDef.GAMEDATA_FINALREWARDLIST, 0);
            _finalViewList.Clear();
            _finalItemList.Clear();
            // Both logs run right after Clear, so they report 0.
            Debug.Log("最終結果表示[_finalViewList]初期化：" + _finalViewList.Count);
            Debug.Log("最終結果表示[_finalItemList]初期化：" + _finalItemList.Count);
        }

        public void InitMissionBattleDatas()
        {
            // Replaces the list with a fresh zero-filled one of GAMEDATA_MISSIONBATTLEDATAS
            // entries.
            _missionBattleDatas = DataSetDef.SetInitialize<int>(DataSetDef.GAMEDATA_MISSIONBATTLEDATAS, 0);
        }
        public void SetMissionTurn(int t)
        {
            // Writes slot 3 directly, bypassing the getter's SetList and clamping; the list needs
            // at least four entries, or List throws ArgumentOutOfRangeException.
            _missionBattleDatas[3] = t;
        }
    }
}
