/*
 * Abstract current and maximum pair for gauges such as HP, with Per as a ratio and PER as a
 * percentage. Rate-based changes take per in tenths of a percent, turned into an amount by
 * GetPerMax or GetPerNow. Sub1 and its variants lower now but stop at 1, and AddPer raises now but
 * stops at max.
 */
using UnityEngine ;
using System.Runtime.Serialization ;

namespace DataSet
{
    [DataContract]
    public abstract class MaxNow : DataSetBase
    {
        [DataMember]
        protected int _max ;
        [DataMember]
        protected int _now ;
        
        //----
        public MaxNow()			{ Init (); }
        public MaxNow( HPMP dat ){ Set ( dat ); }
        public MaxNow( AbilityBase dat ){ Set ( dat.hp , dat.hp ); }
        
        [IgnoreDataMember]
        public virtual int max { get { return _max ; } set { _max = value ;} }
        [IgnoreDataMember]
        public virtual int now { get { return _now ; } set { _now = value ;} }
        [IgnoreDataMember]
        public virtual float Per { get { return (float)((FLOAT)now / (FLOAT)max) ; } }
        [IgnoreDataMember]
        public virtual FLOAT PER { get { return (FLOAT)(Per*100) ; } }

        //----
        public void Init()
        {
            _max = _now = DataSetDef.MIN_HP ;
        }
        public void Set ( HPMP dat )
        {
            _max = dat.max ;
            _now = dat.now ;
        }
        public void Set ( int argnow , int argmax )
        {
            _max = argmax ;
            _now = argnow ;
        }
        //----
        public int Full()
        {
            // The assignment chain sets now to max and then stores max back into itself.
            max = now = max ;
            return now ;
        }
        public int SetMaxNow()
        {
            return max = now ;
        }
        public int SetNow1()
        {
            return now = 1 ;
        }
        public int SetMaxPer ( FLOAT per )
        {
            return now = ( int ) GetPerMax ( per ) ;
        }
        public int SetNow0()
        {
            return now = 0 ;
        }
        //----
        public int AddPer ( FLOAT per )
        {
            // With max 200 and per 150, GetPerMax gives 30, so now 180 becomes min(200, 210) =
            // 200.
            return now = Mathf.Min ( max , now + (int)GetPerMax (per) ) ;
        }
        //----
        public int Sub1 ( int val )
        {
            // Never drops below 1 and never raises now: now 10 with val 15 gives 1, while now 0
            // stays 0 because the outer Min keeps the smaller value.
            now = Mathf.Min ( now , Mathf.Max ( 1 , now - val ) ) ;
            return now ;
        }
        public int Sub1Per ( FLOAT per )
        {
            return Sub1 ( (int) GetPerMax ( per ) ) ;
        }
        public int Sub1PerNow ( FLOAT per )
        {
            return Sub1 ( (int) GetPerNow ( per ) ) ;
        }
        //----
        public bool Check ( int val )
        {
            if ( now >= val )return true ;
            return false ;
        }
        public bool CheckPer ( float per )
        {
            if ( Per >= per )return true ;
            return false ;
        }
        public bool CheckPer ( FLOAT per )
        {
            if ( Per >= per )return true ;
            return false ;
        }
        public bool CheckPer ( int per )
        {
            // PER*10 turns the ratio into tenths of a percent, so now 45 of max 100 gives 450 and
            // passes for any per up to 450.
            if ( (int)(PER*10) >= per )return true ;
        	return false ;
        }
        //変動値を算出
        public DOUBLE GetPerMax ( FLOAT per )
        {
            // per is in tenths of a percent, so max 200 with per 150 gives 30.
            return (DOUBLE)( max * ( (float)per / 1000d ) ) ;
        }
        public DOUBLE GetPerNow ( FLOAT per )
        {
            return (DOUBLE)( (double) now * (float) per / 1000d ) ;
        }
    }
}
