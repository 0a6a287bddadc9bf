namespace CoreSystem.AdvSystem
{
	using CoreSystem;
	using CoreSystem.Expander;
	using UnityEngine;
	using DG.Tweening;

	public class CanvasSelectHandler : ControlBase, IModalStartDelay
	{

		[SetComponent("./AdvMain/AdvPlayer")]
		[SerializeField]
		AdventureDataModel _advDataModel;

		[SetComponent("BackPanel/Panel/selectButton{0}", 7)]
		[SerializeField]
		private ButtonExpander[] selectButton;

		[SetComponent("BackPanel")]
		[SerializeField]
		private GameObject m_BackPanel;
		
		[SetComponent("./AdvMain/AdvPlayer")]
		[SerializeField]
		public AdventureDataModel avgDataModel;

		[SetComponent("BackPanel/ControlButton/SkipButton")]
		public ButtonExpander SkipButton;
		[SetComponent("BackPanel/ControlButton/AutoButton")]
		public ButtonExpander AutoButton;
		[SetComponent("BackPanel/ControlButton/JumpButton")]
		public ButtonExpander JumpButton;


		[SerializeField]
		private string _helpImage = string.Empty;

		private int _selectNum = -1;

		private void Awake(){
		}

		private void Start(){
			this.m_BackPanel.SetActive(false);
			for (int i = 0; i < this.selectButton.Length; i++)
			{
				this.selectButton[i].SetSwapSprite(false);
			}
		}

		private void Update(){
			this.SetSkipCheck(this._advDataModel.IsSkipMode);
			this.SetAutoCheck(this._advDataModel.IsAutoMode);
			this.SetJumpCheck(this._advDataModel.IsJumpMode);
		}

		public void SetSkipCheck(bool b) {
			if(SkipButton.IsCheck != b) {
				SkipButton.SetActiveCheck(b);
			}
		}

		public void SetAutoCheck(bool b) {
			if(AutoButton.IsCheck != b) {
				AutoButton.SetActiveCheck(b);
			}
		}

		public void SetJumpCheck(bool b) {
			if(JumpButton.IsCheck != b) {
				JumpButton.SetActiveCheck(b);
			}
		}

		public void SelectReset()
		{
			for (int i = 0; i < this.selectButton.Length; i++)
			{
				TMPro.TextMeshProUGUI Label = this.selectButton[i].MLabelTarget;
				Label.text = string.Empty;
				Label.enabled = false;
				this.selectButton[i].gameObject.SetActive(false);
			}
		}

		public void SetSelect(int j, string tx,Color co)
		{
			TMPro.TextMeshProUGUI Label = this.selectButton[j].MLabelTarget;
			Label.text = tx;
			Label.enabled = true;
			Label.color = co;
		}

		public void SelectShow(bool en)
		{
			this.gameObject.SetActive(true);
			if (en)
			{
				StartCoroutine(ShowMotion());
			}
			else
			{
				this.transform.localPosition = new Vector3(0f, 720f, 0f);
				for (int i = 0; i < this.selectButton.Length; i++)
				{
					this.selectButton[i].gameObject.SetActive(false);
				}
			}
		}

		public void onSelected(int n)
		{
			this._selectNum = n;
			CoreModalControl.Instance.RestorModal(this.gameObject, false);
		}

		public void OnSelected(ButtonEventData e) {
			this._selectNum = e.buttonIndex;
			CoreModalControl.Instance.RestorModal(this.gameObject, false);
		}

		public void OnSelect(ButtonEventData e) {
			for (int i = 0; i < this.selectButton.Length; i++) {
				this.selectButton[i].SetSwapSprite(e.buttonIndex == i);
			}
		}

		public void SelectHide(int en)
		{
			StartCoroutine(HideMotion(en));
		}

		private System.Collections.IEnumerator ShowMotion(){
			this.IsShow = true;
			this.m_BackPanel.SetActive(true);
			this.m_BackPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
			CoreModalControl.Instance.SetLock(false);
			this.m_BackPanel.GetComponent<UnityEngine.UI.Image>().color = new Color(0f, 0f, 0f, 0f);
			this.m_BackPanel.GetComponent<UnityEngine.UI.Image>().DOFade(0.5f, 0.5f).SetEase(Ease.Linear);
			int ct = 0;
			float tm = 0f;

			GameObject sf = null;
			for (int i = 0; i < this.selectButton.Length; i++)
			{
				TMPro.TextMeshProUGUI Label = this.selectButton[i].MLabelTarget;
				if (Label.enabled)
				{
					this.selectButton[i].gameObject.SetActive(true);
					CanvasGroup cg = this.selectButton[i].GetComponent<CanvasGroup>();
					cg.alpha = 0f;
					cg.DOFade(1f, 0.2f).SetDelay(0.1f * ct).SetEase(Ease.Linear);
					tm += 0.1f;
					ct++;
					if (sf == null) {
						sf = this.selectButton[i].gameObject;
					}
				}
				else
				{
					this.selectButton[i].gameObject.SetActive(false);
				}
			}

			yield return new WaitForSecondsRealtime(0.3f + (0.1f * ct));
			this.OnUnlockInputFirst();
		}

		private System.Collections.IEnumerator HideMotion(int en)
		{
			CoreModalControl.Instance.SetLock(false);
			this.m_BackPanel.GetComponent<UnityEngine.UI.Image>().DOFade(0f, 0.5f).SetEase(Ease.Linear);
			for (int i = 0; i < this.selectButton.Length; i++)
			{
				TMPro.TextMeshProUGUI Label = this.selectButton[i].MLabelTarget;
				if (Label.enabled)
				{
					if (i == en)
					{
						this.selectButton[i].gameObject.SetActive(true);
						CanvasGroup cg = this.selectButton[i].GetComponent<CanvasGroup>();
						cg.DOFade(0f, 0.2f).SetDelay(0.3f).SetEase(Ease.Linear);
					}
					else
					{
						this.selectButton[i].gameObject.SetActive(true);
						CanvasGroup cg = this.selectButton[i].GetComponent<CanvasGroup>();
						cg.alpha = 0f;
					}
				}
			}

			yield return new WaitForSecondsRealtime(1.5f);
			avgDataModel.onSelected(_selectNum);
			this._selectNum = -1;
			this.m_BackPanel.SetActive(false);
			this.m_BackPanel.transform.localPosition = new Vector3(-1280f, 720f, 0f);
			this.IsShow = false;
			this.OnUnlockInput();
		}
		public override System.Collections.IEnumerator OnOpen()
		{
			if(this.IsShow == false) {
				yield return ShowMotion();
			} else {
				this.OnUnlockInput();
			}
		}

		public override System.Collections.IEnumerator OnClose()
		{
			yield return HideMotion(this._selectNum);

		}
#if ENV_NX
		const KeyCode KEYCODE = KeyCode.Joystick1Button4;
#else
				const KeyCode KEYCODE = KeyCode.F4;
#endif
		public override void OnKeyUpdate()
		{
				if (Input.GetKeyDown(KEYCODE) || Input.mouseScrollDelta.y > 0f)
				{
					CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/LogButton");
				}
				else if (Input.GetKeyDown(KeyCode.F1))
				{
					CoreModalControl.ExecuteEventClick("uiInfo_bt_sque");
				}
		}

		public override void OnRightClick()
		{
		}

		public override void OnClick()
		{
		}

		public void OnHelpManuScene(ButtonEventData ev){

		}

	}
}
