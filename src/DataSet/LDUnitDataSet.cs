/*
 * Finds the unit definition whose index equals the given unit's baseIndex.
 */
using UnityEngine;
namespace DataSet
{
	public class LDUnitDataSet : LDDataSetBase<LDUnitDataSet,UnitDataSet>
	{

		public LDUnitDataSet( ) : base( ){ }


		public UnitDataSet GetUnit( UnitData u )
		{
			return Find( ( a ) => a.index == u.baseIndex );
		}

	}
}
