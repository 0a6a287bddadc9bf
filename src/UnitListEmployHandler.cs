/*
 * Supplies the unit list with employ-scene data. Counts and category lists include only player
 * units whose release is 0 or 1, while division views list slots as they are. SetDivUnitData
 * stores the employ evaluation of a unit in the item's mother field.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem;


public class UnitListEmployHandler : CoreMonoBehaviour, IUnitListHandler
{
	public FunctionSets.DivUnitData SetDivUnitData( FunctionSets.DivUnitData dv )
	{
		dv.mother = FunctionSet.Instance.employ.GetEvaluation( dv.unit );
		return dv;
	}

	public int[] GetUnitCount()
	{
		// count[0] counts units with standby 1 or more, count[1] the rest and count[2] all of
		// them; three such units with two on standby give {2, 1, 3}.
		int[] count = new int[ 3 ];
		for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i++ )
		{
			var u = UserDataSet.Save.unitData.player[ i ];
			if ( u.release == 0 || u.release == 1 )
			{
				var st = u.GetStandby();
				if ( st >= 1 )
				{
					count[ 0 ]++;
				}
				else
				{
					count[ 1 ]++;
				}
				count[ 2 ]++;
			}
		}
		return count;
	}

	public List<DataSet.UnitData> GetUnitList( UnitListHandler.MenuMode mode )
	{
		List<DataSet.UnitData> unit_list = new List<DataSet.UnitData>();
		switch ( mode )
		{
			// The favorite mode keeps included units whose favorite flag is set.
			case UnitListHandler.MenuMode.favorite:
				for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i++ )
				{
					var u = UserDataSet.Save.unitData.player[ i ];
					if ( u.release == 0 || u.release == 1 )
					{
						if ( u.favorite ) unit_list.Add( u );
					}
				}
				break;
			case UnitListHandler.MenuMode.cate0:
				for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i++ )
				{
					var u = UserDataSet.Save.unitData.player[ i ];
					if ( u.release == 0 || u.release == 1 )
					{
						unit_list.Add( u );
					}
				}
				break;
			case UnitListHandler.MenuMode.cate1:
				for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i++ )
				{
					var u = UserDataSet.Save.unitData.player[ i ];
					if ( u.release == 0 || u.release == 1 )
					{
						// cate1 keeps nonzero categories and cate2 category 0, so together they
						// hold the same units as cate0.
						if ( u.category != 0 )unit_list.Add( u );
					}
				}
				break;
			case UnitListHandler.MenuMode.cate2:
				for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i++ )
				{
					var u = UserDataSet.Save.unitData.player[ i ];
					if ( u.release == 0 || u.release == 1 )
					{
						if ( u.category == 0 )unit_list.Add( u );
					}
				}
				break;
			// Each division adds six entries, null for an empty slot, so entry i*6+j is division
			// i, slot j; release is not checked here.
			case UnitListHandler.MenuMode.division:
				var DivisionData = UserDataSet.Save.divisions.player;
				for ( int i = 0; i < DivisionData.Count; i++ )
				{
					for ( int j = 0; j < 6; j++ )
					{
						if ( DivisionData[ i ].divs[ j ] != -1 )
						{
							unit_list.Add( UserDataSet.Save.unitData.GetPlayer( DivisionData[ i ].divs[ j ] ) );
						}
						else
						{
							unit_list.Add( null );
						}
					}
				}
				break;
			// Stored divisions are laid out the same way, six entries per division.
			case UnitListHandler.MenuMode.stor:
				var StorData = UserDataSet.Save.divisions.playerStor;
				for ( int i = 0; i < StorData.Count; i++ )
				{
					for ( int j = 0; j < 6; j++ )
					{
						if ( StorData[ i ].divs[ j ] != -1 )
						{
							unit_list.Add( UserDataSet.Save.unitData.GetPlayer( StorData[ i ].divs[ j ] ) );
						}
						else
						{
							unit_list.Add( null );
						}
					}
				}
				break;
		}
		// A mode with no case returns an empty list.
		return unit_list;
	}
}
