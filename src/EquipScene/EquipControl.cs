/*
 * Controller for the equipment scene: it opens and closes through ControlBase coroutines and
 * routes buy, sell, use, equip and unequip requests to FunctionSet.Instance.equip. Unit actions
 * read the unit held by the unit info canvas, and division actions index the player's saved
 * divisions by button index. After a change it plays a sound and redraws; OnUpdateData is the
 * shared refresh, first recomputing the equip list filter for the held unit and then redrawing
 * unit equips, the unit list, the equip list and unit info. Bulk unequip actions run only after a
 * Yes in a confirmation dialog.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;

namespace EquipScene
{
	public class EquipControl : ControlBase, IModalStartDelay
	{
		[SerializeField, SetComponent( "UnitListCanvas" )]
		private UnitListHandler _UnitListCanvas = null;

		[SerializeField, SetComponent( "UnitInfoCanvas" )]
		private UnitInfoHandler _UnitInfoCanvas = null;

		[SerializeField, SetComponent( "BottomCanvas" )]
		private BottomMenuHandler _BottomCanvas = null;

		[SerializeField, SetComponent( "EquipCanvas" )]
		private EquipListHandler _EquipCanvas = null;

		[SerializeField, SetComponent( "UnitListCanvas/UnitEquipItems" )]
		private UnitEquipHandler _UnitEquip;

		[SerializeField] private AudioClip _buyAudio;
		[SerializeField] private AudioClip _saleAudio;
		[SerializeField] private AudioClip _setEquip;
		[SerializeField] private AudioClip _rejectEquip;

		// Use this for initialization
		void Awake()
		{

		}

		// Use this for initialization
		void Start()
		{
			_BottomCanvas.UpdateData();
			_UnitInfoCanvas.ClearData();
			// The scene registers itself as the active modal once its canvases have been reset.
			CoreModalControl.Instance.ActiveModal( gameObject );
		}

		// Update is called once per frame
		void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			// Opening while already shown only unlocks input; setup and the open motion are
			// skipped.
			if ( IsShow )
			{
				// 再度開く場合はうまく動作しないので戻るものとする
				OnUnlockInput();
			}
			else
			{
				IsShow = true;

				// 初期化された時に表示させる場合の処理
				{
					// Setup clears the equip list, applies filter 0, shows unit list mode 0, then
					// passes -1, -1 so no hand type is treated as held.
					_EquipCanvas.ClearData();
					_EquipCanvas.SetFilter( 0 );
					_UnitListCanvas.SetData( 0 );
					_EquipCanvas.UpdateDataUnit( -1, -1 );
				}

				if ( _FrontView != null )
				{
					// Input stays locked until the open motion finishes.
					yield return _FrontView.OpenMotion();
				}

				OnUnlockInputFirst();

				// 装備の購入
				InformationCutinControl.Instance.SetDialogId( 5 );
			}
			yield break;
		}

		public override IEnumerator OnClose()
		{
			// Input is locked before the close motion, so nothing is handled while it plays.
			IsShow = false;

			OnlockInput();

			if ( _FrontView != null )
			{
				yield return _FrontView.CloseMotion( 0.2f, 0f );
			}
			yield break;
		}

		public override void OnKeyUpdate()
		{

		}

		public override void OnRightClick()
		{
			// A right-click acts as a click on the bottom menu's command button.
			CoreModalControl.ExecuteEventClick( "BottomCanvas/menu/Command" );
		}

		//---

		public void OnUpdateData()
		{
			// SetUnitEquip runs first so the equip list filter matches the held unit before the
			// lists redraw; it also plays the set sound when a unit is held.
			SetUnitEquip();
			_UnitEquip.UpdateData();
			_UnitListCanvas.UpdateData();
			_EquipCanvas.UpdateData();
			_UnitInfoCanvas.UpdateData();
		}

		//---

		//--- EtsCommand

		public void OnDropEquip( int n, FunctionSets.DivUnitData du, ItemData im )
		{
			// 在庫があるかどうか
			if ( im.max - im.equips > 0 )
			{
				// 装備が選択した装備のタイプかどうか
				if ( du.unit.unitDatas.equipID[ n ] == im.equipType.id )
				{
					// Equipping needs a free copy (max minus equips above zero: max 3 with 3
					// equipped is refused) and an item type equal to the unit's equip type for
					// slot n; refusals do nothing and play no sound.
					FunctionSet.Instance.equip.OnDropEquip( n, du.unit, im );
					PlaySound( _setEquip );
					OnUpdateData();
				}
			}
		}

		public void OnEjectEquip( int n, FunctionSets.DivUnitData du )
		{
			// Index -1 marks an empty slot, so ejecting it does nothing.
			if ( du.unit.equips[ n ].index != -1 )
			{
				FunctionSet.Instance.equip.OnEjectEquip( n, du.unit );
				PlaySound( _rejectEquip );
				OnUpdateData();
			}
		}

		// 消耗品購入
		public void OnEquipBay( ButtonEventData e )
		{
			// Buying acts only when the item info panel holds a stacked selection; ErrorCheckBuy
			// returns empty text when allowed, otherwise that text is shown in a check dialog.
			if ( _EquipCanvas.itemInfo.IsStack )
			{
				var im = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
				string rs = FunctionSet.Instance.equip.ErrorCheckBuy( im );
				if ( rs.IsEmpty() )
				{
					EquipBay( im );
				}
				else
				{
					DialogControl.QueueDialog( string.Empty, rs, null, DialogControl.Mode.Check );
				}
			}
		}

		public void EquipBay( ItemData im )
		{
			// A purchase redraws only the equip list and the bottom bar, not the units.
			FunctionSet.Instance.equip.OnEquipBay( im );
			_EquipCanvas.UpdateData();
			_BottomCanvas.UpdateData();
			PlaySound( _buyAudio );
		}

		// 消耗品売却
		public void OnEquipSale( ButtonEventData e )
		{
			// Same flow as buying, with ErrorCheckSale deciding whether the sale goes ahead.
			if ( _EquipCanvas.itemInfo.IsStack )
			{
				var im = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
				string rs = FunctionSet.Instance.equip.ErrorCheckSale( im );
				if ( rs.IsEmpty() )
				{
					EquipSale( im );
				}
				else
				{
					DialogControl.QueueDialog( string.Empty, rs, null, DialogControl.Mode.Check );
				}
			}
		}

		public void EquipSale( ItemData im )
		{
			FunctionSet.Instance.equip.OnEquipSale( im );
			_EquipCanvas.UpdateData();
			_BottomCanvas.UpdateData();
			PlaySound( _saleAudio );
		}

		// 消耗品使用
		public void OnEquipUse( ButtonEventData e )
		{
			if ( _EquipCanvas.itemInfo.IsStack )
			{
				// Same flow as buying, with ErrorCheckUse deciding whether the item is used.
				var im = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
				string rs = FunctionSet.Instance.equip.ErrorCheckUse( im );
				if ( rs.IsEmpty() )
				{
					EquipUse( im );
				}
				else
				{
					DialogControl.QueueDialog( string.Empty, rs, null, DialogControl.Mode.Check );
				}
			}
		}

		public void EquipUse( ItemData im )
		{
			// Using an item redraws the bottom bar and then runs the full refresh, units included.
			FunctionSet.Instance.equip.OnEquipUse( im );
			_BottomCanvas.UpdateData();
			OnUpdateData();
		}

		//---

		public void OnUnitEjectEquip( ButtonEventData e )
		{
			int n = e.buttonIndex;
			// The button index selects the equip slot on the held unit.
			var du = ( FunctionSets.DivUnitData )_UnitInfoCanvas.GetStackData();
			if ( du.unit.equips[ n ].index != -1 )
			{
				FunctionSet.Instance.equip.OnEjectEquip( n, du.unit );
				PlaySound( _rejectEquip );
				OnUpdateData();
			}
		}

		//--- ユニット装備

		public void SetUnitStack( object e )
		{
			SetUnitEquip();
		}

		public void SetUnitEquip()
		{
			var du = ( FunctionSets.DivUnitData )_UnitInfoCanvas.GetStackData();
			if ( du != null && du.unit != null )
			{
				// 音を鳴らす
				PlaySound( soundResources.Sets );
				// Each hand passes the unit's equip type id only when that slot is filled; slot 0
				// filled and slot 1 empty gives (equipID[0], -1).
				var mhand = du.unit.equips[ 0 ].index != -1 ? du.unit.unitDatas.equipID[ 0 ] : -1;
				var shand = du.unit.equips[ 1 ].index != -1 ? du.unit.unitDatas.equipID[ 1 ] : -1;
				_EquipCanvas.UpdateDataUnit( mhand, shand );
			}
			else
			{
				_EquipCanvas.UpdateDataUnit( -1, -1 );
			}
		}

		//---

		public void OnUnitAllEjectEquip( ButtonEventData e )
		{
			// Only a Yes answer runs the overload without arguments.
			DialogControl.QueueDialog( string.Empty,
								"すべてのユニットの装備を;解除しますか？",
								 ( bool b ) => { if ( b ) OnUnitAllEjectEquip(); },
								 DialogControl.Mode.YesNo );
		}

		public void OnUnitAllEjectEquip()
		{
			// All
			FunctionSet.Instance.equip.OnUnitAllEjectEquip();
			PlaySound( _rejectEquip );
			OnUpdateData();
		}

		public void OnDivisionAllEjectEquip( ButtonEventData e )
		{
			DialogControl.QueueDialog( string.Empty,
								"すべての師団の装備を;解除しますか？",
								 ( bool b ) => { if ( b ) OnDivisionAllEjectEquip(); },
								 DialogControl.Mode.YesNo );
		}

		public void OnDivisionAllEjectEquip()
		{
			// 師団
			FunctionSet.Instance.equip.OnDivisionAllEjectEquip();
			PlaySound( _rejectEquip );
			OnUpdateData();
		}

		public void OnXDivisionAllEjectEquip( ButtonEventData e )
		{
			DialogControl.QueueDialog( string.Empty,
								"編成されていないユニットの装備を;解除しますか？",
								 ( bool b ) => { if ( b ) OnXDivisionAllEjectEquip(); },
								 DialogControl.Mode.YesNo );
		}

		public void OnXDivisionAllEjectEquip()
		{
			// 師団以外
			FunctionSet.Instance.equip.OnXDivisionAllEjectEquip();
			PlaySound( _rejectEquip );
			OnUpdateData();
		}

		public void OnDivisionSetEquip( ButtonEventData e )
		{
			DivisionSetEquip( e.buttonIndex );
		}
		public void DivisionSetEquip( int n )
		{
			// The division comes from the button index; a disabled division is ignored.
			var div = UserDataSet.Save.divisions.player[ n ];
			if ( div.enable == true )
			{
				FunctionSet.Instance.equip.OnDivisionSetEquip( div );
				PlaySound( _setEquip );
				OnUpdateData();
			}
		}

		public void OnDivisionEjectEquip( ButtonEventData e )
		{
			DivisionEjectEquip( e.buttonIndex );
		}
		public void DivisionEjectEquip( int n )
		{
			var div = UserDataSet.Save.divisions.player[ n ];
			if ( div.enable == true )
			{
				FunctionSet.Instance.equip.OnDivisionEjectEquip( div );
				PlaySound( _rejectEquip );
				OnUpdateData();
			}
		}

		public void OnDropEquip0( ButtonEventData e )
		{
			var du = ( FunctionSets.DivUnitData )_UnitInfoCanvas.GetStackData();
			// スタック
			if ( du != null && du.unit != null && du.unit.IsStandbyPosEnable )
			{
				var im = e.expanderData[ 1 ].Get<ItemData>();
				OnDropEquip( 0, du, im );
			}
		}
		/// <summary>
		/// Same as OnDropEquip0, for slot 1.
		/// </summary>
		public void OnDropEquip1( ButtonEventData e )
		{
			var du = ( FunctionSets.DivUnitData )_UnitInfoCanvas.GetStackData();
			// スタック
			if ( du != null && du.unit != null && du.unit.IsStandbyPosEnable )
			{
				var im = e.expanderData[ 1 ].Get<ItemData>();
				OnDropEquip( 1, du, im );
			}
		}
	}
}
