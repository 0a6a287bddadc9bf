/*
 * Binds the adventure scene's message-window UI to the state held by the AdventureDataModel and
 * the saved stage status. Each frame, Update copies the skip, auto and jump flags into the
 * CanvasUIHandler's check marks and decides whether the window shows its click-wait mark. The
 * other methods show, hide or fade the message window and switch the UI's wait mode. They also
 * drive the scene-jump panel and reset the fixed-effect image. The show and hide requests made by
 * input take effect only while the stage status is clickWaits.
 */
namespace CoreSystem.AdvSystem {
	using CoreSystem;
	using UnityEngine;
	using TMPro;
	using DG.Tweening;

	public class AdventureUiControl : CoreMonoBehaviour {

		[SetComponent("./AdvMain/AdvPlayer")]
		[SerializeField]
		AdventureDataModel _advDataModel;

		[SetComponent("WindowHandler")]
		[SerializeField]
		WindowHandler _CanvasWindow;

		public WindowHandler CanvasWindow
		{
			get
			{
				return this._CanvasWindow;
			}
		}

		[SetComponent("FixEffect")]
		[SerializeField]
		UnityEngine.UI.RawImage _CanvasFixEffect;

		public UnityEngine.UI.RawImage CanvasFixEffect
		{
			get
			{
				return this._CanvasFixEffect;
			}
		}

		[SetComponent("CanvasUIHandler")]
		[SerializeField]
		CanvasUIHandler _CanvasUi;

		public CanvasUIHandler CanvasUi
		{
			get
			{
				return this._CanvasUi;
			}
		}

		[SetComponent("AutoBar")]
		[SerializeField]
		UnityEngine.UI.Image _autoBar;

		/// <summary>
		/// Reading gives 0 while the auto bar image is disabled. Writing is ignored in that state,
		/// so callers can push progress values every frame without checking the bar.
		/// </summary>
		public float autoBarFillAmount
		{
			get
			{
				return this._autoBar.enabled ? _autoBar.fillAmount : 0.0f;
			}
			set
			{
				if(this._autoBar.enabled) this._autoBar.fillAmount = value;
			}
		}

		[SetComponent("CanvasUIHandler/SystemButton/PageButton")]
		[SerializeField]
		UnityEngine.GameObject _PageButton;

		public UnityEngine.GameObject PageButton{
			get{ return this._PageButton; }
		}

		[SetComponent("WindowOnButton")]
		[SerializeField]
		UnityEngine.GameObject _WindowOnButton;

		void Start(){}

		/// <summary>
		/// Jump mode turns skip mode off on every frame, so both are never reported as on together.
		/// The wait mark is shown only when the stage waits for a click and auto mode is off,
		/// because auto mode advances without a click.
		/// </summary>
		void Update(){
			if(_advDataModel.IsJumpMode) {
				_advDataModel.IsSkipMode = false;
			}

			_CanvasUi.SetSkipCheck(this._advDataModel.IsSkipMode);
			_CanvasUi.SetAutoCheck(this._advDataModel.IsAutoMode);
			_CanvasUi.SetJumpCheck(this._advDataModel.IsJumpMode);
			bool mf = GameDataSaveSet.Instance.advDataControlUser.stageStatus == AdvStageStatus.clickWaits && !_advDataModel.IsAutoMode;
			_CanvasWindow.SetMark(mf);
		}

		public bool IsWindowShow { get { return this._CanvasWindow.gameObject.activeSelf; } }

		/// <summary>
		/// Alpha is set to 1 first, so an already-active window becomes fully opaque even though
		/// the rest is skipped. When sk is true the window appears at once. Otherwise DOComplete
		/// ends any running tween before a 0.2 s fade from 0 to 1 starts.
		/// </summary>
		public void windowShow(bool sk = false){
			this._CanvasWindow.canvasGroup.alpha = 1.0f;
			if(!this._CanvasWindow.gameObject.activeSelf) {
				if(sk) {
					this._CanvasWindow.gameObject.SetActive(true);
				} else {
					this._CanvasWindow.canvasGroup.alpha = 0.0f;
					this._CanvasWindow.canvasGroup.DOComplete();
					this._CanvasWindow.gameObject.SetActive(true);
					this._CanvasWindow.canvasGroup.DOFade(1.0f, 0.2f);
				}
				this._CanvasUi.gameObject.SetActive(true);
				_WindowOnButton.SetActive(false);
			}
		}

