/*
 * Shows a series of images from bundle paths one at a time, with fades, and advances on each
 * click. After the last image, a click closes the viewer through the modal controller. Set must
 * supply the paths and reset the index before opening. ShowMotion loads the first image; each
 * later click locks input, loads the next image into the front image and copies it to the back
 * image once it has faded in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;

public class ImageViewerControl : ControlBase {
	[SerializeField]
	[SetComponent("Panel")]
	GameObject _Panel;
	[SerializeField]
	[SetComponent("Panel/backImage")]
	RawImage _backImage;
	[SerializeField]
	[SetComponent("Panel/rawImage")]
	RawImage _rawImage;

	public int count;
	public string[] Images;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Set(string[] s)
	{
		Images = s;
		count = 0;
	}

	IEnumerator LoadImage(int n)
	{
		// Only the second '/'-separated segment is used, so "a/b" becomes "mainimage/b"; a path
		// with no '/' throws here.
		string fn = "mainimage/" + Images[n].Split('/')[1];
		yield return (AssetLoad.AssetBundleMount(fn));
		_rawImage.texture = AssetLoad.LoadToUnMount<Texture2D>(fn);
	}
	public void OnPointerClick(ButtonEventData e)
	{
		OnlockInput();
		count++;
		// With three images, the first two clicks show images 1 and 2, and the third click closes
		// the viewer.
		if(count < Images.Length)
		{
			StartCoroutine(ShowImageMotion());
		}
		else
		{
			CoreModalControl.Instance.RestorModal(gameObject);

		}
	}
	public override IEnumerator OnOpen()
	{
		OnlockInput();
		yield return (ShowMotion());
	}
	public override IEnumerator OnClose()
	{
		OnlockInput();
		yield return (CloseMotion());
	}
	public override void OnKeyUpdate()
	{}
	public override void OnRightClick()
	{
		CoreModalControl.Instance.RestorModal(gameObject);
	}
	IEnumerator ShowMotion()
	{
		IsShow = true;
		_Panel.SetActive(true);
		_rawImage.color = new Color(1,1,1, 0);
		_backImage.color = Color.black;
		yield return(LoadImage(count));
		_rawImage.DOFade(1,0.3f).SetEase(DG.Tweening.Ease.Linear);
		yield return (new WaitForSecondsRealtime(0.3f));
		// The back image takes the shown texture so the next image fades in over it rather than
		// over black.
		_backImage.color = Color.white;
		_backImage.texture = _rawImage.texture;

		OnUnlockInputFirst();

	}
	IEnumerator CloseMotion()
	{
		IsShow = false;
		_backImage.color = Color.clear;
		_rawImage.DOFade(0,0.2f).SetEase(DG.Tweening.Ease.Linear);
		yield return (new WaitForSecondsRealtime(0.2f));
		_Panel.SetActive(false);
	}
	IEnumerator ShowImageMotion()
	{
		_rawImage.color = new Color(1,1,1, 0);
		yield return(LoadImage(count));
		_rawImage.DOFade(1,0.3f).SetEase(DG.Tweening.Ease.Linear);
		yield return (new WaitForSecondsRealtime(0.3f));
		_backImage.color = Color.white;
		_backImage.texture = _rawImage.texture;

		OnUnlockInput();
		
	}
}
