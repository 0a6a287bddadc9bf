/*
 * Toggleable panel that lists enabled heroines in up to 14 blocks and shows details for one
 * heroine. LoverView fills the blocks and checks the one matching the employ data's chosen
 * heroine; MotherView shows name, image, spawn count, love and points for a given heroine.
 * OnMotherShow shows another heroine taken from a button event, and OnMotherRecall and DrawUpdate
 * return the details to the chosen one. The panel is hidden from Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

using CoreSystem;
using CoreSystem.Expander;

public class MotherCanvasHandler : CoreMonoBehaviour
{
	[SerializeField, SetComponent( "panel" )]
	private GameObject _panel;
	[SerializeField, SetComponent( "panel/mother" )]
	private GameObject _mother;
	[SerializeField, SetComponent( "panel/mother/name" )]
	private ValueControl _name;
	[SerializeField, SetComponent( "panel/mother/Image" )]
	private Image _image;
	[SerializeField, SetComponent( "panel/mother/lp" )]
	private ValueControl _lp;
	[SerializeField, SetComponent( "panel/mother/count" )]
	private ValueControl _count;
	[SerializeField, SetComponent( "panel/mother/love" )]
	private ValueControl _love;
	[SerializeField, SetComponent( "panel/mother/comment" )]
	private ValueControl _comment;

	[SerializeField, SetComponent( "panel/itemList/block{0}", 14 )]
	private EmployScene.EmployUnitInfoHandler[] _units;

	[SerializeField, SetComponent( "panel/itemList/block{0}/panel/Button", 14 )]
	private ButtonExpander[] _button;

	// Use this for initialization
	void Awake()
	{
		_panel.SetActive( false );
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void PanelActive( bool b )
	{
		_panel.SetActive( b );
	}

	//--- View

	private void LoverView()
	{
		var ed = FunctionSet.Instance.employ.employData;
		List<DataSet.HeroineData> HD = UserDataSet.Save.heroineData.GetHeroineEnable();
		// The recipe is looked up only when a unit is selected; each block's comp then comes from
		// recipe.mother indexed by that heroine's mother value, and is -1 with no selection.
		var recipe = ed.selectUnit != null ? DataSet.LDRecipeDataSet.Instance.Find( ( a ) => a.index == ed.selectUnit.index ) : null;
		for ( int i = 0; i < _units.Length; i++ )
		{
			if ( i < HD.Count )
			{
				_units[ i ].PanelActive( true );
				_units[ i ].SetData( HD[ i ] );
				if ( ed.selectUnit != null )
				{
					_units[ i ].comp = recipe.mother[ HD[ i ].mother ];
				}
				else
				{
					_units[ i ].comp = -1;
				}
				_units[ i ].UpdateDraw();
				// A block may have no button; the check is set only for the heroine equal to the
				// chosen one.
				if ( _button[ i ] != null ) _button[ i ].SetActiveCheck( ed.heroineData == HD[ i ] );
			}
			else
			{
				_units[ i ].PanelActive( false );
			}
		}
	}

	/// <summary>
	/// Values and the detail area are cleared, but the image and comment are left as they were.
	/// </summary>
	private void MotherViewReset()
	{
		_name.text = string.Empty;
		_count.value1 = 0;
		_love.value1 = 0;
		_lp.value1 = 0;
		_lp.max1 = 0;
		_mother.SetActive( false );
	}

	private void MotherView( DataSet.HeroineData hd )
	{
		if ( hd != null )
		{
			_mother.SetActive( true );
			_name.text = hd.name;
			// The employ state picks which resources entry supplies the image.
			var aaa = FunctionSet.Instance.employ.GetEmployState( hd );
			_image.sprite = AssetLoad.Load<Sprite>( "spawnimage@" + hd.resources[ aaa ].images );
			_count.value1 = hd.spawns.count;
			_love.value1 = hd.love;
			_lp.value1 = hd.spawns.pointNow;
			_lp.max1 = hd.spawns.pointMax;
		}
		else
		{
			_mother.SetActive( false );
		}
	}

	//---

	public void ResetDraw()
	{
		LoverView();
		MotherViewReset();
	}

	public void Show()
	{
		_panel.SetActive( true );
		LoverView();
		MotherView( FunctionSet.Instance.employ.employData.heroineData );
	}

	public void Hide()
	{
		_panel.SetActive( false );
	}

	public bool IsPanelShow
	{
		get
		{
			return _panel.activeSelf;
		}
	}

	//--- Event

	public void OnShow( ButtonEventData e )
	{
		// The same event shows the panel when hidden and hides it when shown.
		if ( !_panel.activeSelf )
		{
			Show();
		}
		else
		{
			Hide();
		}
	}
	public void OnMotherShow( ButtonEventData e )
	{
		// The heroine comes from the first expander data entry; a null entry hides the details.
		MotherView( e.expanderData[ 0 ].Get<DataSet.HeroineData>() );
	}

	public void OnMotherRecall( ButtonEventData e )
	{
		DrawUpdate();
	}

	public void DrawUpdate()
	{
		LoverView();
		MotherView( FunctionSet.Instance.employ.employData.heroineData );
	}
}
