/*
 * Shows the handover-save screen. At Awake the front image is made visible. On the first open it
 * fades out over one second, and then the save/load screen is requested in HandSave mode. OnClose
 * clears IsShow, so a later open plays the fade again.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DG.Tweening;
using CoreSystem;

//*==================================
//Saveload本体
//*==================================
public class HandoverSaveSceneControl : ControlBase
{
	[SerializeField]
	[SetComponent("front")]
	Image _front;

	void Awake()
	{
		_front.gameObject.SetActive(true);
		IsShow = false;
	}

	void Start()
	{
		CoreModalControl.Instance.ActiveModal(this.gameObject);
	}

	void Update()
	{
	}

	IEnumerator ShowMotion()
	{
		IsShow = true;
		_front.DOFade(0, 1.0f).SetEase(Ease.Linear);
		// The wait matches the fade length and runs in real time, so the save screen is requested
		// only after the fade ends, even if time scale is zero.
		yield return new WaitForSecondsRealtime(1.0f);
		yield break;
	}


	public void Hide()
	{
		CoreModalControl.Instance.RestorModal(this.gameObject, false);
	}

	public override IEnumerator OnOpen()
	{
		if (IsShow)
			yield break;

		yield return ShowMotion();
		SaveLoadMode.OnShow(SaveLoadControl.ModeType.HandSave);
		yield break;
	}
	public override IEnumerator OnClose()
	{
		IsShow = false;
		yield break;
	}
	public override void OnKeyUpdate()
	{
	}


}
