/*
 * Test modal that registers itself on Start and, on its first open, queues five sample cut-ins.
 * Each is a comma-separated string of text, seconds, image and sound fields plus a view token.
 * Later opens only unlock input, and a button press sends its index to the cut-in controller as
 * the dialog id.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;

public class CreateInformationCutinControl : ControlBase , IModalStartDelay {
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
			// IsShow guards this block, so the samples are queued on the first open only, not each
			// time the modal is reopened.
			IsShow = true;
			InformationCutinControl.QueueInfo (0, "ティアが仲間になりました！,3,unitresource@bfs0010:bs0010,effectaudio/ads01_comedy-sound_07", "cut5");
			InformationCutinControl.QueueInfo (1, "ティアが仲間になりました！,3,unitresource@bfs0030:bs0030,effectaudio/ads01_comedy-sound_07", "cut5");
			InformationCutinControl.QueueInfo (1, "ザハークが仲間になりました！,3,unitresource@bfs0040:bs0040,effectaudio/ads01_comedy-sound_07", "cut5");
			InformationCutinControl.QueueInfo (0, "ティアが仲間になりました！,3,unitresource@bfs0010:bf0010,effectaudio/ads01_comedy-sound_07", "cut5");
			InformationCutinControl.QueueInfo (0, "ザハークが仲間になりました！,3,unitresource@bfs0020:bf0020,effectaudio/ads01_comedy-sound_07", "cut2");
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
		Debug.Log("Test = " + e.buttonIndex);
		InformationCutinControl.Instance.SetDialogId(e.buttonIndex);
	}

	public void Test2(ButtonEventData e)
	{
	}
}
