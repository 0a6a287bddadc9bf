/*
 * Drives one log line. Show stores the entry and starts a coroutine that sets the text, sizes the
 * line to fit it, slides it in at row c and then raises isTimeOut after TimeOut seconds. The
 * shared InformationLogControl.moveLogs counter is raised only while the slide runs.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using CoreSystem.SoundManager;

public class InformationLogHandler : ComponentsBase {
	[SerializeField]
	private Text m_Text;
	public bool isTimeOut;
	public float TimeOut = 5.0f;
	public InformationLogControl.DialogQueueData Data;
	public bool isRight;
	
	public override void ResetControlComponents() { SetControlComponents(); }
	public override void SetControlComponents() {
		m_Text = SetCheckComponents(m_Text, "Text");
	}
	
	// 初期化
	//------------------------------------------------------------
	void Start() {
	}
	
	// 更新
	//------------------------------------------------------------
	void Update() {
	}
	
	// 表示
	//------------------------------------------------------------
	public void Show(InformationLogControl.DialogQueueData dl, int c) {
		isTimeOut = false;
		Data = dl;
		StartCoroutine(ShowExec(c));
	}

	// 非表示
	//------------------------------------------------------------
	public void Hide() {
		isTimeOut = false;
		GetComponent<CanvasGroup>().DOFade(0.0f,0.3f).SetEase(Ease.Linear);
	}
	
	// 差し替え
	public void SideDown() {
		Vector2 pos = GetComponent<RectTransform>().anchoredPosition;
		// Moves the line up by one 24-unit row.
		pos.y += 24;
		GetComponent<RectTransform>().anchoredPosition = pos;
	}

	IEnumerator ShowExec(int c) {
		InformationLogControl.moveLogs++;

		m_Text.text = Data.text;
		// Waits a frame so the Text's RectTransform width reflects the new string before it is
		// measured.
		yield return new WaitForEndOfFrame();
		
		float wh = m_Text.GetComponent<RectTransform>().sizeDelta.x
			+ 20;
		// Rows are 24 units high and run downward, so c 2 gives y -48. A normal line slides from 0
		// to minus its width. A right-side line slides from -1280 - wh to -1280.
		float ht = c * -24;
		float startPos = 0.0f;
		float endPos = -wh;
		
		if(isRight) {
			startPos = -1280 - wh;
			endPos = -1280;
		}
		
		GetComponent<RectTransform>().sizeDelta    = new Vector2(wh,24);
		GetComponent<RectTransform>().anchoredPosition = new Vector2(startPos,ht);
		GetComponent<RectTransform>().DOAnchorPos(new Vector2(endPos,ht), 0.3f).SetEase(Ease.OutCubic);
		
		// The 0.4 second wait outlasts the 0.3 second slide, so the counter drops after the move
		// ends.
		yield return new WaitForSecondsRealtime(0.4f);
		
		InformationLogControl.moveLogs--;
		
        yield return new WaitForSecondsSkip(TimeOut);

        isTimeOut = true;
		
		yield break;
	}
}
