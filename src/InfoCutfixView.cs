/*
 * Shows a fixed-size cut-in with text and a raw image texture, from four comma-separated fields:
 * text, seconds, image and sound. The coroutine loads the texture and plays the sound by name. It
 * fades the image in and out around the wait, then hides the panel.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.UI;

public class InfoCutfixView : ViewBase , ITnfoCutView{
	[SerializeField]
	[SetComponent("this")]
	GameObject _Panel;

	[SerializeField]
	[SetComponent("Text")]
	ValueControl _Text;

	[SerializeField]
	[SetComponent("RawImage")]
	RawImage _Image;
	
	void Awake()
	{
		_Panel.SetActive(false);
		_Image.color = new Color(1,1,1,0);
	}
	void Start ()
	{
		// The inherited _Token is assigned in Start rather than Awake, so it holds this value only
		// after Start has run.
		_Token = "cut3";
	}
	
	public Coroutine OnOpenMotion(string txt )
	{
		var _param = GetParse(txt , ',');
		return StartCoroutine(ShowMotion(_param[0] , float.Parse(_param[1]) , _param[2] , _param[3]));
	}
	
	IEnumerator ShowMotion(string txt , float tm , string img , string snd )
	{
		_Text.text = txt;
		_Image.texture = AssetLoad.Load<Texture2D>(img);
				if(!string.IsNullOrEmpty(snd) ){
					CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(snd);
				}
		_Panel.SetActive(true);

		_Image.DOFade(1.0f , 0.3f);
		// The fade itself is not awaited, so this real-time wait is set to the fade's 0.3 s.
		yield return(new WaitForSecondsRealtime(0.3f));
		
		yield return new WaitForSecondsSkip(tm);
		
		
		_Image.DOFade(0 , 0.2f);
		yield return(new WaitForSecondsRealtime(0.2f));

		_Panel.SetActive(false);
		yield break;
	}
	public override void SetInitialize (object obj)
	{}
	public override void DrawUpdate ()
	{}
}
