/*
 * Master table of HeroineDataSet rows; everything beyond the constructor, including the Instance
 * lookup, comes from LDDataSetBase.
 */
using System.Runtime.Serialization ;

namespace DataSet
{
	[DataContract]
	public class LDHeroineDataSet : LDDataSetBase <LDHeroineDataSet, HeroineDataSet>
    {
	   public LDHeroineDataSet(){}
    }
}
