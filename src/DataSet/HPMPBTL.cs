/*
 * Hit or magic points with an optional battle cap: while _battleMax is nonzero it replaces max as
 * the upper bound of now and as the divisor of Per. SetBattleMax turns the cap on at the current
 * value, and ClearBattleMax turns it off by storing 0.
 */
using UnityEngine ;
using System.Runtime.Serialization ;

namespace DataSet
{
    [DataContract]
    public class HPMPBTL : HPMP
    {
	    [DataMember]
	    protected int _battleMax ;
	    
	    public HPMPBTL():base(){}
	    public HPMPBTL( HPMPBTL dat ){ Set ( ( HPMP ) dat ) ; _battleMax = dat.battleMax ; }
	    public HPMPBTL( int max , int now , int btlmax ){ Set ( max , now ) ; _battleMax = btlmax ; }
	    [IgnoreDataMember]
	    public virtual int battleMax{ get { return _battleMax ; } }
	    /// <summary>
	    /// Reading now also writes the clamped value back into _now. For example, with max 100,
	    /// battleMax 60 and _now 80, it stores and returns 60; after ClearBattleMax the same read
	    /// would give 80.
	    /// </summary>
	    [IgnoreDataMember]
	    public override int now{ get { return ( battleMax == 0 )? _now = Mathf.Min ( max , Mathf.Max ( DataSetDef.MIN_HP , _now ) ) : _now = Mathf.Min ( battleMax , Mathf.Max ( DataSetDef.MIN_HP , _now ) ) ; } set{ _now = value ; } }
	    [IgnoreDataMember]
	    public override float Per{ get { return (float)( (FLOAT) now / (FLOAT) ( ( battleMax == 0 )? max : battleMax ) ) ; } }
	    [IgnoreDataMember]
	    public override FLOAT PER{ get { return (FLOAT) ( Per * 100 ) ; } }
        /// <summary>
        /// Freezes the current clamped now as the battle cap, so later heals during battle cannot
        /// raise now above it.
        /// </summary>
        public int SetBattleMax(){ return _battleMax = now ; }
        public int ClearBattleMax(){ return _battleMax = 0 ; }
    }
}
