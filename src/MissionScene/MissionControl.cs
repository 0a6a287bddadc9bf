/*
 * Runs the mission selection screen. Start loads the mission table and activates this modal. On
 * first open, OnOpen mounts the mission image bundle, clears the selection, draws the heroine
 * blocks and the filtered mission list, and shows the chaos, law and action values. Button
 * callbacks store a static selection index that feeds the info panel and the start button. OnDone
 * checks the action cost before SetMission saves the mission and starts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Behaviour;
using CoreSystem.Expander;

using TMPro;
using DG.Tweening;
using DataSet;

namespace MissionScene {
	public class MissionControl : ControlBase,IModalStartDelay
	{
        //---
		[SerializeField]//イベント決定ボタン
		[SetComponent("EventCanvas/info/platetop/Button")]
		ButtonExpander	_startbutton;

		[SerializeField]//イベント情報UI
		[SetComponent("EventCanvas/infomission")]
		MissionInfoHandler _info;

		[SerializeField]//リスト
		[SetComponent("EventCanvas/eventlist/plate_list/List")]
		SimpleListBaseExpander	_lists;

		[SerializeField]//下メニュー
		[SetComponent("BottomCanvas")]
		BottomMenuHandler _bottomMenu;

        //---
		[SerializeField]//ユニットリスト
		[SetComponent("LoveCanvas/lovers/List/block{0}",14)]
		MissionUnitInfoHandler[]	_units;

        //---
		[SerializeField]
		[SetComponent("LoveCanvas/lovers/List")]
		GameObject	_listImage;
		[SerializeField]
		[SetComponent("LoveCanvas/lovers/storyImage")]
		Image	_storyImage;

        //---
		[SerializeField]
		[SetComponent("LoveCanvas/lovers/bottom/Button{0}",2)]
		ButtonExpander[]	_listButton;

        //---
		[SerializeField]
		[SetComponent("EventCanvas/force/plate/value{0}",3)]
		ValueControl[]  _addvalue;

		/// <summary>
		/// Holds the visible missions in list order, so a row's listIndex and selectMission both
		/// index into it.
		/// </summary>
		List<object> _missionLists	= new List<object>();
		/// <summary>
		/// Static so that list rows can compare their index against it. -1 means nothing is
		/// selected.
		/// </summary>
		public static int selectMission = -1;
        /// <summary>
        /// 0 shows the story image and 1 shows the heroine list. OnOpen does not reset it, so the
        /// last tab persists.
        /// </summary>
        public static int _selectLover;

		void Awake()
		{
		}

		// Use this for initialization
		void Start ()
		{
			DataSet.LDMissionDataSet.ReadDataSet();
			CoreModalControl.Instance.ActiveModal( this.gameObject );
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
		
		public override System.Collections.IEnumerator OnOpen()
		{
			// A repeat open only unlocks input. The full setup runs again only after OnClose
			// clears IsShow.
			if( IsShow == true )
			{
				{
					this.OnUnlockInput();
				}
			}
			else
			{
				// The bundle is mounted before drawing because OnSwicthDraw loads the story sprite
				// from it.
				yield return AssetLoad.AssetBundleMount("missionimage");
    			selectMission = -1;
				// The start button stays disabled until OnSelectSet sets a valid index for OnDone
				// to use.
				_startbutton.SetInteractable(false,true);
				LoverView();
				MissionListView();
            	this._bottomMenu.UpdateData();
                OnSwicthDraw();
                this._addvalue[0].value1 = UserDataSet.Save.gameData.chaos;
                this._addvalue[1].value1 = UserDataSet.Save.gameData.law;
                this._addvalue[2].value1 = UserDataSet.Save.gameData.moved;

				IsShow	= true;
            	if( this._FrontView != null )
            	{
                	yield return this._FrontView.OpenMotion();
            	}
				OnUnlockInputFirst();
				InformationCutinControl.Instance.SetDialogId(1);
			}
		}

		public override System.Collections.IEnumerator OnClose()
		{
			IsShow	= false;
			this.OnlockInput();
			{
				if( this._FrontView != null )
				{
					yield return this._FrontView.CloseMotion(0.2f,0.0f);
				}
			}
		}

		public override void OnKeyUpdate()
		{}

		public override void OnRightClick()
		{}

        void DebugUpdate()
        {
            MissionListView();
            LoverView();
            _lists.UpdateViewDatas();
        }

        // ラバーを描画する
        void LoverView()
        {
            var ho  = UserDataSet.Save.heroineData.GetHeroineEnable();
            for( int i = 0; i < _units.Length; i++ ) 
            {
                // Heroines fill the blocks in order, and blocks beyond the heroine count are
                // hidden.
                if( i < ho.Count )
                {
                    _units[i].PanelActive(true);
                    _units[i].SetData(ho[i]);
                    _units[i].UpdateDraw();
                }
                else
                {
                    _units[i].PanelActive(false);
                }
            }
        }

		void MissionListView()
		{
            var mc  = new CoreSystem.Conditions.MissionConditions();
			_missionLists.Clear();
			for( int i = 0; i < LDMissionDataSet.Instance.Count; i++ )
			{
				var	m	= LDMissionDataSet.Instance[i];
				if( m.ident.IsEmpty()==false )
				{
                    // A mission is listed only if it has an ident and its conditions pass. Debug
                    // switch 0 lists every mission that has an ident.
                    if( mc.GetConditions(m) == true || GameDatas.debugSwitch[0] == true )
                        _missionLists.Add(m);
				}
			}
			_lists.SetDatas(_missionLists,true);
		}

		public void OnInfoView( ButtonEventData e )
		{
			var	reciever	= e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>();
			_info.SetData( (MissionDataSet)_missionLists[reciever.listIndex] );
		}

		/// <summary>
		/// Restores the info panel to the selected mission, or clears it when nothing is selected.
		/// </summary>
		public void OnSelectView( ButtonEventData e )
		{
			if( selectMission != -1 )
				_info.SetData( (MissionDataSet)_missionLists[selectMission] );
			else
				_info.SetData( null );
		}

		public void OnSelectSet( ButtonEventData e )
		{
			var	reciever	= e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>();
			selectMission	= reciever.listIndex;
			_info.SetData( (MissionDataSet)_missionLists[selectMission] );
			// Redrawing the rows lets each row recheck which button to disable.
			_lists.UpdateViewDatas();
			_startbutton.SetInteractable(true,true);
		}

		public void OnDone( ButtonEventData e )
		{
			var m	= (MissionDataSet)_missionLists[selectMission];

            // m.moved is added to the action value. The mission is allowed while the sum stays at
            // or above zero: 3 + (-2) = 1 passes, while 1 + (-2) shows the not-enough-action
            // dialog.
            if( UserDataSet.Save.gameData.moved + m.moved >= 0 )
            {
                SetMission();

                // SetMission has just stored the mission ident, and the modal moves to the node
                // with that ident.
                CoreModalControl.Instance.RestorModalGoNode( UserDataSet.Save.gameData.mission );
            }
            else
            {
                DialogControl.QueueDialog(string.Empty,"行動力が足りません。",null,DialogControl.Mode.Check);
            }
		}

		public void OnTest( ButtonEventData e )
		{
			// Starts the mission without the action check or the node change.
			SetMission();
		}

        public void OnLoverSwicth( ButtonEventData e )
        {
            _selectLover    = e.buttonIndex;
    		OnSwicthDraw();
        }

        public void OnSwicthDraw()
        {
			// The active tab's button is disabled and only that tab's panel is shown.
			_listButton[0].interactable	= !(_selectLover == 0);
			_listButton[1].interactable	= !(_selectLover == 1);
			_storyImage.gameObject.SetActive(_selectLover == 0);
			_listImage.gameObject.SetActive(_selectLover == 1);

            string  path    = UserDataSet.Save.gameData.storyLog;
            if( _selectLover == 0 )
            {
                // An empty story log leaves the previous sprite in place.
                if( path.IsEmpty() == false )
                {
                    path    = "missionimage@{0}".Params(path);
                    _storyImage.sprite  = AssetLoad.Load<Sprite>(path);
                }
            }
            else
            {
                LoverView();
            }
        }


		/// <summary>
		/// Saves the chosen mission, applies its moved change and flags the first map scene entry
		/// before the game loop starts the mission.
		/// </summary>
		public void SetMission()
		{
			DataSet.MissionDataSet		scenarioDataSet	= (MissionDataSet)_missionLists[selectMission];
            UserDataSet.Save.gameData.missionData   = scenarioDataSet;
			UserDataSet.Save.gameData.mission	= scenarioDataSet.ident;
            UserDataSet.Save.gameData.moved     += scenarioDataSet.moved;
			UserDataSet.Save.mapData.firstMapScene = true;
            FunctionSet.Instance.gameloop.OnMissionStart();
        }
	}
}
