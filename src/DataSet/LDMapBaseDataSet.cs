/*
 * Map base record collection that adds a lookup of a record by its id.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace DataSet
{
	public class LDMapBaseDataSet : LDDataSetBase<LDMapBaseDataSet, MapBaseDataSet>
	{
		public MapBaseDataSet GetID(int i)
		{
			return Find( a => a.id == i );
		}
	}
}
