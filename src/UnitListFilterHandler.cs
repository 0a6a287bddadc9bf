/*
 * Drives the unit list filter panel: each button handler edits the shared `switchs` filter state,
 * redraws only the section it touched, then calls `_parent.UpdateData()` so the list is rebuilt.
 * Each filter group (jobs, types, divines, mothers, equips, employ, compatibility) is a bool array
 * where true means that value is shown, so an all-true array means the group is not filtering. The
 * `_fil` tab buttons mirror the groups by index (0 search, 1 jobs, 2 types, 3 divines, 4 mothers,
 * 5 equips, 6 division status) and are highlighted while their group narrows the list. SetMenu
 * redraws every section at once from the current state.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using CoreSystem.Expander;
using DataSet;
using static UnitListHandler;

public class UnitListFilterHandler : CoreSystem.CoreMonoBehaviour
{
	/// <summary>
	/// Owner list screen; handlers call its UpdateData after changing the filters so the shown
	/// units follow the new state.
	/// </summary>
	[SerializeField]	UnitListHandler 		_parent					= null;

						// 検索
	[SerializeField]	[CoreSystem.SetComponent( "panel/searchs/search{0}", 4 ) ]
						ButtonExpander[] 		_search 				= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/searchs/InputField" ) ]
						InputField 				_InputField 			= null;

						// 兵種
	[SerializeField]	[CoreSystem.SetComponent( "panel/jobs/job{0}", 7 ) ]
						ButtonExpander[] 		_job 					= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/jobs/reset" ) ]
						ButtonExpander			_jobreset				= null;

						// 属性
	[SerializeField]	[CoreSystem.SetComponent( "panel/types/type{0}", 13 ) ]
						ButtonExpander[] 		_type 					= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/types/reset" ) ]
						ButtonExpander			_typereset				= null;

						// 神託
	[SerializeField]	[CoreSystem.SetComponent( "panel/divines/divine{0}", 6 ) ]
						ButtonExpander[] 		_divine 				= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/divines/reset" ) ]
						ButtonExpander			_divinereset			= null;

						// 母神
	[SerializeField]	[CoreSystem.SetComponent( "panel/mothers/mother{0}", 14 ) ]
						ButtonExpander[] 		_mother					= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/mothers/reset" ) ]
						ButtonExpander			_motherreset 			= null;

						// 装備
	[SerializeField]	[CoreSystem.SetComponent( "panel/equips/equip{0}", 13 ) ]
						ButtonExpander[] 		_equip 					= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/equips/reset" ) ]
						ButtonExpander			_equipreset				= null;

						// ソート
	[SerializeField]	[CoreSystem.SetComponent( "panel/sorts/updown" ) ]
						ButtonExpander			_sortupdown				= null;
	[SerializeField]	[CoreSystem.SetComponent( "panel/sorts/sort{0}", 6 ) ]
						ButtonExpander[] 		_sort					= null;

						// SortCate
	[SerializeField]	[CoreSystem.SetComponent( "./UnitListCanvas/buttonplate/subpanel/Cate{0}", 7 ) ]
						ButtonExpander[] 		_Cate					= null;

						// TabSortDiv
	[SerializeField]	[CoreSystem.SetComponent( "./UnitListCanvas/unitlist/listbuton/fil{0}", 7 ) ]
						ButtonExpander[]		_fil					= null;
	/// <summary>
	/// Unlike the arrays above, these have no SetComponent path and are filled in the inspector;
	/// their update methods skip null entries.
	/// </summary>
	[SerializeField]						ButtonExpander[]				_employ					= null;
	[SerializeField]						ButtonExpander[]				_compti					= null;

						// 編成
	[SerializeField]	[CoreSystem.SetComponent( "panel/divs/div{0}", 3 ) ]
						ButtonExpander[] 		_divs					= null;

	/// <summary>
	/// Fixed labels are set once here, and the update methods only touch state-dependent visuals;
	/// the loop needs at least 13 type buttons and 13 type names. The input field is seeded from
	/// the stored search, so a reopened panel shows the active text.
	/// </summary>
	void Start()
	{
		for ( int i = 0; i < 13; i ++ )
		{
			_type[ i ].MLabelTarget.text = DataSetDef.STR_UNITDATASET_TYPE[ i ];
		}

		_sort[ 0 ].MLabelTarget.text = "兵種";
		_sort[ 1 ].MLabelTarget.text = "Cost";
		_sort[ 2 ].MLabelTarget.text = "LV";
		_sort[ 3 ].MLabelTarget.text = "攻撃";
		_sort[ 4 ].MLabelTarget.text = "防御";
		_sort[ 5 ].MLabelTarget.text = "知力";

		_InputField.text = switchs.search;

		OnSetJobOptUpdate( IsSetEnabled2( switchs.jobs ) );
	}
	void Update() {}

	/// <summary>
	/// Redraws every section from `switchs` without changing it or calling UpdateData; a caller
	/// that changed the state must trigger the rebuild itself, as OnSetResetSet does.
	/// </summary>
	public void SetMenu()
	{
				OnSetSearchUpdate();
		OnSetJobUpdate();
		OnSetTypeUpdate();
		OnSetDivineUpdate();
		OnSetMotherUpdate();
		OnSetEquipUpdate();
		OnSetSortUpdate();
		OnSetDivsUpdate();
		OnSetCompatiUpdate();
		OnSetEmployUpdate();
	}

	/// <summary>
	/// True only when every entry is true, meaning the group is not filtering; an empty array also
	/// gives true, since 0 equals 0.
	/// </summary>
	public bool IsSetEnabled( bool[] bs )
	{
		int cnt = 0;
		for ( int i = 0; i < bs.Length; i ++ )
		{
			if ( bs[ i ] )
			{
				cnt ++;
			}
		}
		return cnt == bs.Length;
	}

	/// <summary>
	/// Same all-true test as IsSetEnabled(bool[]).
	/// </summary>
	public bool IsSetEnabled3( bool[] bs )
	{
		int cnt = 0;
		for ( int i = 0; i < bs.Length; i ++ )
		{
			if ( bs[ i ] )
			{
				cnt ++;
			}
		}
		return cnt == bs.Length;
	}
	/// <summary>
	/// True only when exactly one entry is on and it sits at index n: {F,T,F} with n=1 gives true,
	/// while {T,T,F} gives false.
	/// </summary>
	public bool IsSetEnabled( bool[] bs, int n )
	{
		List<int> n2 = new List<int>();
		for ( int i = 0; i < bs.Length; i ++ )
		{
			if ( bs[ i ] )
			{
				n2.Add( i );
			}
		}
		return n2.Count == 1 && n2[ 0 ] == n;
	}
	/// <summary>
	/// Returns the index of the single true entry, or -1 when none or several are on: {F,F,T} gives
	/// 2, {T,F,T} gives -1.
	/// </summary>
	public int IsSetEnabled2( bool[] bs )
	{
		List<int> n2 = new List<int>();
		for ( int i = 0; i < bs.Length; i ++ )
		{
			if ( bs[ i ] )
			{
				n2.Add( i );
			}
		}
		return n2.Count == 1 ? n2[ 0 ] : -1;
	}
	/// <summary>
	/// Label for a group's reset button: the first text while every entry is on, the second
	/// otherwise.
	/// </summary>
	public string IsSetEnabledName( bool[] bs )
	{
		return IsSetEnabled( bs ) ? "一括" : "解除";
	}

	public void OnSetResetSet( ButtonEventData e )
	{
		switchs.Reset();
		_InputField.text = string.Empty;
		SetMenu();
		OnSetDivsUpdate();
		_parent.UpdateData();
	}

	public void OnSetDivsSet( ButtonEventData e )
	{
		switchs.divs = e.buttonIndex;
		OnSetDivsUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// The selected division button is made non-interactable to mark it; `switchs.divs` must be 0
	/// to 2 to index the three-entry label table shown on `_fil[6]`.
	/// </summary>
	public void OnSetDivsUpdate()
	{
		for ( int i = 0; i < _divs.Length; i ++ )
		{
			_divs[ i ].interactable = ! ( switchs.divs == i );
		}
		string[] sr = { "全", "済", "未" };
		_fil[ 6 ].MLabelTarget.text = sr[ switchs.divs ];
	}
	/// <summary>
	/// Cycles the division filter 0, 1, 2, 0 from the tab button, so the value stays inside the
	/// label table range.
	/// </summary>
	public void OnSetDivsSetOpt( ButtonEventData e )
	{
		int idx = switchs.divs;
		idx ++;
		if ( idx >= 3 )
		{
			idx = 0;
		}
		switchs.divs = idx;
		OnSetDivsUpdate();
		_parent.UpdateData();
	}

////// Filter

	public void OnSetSearchReset( ButtonEventData e )
	{
		_InputField.text = string.Empty;
		switchs.search = string.Empty;
		OnSetSearchUpdate();
		_parent.UpdateData();
	}
	public void OnSetSearchSet( ButtonEventData e )
	{
		switchs.searchs = e.buttonIndex;
		OnSetSearchUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Receives the raw input text; an empty string turns the search tab highlight off.
	/// </summary>
	public void OnSetSearch( string s )
	{
		switchs.search = s;
		OnSetSearchUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// `_fil[0]` is highlighted while any search text is present, whichever search mode is picked.
	/// </summary>
	public void OnSetSearchUpdate()
	{
		for ( int i = 0; i < _search.Length; i ++ )
		{
			_search[ i ].interactable = ! ( switchs.searchs == i );
		}
		_fil[ 0 ].SetInteractableText( ! switchs.search.IsEmpty() );
	}

	/// <summary>
	/// Toggle-all: if every job is on, all are switched off, otherwise all are switched on; {T,F,T}
	/// becomes all true, {T,T,T} all false. The category buttons are all made interactable again.
	/// </summary>
	public void OnSetJobSet( ButtonEventData e )
	{
		bool bReset = IsSetEnabled( switchs.jobs );
		for ( int i = 0; i < switchs.jobs.Length; i ++ )
		{
			switchs.jobs[ i ] = bReset ? false : true;
		}
		for ( int i = 0; i < _Cate.Length; i ++ )
		{
			_Cate[ i ].interactable = true;
		}
		OnSetJobUpdate();
		_parent.UpdateData();
	}
	public void OnSetJobReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.jobs.Length; i ++ )
		{
			switchs.jobs[ i ] = true;
		}
		OnSetJobUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Flips one job; the button index must be a valid index into `switchs.jobs`.
	/// </summary>
	public void OnSetJob( ButtonEventData e )
	{
		switchs.jobs[ e.buttonIndex ] = ! switchs.jobs[ e.buttonIndex ];
		OnSetJobUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Exclusive pick: only the pressed job stays on, so index 2 of seven gives {F,F,T,F,F,F,F}.
	/// </summary>
	public void OnSetJobOpt( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.jobs.Length; i ++ )
		{
			switchs.jobs[ i ] = i == e.buttonIndex;
		}
		OnSetJobUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Category tab sprites follow the job flags index by index, so `switchs.jobs` needs at least
	/// as many entries as `_Cate`.
	/// </summary>
	public void OnSetJobOptUpdate( int n )
	{
		for ( int i = 0; i < _Cate.Length; i ++ )
		{
			_Cate[ i ].SetSwapSpriteDisble( switchs.jobs[ i ] );
		}
	}
	/// <summary>
	/// Job buttons are dimmed when off, and `_fil[1]` is highlighted unless all jobs are on. The
	/// category tabs are refreshed last so they match the same flags.
	/// </summary>
	public void OnSetJobUpdate()
	{
		for ( int i = 0; i < _job.Length; i ++ )
		{
			_job[ i ].SetSwapSpriteDisble( ! switchs.jobs[ i ] );
			_job[ i ].SetInteractableIconText( switchs.jobs[ i ] );
		}
		_jobreset.MLabelTarget.text = IsSetEnabledName( switchs.jobs );
		_fil[ 1 ].SetInteractableText( ! IsSetEnabled( switchs.jobs ) );

		OnSetJobOptUpdate( IsSetEnabled2( switchs.jobs ) );
	}

	/// <summary>
	/// Same toggle-all rule as OnSetJobSet, applied to the types.
	/// </summary>
	public void OnSeTypeSet( ButtonEventData e )
	{
		bool bReset = IsSetEnabled( switchs.types );
		for ( int i = 0; i < switchs.types.Length; i ++ )
		{
			switchs.types[ i ] = bReset ? false : true;
		}
		OnSetTypeUpdate();
		_parent.UpdateData();
	}
	public void OnSeTypeReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.types.Length; i ++ )
		{
			switchs.types[ i ] = true;
		}
		OnSetTypeUpdate();
		_parent.UpdateData();
	}
	public void OnSetType( ButtonEventData e )
	{
		switchs.types[ e.buttonIndex ] = ! switchs.types[ e.buttonIndex ];
		OnSetTypeUpdate();
		_parent.UpdateData();
	}
	public void OnSetTypeUpdate()
	{
		for ( int i = 0; i < _type.Length; i ++ )
		{
			_type[ i ].SetSwapSpriteDisble( ! switchs.types[ i ] );
			_type[ i ].SetInteractableIconText( switchs.types[ i ] );
		}
		_typereset.MLabelTarget.text = IsSetEnabledName( switchs.types );
		_fil[ 2 ].SetInteractableText( ! IsSetEnabled( switchs.types ) );
	}

	/// <summary>
	/// Same toggle-all rule, applied to the divines.
	/// </summary>
	public void OnSeDivineSet( ButtonEventData e )
	{
		bool bReset = IsSetEnabled( switchs.divines );
		for ( int i = 0; i < switchs.divines.Length; i ++ )
		{
			switchs.divines[ i ] = bReset ? false : true;
		}
		OnSetDivineUpdate();
		_parent.UpdateData();
	}
	public void OnSeDivineReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.divines.Length; i ++ )
		{
			switchs.divines[ i ] = true;
		}
		OnSetDivineUpdate();
		_parent.UpdateData();
	}
	public void OnSetDivine( ButtonEventData e )
	{
		switchs.divines[ e.buttonIndex ] = ! switchs.divines[ e.buttonIndex ];
		OnSetDivineUpdate();
		_parent.UpdateData();
	}
	public void OnSetDivineUpdate()
	{
		for ( int i = 0; i < _divine.Length; i ++ )
		{
			_divine[ i ].SetSwapSpriteDisble( ! switchs.divines[ i ] );
			_divine[ i ].SetInteractableIconText( switchs.divines[ i ] );
		}
		_divinereset.MLabelTarget.text = IsSetEnabledName( switchs.divines );
		_fil[ 3 ].SetInteractableText( ! IsSetEnabled( switchs.divines ) );
	}

	public void OnSetMotherSet( ButtonEventData e )
	{
		bool bReset = IsSetEnabled( switchs.mothers );
		for ( int i = 0; i < switchs.mothers.Length; i ++ )
		{
			switchs.mothers[ i ] = bReset ? false : true;
		}
		OnSetMotherUpdate();
		_parent.UpdateData();
	}
	public void OnSetMotherReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.mothers.Length; i ++ )
		{
			switchs.mothers[ i ] = true;
		}
		OnSetMotherUpdate();
		_parent.UpdateData();
	}
	public void OnSetMother( ButtonEventData e )
	{
		switchs.mothers[ e.buttonIndex ] = ! switchs.mothers[ e.buttonIndex ];
		OnSetMotherUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Only the first 13 mother buttons and heroine entries are used. An entry that is null or
	/// whose spawn is not open leaves its button disabled with the icon hidden. buttonIndex is
	/// reset to the loop index so a press maps to the same slot of `switchs.mothers`, and the icon
	/// is loaded by name from the heroine's iconImage with a fixed prefix.
	/// </summary>
	public void OnSetMotherUpdate()
	{
		var hs = UserDataSet.Save.heroineData.GetHeroineEnableIndex();
		for ( int i = 0; i < 13; i ++ )
		{
			_mother[ i ].buttonIndex = i;
			if ( hs[ i ] != null && hs[ i ].spawns.open )
			{
				_mother[ i ].IconTarget.sprite = CoreSystem.AssetLoad.Resource<Sprite>( "chip_face_mam_L:" + hs[ i ].iconImage );
				_mother[ i ].SetSwapSpriteDisble( ! switchs.mothers[ i ] );
				_mother[ i ].SetInteractableIconText( switchs.mothers[ i ] );
				_mother[ i ].interactable = true;
				_mother[ i ].IconTarget.enabled = true;
			} else {
				_mother[ i ].interactable = false;
				_mother[ i ].IconTarget.enabled = false;
			}
		}

		_motherreset.MLabelTarget.text = IsSetEnabledName( switchs.mothers );
		_fil[ 4 ].SetInteractableText( ! IsSetEnabled( switchs.mothers ) );
	}

	public void OnSetMotherOpt( ButtonEventData e )
	{
		OnSetMotherOpt( e.buttonIndex );
	}
	/// <summary>
	/// Exclusive pick of mother n: only that flag stays true. The redraw that follows sets
	/// interactable again for every open slot.
	/// </summary>
	public void OnSetMotherOpt( int n )
	{
		for ( int i = 0; i < _mother.Length; i ++ )
		{
			_mother[ i ].interactable = ! ( i == n );
		}
		for ( int i = 0; i < switchs.mothers.Length; i ++ )
		{
			switchs.mothers[ i ] = i == n;
		}
		OnSetMotherUpdate();
		_parent.UpdateData();
	}

	/// <summary>
	/// Same toggle-all rule, applied to the equips.
	/// </summary>
	public void OnSeEquipSet( ButtonEventData e )
	{
		bool bReset = IsSetEnabled( switchs.equips );
		for ( int i = 0; i < switchs.equips.Length; i ++ )
		{
			switchs.equips[ i ] = bReset ? false : true;
		}
		OnSetEquipUpdate();
		_parent.UpdateData();
	}
	public void OnSeEquipReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.equips.Length; i ++ )
		{
			switchs.equips[ i ] = true;
		}
		OnSetEquipUpdate();
		_parent.UpdateData();
	}
	public void OnSetEquip( ButtonEventData e )
	{
		switchs.equips[ e.buttonIndex ] = ! switchs.equips[ e.buttonIndex ];
		OnSetEquipUpdate();
		_parent.UpdateData();
	}
	public void OnSetEquipUpdate()
	{
		for ( int i = 0; i < _equip.Length; i ++ )
		{
			_equip[ i ].SetSwapSpriteDisble( ! switchs.equips[ i ] );
			_equip[ i ].SetInteractableIconText( switchs.equips[ i ] );
		}
		_equipreset.MLabelTarget.text = IsSetEnabledName( switchs.equips );
		_fil[ 5 ].SetInteractableText( ! IsSetEnabled( switchs.equips ) );
	}

	public void OnSetSortUpDownSet( ButtonEventData e )
	{
		switchs.sortupdown = ! switchs.sortupdown;
		OnSetSortUpdate();
		_parent.UpdateData();
	}
	public void OnSetSortSet( ButtonEventData e )
	{
		switchs.sorts = e.buttonIndex;
		OnSetSortUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// The active sort is matched by each button's buttonIndex, not its array position. The
	/// direction label shows ascending while sortupdown is false and descending when it is true.
	/// </summary>
	public void OnSetSortUpdate()
	{
		for ( int i = 0; i < _sort.Length; i ++ )
		{
			_sort[ i ].interactable = ! ( switchs.sorts == _sort[ i ].buttonIndex );
		}
		_sortupdown.MLabelTarget.text = ! switchs.sortupdown ? "昇順" : "降順";
	}

	public void OnSetEmployReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.employ.Length; i ++ )
		{
			switchs.employ[ i ] = true;
		}
		OnSetEmployUpdate();
		_parent.UpdateData();
	}
	public void OnSetEmploy( ButtonEventData e )
	{
		switchs.employ[ e.buttonIndex ] = ! switchs.employ[ e.buttonIndex ];
		OnSetEmployUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Employ buttons show their text only while their flag is on.
	/// </summary>
	public void OnSetEmployUpdate()
	{
		for ( int i = 0; i < _employ.Length; i ++ )
		{
			if ( _employ[ i ] != null )
			{
				_employ[ i ].SetSwapSpriteDisble( ! switchs.employ[ i ] );
				_employ[ i ].SetActiveText( switchs.employ[ i ] );
			}
		}
	}
	public void OnSetCompatiReset( ButtonEventData e )
	{
		for ( int i = 0; i < switchs.compti.Length; i ++ )
		{
			switchs.compti[ i ] = true;
		}
		OnSetCompatiUpdate();
		_parent.UpdateData();
	}
	public void OnSetCompati( ButtonEventData e )
	{
		switchs.compti[ e.buttonIndex ] = ! switchs.compti[ e.buttonIndex ];
		OnSetCompatiUpdate();
		_parent.UpdateData();
	}
	/// <summary>
	/// Compatibility buttons show their icon only while their flag is on; null slots are skipped.
	/// </summary>
	public void OnSetCompatiUpdate()
	{
		for ( int i = 0; i < _compti.Length; i ++ )
		{
			if ( _compti[ i ] != null )
			{
				_compti[ i ].SetSwapSpriteDisble( ! switchs.compti[ i ] );
				_compti[ i ].SetActiveIcon( switchs.compti[ i ] );
			}
		}
	}
}
