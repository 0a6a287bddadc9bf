/*
 * Test modal that registers itself with the modal controller on Start and uses IsShow to choose
 * between the first-time and repeat input unlocks. Its two buttons both set help data from an
 * empty string.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;

public class CreateHelpControl : ControlBase , IModalStartDelay {
	void Awake()
	{
	}
	// Use this for initialization
	void Start ()
	{
		CoreModalControl.Instance.ActiveModal(gameObject);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public override void OnKeyUpdate ()
	{
	}
	public override IEnumerator OnOpen()
	{
		if (IsShow) {
			OnUnlockInput ();
		} else {
			IsShow = true;
			OnUnlockInputFirst ();
		}
		yield break;
	}   
	public override IEnumerator OnClose()
	{
		IsShow = false;
		OnlockInput ();
		yield break;
	}
	public void Test1(ButtonEventData e)
	{
		HelpControl.SetData("");
	}
	public void Test2(ButtonEventData e)
	{
		HelpControl.SetData("");
	}
}
