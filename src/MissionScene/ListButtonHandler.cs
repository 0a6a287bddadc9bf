/*
 * Draws one row of the mission list. The list passes a MissionDataSet, or null to hide the row.
 * The row shows the name, category icon and deadline text, and disables its button when its list
 * index equals MissionControl.selectMission.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Behaviour;
using CoreSystem.Expander;

using TMPro;
using DG.Tweening;
using DataSet;

namespace MissionScene {
    public class ListButtonHandler : CoreSystem.CoreMonoBehaviour, ISimpleListExpander
    {
    	[SerializeField]
    	[CoreSystem.SetComponent("Panel")]
    	GameObject	_panel;
    	[SerializeField]
    	[CoreSystem.SetComponent("Panel/name")]
    	TextMeshProUGUI	_name;
    	[SerializeField]
    	[CoreSystem.SetComponent("Panel/cate")]
    	UnityEngine.UI.Image	_cate;
    	[SerializeField]
    	Sprite[]	_cates;
    	[SerializeField]
    	[CoreSystem.SetComponent("Panel/value")]
    	TextMeshProUGUI	_value;

    	[SerializeField]
    	[SetComponent("this")]
    	ButtonExpander _button;

    	void Awake()
    	{
    	}

    	void Start()
    	{
    	}

    	void Update()
    	{
    	}

        public void OnDrawData( object dat, bool en, int ix )
        {
			bool b	= (dat != null);

			_panel.SetActive( b );
			if( b == true )
			{
                var x	= (MissionDataSet)dat;
                // Debug switch 0 prefixes the mission ident to its name.
                if( GameDatas.debugSwitch[0] == true )
    				this._name.text	= x.ident + ":" + x.name;
                else
    				this._name.text	= x.name;

                this._cate.sprite   = _cates[x.category];
                string tx       = GetLimitStr(x.limit,x.advanceLimit);
    			this._value.text    = tx;
            }
			var r	= GetComponent<SimpleListBaseExpanderReciever>();
			if( r != null )
			{
				// The row holding the current selection is disabled and the others stay clickable.
				_button.SetInteractable( MissionControl.selectMission != r.listIndex );
			}

        }

        public string GetLimitStr(int ix, string ad)
        {
            // -1 shows the mission's own advanceLimit text and 0 means no deadline. Any other
            // value names the chapter whose end is the limit, passed as the {0} argument, so 3
            // gives 3章終了.
            switch( ix )
            {
                case -1:    return( ad );
                case 0:     return( "期限無し" );
                default:    return( "{0}章終了".Params(ix) );
            }
        }
	}
}
