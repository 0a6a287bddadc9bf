/*
 * Reads the saved player data to give the unit list screen its unit counts and the units to show
 * for each menu mode. Both methods read `UserDataSet.Save` directly and keep no state of their
 * own.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using TMPro;
using DG.Tweening;

using DataSet;
using CoreSystem.Expander;
using FunctionSets;
using static UnitListHandler;

public class UnitListDivisionHandler : CoreSystem.CoreMonoBehaviour, IUnitListHandler
{
	public UnitListDivisionHandler() {}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	public DivUnitData SetDivUnitData( DivUnitData dv )
	{
		return dv;
	}

	/// <summary>
	/// Counts released units. Slot 0 holds those whose GetStandby() is 1 or more, slot 1 the rest,
	/// and slot 2 all of them, so slot 0 plus slot 1 always equals slot 2. For example, 5 released
	/// units with 3 on standby gives {3, 2, 5}.
	/// </summary>
	public int[] GetUnitCount()
	{
		int[] cn = new int[ 3 ];
		for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i ++ )
		{
			UnitData ud = UserDataSet.Save.unitData.player[ i ];
			if ( ud.release == 1 )
			{
				int n = ud.GetStandby();
				if ( n >= 1 )
				{
					cn[ 0 ] ++;
				} else {
					cn[ 1 ] ++;
				}
				cn[ 2 ] ++;
			}
		}
		return cn;
	}

	/// <summary>
	/// Filter modes add the matching released units in save order; a mode with no case returns an
	/// empty list.
	/// </summary>
	public List<UnitData> GetUnitList( MenuMode mode )
	{
		var p = new List<UnitData>();
		switch( mode )
		{
			case MenuMode.favorite:		for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i ++ ){ var ud = UserDataSet.Save.unitData.player[ i ]; if ( ud.release == 1 && ud.favorite )				p.Add( ud );}	break;
			case MenuMode.cate0: 		for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i ++ ){ var ud = UserDataSet.Save.unitData.player[ i ]; if ( ud.release == 1 )										p.Add( ud );	}	break;
			case MenuMode.cate1: 		for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i ++ ){ var ud = UserDataSet.Save.unitData.player[ i ]; if ( ud.release == 1 && ud.category != 0 )				p.Add( ud );	}	break;
			case MenuMode.cate2: 		for ( int i = 0; i < UserDataSet.Save.unitData.player.Count; i ++ ){ var ud = UserDataSet.Save.unitData.player[ i ]; if ( ud.release == 1 && ud.category == 0 )				p.Add( ud );	}	break;
			// Each division adds exactly six entries, with null for an empty slot (-1), so slot j
			// of division i sits at index i*6+j; two divisions give 12 entries.
			case MenuMode.division:
			{
				var ds = UserDataSet.Save.divisions.player;
				for ( int i = 0; i < ds.Count; i ++ )
				{
					for ( int j = 0; j < 6; j ++ )
					{
						if ( ds[ i ].divs[ j ] != -1 )
						{
							p.Add( UserDataSet.Save.unitData.GetPlayer( ds[ i ].divs[ j ] ) );
						} else {
							p.Add( null );
						}
					}
				}
			}	break;
		
			// Same fixed six-slot layout as the division case, read from the stored divisions
			// instead.
			case MenuMode.stor:
			{
				var ds = UserDataSet.Save.divisions.playerStor;
				for ( int i = 0; i < ds.Count; i ++ )
				{
					for ( int j = 0; j < 6; j ++ )
					{
						if ( ds[ i ].divs[ j ] != -1 )
						{
							p.Add( UserDataSet.Save.unitData.GetPlayer( ds[ i ].divs[ j ] ) );
						} else {
							p.Add( null );
						}
					}
				}
			}	break;
		}
		return p;
	}
}
