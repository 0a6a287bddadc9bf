namespace CoreSystem.AdvSystem
{
	using System.Collections.Generic;
	using CoreSystem;
	using CoreSystem.Expander;
	using UnityEngine;

	public class CanvasLogControl3 : ControlBase, IModalStartDelay
	{

		private AdvDataControlUser controlData;

		[SetComponent("logObject")]
		[SerializeField]
		private GameObject m_logObject;

		public bool logWindowEnable = false;


		[SerializeField]
		private int lineMax = 50;
		private static List<LogControlData> backLog = new List<LogControlData>();

		[SetComponent("logObject/ListPanel")]
		[SerializeField] SimpleListExpander _simpleListExpander;

		private void Awake()
		{
			this.m_logObject.SetActive(false);
		}

		private void Start()
		{
		}
		private void Update()
		{

		}

		public void SetLog(string nm, string tx, string vc, int ch = -1)
		{
			if (string.IsNullOrEmpty(tx) == false)
			{
				if (string.IsNullOrEmpty(nm) == false)
				{
					nm = "【" + nm + "】";
				}
				backLog.Insert(0, new LogControlData(nm, tx, vc, ch));
				if (backLog.Count > this.lineMax)
				{
					backLog.RemoveAt(backLog.Count - 1);
				}
			}
		}

		public void Show()
		{
			if(this.IsShow) return;
			CoreModalControl.Instance.ActiveModal(this.gameObject);
		}
		protected void ShowEnd()
		{
		}

		public void Hide()
		{
			CoreModalControl.Instance.RestorModal(this.gameObject,false);
		}
		[System.ObsoleteAttribute]
		protected void HideEnd()
		{
			this.rectTransform.anchoredPosition = new Vector2(1280f, 720f);
			this.logWindowEnable = false;
			this.m_logObject.SetActive(false);

			this.IsShow = false;
		}

		public override System.Collections.IEnumerator OnOpen()
		{
			if(this.IsShow == false) {
				this.IsShow = true;

				this.m_logObject.SetActive(true);
				this.soundManager.StopVoice();
				this.soundManager.MuteVoiceBack(true);
				this.soundManager.MuteAtoms(true);
				this.m_logObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
				List<object> objs = new List<object>();

				foreach (LogControlData log in backLog)
				{
					objs.Add(log);
				}

				this._simpleListExpander.SetDatas(objs, true);

			}

			this.OnUnlockInput();
			yield break;
		}

		public override System.Collections.IEnumerator OnClose()
		{
			this.soundManager.StopVoice();
			this.m_logObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(1280f, 720f);
			this.logWindowEnable = false;
			this.m_logObject.SetActive(false);

			this.IsShow = false;
			this.soundManager.MuteVoiceBack(false);
			this.soundManager.MuteAtoms(false);
			yield break;
		}
#if ENV_NX
		const KeyCode KEYCODE = KeyCode.Joystick1Button4;
#else
				const KeyCode KEYCODE = KeyCode.F4;
#endif
		public override void OnKeyUpdate()
		{
			if (Input.GetKeyDown(KEYCODE))
			{
				OnRightClick();
			}
			else if (Input.mouseScrollDelta.y < 0f && this._simpleListExpander.viewLine == 0)
			{
				OnRightClick();
			}
		}

		public override void OnRightClick()
		{
			CoreModalControl.ExecuteEventClick("logObject/logButton");
		}

		public override void OnClick()
		{
			return;
		}

		public void OnCloseClick(ButtonEventData e)
		{
			CoreModalControl.Instance.RestorModal(this.gameObject, false);
		}

		public void OnSetDrawData(GameObject g, int n , bool b) {
			LogPanelHandler lph = g.GetComponent<LogPanelHandler>();
			if(n != -1) {

				lph.SetLogView(CanvasLogControl3.backLog[n]);
				lph.SetActive(true);
			} else {

				lph.SetActive(false);
			}
		}

		public void OnSetNavigation(List<GameObject> g) {
			NavigationSetters.SetterSelectable(g,1);
		}
	}
}
