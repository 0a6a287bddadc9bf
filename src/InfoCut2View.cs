/*
 * Plays a cut-in with text, an image and an optional sound, from four comma-separated fields:
 * text, seconds, image and sound. The coroutine sets the text and sprite and plays the sound after
 * mounting its bundle. It then fades the image in while growing the panel to 150 high, waits,
 * reverses both and hides the panel.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.UI;

public class InfoCut2View : ViewBase , ITnfoCutView{
	[SerializeField]
	[SetComponent("this")]
	GameObject _Panel;
	
	[SerializeField]
	[SetComponent("Text")]
	ValueControl _Text;

	[SerializeField]
	[SetComponent("Image")]
	Image _Image;
	
	void Awake()
	{
		_Panel.SetActive(false);
		// The image starts transparent so the later fade to 1 is visible, and the panel starts at
		// zero height for the opening resize.
		_Image.color = new Color(1,1,1,0);
		_Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(1280 , 0);
	}
	void Start ()
	{
	}
	
	public Coroutine OnOpenMotion(string txt )
	{
		var _param = GetParse(txt , ',');
		return StartCoroutine(ShowMotion(_param[0] , float.Parse(_param[1]) , _param[2] , _param[3]));
	}

	IEnumerator ShowMotion(string txt , float tm , string img , string snd )
	{
		var rt = _Panel.GetComponent<RectTransform>();
		_Text.text = txt;
		_Image.sprite = AssetLoad.Load<Sprite>(img);
		_Image.SetNativeSize();

		if(!string.IsNullOrEmpty(snd) ){
			yield return(AssetLoad.AssetBundleMount(snd));
			var ac = AssetLoad.LoadToUnMount<AudioClip>(snd);
			CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(ac);
		}
		_Panel.SetActive(true);

		// The fade is not awaited; it runs alongside the 0.3 s resize, and the coroutine waits on
		// the resize.
		_Image.DOFade(1.0f , 0.3f);
		yield return(rt.DOSizeDelta(new Vector2(1280,150) , 0.3f).WaitForCompletion());

		yield return new WaitForSecondsSkip(tm);


		_Image.DOFade(0 , 0.2f);
		yield return(rt.DOSizeDelta(new Vector2(1280,0) , 0.2f).WaitForCompletion());

		_Panel.SetActive(false);
		yield break;
	}
	public override void SetInitialize (object obj)
	{}
	public override void DrawUpdate ()
	{}
}
