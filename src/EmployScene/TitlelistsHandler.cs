/*
 * Drives the title screen: two medal slots at the top with their current titles, and a list of 14
 * title rows. UpdateData reads the employ data's two medals and titles, asks the
 * MedalCanvasHandler for titles filtered by the selected slot's medal, and checks the row equal to
 * that slot's current title. ViewData instead lists all titles for one item as an unchecked
 * preview, and ClearData empties the slots and rows. testview records which of the two modes last
 * filled the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

using CoreSystem;
using CoreSystem.Expander;

using DataSet;

namespace EmployScene
{
	public class TitlelistsHandler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent( "medal{0}/Button", 2 )]
		private ButtonExpander[] _medal;

		[SerializeField, SetComponent( "titlelists{0}", 2 )]
		private TitlelistsBlockHandler[] _settitle;

		[SerializeField, SetComponent( "plate_list/list/title{0}", 14 )]
		private TitlelistsBlockHandler[] _title;

		[SerializeField] private MedalCanvasHandler _medalCanvas;

		public bool testview = false;

		public List<DataSet.TitleDataSet> titles = new List<DataSet.TitleDataSet>();

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		//---

		public void UpdateData( int sel )
		{
			testview = false;
			titles.Clear();
			var eee = FunctionSet.Instance.employ.employData;
			// sel 0 maps to slot number 1 and sel 1 to slot number 2; any other sel leaves 0, so
			// neither medal button is checked.
			var sel2 = 0;
			if ( sel == 0 ) sel2 = 1;
			if ( sel == 1 ) sel2 = 2;
			_medal[ 0 ].SetActiveCheck( sel2 == 1 );
			_medal[ 1 ].SetActiveCheck( sel2 == 2 );
			// メダルの表示
			for ( int i = 0; i < 2; i++ )
			{
				// A missing medal hides the icon and its title block; a medal with no title shows
				// the icon but empties the label and hides the block.
				if ( eee.tmedal[ i ] != null )
				{
					var ss = ( "itemresource@{0}:{1}".Params( eee.tmedal[ i ].id.Split( '-' )[ 0 ], eee.tmedal[ i ].id ) );
					_medal[ i ].IconTarget.sprite = AssetLoad.Load<Sprite>( ss );
					_medal[ i ].IconTarget.enabled = true;
					if ( eee.titles[ i ] != null )
					{
						_medal[ i ].MLabelTarget.text = eee.titles[ i ].name;
						_settitle[ i ].SetData( eee.titles[ i ], false );
					}
					else
					{
						_medal[ i ].MLabelTarget.text = string.Empty;
						_settitle[ i ].ResetDraw();
					}
				}
				else
				{
					_medal[ i ].IconTarget.enabled = false;
					_medal[ i ].MLabelTarget.text = string.Empty;
					_settitle[ i ].ResetDraw();
				}
			}

			// GetFilter receives the selected slot's medal and the 1-based slot number.
			titles = _medalCanvas.GetFilter( eee.tmedal[ sel ], sel2 );

			//---
			for ( int i = 0; i < 14; i++ )
			{
				_title[ i ].SetButton( false );
				// Rows past the filtered count are hidden and titles past the fourteenth are not
				// shown; the row whose title equals the slot's current title is drawn checked.
				if ( i < titles.Count ) _title[ i ].SetData( titles[ i ], eee.titles[ sel ] == titles[ i ] );
				else _title[ i ].ResetDraw();
			}
		}

		public void ViewData( DataSet.ItemData im )
		{
			if ( im != null )
			{
				testview = true;
				titles.Clear();
				titles = _medalCanvas.GetFilterAll( im );
				//---
				for ( int i = 0; i < 14; i++ )
				{
					_title[ i ].SetButton( false );
					if ( i < titles.Count ) _title[ i ].SetData( titles[ i ], false );
					else _title[ i ].ResetDraw();
				}
			}
			else
			{
				// A null item clears the medal slots and the list rows; the two top title blocks
				// keep what they showed.
				ClearData();
			}
		}

		public void ClearData()
		{
			for ( int i = 0; i < 2; i++ )
			{
				_medal[ i ].IconTarget.enabled = false;
				_medal[ i ].MLabelTarget.text = string.Empty;
			}
			for ( int i = 0; i < 14; i++ )
			{
				_title[ i ].ResetDraw();
			}
		}
	}
}