		/// <summary>
		/// DOComplete finishes a pending fade first, so a running fade-in cannot change alpha after
		/// the window is deactivated.
		/// </summary>
		public void windowHide(){
			this._CanvasWindow.canvasGroup.DOComplete();
			this._CanvasWindow.gameObject.SetActive(false);
			this._CanvasUi.gameObject.SetActive(false);
			_WindowOnButton.SetActive(true);
		}

		/// <summary>
		/// Ignored unless the stage is waiting for a click, so the window cannot be toggled
		/// mid-text or mid-transition.
		/// </summary>
		public void OnWindowShow()
		{

			if (GameDataSaveSet.Instance.advDataControlUser.stageStatus != AdvStageStatus.clickWaits)
			{
				return;
			}
			windowShow(false);
		}

		public void OnWindowHide()
		{
			if (GameDataSaveSet.Instance.advDataControlUser.stageStatus != AdvStageStatus.clickWaits)
			{
				return;
			}
			windowHide();
		}

		/// <summary>
		/// Toggles the window by simulating a click on the on or off button rather than calling
		/// windowShow or windowHide directly, so those buttons' own click handlers run.
		/// </summary>
		public void windowShowHide()
		{
			if (GameDataSaveSet.Instance.advDataControlUser.stageStatus != AdvStageStatus.clickWaits)
			{
				return;
			}
			if (this._CanvasWindow.isActiveAndEnabled == false)
			{
				CoreModalControl.ExecuteEventClick("WindowOnButton");
			}
			else
			{
				CoreModalControl.ExecuteEventClick("CanvasUIHandler/SystemButton/WindowOffButton");
			}

		}

		public void SetWindowAlpha(float al){
			this._CanvasWindow.SetWindowAlpha(al);
		}

		public void OnClickWait(bool b) {
			this._CanvasUi.SetModes(CanvasUIHandler.ModeType.Wait);
		}

		public void onClickSelectWait() {
			this._CanvasUi.SetModes(CanvasUIHandler.ModeType.Select);
		}

		public void NoneWaits() {
			this._CanvasUi.SetModes(CanvasUIHandler.ModeType.None);
		}

		public void onClickTextWait() {
			this._CanvasUi.SetModes(CanvasUIHandler.ModeType.Text);
		}

		/// <summary>
		/// True whenever the UI is in any wait mode (Wait, Select or Text), false only in None.
		/// </summary>
		public bool GetClickButton() {
			return (this._CanvasUi.mode != CanvasUIHandler.ModeType.None);
		}

		[SetComponent("./FrontCanvas/SkipImage")]
		[SerializeField]
		private GameObject sceneSkipPanel;
		[SetComponent("./FrontCanvas/SkipImage/TextInfo")]
		[SerializeField]
		private TextMeshProUGUI sceneSkipInfo;

		/// <summary>
		/// Static, so the last title set is shared by every instance and reused by the other
		/// ShowSceneJump overloads.
		/// </summary>
		private static string _skiptitle = string.Empty;

		public void ShowSceneJumpName(string s) {
			this.sceneSkipInfo.text = _skiptitle;
		}


		public void ShowSceneJump() {

			this.sceneSkipInfo.text = _skiptitle;
			this.sceneSkipPanel.SetActive(true);
		}
		public void ShowSceneJump(bool b) {
			if(this.sceneSkipPanel.activeSelf != b) {
				this.sceneSkipPanel.SetActive(b);
			}
		}

		/// <summary>
		/// The label is rewritten only when the title changes. The panel is toggled only when its
		/// active state differs from b.
		/// </summary>
		public void ShowSceneJump(bool b, string s) {
			if(s != _skiptitle) {
				_skiptitle = s;
				this.sceneSkipInfo.text = _skiptitle;
			}
			if(this.sceneSkipPanel.activeSelf != b) {
				this.sceneSkipPanel.SetActive(b);
			}
			Debug.Log("ShowSceneJump = {0}".Tests(new object[] { b }));
		}

		/// <summary>
		/// Hides the fixed-effect image, drops its texture and resets its transform before clearing
		/// the window.
		/// </summary>
		public void SetClear()
		{
			this._CanvasFixEffect.enabled = false;
			this._CanvasFixEffect.texture = null;
			this._CanvasFixEffect.transform.localPosition = Vector3.zero;
			this._CanvasFixEffect.transform.localScale = Vector3.one;
			this._CanvasFixEffect.transform.localEulerAngles = Vector3.zero;
			this._CanvasWindow.SetClear();
		}
	}
}
