/*
 * Shows the id, name and structure image of the map tile passed to SetData. Both are blanked on
 * Start, on ClearData, or when SetData receives null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using CoreSystem;
using CoreSystem.Behaviour;

using TMPro;
using DG.Tweening;
using DataSet;

	public class TownStatusHandler : CoreSystem.CoreMonoBehaviour,CoreSystem.IStatusHandler
	{
    	[SerializeField]
    	[CoreSystem.SetComponent("image")]
    	UnityEngine.UI.Image	_image;

    	[SerializeField]
    	[CoreSystem.SetComponent("name")]
    	TextMeshProUGUI	_name;

		[SerializeField]
		TownImageObject	_townImageObject;

		[SerializeField]
		void Awake()
		{
			
		}

		//// Use this for initialization
		void Start ()
		{
			_image.sprite	= null;
			_name.text		= string.Empty;
		}
	
		//// Update is called once per frame
		void Update ()
		{
		
		}

    	public void UpdateData()
    	{
    	}
   		public void SetData(params object[] obj)
   		{
			if( obj[0] != null )
			{
				var	m	= obj[0] as		MapData;
				// The text is the tile id and name joined by a colon.
				this._name.text		= "{0}:{1}".Params(m.id,m.name);
				// A structure index past the table's end keeps the previous image while the name
				// still updates.
				if( m.structure < _townImageObject.sprites.Length )
				{
					this._image.sprite	= _townImageObject.sprites[m.structure];
				}
			}
			else
			{
				this._image.sprite	= null;
				this._name.text		= string.Empty;
			}
   		}

    	public void ClearData()
    	{
			_image.sprite	= null;
			_name.text		= string.Empty;
    	}
	}
