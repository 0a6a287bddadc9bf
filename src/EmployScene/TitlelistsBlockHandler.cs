/*
 * Fills one title row of a list from a title record: an optional medal icon, prefix and suffix
 * markers, the name, four status values, tribe, special text, a divine icon chosen by index and an
 * attached skill label. SetData shows the panel and ResetDraw hides it. The attached skill id from
 * the last SetData is kept so the comment button can pass it to the shared MedalCanvasHandler,
 * which also receives the set-title button press.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

using CoreSystem;
using CoreSystem.Expander;

using DataSet;

namespace EmployScene
{
	public class TitlelistsBlockHandler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent( "panel" )]
		private GameObject _panel;
		[SerializeField, SetComponent( "panel/medal" )]
		private Image _medal;
		[SerializeField, SetComponent( "panel/pos/prefix" )]
		private GameObject _prefix;
		[SerializeField, SetComponent( "panel/pos/suffix" )]
		private GameObject _suffix;
		[SerializeField, SetComponent( "panel/name" )]
		private ValueControl _name;
		[SerializeField, SetComponent( "panel/status{0}", 4 )]
		private ValueControl[] _status;
		[SerializeField, SetComponent( "panel/tribe" )]
		private ValueControl _tribe;
		[SerializeField, SetComponent( "panel/special" )]
		private ValueControl _special;
		[SerializeField, SetComponent( "panel/divine" )]
		private Image _divine;
		[SerializeField, SetAsset( "DivineImageObjects" )]
		private DivineImageObject _divines;

		[SerializeField, SetComponent( "panel/attach" )]
		private ValueControl _attach;

		[SerializeField, SetComponent( "panel/Button" )]
		private ButtonExpander _button;

		[SerializeField] private MedalCanvasHandler _medalCanvas;

		private string skillid = string.Empty;

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		public void SetData( DataSet.TitleDataSet d, bool b, ItemData im = null )
		{
			if ( _medal != null )
			{
				if ( im != null )
				{
					// The text before the first '-' of the item id fills the first slot of the
					// resource key and the whole id fills the second.
					var ss = ( "itemresource@{0}:{1}".Params( im.id.Split( '-' )[ 0 ], im.id ) );
					_medal.sprite = AssetLoad.Load<Sprite>( ss );
					_medal.enabled = true;
				}
				else
				{
					_medal.enabled = false;
				}
			}

			// pos 0 shows both markers, 1 only the prefix and 2 only the suffix; any other value
			// hides both.
			_prefix.SetActive( d.pos == 0 || d.pos == 1 );
			_suffix.SetActive( d.pos == 0 || d.pos == 2 );
			_name.text = d.name;

			// statusView
			_status[ 0 ].value1 = d.status[ 0 ].power;
			// Each of the four status widgets takes the power of the matching status entry, so
			// d.status needs at least four entries.
			_status[ 1 ].value1 = d.status[ 1 ].power;
			_status[ 2 ].value1 = d.status[ 2 ].power;
			_status[ 3 ].value1 = d.status[ 3 ].power;

			_tribe.text = d.tribe;
			_special.text = d.special;

			// A negative divine value hides the icon; otherwise it indexes the sprite array of the
			// DivineImageObjects asset.
			if ( d.divine > -1 )
			{
				_divine.enabled = true;
				_divine.sprite = _divines.sprites[ d.divine ];
			}
			else
			{
				_divine.enabled = false;
			}

			if ( !d.attach.name.IsEmpty() )
			{
				_attach.text = SetSkillBlock( d.attach.name, d.attach.power );
			}
			else
			{
				_attach.text = string.Empty;
			}
			// The id is stored even when the attach name is empty, so OnButtonComment sends
			// whatever id the last SetData supplied.
			skillid = d.attach.id;
			// The button carries the title's index so the set-title event can tell which title was
			// pressed.
			_button.buttonIndex = d.index;
			_button.SetActiveCheck( b );
			_panel.SetActive( true );
		}

		/// <summary>
		/// An empty name gives empty text; a power below 1000 is appended after a space (name
		/// "Fire", power 3 gives "Fire 3"), and 1000 or more shows the name alone.
		/// </summary>
		public string SetSkillBlock( string nm, int pw )
		{
			string ss = string.Empty;
			if ( !nm.IsEmpty() )
			{
				if ( pw < 1000 ) ss = $"{nm} {pw}";
				else ss = $"{nm}";
			}
			return ss;
		}

		public void ResetDraw()
		{
			// The check mark is cleared before hiding, so a reused row does not come back checked.
			_button.SetActiveCheck( false );
			_panel.SetActive( false );
		}

		public void SetButton( bool b )
		{
			_button.SetActiveCheck( b );
		}

		public void SetButtonEnable( bool b )
		{
			_button.SetInteractable( b );
		}

		public void OnSetButton( ButtonEventData e )
		{
			_medalCanvas.OnSetTitle( e );
		}

		public void OnButtonComment( ButtonEventData e )
		{
			_medalCanvas.OnTitlesEnter( skillid );
		}
	}
}
