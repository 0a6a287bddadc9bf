/*
 * Drives the save/load screen. The panel lists one quick-save slot plus ten slots from the current
 * page, shows details of a chosen slot, and plays show and hide animations. Before running
 * OnShowMotion, the caller sets the mode with SetInit and can turn on a screenshot with
 * SetSnapEnable, because the title, the slot buttons and the capture all read that state.
 * DrawUpdate hands each entry of GameDatas.Instance.savedataList to a SaveloadButtonHandler, and
 * SetInfoPanel hands one entry to the SaveloadInfoHandler. The current page is kept in
 * OptionSaveSet.Save.currentUserPage, so it is shared with other code and survives between
 * openings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using Path = System.IO.Path;
using Newtonsoft.Json;
using CoreSystem_
= CoreSystem;
using RootManager_
= CoreSystem.RootManager.RootManager;

public class SaveLoadView: ViewBase {
	[SerializeField, SetComponent("this")]
	SaveLoadControl _saveLoadControl;
	[SerializeField, SetComponent("Panel/InfoBack/Info")]
	SaveloadInfoHandler _saveloadInfoHandler;
	bool _snapEnable;
	/// <summary>
	/// Eleven slot buttons. Index 0 is the quick-save slot and indexes 1 to 10 are the slots of the
	/// current page, as mapped in DrawUpdate.
	/// </summary>
	[SerializeField, SetComponent("Panel/ListPanel/saveload_{0}", 11)]
	GameObject[] _pageButtons;
	[SerializeField, SetComponent("Panel")]
	GameObject Panel;
	[SerializeField, SetComponent("Panel/InfoBack/NowPlayTimes")]
	TextMeshProUGUI _playTimeText;
	[SerializeField, SetComponent("Panel/InfoBack/TitleText")]
	TextMeshProUGUI _titleText;
	/// <summary>
	/// Eleven page tabs, one for each page number from 0 to 10; the tab of the current page is made
	/// non-interactable.
	/// </summary>
	[SerializeField, SetComponent("Panel/ListPanel/Tab/ButtonP{0}", 11)]
	ButtonExpander[] ButtonP;
	private Texture2D m_shot;
	private SaveLoadControl.ModeType m_mode;
	/// <summary>
	/// Indexed by absolute slot number, with slot 0 for quick save; a null entry means the slot is
	/// empty.
	/// </summary>
	GameDatas.SaveLoadAttach[] dataList {get {return GameDatas.Instance.savedataList; }}
	public GameObject[] pageButtons {
		get {return _pageButtons; }
	}
	public Texture2D shot { get {	return m_shot;	}}
	/**
	 * -----------------------------------------------------
	 * @brief Component更新処理
	 * -----------------------------------------------------
	 */
	public override void ResetControlComponents() {
		SetControlComponents();
	}

	/**
	 * -----------------------------------------------------
	 * @brief 参照取得
	 * -----------------------------------------------------
	 */
	public override void SetControlComponents() {
	}
	
	/// <summary>
	/// The panel starts hidden, so nothing is shown until ShowMotion activates it.
	/// </summary>
	void Awake() {
		IsShow = false;
		Panel.SetActive(false);
	}
	// Start is called before the first frame update
	void Start() {
		
	}

	// Update is called once per frame
	void Update() {
		if(!Panel.gameObject.activeSelf) {	return;	}
		// Ticks elapsed since this session started, plus the play time already accumulated in
		// ticks.
		long h_time = DateTime.Now.Ticks - GameDatas.startPlayTimes.Ticks + GameDatas.gamePlayTimes;
		TimeSpan h_span = new TimeSpan(h_time);
		// Hours are computed as Days*24+Hours so they do not wrap after a day; for example, 1 day,
		// 2 hours, 5 minutes and 9 seconds prints as 26:05:09.
		_playTimeText.text = string.Format("プレイ時間 {0}:{1:00}:{2:00}", (h_span.Days*24+h_span.Hours), h_span.Minutes, h_span.Seconds);
	}

	public void SetExecButtom(int i, int n) {
		bool exec = false;
		bool delete = false;
		if(i == 0) {	//　クイック
			if(m_mode == SaveLoadControl.ModeType.Load) {
				if(dataList[n] != null) {	exec = true;	}
			}
		}
		else {		//　一般
			if(m_mode == SaveLoadControl.ModeType.Load) {
				if(dataList[n] != null) {	exec = true;	}
			}
			else if(m_mode == SaveLoadControl.ModeType.Save) {
				exec = true;
			}
		}
		if( dataList[n] != null ) {
			delete = true;
		}
	}

	/// <summary>
	/// Passing -1 clears the info panel to its empty state, labelled as slot 0; any other value
	/// indexes dataList directly.
	/// </summary>
	public void SetInfoPanel(int n) {
		if(n == -1) {
			_saveloadInfoHandler.SetData(0, null, false);
		}
		else {
			_saveloadInfoHandler.SetData(n, dataList[n], false);
		}
	}

	public void SetPanelActive(bool b) {
		Panel.SetActive(b);
	}

	public void SetSnapEnable(bool b) {
		_snapEnable = b;
	}

	public void SnapScreenCall() {
		StartCoroutine(snapScreen());
	}

	/**
	 * -----------------------------------------------------
	 * @brief 所持データ更新による表示(表示直前)
	 * -----------------------------------------------------
	 */
	public IEnumerator OnShowMotion() {
		DrawUpdate();
		// 情報パネルを空にしておく
		_saveloadInfoHandler.SetData(0, null, false);

		switch(m_mode) {
		case SaveLoadControl.ModeType.Save:
			/*-- セーブ --*/
			_titleText.text = "セーブ";
			break;
		case SaveLoadControl.ModeType.HandSave:
			/*-- セーブ --*/
			_titleText.text = "引継ぎ用セーブ";
			break;
		case SaveLoadControl.ModeType.Load:
			/*-- ロード --*/
			_titleText.text = "ロード";
			break;
		}
		yield return ShowMotion();
	}

	IEnumerator ShowMotion() {
		IsShow = true;
		// The capture runs before the panel is activated, so the screenshot shows the screen
		// without the save/load panel.
		if(_snapEnable) {
			yield return snapScreen();
		}
		Panel.SetActive(true);
		RectTransform h_rectTransform = Panel.GetComponent<RectTransform>();
		h_rectTransform.anchoredPosition = new Vector2(0, 0);
		// The panel starts slightly enlarged and transparent, then shrinks to normal size over
		// 0.4s while fading in over 0.2s.
		h_rectTransform.localScale = new Vector2(1.05f, 1.05f);
		canvasGroup.alpha = 0;
		h_rectTransform.DOScale(1f, 0.4f).SetEase(Ease.OutCubic);
		canvasGroup.DOFade(1f, 0.2f).SetEase(Ease.Linear);
		// The realtime wait lets the animation finish even when the time scale is zero, and the
		// tab update and redraw run only after the scale tween has ended.
		yield return new WaitForSecondsRealtime(0.4f);
		for(int i=0; i<11; i++) {
			ButtonP[i].interactable = (CoreSystem.OptionSaveSet.Save.currentUserPage != i);
		}

		DrawUpdate();
		yield break;
	}

	public IEnumerator OnHideMotion() {
		yield return HideMotion();
	}

	IEnumerator HideMotion() {
		IsShow = false;
		RectTransform h_rectTransform = Panel.GetComponent<RectTransform>();
		h_rectTransform.anchoredPosition = new Vector2(0, 0);
		h_rectTransform.localScale = Vector3.one;
		h_rectTransform.DOScale(new Vector2(1.05f, 1.05f), 0.2f).SetEase(Ease.InCubic);
		canvasGroup.DOFade(0f, 0.2f).SetEase(Ease.Linear);
		// The 0.3s wait outlasts the 0.2s tweens, so the panel is moved aside and deactivated only
		// after it has faded out.
		yield return new WaitForSecondsRealtime(0.3f);
		h_rectTransform.anchoredPosition = new Vector2(-1280, 0);
		Panel.SetActive(false);
	}
	IEnumerator SaveSystemDatas() {
		GameDatas.Instance.SaveSystemDatas();
		yield break;
	}

	/// <summary>
	/// Stores the page in the shared option data so that reopening the screen returns to it, then
	/// disables the chosen tab and redraws the slots.
	/// </summary>
	public void OnPageMove(int n) {
		CoreSystem.OptionSaveSet.Save.currentUserPage = n;
		for(int i=0; i<11; i++) {
			ButtonP[i].interactable = (n != i);
		}
		DrawUpdate();
	}

	public IEnumerator snapScreen() {
		// ReadPixels reads the current render target, so waiting for the end of the frame makes
		// sure the frame has finished rendering first.
		yield return new WaitForEndOfFrame();
		Debug.Log(string.Format("Screen= {0}x{1}", Screen.width,Screen.height));
		m_shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		m_shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		// Each call replaces m_shot, which callers read through the shot property, with a new
		// capture passed to TextureScale.Bilinear at a size of 320 by 180.
		TextureScale.Bilinear(m_shot, 320, 180);
		Debug.Log(string.Format("m_shot= {0}x{1}", m_shot.width,m_shot.height));
		Debug.Log("set snapImage="+m_shot);
	}

	/// <summary>
	/// Must be called before OnShowMotion and DrawUpdate, because the title text and every slot
	/// button use this mode.
	/// </summary>
	public void SetInit(SaveLoadControl.ModeType t) {
		m_mode = t;
	}

	public override void SetInitialize(object obj) {
	}

	public override void DrawUpdate() {
		// The quick-save slot is always entry 0 and is never marked as new.
		SaveloadButtonHandler h = _pageButtons[0].GetComponent<SaveloadButtonHandler>();
		if(dataList[0] != null) {
			h.SetData(0, dataList[0], false, m_mode);
		}
		else {
			h.SetData(0, null, false, m_mode);
		}
		for(int i=1; i<11; i++) {
			// Absolute slot number of button i on the current page. For page 2 and i = 3 this is
			// 2*10+3 = 23, and page 0 covers slots 1 to 10.
			int h_n = OptionSaveSet.Save.currentUserPage * 10 + i;
			h = _pageButtons[i].GetComponent<SaveloadButtonHandler>();
			if(dataList[h_n] != null) {
				// Only the slot whose number equals OptionSaveSet.Save.newUserNo is flagged as
				// new.
				h.SetData(h_n, dataList[h_n], OptionSaveSet.Save.newUserNo == h_n, m_mode);
			}
			else {
				h.SetData(h_n, null, false, m_mode);
			}
		}
	}
}
