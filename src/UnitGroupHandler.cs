/*
 * Shows one division card. SetData stores a DivisionData and fills its number, land mark, name,
 * stats, special gauge, unit icons, leader marker, lock and reinforcement values, then shows the
 * panel. GetUnit maps the division's slot indexes into the enemy or player unit list. UpdateData
 * redraws from the stored data while the panel is visible, and ClearData drops the data and hides
 * the panel.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

using TMPro;
using DG.Tweening;
using DataSet;

	public class UnitGroupHandler : StatusHandlerBase
	{
		[SerializeField]
		[CoreSystem.SetComponent("panel/num")]
		UnityEngine.UI.Text			_num;

		[SerializeField]
		[CoreSystem.SetComponent("panel/land")]
		UnityEngine.UI.Image		_land;
		[SerializeField]
		[CoreSystem.SetAsset("LandImageObject")]
		LandImageObject				_marks;

		[SerializeField]
		[CoreSystem.SetComponent("panel/unique")]
		TextMeshProUGUI				_unique;
		[SerializeField]
		[CoreSystem.SetComponent("panel/Pow")]
		ValueControl				_Pow;
		[SerializeField]
		[CoreSystem.SetComponent("panel/Def")]
		ValueControl				_Def;
		[SerializeField]
		[CoreSystem.SetComponent("panel/Spd")]
		ValueControl				_Spd;
		[SerializeField]
		[CoreSystem.SetComponent("panel/Wis")]
		ValueControl				_Wis;
		[SerializeField]
		[CoreSystem.SetComponent("panel/Life")]
		ValueControl				_Life;

		[SerializeField]
		[CoreSystem.SetComponent("panel/GaugeSp")]
		ValueControl				_GaugeSp;
		[SerializeField]
		[CoreSystem.SetComponent("panel/GaugeSp/Count")]
		ValueControl				_GaugeSpCnt;

		[SerializeField]
		[CoreSystem.SetComponent("panel/APar")]
		ValueControl				_APar;

		[SerializeField]
		[CoreSystem.SetComponent("panel/leader")]
		RectTransform				_LeaderImage;
		int _Leader;

		[SerializeField]
		[CoreSystem.SetComponent("panel/TCost")]
		ValueControl				_TCost;

		[SerializeField]
		[CoreSystem.SetComponent("panel/Lock")]
		UnityEngine.UI.Image		_Lock;

		[SerializeField]
		[CoreSystem.SetComponent("panel/Rein")]
		ValueControl				_Rein;

		[SerializeField]
		[CoreSystem.SetComponent("panel/UnitIcon/face{0}/Icon",6)]
		UnityEngine.UI.Image[]	_Icons;
		[SerializeField]
		[CoreSystem.SetComponent("panel/UnitIcon/face{0}",6)]
		ExpanderData[]			_IconsEx;

		[SerializeField]
		[CoreSystem.SetComponent("panel")]
		GameObject				_panel;

    	/// <summary>
    	/// The last division drawn, or null after ClearData.
    	/// </summary>
    	public DataSet.DivisionData	data{get;private set;}

    	/// <summary>
    	/// One entry per division slot, null for empty slots, so handlers can index it by slot.
    	/// </summary>
    	public List<DataSet.UnitData>		unitdata{get;private set;}

		[SerializeField]
		[CoreSystem.SetComponent("panel/skill")]
		ButtonExpander				_skillselect;

        [SerializeField]
        UnitInfoHandler             _showInfo;

		[SerializeField]
        viewCallbackEvent			_viewCallback;

		[SerializeField]
		private bool _revLeader = false;
		
		[System.Serializable]
    	public class viewCallbackEvent : UnityEvent<int>{}

		// Use this for initialization
		void Start ()
		{
			
		}
	
		//// Update is called once per frame
		void Update ()
		{
			
		}

    	public void ClearData()
    	{
    	    this.data		= null;
			this._panel.SetActive( false );
    	}
    	public void UpdateData()
    	{
        	// Only a visible card is redrawn, so a cleared card stays hidden.
        	if( this._panel.activeSelf )
        	{
                SetData(this.data);
        	}
    	}

   		public override void SetData(params object[] obj)
   		{
    		// A null argument leaves the card as it was.
    		if( obj[0] != null )
    		{
        		this.data		= (DataSet.DivisionData)obj[0];

				if( this._num != null )
				{
					// Shows the zero-based index as a one-based number.
					this._num.text			= (data.index+1).ToString();
				}

				if( this._land != null )
				{
					this._land.sprite		= this._marks.sprites[data.land];
				}

				if( GameDatas.debugSwitch[1] == true )
				{
        			this._unique.text	= "{0}:{1} {2}/{3}".Params(data.index,data.unique,data.id,data.position);
				}
				else
				{
        			this._unique.text	= data.unique;
				}
				this._Life.value1		= data.HP;
				this._Life.max1			= data.MAXHP;
				this._Pow.value1		= data.POW;
				this._Def.value1		= data.DEF;
				this._Spd.value1		= data.SPD;
				this._Wis.value1		= data.WIS;

				this._skillselect.buttonIndex	= data.index;

				// force keeps a count in its hundreds and gauge progress in its remainder. 250
				// shows 50/100 with count 2, while 600 shows an empty 0/0 gauge with count 6 of 6.
				if( data.force == 600 )
				{
					this._GaugeSp.value1	= 0;
					this._GaugeSp.max1		= 0;
				}
				else
				{
					this._GaugeSp.value1	= (data.force%100);
					this._GaugeSp.max1		= 100;
				}
				if( this._GaugeSpCnt != null )
				{
					this._GaugeSpCnt.value1	= ((int)(data.force/100));
					this._GaugeSpCnt.max1	= 6;
				}

        		// Non-player dominions read from the enemy unit list.
        		unitdata		= GetUnit( data.divs, data.dominion != DataSetDef.PLYER_DOMINION );

				// The loop reads six entries, so GetUnit must return at least six. Icons start
				// hidden and expanders are cleared, so a slot emptied since the last draw shows
				// nothing.
				for( int i = 0; i < 6; i++ )
				{
					_Icons[i].gameObject.SetActive(false);
					if( this._IconsEx[i] != null )
					{
						this._IconsEx[i].Clear();
					}
					if( unitdata[i] != null )
					{
						string		lname	= "unitresource@bfs{0}:ic{0}".Params(unitdata[i].image1[0]);
						AssetLoad.UpdateImage(_Icons[i],lname);
						_Icons[i].gameObject.SetActive(true);

						if( this._IconsEx[i] != null )
						{
							var x		= new DivUnitData( unitdata[i] );
							this._IconsEx[i].Set(x);
						}
					}
				}

				if( this.data.leader != -1 )
				{
					// The leader slot is mirrored for non-player divisions and placed 30 units per
					// slot. Slot 1 gives x 30 for the player, and 5 - 1 = 4, or x 120, otherwise.
					var	rd	= ( this.data.dominion != DataSetDef.PLYER_DOMINION ) ? 5-this.data.leader : this.data.leader;
					var localpos			= this._LeaderImage.localPosition;
					localpos.x	= ( rd * 30 );
					this._LeaderImage.localPosition	= localpos;
				}

				if( this._Lock != null )
				{
						// The lock image shows while data.enable is true.
						this._Lock.enabled = this.data.enable;
				}

				if( this._Rein != null && this.data.enemyDivision != null)
				{
					// With an enemy division, zero reinforcements show 0/0 and otherwise the
					// current count over the enemy division's count. Without one, the values are
					// fixed at 1/2.
					if( this.data.reinforcements == 0 )
					{
						this._Rein.value1	= 0;
						this._Rein.max1		= 0;
					}
					else
					{
						this._Rein.value1	= this.data.reinforcements;
						this._Rein.max1		= this.data.enemyDivision.reinforcements;
					}
				}
				if(this._Rein != null && this.data.enemyDivision == null)
				{
					this._Rein.value1	= 1;
					this._Rein.max1		= 2;
				}
				
        		this._panel.SetActive(true);
    		}
   		}

		/// <summary>
		/// ユニットのデータを取得します
		/// </summary>
		/// <param name="divs">部隊データ</param>
		/// <param name="b">True:EnemyUnit / False:PlayerUnit</param>
		/// <returns>ユニットデータ生成</returns>
		public List<DataSet.UnitData>	GetUnit( List<int> divs, bool b )
		{
			var	unitdata	= ( b ) ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player;
			var	r			= new List<DataSet.UnitData>();
			for( int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++ )
			{
				// Indexes at or below NONINDEX or past the list end become null. The result
				// therefore has DIVISIONDATASET_DIVS entries whose positions match the division
				// slots.
				if( divs[i] > DataSetDef.NONINDEX && divs[i] < unitdata.Count )
				{
					r.Add(unitdata[divs[i]]);
				}
				else
				{
					r.Add(null);
				}
			}

			return r;
		}

		public void OnUnitInfoView( ButtonEventData e )
		{
			var ud		= unitdata[e.buttonIndex];
		}

		public void OnSelect( ButtonEventData e )
		{
			Debug.Log( StringExtensions.Field("OnSelect",e) );
			var ud		= unitdata[e.buttonIndex];
		}

		public void OnView( ButtonEventData e )
		{
		}

		public void OnViewRecall( ButtonEventData e )
		{
		}
	}
