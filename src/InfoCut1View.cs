/*
 * Plays a text banner cut-in. OnOpenMotion parses a comma-separated string into text, seconds and
 * a sound bundle name. The coroutine mounts and plays the sound if one is given, grows the panel
 * to 100 high, waits, then shrinks it back to zero height.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.UI;

public class InfoCut1View : ViewBase , ITnfoCutView{
	[SerializeField]
	[SetComponent("this")]
	GameObject _Panel;

	[SerializeField]
	[SetComponent("Text")]
	ValueControl _Text;

	void Awake()
	{
		_Panel.SetActive(false);
		_Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(1280 , 0);
	}
	void Start ()
	{
	}

	public Coroutine OnOpenMotion(string txt )
	{
		var _param = GetParse(txt , ',');
		return StartCoroutine(ShowMotion(_param[0] , float.Parse(_param[1]) , _param[2]));
	}

	IEnumerator ShowMotion(string txt , float tm , string snd )
	{
		var rt = _Panel.GetComponent<RectTransform>();
		_Text.text = txt;
		if(!string.IsNullOrEmpty(snd) ){
			yield return(AssetLoad.AssetBundleMount(snd));
			var ac = AssetLoad.LoadToUnMount<AudioClip>(snd);
			CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(ac);
		}
		_Panel.SetActive(true);

		yield return(rt.DOSizeDelta(new Vector2(1280,100) , 0.3f).WaitForCompletion());

		yield return new WaitForSecondsSkip(tm);
		yield return(rt.DOSizeDelta(new Vector2(1280,0) , 0.2f).WaitForCompletion());

		// The panel is left active at zero height once the motion ends.
		yield break;
	}
	public override void SetInitialize (object obj)
	{}
	public override void DrawUpdate ()
	{}
}
