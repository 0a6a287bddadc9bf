/*
 * Stores battle record counters for a ranking: damage dealt, weak-point damage, kills, deaths,
 * battles and wins. The default constructor starts every counter at its DataSetDef minimum. Each
 * getter clamps its field into the minimum–maximum range and stores the result, so a read can
 * change the serialized value. Set copies field by field through those getters, and the copy
 * constructor delegates to it.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    // 戦績ランキング
    //=========================================================================================
    [DataContract, Serializable]
    public class RankingData: DataSetBase
    {
        [DataMember] private int _attack;                       // 与ダメージ
        [DataMember] private int _strike;                       // 与弱点ダメージ
        [DataMember] private int _kill;                         // 撃破数
        [DataMember] private int _death;                        // 被撃破数
        [DataMember] private int _battles;                      // バトル回数
        [DataMember] private int _winner;                       // 勝利回数

        public RankingData()
        {
            _attack  = DataSetDef.MIN_RANKINGDATA_ATTACK;
            _strike  = DataSetDef.MIN_RANKINGDATA_STRIKE;
            _kill    = DataSetDef.MIN_RANKINGDATA_KILL;
            _death   = DataSetDef.MIN_RANKINGDATA_DEATH;
            _battles = DataSetDef.MIN_RANKINGDATA_BATTLES;
            _winner  = DataSetDef.MIN_RANKINGDATA_WINNER;
        }
        /// <summary>
        /// This does not run the default constructor; Set assigns all six fields from dat, so dat
        /// must not be null.
        /// </summary>
        public RankingData(RankingData dat) {Set(dat);}
        
        // 与ダメージ
        [IgnoreDataMember]
        public int attack
        {
            // Example of the clamp: a field below MIN is lifted to MIN by Math.Max and left alone
            // by Math.Min. A field above MAX passes Math.Max and is cut to MAX by Math.Min. The
            // result is written back to the field before it is returned.
            get {return _attack  = Math.Min(DataSetDef.MAX_RANKINGDATA_ATTACK, Math.Max(DataSetDef.MIN_RANKINGDATA_ATTACK, _attack));}
            set {_attack = value;}
        }
        // 与弱点ダメージ
        [IgnoreDataMember]
        public int strike {
            get {return _strike = Math.Min(DataSetDef.MAX_RANKINGDATA_STRIKE, Math.Max(DataSetDef.MIN_RANKINGDATA_STRIKE, _strike));}
            set {_strike = value;}
        }
        // 撃破数
        [IgnoreDataMember]
        public int kill {
            get {return _kill = Math.Min(DataSetDef.MAX_RANKINGDATA_KILL, Math.Max(DataSetDef.MIN_RANKINGDATA_KILL, _kill));}
            set {_kill = value;}
        }
        // 被撃破数
        [IgnoreDataMember]
        public int death {
            get {return _death = Math.Min(DataSetDef.MAX_RANKINGDATA_DEATH, Math.Max(DataSetDef.MIN_RANKINGDATA_DEATH, _death));}
            set {_death = value;}
        }
        // バトル回数
        [IgnoreDataMember]
        public int battles {
            get {return _battles = Math.Min(DataSetDef.MAX_RANKINGDATA_BATTLES, Math.Max(DataSetDef.MIN_RANKINGDATA_BATTLES, _battles));}
            set {_battles = value;}
        }
        // 勝利回数
        [IgnoreDataMember]
        public int winner {
            get {return _winner = Math.Min(DataSetDef.MAX_RANKINGDATA_WINNER, Math.Max(DataSetDef.MIN_RANKINGDATA_WINNER, _winner));}
            set {_winner = value;}
        }
        //-------------------------------------------------------------------------------------
        
        /*----------------------------------------------------------------------
        　コピー
        ----------------------------------------------------------------------*/
        public void Set(RankingData dat)
        {
            // Reads go through the source's getters, so the source's fields are clamped in place
            // as a side effect and this instance receives the clamped values.
            _attack  = dat.attack;
            _strike  = dat.strike;
            _kill    = dat.kill;
            _death   = dat.death;
            _battles = dat.battles;
            _winner  = dat.winner;
        }
    }
}
