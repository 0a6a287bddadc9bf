/*
 * Shows a modal splash with a logo and then a warning, and on close fades to black and goes to the
 * title screen. Start registers the object with CoreModalControl. OnOpen runs the sequence and
 * locks input through SetLock, and OnClose stops the sequence and runs the exit fade.
 * OnPointerClick is called both from the UI and at the end of the sequence, and it acts only while
 * IsShow is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using Path = System.IO.Path;
using CoreSystem_ = CoreSystem;
using RootManager_
= CoreSystem.RootManager.RootManager;
using CoreSystem.RootManager;

public class SplashControl2: ControlBase {
	[SerializeField]
	Image m_Image;
	[SerializeField]
	Image m_Logo;
	[SerializeField]
	Image m_Warning;
	Sequence seq;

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

	// Start is called before the first frame update
	void Start() {
		CoreModalControl.Instance.ActiveModal(gameObject);
	}

	// Update is called once per frame
	void Update() {
                       
	}
  
	public void OnPointerClick() {
		if(IsShow) {
			CoreModalControl.Instance.RestorModal(gameObject, false);
		}
	}
	//////////////////// ここから追加

	public override System.Collections.IEnumerator OnOpen() {
		IsShow = true;
		m_Image.color = new Color(0, 0, 0, 1);
		m_Logo.color = new Color(1, 1, 1, 1f);
		m_Logo.rectTransform.localScale = new Vector3(0.8f, 0.8f, 1f);
		m_Warning.color = new Color(1, 1, 1, 0);
		seq = DOTween.Sequence();
		// Timeline in seconds: the black cover fades out from 0 to 1 while the logo grows from 0.8
		// to 1 scale between 0 and 2. A hold lasts until 5, the warning fades in from 5.5 to 5.6,
		// and the logo fades out from 6.1 to 6.6. A final hold lasts until 10.6, and then the
		// callback runs.
		seq.Append(m_Image.DOFade(0f, 1f).SetEase(Ease.Linear));
		seq.Join(m_Logo.rectTransform.DOScale(1f, 2f).SetEase(Ease.OutQuart));
		seq.AppendInterval(3f);
		seq.Append(m_Warning.DOFade(1f, 0.1f).SetDelay(0.5f).SetEase(Ease.Linear).SetEase(Ease.Linear));
		seq.Append(m_Logo.DOFade(0f, 0.5f).SetDelay(0.5f).SetEase(Ease.Linear).SetEase(Ease.Linear));
		seq.AppendInterval(4f);
		seq.AppendCallback(OnPointerClick);
		seq.Play();

		CoreModalControl.Instance.SetLock(true, firstSelected);
		yield break;
	}

	public override System.Collections.IEnumerator OnClose() {
		IsShow = false;
		// Killing the sequence stops its pending callback from calling OnPointerClick again.
		seq.Kill();
		yield return HideMotion();
	}

	System.Collections.IEnumerator HideMotion() {
		IsShow = false;
		// Input is unlocked and the screen is faded back to black over 0.5s before the title
		// screen is loaded.
		CoreModalControl.Instance.SetLock(false);
		seq.Kill();
		m_Image.DOFade(1f, 0.5f).SetEase(Ease.Linear);
		yield return new WaitForSecondsSkip(0.5f);
		RootManager_.GoToTitle();
    yield return null;
	}

	//////////////////// ここまで追加
	
	public override void OnKeyUpdate() {
	}
	public override void OnRightClick() {
	}
	public override void OnClick() {
	}

}
