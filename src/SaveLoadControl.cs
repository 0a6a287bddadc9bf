/*
 * Drives the save/load screen, made of eleven slot buttons, a page tab row and an info panel.
 * Static OnShow stores the mode and title flag in static fields and loads the scene, and isLoad
 * blocks further requests until the instance is destroyed; Start then applies the stored mode.
 * OnOpen runs the show motion, which can take a screenshot first, fills the buttons through
 * DrawUpdate and focuses a slot. Slot clicks go through OnSaveLoad or OnDeletSaveLoad, which
 * confirm in dialogs and hand the actual save or load to SaveLoadMode. While a load or delete
 * runs, _enableLoading stops a reopen from unlocking input.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DG.Tweening;
using CoreSystem;

//*==================================
//Saveload本体
//*==================================
public class SaveLoadControl : ControlBase, IScrollHandler
{
	/// <summary>
	/// Save and HandSave both write through OnSaveLoad; HandSave also resets the save set on open,
	/// disables the Return button and ignores the close button.
	/// </summary>
	public enum ModeType
	{
		Save,
		Load,
		HandSave,
	}

	//モード
	static ModeType _mode = ModeType.Save;

	//コントローラ
	[SerializeField]
	[SetComponent("SaveLoadMode")]
	SaveLoadMode _SaveLoadMode;

	/// <summary>
	/// This flag is static so OnShow can set it before the scene exists; when true, OnOpen disables
	/// the Home button.
	/// </summary>
	static bool _isTitle = false;

	//オブジェクト参照
	[SerializeField]
	[SetComponent("Panel/InfoBack/Home")]
	Button _HomeButtom;
	[SerializeField]
	[SetComponent("Panel/InfoBack/Return")]
	Button _ReturnButtom;

	//SE
	[SerializeField]
	AudioClip _execAudio;


	//値
	static bool _enableLoading = false;
	static bool _lockMode = false;
	/// <summary>
	/// Set by OnShow and cleared in OnDestroy, so a second scene load is not requested while this
	/// screen exists.
	/// </summary>
	public static bool isLoad = false;

	[SerializeField]
	[SetComponent("Panel/InfoBack/Info")]
	SaveloadInfoHandler _saveloadInfoHandler;
	/// <summary>
	/// Button 0 always shows save slot 0, and buttons 1 to 10 show the slots of the current page
	/// (see DrawUpdate).
	/// </summary>
	[SerializeField]
	[SetComponent("Panel/ListPanel/saveload_{0}", 11)]
	SaveloadButtonHandler[] _pageButtons;

	[SerializeField]
	[SetComponent("Panel")]
	RectTransform _Panel;
	[SerializeField]
	[SetComponent("Panel/InfoBack")]
	RectTransform _InfoBack;

	[SerializeField]
	[SetComponent("Panel/InfoBack/NowPlayTimes")]
	TextMeshProUGUI _playTimeText;
	[SerializeField]
	[SetComponent("Panel/InfoBack/TitleText")]
	TextMeshProUGUI _titleText;

	/// <summary>
	/// There is one tab for each page from 0 to 10, and the tab of the current page is made
	/// non-interactable.
	/// </summary>
	[SerializeField]
	[SetComponent("Panel/ListPanel/Tab/ButtonP{0}", 11)]
	ButtonExpander[] ButtonP;
	//スナップ有効フラグ
	bool _snapEnable = false;

	/// <summary>
	/// Button index of the focused slot. The default of 1 focuses the first page slot on open, and
	/// -1 opens with no button focused.
	/// </summary>
	[SerializeField]
	int _targetNumber = 1;

	//*==================================
	//Dataの参照 
	//*==================================
	CoreSystem.GameDatas.SaveLoadAttach[] dataList
	{
		// Indexed by mapped save number; a null entry means an empty slot.
		get { return CoreSystem.GameDatas.Instance.savedataList; }
	}

	//*==================================
	//初期化
	//*==================================

	//--------------------------------------------------
	// Use this for initialization
	//--------------------------------------------------
	void Start()
	{

		// A SaveLoadMode found on the CoreSystem object replaces the serialized reference.
		GameObject _seobj = GameObject.Find("CoreSystem");
		if (_seobj != null)
		{
			_SaveLoadMode = _seobj.GetComponent<SaveLoadMode>();
		}
		//モードを設定
		_enableLoading = false;
		// SetMode also turns on the screenshot that ShowMotion takes.
		SetMode(_mode);
	}

	//--------------------------------------------------
	// Update is called once per frame
	//--------------------------------------------------
	void Update()
	{
		if (IsShow)
		{
			// Ticks elapsed since startPlayTimes plus the stored gamePlayTimes, all treated as
			// TimeSpan ticks.
			long _plreadTik = System.DateTime.Now.Ticks - CoreSystem.GameDatas.startPlayTimes.Ticks + GameDatas.gamePlayTimes;
			System.TimeSpan _pltimes = new System.TimeSpan(_plreadTik);
			// Hours include whole days, so 1 day 2 h 5 min 9 s shows as 26:05:09.
			_playTimeText.text = "プレイ時間 {0}:{1:00}:{2:00}".Params(_pltimes.Days * 24 + _pltimes.Hours, _pltimes.Minutes, _pltimes.Seconds);
		}
	}
	//--------------------------------------------------
	// モード設定
	//--------------------------------------------------
	public void SetMode(ModeType md)
	{
		_mode = md;
		SetSnapEnable(true);
	}
	//--------------------------------------------------
	// オープン
	//--------------------------------------------------
	public override IEnumerator OnOpen()
	{
		// Save number for the focused button on the stored page; a result of -1 gives an empty
		// info panel.
		int sn = OptionSaveSet.Save.GetSaveNumber(_targetNumber);
		PageMove(OptionSaveSet.Save.currentUserPage);
		SetInfoPanel(sn);
		_HomeButtom.interactable = !_isTitle;
		_ReturnButtom.interactable = !(_mode == ModeType.HandSave);


		// A reopen only unlocks input, and does not unlock it while a load or delete is running.
		if (IsShow)
		{
			if (!_enableLoading)
			  OnUnlockInput();
		}
		else
		{
			//モーダル表示（Awake～Start）
			//初期化
			_enableLoading = false;
			//表示
			IsShow = true;
			//ハンドオーバーセーブ
			if (_mode == ModeType.HandSave)
			{
				// A handover save points the root save set at its start node and a fixed name,
				// clears user data, and hands the handover thumbnail to SaveLoadMode.
				var _saveset = CoreSystem.GameDataSaveSet.Instance.rootManagerSaveSet;
				_saveset.currentNode.guid = "start";
				_saveset.currentNode.file = "rootnode";
				_saveset.SaveName = "引継ぎ用セーブデータ";
				_saveset.SaveSubName = string.Empty;

				UserDataSet.Save.OnDataReset();
				var _00thum = CoreSystem.AssetLoad.Resource<Texture2D>("thumsave/thum_handover.png");
				_SaveLoadMode.shot = _00thum;
			}

			yield return OnShowMotion();

			// Focus goes to the slot button at _targetNumber unless it is -1.
			if (_targetNumber != -1)
			{
				OnUnlockInputFirst(_pageButtons[_targetNumber].gameObject);
			}
			else
			{
				//開始
				OnUnlockInputFirst();
			}
		}
		yield break;
	}

	//--------------------------------------------------
	// ボタン callback
	//--------------------------------------------------

	public void OnCloseWindow(ButtonEventData e)
	{
		// The handover screen cannot be closed from here, which matches its Return button being
		// disabled.
		if (_mode == ModeType.HandSave)
			return;
		PlaySound(soundResources.Close);
		CoreModalControl.Instance.RestorModalUnloadScene(this.gameObject, "SaveloadScene");
	}
	//--------------------------------------------------
	// クローズ
	//--------------------------------------------------
	public override IEnumerator OnClose()
	{
		//先に入力禁止
		OnlockInput();

		// Input is locked before this, so nothing can be clicked while the hide motion runs.
		IsShow = false;
		yield return HideMotion();
	}
	void OnCloseEnd()
	{
		SetPanelActive(false);
	}


	//--------------------------------------------------
	// 削除
	//--------------------------------------------------
	public void OnDeletSaveLoad(ButtonEventData ev)
	{
		//選択を通知
		OnSelected(ev);

		// The button index is stored and mapped to a save number before the dialog opens, so the
		// dialog callbacks act on that slot even if focus moves later.
		_targetNumber = ev.buttonIndex;
		var b = _targetNumber;
		var n = OptionSaveSet.Save.GetSaveNumber(b);

		// Deletion starts only on a left-button pointer click that is not a drag; event data that
		// is not a PointerEventData does nothing.
		if (ev.eventData is PointerEventData pe && !pe.dragging && pe.button == PointerEventData.InputButton.Left)
		{
			Debug.Log("OnDeletSaveLoad= " + ev.selectTarget.name + " = " + b);
			DialogControl.QueueDialog(string.Empty, "消去しますか?", (x) =>
			{
				if (x)
				{
					// _enableLoading stays true while the deleting dialog is up. Its callback then
					// removes the file, clears the list entry, resets the flag and redraws.
					_enableLoading = true;
					//消去しています
					DialogControl.QueueDialog(string.Empty, "消去しています", (y) =>
					{
						BinaryLoad.DeleteSaveUser(n);
						CoreSystem.GameDatas.Instance.savedataList[n] = null;
						_enableLoading = false;
						DrawUpdate();
					}, 0);
				}
			}, DialogControl.Mode.YesNo);
		}
	}
	//--------------------------------------------------
	// サブパネルで情報更新通知
	//--------------------------------------------------
	public void OnSelected(int n)
	{
		_targetNumber = n;
		var i = OptionSaveSet.Save.GetSaveNumber(_targetNumber);
		SetInfoPanel(i);
	}

	//--------------------------------------------------
	// サブパネルで情報更新通知
	//--------------------------------------------------
	public void OnEnter(ButtonEventData ev)
	{
		_targetNumber = ev.buttonIndex;
		var i = OptionSaveSet.Save.GetSaveNumber(_targetNumber);
		SetInfoPanel(i);
	}

	//--------------------------------------------------
	// サブパネルで情報更新通知
	//--------------------------------------------------
	public void OnSelected(ButtonEventData ev)
	{
		_targetNumber = ev.buttonIndex;
		var i = OptionSaveSet.Save.GetSaveNumber(_targetNumber);
		SetInfoPanel(i);
	}
	//--------------------------------------------------
	// サブパネルで読込み通知
	//--------------------------------------------------
	public void OnSaveLoad(ButtonEventData ev)
	{
		//選択を通知
		OnSelected(ev);

		// proc is the raw button index, which the SaveLoadMode callbacks map again with
		// GetSaveNumber; n is used here only to check whether the slot exists.
		var proc = _targetNumber;
		var n = OptionSaveSet.Save.GetSaveNumber(proc);

		Debug.Log("OnSaveLoad= " + _targetNumber + "/" + proc);
		switch (_mode)
		{
			case (ModeType.Load):
				// Loading an empty slot does nothing, not even a click sound.
				if (dataList[n] != null)
				{
					PlaySound(soundResources.Click);
					DialogControl.QueueDialog(string.Empty, "読み込みますか?", (x) =>
					{
						if (x)
						{
							// Sounds stop and _enableLoading is set before the load coroutine
							// starts; that coroutine closes the front view and then loads.
							SoundManager5.Instance.StopAll();

							_enableLoading = true;
							StartCoroutine(_SaveLoadMode.UserLoadCallback(proc));
						}
					}, DialogControl.Mode.YesNo, ShowCenter: true);
				}
				break;
			case (ModeType.HandSave):
			case (ModeType.Save):
				// On page 10 the slot numbers reach 110 (10 * 10 + 10), so saving is refused from
				// 101 up. A filled slot asks to overwrite and an empty one asks to save.
				if (n < 101)
				{
					PlaySound(soundResources.Click);
					string _mg = (dataList[n] != null) ? "上書きしますか?" : "保存しますか?";
					//セーブは最大101に
					DialogControl.QueueDialog(string.Empty, _mg, (x) =>
					{
						if (x)
						{
							PlaySound(_execAudio);
							_enableLoading = false;
							_SaveLoadMode.UserSaveCallback(proc);
						}
					}, DialogControl.Mode.YesNo);
				}
				break;
		}
	}
	//--------------------------------------------------
	// クイックロード
	//--------------------------------------------------
	public void OnQuickLoad(ButtonEventData ev)
	{
		_SaveLoadMode.QuickLoadCall();
	}
	//--------------------------------------------------
	// ページ送り
	//--------------------------------------------------
	public void OnPageMove(int n)
	{
		// Page numbers wrap, so -1 becomes 10 and 11 becomes 0, and the arrows cycle through pages
		// 0 to 10.
		if (n < 0) n = 10;
		if (n > 10) n = 0;
		OptionSaveSet.Save.currentUserPage = n;

		// The focused button index is kept, so the info panel shows the same position on the new
		// page.
		var i = OptionSaveSet.Save.GetSaveNumber(_targetNumber);

		PageMove(OptionSaveSet.Save.currentUserPage);
		SetInfoPanel(i);

	}
	//--------------------------------------------------
	// ページ送り
	//--------------------------------------------------
	public void OnPageMoveCountSub(ButtonEventData e)
	{
		OnPageMove(OptionSaveSet.Save.currentUserPage - 1);
	}

	//--------------------------------------------------
	// ページ送り
	//--------------------------------------------------
	public void OnPageMoveCountAdd(ButtonEventData e)
	{
		OnPageMove(OptionSaveSet.Save.currentUserPage + 1);
	}
	//--------------------------------------------------
	// タイトルに戻る
	//--------------------------------------------------
	public void OnTitleGobback(ButtonEventData e)
	{
		DialogControl.QueueDialog(string.Empty, "タイトルに戻りますか?;保存されてないデータは破棄されます", (x) =>
		{
			if (x)
			{
				PlaySound(_execAudio);
				StartCoroutine(CoreModalControl.Instance.TitleGoback());
			}
		}, DialogControl.Mode.YesNo, ShowCenter: true);
	}
	//--------------------------------------------------
	// 終了
	//--------------------------------------------------
	public void OnQuit(ButtonEventData e)
	{
		DialogControl.QuitDialog();
	}
	//--------------------------------------------------
	// キー更新
	//--------------------------------------------------
	public override void OnKeyUpdate()
	{
	}

	public void OnScroll(PointerEventData eventData)
	{

		// Wheel up clicks the previous-page tab and wheel down clicks the next; a zero delta does
		// nothing.
		if (eventData.scrollDelta.y > 0)
		{
			CoreModalControl.ExecuteEventClick("Panel/ListPanel/Tab/<<-");
		}
		else if (eventData.scrollDelta.y < 0)
		{
			CoreModalControl.ExecuteEventClick("Panel/ListPanel/Tab/->>");
		}
	}
	/// <summary>
	/// The index is used as is; unlike OnPageMove(int), it is not wrapped.
	/// </summary>
	public void OnPageMove(ButtonEventData e)
	{
		PageMove(e.buttonIndex);
	}

	//*==================================
	//モードを指定して、表示要求
	//*==================================
	public static void OnShow(ModeType m, bool b)
	{
		//ロード許可
		if (!isLoad)
		{
			//大元から呼出を弾く
			isLoad = true;
			// Mode and title flag are stored statically because the screen instance exists only
			// after the scene loads.
			_mode = m;
			_isTitle = b;
			Debug.Log("OnShow = " + isLoad);
			CoreModalControl.Instance.LoadScene("SaveloadScene");
		}
	}

	//*==================================
	//指定したオブジェクトのみを非表示
	//*==================================
	public static void OnHide(GameObject o)
	{
		//ロード許可
		if (isLoad)
		{
			Debug.Log("OnShow = " + isLoad);
			CoreModalControl.Instance.RestorModalUnloadScene(o, "SaveloadScene");
		}
	}

	void OnDestroy()
	{
		// Lets OnShow load the scene again.
		isLoad = false;
	}


	//--------------------------------------------------
	// サブパネルへの設定
	//--------------------------------------------------
	public void SetInfoPanel(int n)
	{
		// -1 means no slot is focused, and the panel gets the same placeholder data that
		// OnShowMotion sets.
		if (n == -1)
		{
			//フォーカスなし
			_saveloadInfoHandler.SetData(new object[] { 0, null, false });
			return;
		}

		// The panel data is {save number, save entry or null, false}.
		_saveloadInfoHandler.SetData(new object[] { n, dataList[n], false });
	}
	//--------------------------------------------------
	// スクリーンの表示非表示
	//--------------------------------------------------
	public void SetPanelActive(bool b)
	{
		_Panel.gameObject.SetActive(b);
	}
	//--------------------------------------------------
	// スクリーンショットのリクエスト設定
	//--------------------------------------------------
	public void SetSnapEnable(bool b)
	{
		_snapEnable = b;
	}

	/// <summary>
	/// Fills the buttons before the animation so they show at once, clears the info panel and sets
	/// the title for the mode, then runs ShowMotion.
	/// </summary>
	public IEnumerator OnShowMotion()
	{
		DrawUpdate();
		_saveloadInfoHandler.SetData(new object[] { 0, null, false });

		switch (_mode)
		{
			case ModeType.Load:
				_titleText.text = "ロード";
				break;
			case ModeType.Save:
				_titleText.text = "セーブ";
				break;
			case ModeType.HandSave:
				_titleText.text = "引継ぎ用セーブ";
				break;
		}
		yield return ShowMotion();
		yield break;
	}	//--------------------------------------------------
		// オープンアニメーション
		//--------------------------------------------------
	IEnumerator ShowMotion()
	{
		IsShow = true;

		// SnapScreen waits for the end of the frame, so the capture is taken before the panel
		// below is activated.
		if (_snapEnable)
		{
			//スクリーンショットを撮る（1Scene前）
			yield return _SaveLoadMode.SnapScreen();
		}
		_Panel.gameObject.SetActive(true);
		_Panel.anchoredPosition = new Vector2(0, 0);
		_InfoBack.anchoredPosition = new Vector2(-50, 0);
		// The canvas starts transparent and fades in over 0.2 s while the info board slides from
		// -50 to 0 over 0.4 s; the 0.4 s wait covers the longer tween.
		canvasGroup.alpha = 0;
		//インフォボードは画面外から動かしつつ透明度
		_InfoBack.DOAnchorPosX(0, 0.4f).SetEase(Ease.OutCubic);
		//パネル透明度
		canvasGroup.DOFade(1.0f, 0.2f).SetEase(Ease.Linear);
		yield return new WaitForSecondsRealtime(0.4f);

		//ボタンの初期化
		for (var i = 0; i < 11; i++)
		{
			ButtonP[i].interactable = !(OptionSaveSet.Save.currentUserPage == i);
		}


		DrawUpdate();
		yield break;
	}
	//--------------------------------------------------
	// クローズアニメーション
	//--------------------------------------------------
	IEnumerator HideMotion()
	{
		IsShow = false;

		_Panel.anchoredPosition = new Vector2(0, 0);
		_InfoBack.anchoredPosition = new Vector2(0, 0);

		//インフォボードは画面外へ動かしつつ透明度
		_InfoBack.DOAnchorPosX(-50, 0.2f).SetEase(Ease.InCubic);
		//パネル透明度
		canvasGroup.DOFade(0.0f, 0.2f).SetEase(Ease.Linear);
		// Waits 0.3 s so both 0.2 s tweens finish before the panel is moved to -1280 and
		// deactivated.
		yield return new WaitForSecondsRealtime(0.3f);

		_Panel.anchoredPosition = new Vector2(-1280, 0);
		_Panel.gameObject.SetActive(false);
		yield break;
	}
	//--------------------------------------------------
	// セーブデータを書き出す
	//--------------------------------------------------
	IEnumerator SaveSystemDatas()
	{
		GameDatas.Instance.SaveSystemDatas();
		yield break;
	}

	/// <summary>
	/// Sets the page without wrapping, disables the tab for that page and redraws all slot buttons.
	/// </summary>
	public void PageMove(int n)
	{
		OptionSaveSet.Save.currentUserPage = n;
		for (var i = 0; i < 11; i++)
		{
			ButtonP[i].interactable = !(n == i);
		}
		DrawUpdate();
	}
	/// <summary>
	/// Buttons 1 to 10 show slots page*10+1 to page*10+10, so page 3 gives slots 31 to 40. Each
	/// button gets {slot, entry or null, is newest save, mode}, and the newest flag is set only for
	/// filled page slots.
	/// </summary>
	public void DrawUpdate()
	{
		//特別席
		var _button = _pageButtons[0].GetComponent<SaveloadButtonHandler>();
		if (dataList[0] != null)
		{
			_button.SetData(new object[] { 0, dataList[0], false, _mode });
		}
		else
		{
			_button.SetData(new object[] { 0, null, false, _mode });
		}

		for (var i = 1; i < 11; i++)
		{
			// For page 10 this index reaches 110, so dataList must hold at least 111 entries.
			var t = OptionSaveSet.Save.currentUserPage * 10 + i;
			_button = _pageButtons[i].GetComponent<SaveloadButtonHandler>();
			if (dataList[t] != null)
			{
				_button.SetData(new object[] { t, dataList[t], OptionSaveSet.Save.newUserNo == t, _mode });
			}
			else
			{
				//空データ
				_button.SetData(new object[] { t, null, false, _mode });
			}
		}
	}

}
