/*
 * Records one match result: win and lose counts, kills, times killed, a rank string and a score.
 * The integer getters clamp into DataSetDef ranges, and the rank getter replaces null with the
 * DataSetDef.NULL sentinel. Each getter writes its result back to the field. Set copies through
 * those getters and the copy constructor delegates to it, so a copy receives the normalized
 * values.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    // リザルト情報
    //=========================================================================================
    [DataContract, Serializable]
    public class ResultInfo: DataSetBase
    {
        [DataMember] private int _win;                          // WIN
        [DataMember] private int _lose;                         // LOSE
        [DataMember] private int _killed;                       // 撃破
        [DataMember] private int _dead;                         // 撃破される
        [DataMember] private string _rank;                      // ランク
        [DataMember] private int _score;                        // 得点

        public ResultInfo()
        {
            _win    = DataSetDef.MIN_RESULTINFO_WIN;
            _lose   = DataSetDef.MIN_RESULTINFO_LOSE;
            _killed = DataSetDef.MIN_RESULTINFO_KILLED;
            _dead   = DataSetDef.MIN_RESULTINFO_DEAD;
            // Rank starts at the NULL sentinel rather than null, matching what the rank getter
            // substitutes later.
            _rank   = DataSetDef.NULL;
            _score  = DataSetDef.MIN_RESULTINFO_SCORE;
        }
        public ResultInfo(ResultInfo dat) {Set(dat);}
        
        // WIN
        [IgnoreDataMember]
        public int win {
            get {return _win = Math.Min(DataSetDef.MAX_RESULTINFO_WIN, Math.Max(DataSetDef.MIN_RESULTINFO_WIN, _win));}
            set {_win = value;}
        }
        // LOSE
        [IgnoreDataMember]
        public int lose {
            get {return _lose = Math.Min(DataSetDef.MAX_RESULTINFO_LOSE, Math.Max(DataSetDef.MIN_RESULTINFO_LOSE, _lose));}
            set {_lose = value;}
        }
        // 撃破
        [IgnoreDataMember]
        public int killed {
            get {return _killed = Math.Min(DataSetDef.MAX_RESULTINFO_KILLED, Math.Max(DataSetDef.MIN_RESULTINFO_KILLED, _killed));}
            set {_killed = value;}
        }
        // 撃破される
        [IgnoreDataMember]
        public int dead {
            get {return _dead = Math.Min(DataSetDef.MAX_RESULTINFO_DEAD, Math.Max(DataSetDef.MIN_RESULTINFO_DEAD, _dead));}
            set {_dead = value;}
        }
        // ランク
        [IgnoreDataMember]
        public string rank {
            // DataContractSerializer does not run constructors, so a rank absent from the data
            // starts as null. The getter is what turns it into the sentinel, and the assignment
            // makes that replacement stick in the field.
            get {return _rank = _rank ?? DataSetDef.NULL;}
            set {_rank = value;}
        }
        // 得点
        [IgnoreDataMember]
        public int score {
            get {return _score = Math.Min(DataSetDef.MAX_RESULTINFO_SCORE, Math.Max(DataSetDef.MIN_RESULTINFO_SCORE, _score));}
            set {_score = value;}
        }
        //-------------------------------------------------------------------------------------
        
        /*----------------------------------------------------------------------
        　コピー
        ----------------------------------------------------------------------*/
        public void Set(ResultInfo dat)
        {
            // These reads also clamp and normalize the source's own fields in place.
            _win    = dat.win;
            _lose   = dat.lose;
            _killed = dat.killed;
            _dead   = dat.dead;
            _rank   = dat.rank;
            _score  = dat.score;
        }
    }
}
