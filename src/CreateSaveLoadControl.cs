/*
 * A test modal that registers itself with the modal controller when it starts. It offers five
 * button handlers, and each one opens the save/load screen in a set mode through
 * SaveLoadMode.OnShow. Test3 and Test4 pass true as the title flag, which makes the screen disable
 * its Home button.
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
//CreateSaveLoad
//*==================================
public class CreateSaveLoadControl : ControlBase, IModalStartDelay
{
	void Awake()
	{
	}

	void Start()
	{
		CoreModalControl.Instance.ActiveModal(this.gameObject);
	}

	void Update()
	{
	}

	public override void OnKeyUpdate()
	{
	}

	public override IEnumerator OnOpen()
	{
		// A repeat open only re-enables input, while the first open sets IsShow and uses the
		// first-time unlock.
		if (IsShow)
		{
			OnUnlockInput();
		}
		else
		{
			IsShow = true;
			OnUnlockInputFirst();
		}
		yield break;
	}

	public override IEnumerator OnClose()
	{
		IsShow = false;
		OnlockInput();
		yield break;
	}

	//*==================================
	//Test
	//*==================================
	public void Test1(ButtonEventData e)
	{
		SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
	}

	public void Test2(ButtonEventData e)
	{
		SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
	}

	public void Test3(ButtonEventData e)
	{
		SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save,true);
	}
	public void Test4(ButtonEventData e)
	{
		SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load,true);
	}
	public void Test5(ButtonEventData e)
	{
		SaveLoadMode.OnShow(SaveLoadControl.ModeType.HandSave);
	}
}
