/*
 * Plays a cut-in with text, one or two bundle sprites and an optional sound, from seven
 * comma-separated fields. The fields are the text, the seconds, a bundle and name for each sprite,
 * and the sound. The first sprite is always loaded; the second is loaded and faded only when both
 * of its fields are non-empty. The timing relies on real-time waits that match the tween lengths,
 * not on awaiting the tweens.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.UI;

public class InfoCut4View : ViewBase , ITnfoCutView{
	[SerializeField]
	[SetComponent("this")]
	GameObject _Panel;
	
	[SerializeField]
	[SetComponent("Text")]
	ValueControl _Text;
	
	[SerializeField]
	[SetComponent("Image")]
	Image _Image;
	[SerializeField]
	[SetComponent("Image2")]
	Image _Image2;
	
	void Awake()
	{
		_Panel.SetActive(false);
		_Image.color = new Color(1,1,1,0);
		_Image2.color = new Color(1,1,1,0);
		_Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(1280 , 0);
	}
	void Start ()
	{
	}
	
	public Coroutine OnOpenMotion(string txt )
	{
		var _param = GetParse(txt , ',');

		return StartCoroutine(ShowMotion(_param[0] , float.Parse(_param[1]) , _param[2] , _param[3] ,_param[4] , _param[5] , _param[6]));
	}
	
	IEnumerator ShowMotion(string txt , float tm , string imgfp , string imgfn , string imgfp2 , string imgfn2 , string snd )
	{
		_Text.text = txt;

		yield return(AssetLoad.AssetBundleMount(imgfp));
		_Image.sprite = AssetLoad.Load<Sprite>(imgfp ,imgfp , imgfn);
		_Image.SetNativeSize();

		// Fields such as "...,b2," with an empty name give false, so Image2 stays at the
		// transparent colour set in Awake.
		var img2Flg = !string.IsNullOrEmpty(imgfp2) && !string.IsNullOrEmpty(imgfn2);
		if(img2Flg)
		{
			yield return(AssetLoad.AssetBundleMount(imgfp2));
			_Image2.sprite = AssetLoad.Load<Sprite>(imgfp2 ,imgfp2 , imgfn2);
			_Image2.SetNativeSize();
		}

		if(!string.IsNullOrEmpty(snd) ){
			// The sound goes to the sound manager by name, with no bundle mounted here.
			CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(snd);
		}
		var rt = _Panel.GetComponent<RectTransform>();
		_Panel.SetActive(true);

		_Image.DOFade(1.0f , 0.3f);
		if(img2Flg)
			_Image2.DOFade(1.0f , 0.3f);
		rt.DOSizeDelta(new Vector2(1280,150) , 0.3f);
		yield return new WaitForSecondsRealtime(0.3f);
		
		yield return new WaitForSecondsSkip(tm);
		
		_Image.DOFade(0 , 0.2f);
		if(img2Flg)
			_Image2.DOFade(0 , 0.2f);
		rt.DOSizeDelta(new Vector2(1280,0) , 0.2f);
		yield return new WaitForSecondsRealtime(0.2f);
		
		_Panel.SetActive(false);
		yield break;
	}
	public override void SetInitialize (object obj)
	{}
	public override void DrawUpdate ()
	{}
}
