/*
 * Runs the employ screen around one shared record, FunctionSet.Instance.employ.employData, which
 * the mother panel, medal panel, unit list and info canvas all read and change. Each selection
 * handler edits that record and drops medals and titles that no longer fit the new unit or mother.
 * It then recalculates through UpdateEmployData or UpdateEmployDataCost, redraws the affected
 * canvases and calls UpdateButtons to refresh the button states. OnOpen restores saved filter
 * switches, mounts assets, clears the record and draws; OnClose stores the switches back.
 * CreateUnit needs an empty ErrorCheck result, pays, creates and then hands the result to the
 * event canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.EventSystems;
using FunctionSets;
using DataSet;

namespace EmployScene
{
	/// <summary>
	/// 雇用シークエンス
	/// </summary>
	public class EmpolyControl : ControlBase, IModalStartDelay
	{

		/// <summary>
		/// 筆頭ウィンドウハンドル
		/// </summary>
		[SerializeField, SetComponent("EmpolyCanvas")]
		private EmpolyCanvasHandler _EmpolyCanvas;

		/// <summary>
		/// ユニットリストウィンドウハンドル
		/// </summary>
		[SerializeField, SetComponent("UnitListCanvas")]
		private UnitListHandler _UnitListCanvas;

		/// <summary>
		/// フィルター
		/// </summary>
		[SerializeField, SetComponent("UnitListCanvas/filterset")]
		private UnitListFilterHandler _filterset;

		/// <summary>
		/// ユニットインフォメーションウィンドウハンドル
		/// </summary>
		[SerializeField, SetComponent("UnitInfoCanvas")]
		private UnitInfoHandler _UnitInfoCanvas;

		/// <summary>
		/// ボトムウィンドウハンドル
		/// </summary>
		[SerializeField, SetComponent("BottomCanvas")]
		private BottomMenuHandler _BottomCanvas;

		/// <summary>
		/// マザー選択ウィンドウ
		/// </summary>
		[SerializeField, SetComponent("MotherCanvas")]
		private MotherCanvasHandler _MotherCanvas;

		/// <summary>
		/// メダル選択ウィンドウ
		/// </summary>
		[SerializeField, SetComponent("MedalCanvas")]
		private MedalCanvasHandler _MedalCanvas;

		/// <summary>
		/// マザーパネル表示ボタン
		/// </summary>
		[SerializeField, SetComponent("EmpolyCanvas/buttonplate/motherbutton")]
		private ButtonExpander _motherbutton;

		/// <summary>
		/// メダルパネル表示ボタン
		/// </summary>
		[SerializeField, SetComponent("EmpolyCanvas/buttonplate/medalbutton")]
		private ButtonExpander _medalbutton;

		/// <summary>
		/// ユニット確定ボタン
		/// </summary>
		[SerializeField, SetComponent("EmpolyCanvas/unit/panel/Done")]
		private ButtonExpander _donebutton;

		/// <summary>
		/// 育成装備引き継ぎボタン
		/// </summary>
		[SerializeField, SetComponent("EmpolyCanvas/dir")]
		private ButtonExpander _dirbutton;
		/// <summary>
		/// フォーメーションリセットボタン
		/// </summary>
		[SerializeField, SetComponent("EmpolyCanvas/crst")]
		private ButtonExpander _crstbutton;


		/// <summary>
		/// Receives the created unit's first image, unique value, heroine and the carry-over flag
		/// from CreateUnit, and is activated as a modal afterwards.
		/// </summary>
		[SerializeField, SetComponent("EmployUnitEventCanvas")]
		private EmployUnitEventControl _EmployUnitEvent;

		/// <summary>
		/// キャンセル時のSE
		/// </summary>
		[SerializeField]
		private AudioClip _rejectUnitAudio;

		/// <summary>
		/// 育成装備を引き継ぐフラグ
		/// </summary>
		private static bool CreateDirct { get { return OptionSaveSet.Save.defaultOption.Dialogs[1]; } set { OptionSaveSet.Save.defaultOption.Dialogs[1] = value; } }

		/// <summary>
		/// 引き継ぎ後にステータスをクリアするフラグ
		/// </summary>
		private static bool CreateReset { get { return OptionSaveSet.Save.defaultOption.Dialogs[2]; } set { OptionSaveSet.Save.defaultOption.Dialogs[2] = value; } }

		/// <summary>
		/// Keeps the four compatibility filter switches between openings; being static, it outlives
		/// this component. OnOpen copies it into UnitListHandler.switchs.compti and OnClose copies
		/// it back, so a reopened screen shows the last filter state; the first opening has all
		/// four on.
		/// </summary>
		static bool[] FileterComp = { true, true, true, true };


		/// <summary>
		/// 初期化
		/// </summary>
		void Awake()
		{

		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Start()
		{

			Debug.Log("OperationControl.Start".Red());

			// The bottom bar and the info canvas are prepared before this object is registered as
			// the active modal.
			_BottomCanvas.UpdateData();
			_UnitInfoCanvas.ClearData();


			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		/// <summary>
		/// 更新
		/// </summary>
		private void Update()
		{
		}

		/// <summary>
		/// ウィンドウの開放アクション 
		/// </summary>
		/// <returns></returns>
		public override IEnumerator OnOpen()
		{


			// Only the first OnOpen while hidden does the full setup; a repeat call while IsShow
			// is still true just unlocks input. OnClose resets IsShow so the next opening sets up
			// again.
			if (!IsShow)
			{
				IsShow = true;
				// Filter switches are restored before SetData(0) fills the unit list, so the first
				// draw already uses them.
				for (int i = 0; i < 4; i++)
				{
					UnitListHandler.switchs.compti[i] = FileterComp[i];
				}

				// The bundle mount is awaited before anything is drawn.
				yield return AssetLoad.AssetBundleMount("spawnimage");
				// Clearing the record means every opening starts with no mother, unit, medals or
				// titles; the following redraws and UpdateButtons show that empty state.
				FunctionSet.Instance.employ.employData.Clear();
				_EmpolyCanvas.DrawUpdate();
				_UnitListCanvas.SetData(0);
				UpdateButtons();


				// The sprite switches to its disabled look when a flag is off and the label is
				// active when it is on; the flags are the saved option entries Dialogs[1] and
				// Dialogs[2].
				_dirbutton.SetSwapSpriteDisble(!CreateDirct);

				_dirbutton.SetActiveText(CreateDirct);

				_crstbutton.SetSwapSpriteDisble(!CreateReset);

				_crstbutton.SetActiveText(CreateReset);

				_filterset.OnSetCompatiUpdate();

				// Input is unlocked only after the optional front view finishes its open motion.
				if (_FrontView != null)
				{
					yield return _FrontView.OpenMotion();
				}
				// ロック解除
				OnUnlockInputFirst();
				InformationCutinControl.Instance.SetDialogId(6);
			}
			else
			{
				OnUnlockInput();
			}

		}

		/// <summary>
		/// ウィンドウの閉鎖アクション 
		/// </summary>
		/// <returns></returns>
		public override IEnumerator OnClose()
		{
			// Input is locked before the close motion runs so no clicks reach the screen while it
			// closes.
			IsShow = false;
			// 操作ロック 
			OnlockInput();


			// Saves the list's current filter switches so the next OnOpen can restore them.
			for (int i = 0; i < 4; i++)
			{
				FileterComp[i] = UnitListHandler.switchs.compti[i];
			}

			if (_FrontView != null)
			{
				yield return _FrontView.CloseMotion();
			}
		}

		/// <summary>
		/// キー入力
		/// </summary>
		public override void OnKeyUpdate()
		{

		}

		/// <summary>
		/// 右クリックで戦闘画面
		/// </summary>
		public override void OnRightClick()
		{
			// A right click is turned into a click on the bottom menu's Command button.
			CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");

		}

		/// <summary>
		/// Mother button: with its panel open, the check is off and the icon shown; with it closed,
		/// the check is on only while no heroine is chosen. Medal button: with its panel open, the
		/// label reads the confirm text, the icon shows and the check is on if either medal slot is
		/// filled. With it closed, the check is on only when a heroine and a unit are chosen and
		/// both slots are empty. Example: heroine and unit set, medal[0] set, panel closed gives
		/// check off. The done button is checked and clickable only when ErrorPreCheck passes.
		/// </summary>
		public void UpdateButtons()
		{

			if (_MotherCanvas.IsPanelShow)
			{
				_motherbutton.SetActiveCheck(false);
				_motherbutton.IconTarget.enabled = true;
			}
			else
			{
				if (FunctionSet.Instance.employ.employData.heroineData != null)
				{
					_motherbutton.SetActiveCheck(false);
					_motherbutton.IconTarget.enabled = false;
				}
				else
				{
					_motherbutton.SetActiveCheck(true);
					_motherbutton.IconTarget.enabled = false;
				}
			}


			_medalbutton.MLabelTarget.text = "称号選択";
			if (_MedalCanvas.IsPanelShow)
			{

				_medalbutton.MLabelTarget.text = "称号確定";
				_medalbutton.IconTarget.enabled = true;
				if (FunctionSet.Instance.employ.employData.medal[0] != null || FunctionSet.Instance.employ.employData.medal[1] != null)
				{
					_medalbutton.SetActiveCheck(true);
				}
				else
				{
					_medalbutton.SetActiveCheck(false);
				}

			}
			else if (FunctionSet.Instance.employ.employData.heroineData != null
					&& FunctionSet.Instance.employ.employData.selectUnit != null
					&& FunctionSet.Instance.employ.employData.medal[0] == null
					&& FunctionSet.Instance.employ.employData.medal[1] == null)
			{
				_medalbutton.SetActiveCheck(true);
				_medalbutton.IconTarget.enabled = false;
			}
			else
			{
				_medalbutton.SetActiveCheck(false);
				_medalbutton.IconTarget.enabled = false;
			}


			if (FunctionSet.Instance.employ.ErrorPreCheck())
			{
				_donebutton.SetActiveCheck(true);
				_donebutton.SetInteractable(true);
			}
			else
			{
				_donebutton.SetActiveCheck(false);
				_donebutton.SetInteractable(false);
			}

		}

		/// <summary>
		/// Adapter for event triggers that send BaseEventData; OnShowMother does not read its
		/// argument, so passing null is harmless.
		/// </summary>
		public void OnShowMotherClose(BaseEventData e)
		{
			OnShowMother(null);
		}


		/// <summary>
		/// Toggles the mother panel after hiding the medal panel, so these handlers never leave
		/// both panels open; the Close sound plays on hide and Click on show.
		/// </summary>
		public void OnShowMother(ButtonEventData e)
		{
			if (_MedalCanvas.IsPanelShow)
			{
				_MedalCanvas.Hide();

			}

			if (_MotherCanvas.IsPanelShow)
			{

				_MotherCanvas.Hide();
				PlaySound(EmpolyControl.soundResources.Close);
			}
			else
			{
				_MotherCanvas.Show();
				PlaySound(EmpolyControl.soundResources.Click);
			}
			UpdateButtons();
		}

		/// <summary>
		/// Mirror of OnShowMother for the medal panel; MedalCanvasHandler.Show also stages the
		/// committed medals through OnInitMedal.
		/// </summary>
		public void OnShowMedal(ButtonEventData e)
		{
			if (_MotherCanvas.IsPanelShow)
			{
				_MotherCanvas.Hide();

			}

			if (_MedalCanvas.IsPanelShow)
			{
				_MedalCanvas.Hide();
				PlaySound(EmpolyControl.soundResources.Close);
			}
			else
			{

				_MedalCanvas.Show();
				PlaySound(EmpolyControl.soundResources.Click);
			}

			UpdateButtons();
		}

		/// <summary>
		/// Takes the heroine from the button's first expander entry and passes its mother to the
		/// filter. If the chosen unit's recipe has -1 at that mother's index, the unit is
		/// deselected. Example: recipe.mother {0, -1, 3} with mother 1 clears the unit and the info
		/// stack. Medals are then checked per slot: with a unit, medals failing GetEmployGrowth are
		/// dropped with their titles; without a unit, both slots are cleared.
		/// </summary>
		public void OnSetMother(ButtonEventData e)
		{

			HeroineData hme = e.expanderData[0].Get<HeroineData>();
			_filterset.OnSetMotherOpt(hme.mother);

			EmployData ep = FunctionSet.Instance.employ.employData;
			ep.heroineData = hme;

			if (ep.selectUnit != null)
			{//メダルの確認
				// The recipe is looked up by the selected unit's index.
				RecipeDataSet rc = LDRecipeDataSet.Instance.Find(a => a.index == ep.selectUnit.index);
				if (rc.mother[ep.heroineData.mother] == -1)
				{//育成できるマザーでなかったら

					ep.selectUnit = null;

					_UnitInfoCanvas.ClearStack();
				}
			}


			for (int i = 0; i < 2; i++)
			{
				if (ep.selectUnit != null)
				{
					if (ep.medal[i] != null)
					{
						if (!FunctionSet.Instance.employ.GetEmployGrowth(ep.selectUnit, ep.medal[i]))
						{
							ep.medal[i] = null;

							ep.titles[i] = null;
						}
					}
				}
				else
				{
					ep.titles[i] = null;
					ep.medal[i] = null;
				}
			}
			// Recalculates and redraws everything after the record has been made consistent.
			PlaySound(EmpolyControl.soundResources.Sets);
			FunctionSet.Instance.employ.UpdateEmployData();
			_EmpolyCanvas.DrawUpdate();
			_MotherCanvas.DrawUpdate();
			_UnitListCanvas.UpdateData();
			UpdateButtons();
		}


		/// <summary>
		/// Accepts the info canvas's selected unit only if IsStandbyEnable is true and category is
		/// not 0. It stores the unit and its unique value, then drops medals that cannot grow with
		/// it. Recalculation and the emblem redraw happen even when the unit is rejected. Unlike
		/// the object overload, it plays no sound and does not refresh the buttons.
		/// </summary>
		public void OnSetUnit(ButtonEventData e)
		{
			DivUnitData du = _UnitInfoCanvas.GetDataSelect<DivUnitData>();

			if (du.unit.IsStandbyEnable && du.unit.category != 0)
			{
				EmployData ep = FunctionSet.Instance.employ.employData;
				ep.selectUnit = du.unit;
				ep.unique = du.unit.unique;

				for (int i = 0; i < 2; i++)
				{
					if (ep.medal[i] != null)
					{
						if (!FunctionSet.Instance.employ.GetEmployGrowth(ep.selectUnit, ep.medal[i]))
						{
							ep.medal[i] = null;

							ep.titles[i] = null;
						}
					}
				}
			}
			FunctionSet.Instance.employ.UpdateEmployData();
			_EmpolyCanvas.DrawUpdate();
		}

		/// <summary>
		/// Entry point for list events that pass a DivUnitData; a null unit, a unit that is not on
		/// standby or one with category 0 is ignored.
		/// </summary>
		public void OnSetUnit(object e)
		{
			Debug.Log("OnSetUnit".Red());
			EmployData ep = FunctionSet.Instance.employ.employData;
			DivUnitData du = (DivUnitData)e;
			if (du.unit != null)
			{
				if (du.unit.IsStandbyEnable && du.unit.category != 0)
				{


					FunctionSet.Instance.employ.employData.selectUnit = du.unit;
					FunctionSet.Instance.employ.employData.unique = du.unit.unique;
					PlaySound(EmpolyControl.soundResources.Sets);

					for (int i = 0; i < 2; i++)
					{
						if (ep.medal[i] != null)
						{
							if (!FunctionSet.Instance.employ.GetEmployGrowth(ep.selectUnit, ep.medal[i]))
							{
								ep.medal[i] = null;

								ep.titles[i] = null;
							}
						}
					}

					// With no heroine chosen, only the cost is recalculated instead of the full
					// employ data.
					if (ep.heroineData != null)
					{
						FunctionSet.Instance.employ.UpdateEmployData();
					}
					else
					{
						FunctionSet.Instance.employ.UpdateEmployDataCost();
					}

					_MotherCanvas.DrawUpdate();
					_EmpolyCanvas.DrawUpdate();

					UpdateButtons();
				}
			}
		}

		/// <summary>
		/// Puts the medal into the staging slot tmedal[n], not into medal[n]; it becomes committed
		/// only when a title is chosen in OnSetTitle. It does nothing without a selected unit or if
		/// GetEmployGrowth rejects the medal.
		/// </summary>
		public void OnSetMedal(ItemData im, int n)
		{

			EmployData ep = FunctionSet.Instance.employ.employData;

			if (ep.selectUnit != null)
			{
				if (FunctionSet.Instance.employ.GetEmployGrowth(ep.selectUnit, im))
				{
					ep.tmedal[n] = im;
					PlaySound(EmpolyControl.soundResources.Sets);

					_MedalCanvas.DrawUpdate();
				}
			}
		}

		public void OnDeleteMedal(ButtonEventData e) { OnDeleteMedal(e.buttonIndex); }

		/// <summary>
		/// The committed medal, the staged medal and the title of slot n are cleared together so
		/// the three arrays stay in step.
		/// </summary>
		public void OnDeleteMedal(int n)
		{

			EmployData ep = FunctionSet.Instance.employ.employData;
			ep.medal[n] = null;
			ep.tmedal[n] = null;
			ep.titles[n] = null;
			FunctionSet.Instance.employ.UpdateEmployData();

			_EmpolyCanvas.DrawUpdate();
			_MedalCanvas.DrawUpdate();
		}

		/// <summary>
		/// Copies the committed medals into staging so an opened medal panel starts from the
		/// current choice and unconfirmed picks are discarded.
		/// </summary>
		public void OnInitMedal()
		{
			EmployData ep = FunctionSet.Instance.employ.employData;
			for (int i = 0; i < 2; i++)
			{
				ep.tmedal[i] = ep.medal[i];
			}
		}

		/// <summary>
		/// A title fits slot n when its pos is n + 1 or 0; for example slot 1 accepts pos 2 or 0
		/// and rejects pos 1. When it fits, the staged medal is committed to medal[n] along with
		/// the title. A title that does not fit is ignored without sound.
		/// </summary>
		public void OnSetTitle(TitleDataSet tit, int n)
		{
			if (tit.pos == n + 1 || tit.pos == 0)
			{
				EmployData ep = FunctionSet.Instance.employ.employData;
				ep.medal[n] = ep.tmedal[n];
				ep.titles[n] = tit;
				PlaySound(EmpolyControl.soundResources.Tick);
				FunctionSet.Instance.employ.UpdateEmployData();

				_EmpolyCanvas.DrawUpdate();
				_MedalCanvas.DrawUpdate();
				UpdateButtons();
			}
		}

		/// <summary>
		/// Flips the saved option Dialogs[1] and updates the button; the employ data is not
		/// recalculated.
		/// </summary>
		public void OnCreateDirect(ButtonEventData e)
		{
			CreateDirct = !CreateDirct;

			_dirbutton.SetSwapSpriteDisble(!CreateDirct);

			_dirbutton.SetActiveText(CreateDirct);
		}

		/// <summary>
		/// Same as OnCreateDirect, for the saved option Dialogs[2].
		/// </summary>
		public void OnCreateReset(ButtonEventData e)
		{
			CreateReset = !CreateReset;

			_crstbutton.SetSwapSpriteDisble(!CreateReset);

			_crstbutton.SetActiveText(CreateReset);
		}

		/// <summary>
		/// ErrorCheck returns a message; an empty one means creation may proceed, otherwise the
		/// message is shown in a check dialog.
		/// </summary>
		public void OnCreateUnit(ButtonEventData e)
		{
			string error = FunctionSet.Instance.employ.ErrorCheck();
			if (error.IsEmpty())
			{

				CreateUnit();
			}
			else
			{
				DialogControl.QueueDialog(string.Empty, error, null, DialogControl.Mode.Check);
			}
		}

		/// <summary>
		/// The unique value from the canvas is written before CreatePayed and OnCreateUnit so
		/// creation uses the entered value.
		/// </summary>
		public void CreateUnit()
		{
			FunctionSet.Instance.employ.employData.unique = _EmpolyCanvas.GetUnique();
			FunctionSet.Instance.employ.CreatePayed();
			FunctionSet.Instance.employ.OnCreateUnit();

			// SetData reads the selected unit, unique value and heroine before the optional Clear
			// below, which would otherwise wipe them.
			_EmployUnitEvent.SetData
				(FunctionSet.Instance.employ.employData.selectUnit.image1[0],
				FunctionSet.Instance.employ.employData.unique,
				FunctionSet.Instance.employ.employData.heroineData,
				CreateDirct);

			// When the reset option is on, the selection is cleared after creation; otherwise it
			// stays for another hire.
			if (CreateReset)
			{
				FunctionSet.Instance.employ.employData.Clear();

				_UnitInfoCanvas.ClearStack();
			}

			_UnitListCanvas.UpdateData();
			_EmpolyCanvas.DrawUpdate();
			_MedalCanvas.DrawUpdate();
			_UnitInfoCanvas.UpdateData();
			_BottomCanvas.UpdateData();
			UpdateButtons();
			// エフェクト
			CoreModalControl.Instance.ActiveModal("EmployUnitEventCanvas");
		}

		/// <summary>
		/// RejectUnit runs only if the player answers yes in the dialog.
		/// </summary>
		public void OnRejectUnit(ButtonEventData e)
		{
			string form = FunctionSet.Instance.employ.OnRejectUnitDialog;

			DialogControl.QueueDialog(
				string.Empty,
				form,
				(yes) =>
				{
					if (yes)
					{
						RejectUnit();
					}
				},
				DialogControl.Mode.YesNo);
		}

		/// <summary>
		/// ユニット破棄
		/// </summary>
		public void RejectUnit()
		{

			FunctionSet.Instance.employ.OnRejectUnit();
			// Uses the serialized reject clip rather than one of the shared sound resources.
			PlaySound(_rejectUnitAudio);


			_UnitListCanvas.UpdateData();

			_EmpolyCanvas.DrawUpdate();
			_UnitInfoCanvas.UpdateData();
			_MedalCanvas.DrawUpdate();
			UpdateButtons();
		}
	}
}
