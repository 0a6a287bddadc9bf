/*
 * Shows a cut-in panel that fades in, pages through text one page at a time and fades out, all
 * driven by a single comma-separated string. OnOpenMotion splits that string and starts ShowMotion
 * as a coroutine. It returns that coroutine so a caller can yield on it until the panel has faded
 * out and been deactivated. The first three fields choose a texture, a face sprite and a name.
 * Each of these is hidden when its field is empty or the literal "null", and every later field is
 * one page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;

public class InfoCutwin2View : ViewBase, ITnfoCutView
{
	[SerializeField, SetComponent("this")]
	private GameObject _Panel;

	[SerializeField, SetComponent("this")]
	private CanvasGroup _CanvasGroup;

	[SerializeField, SetComponent("Text")]
	private ValueControl _Text;

	[SerializeField, SetComponent("NameSize/NameImage/Name")]
	private Text _Name;

	[SerializeField, SetComponent("NameSize")]
	private GameObject _NameSize;

	[SerializeField, SetComponent("RawImage")]
	private RawImage _Image;

	[SerializeField, SetComponent("FaceImage")]
	private Image _faceImage;

	private void Awake()
	{
		// Starts hidden and fully transparent so nothing appears before ShowMotion has set the
		// content.
		_Panel.SetActive(false);
		_Name.text = string.Empty;
		_Text.text = string.Empty;
		_CanvasGroup.alpha = 0;
	}

	private void Start()
	{
	}

	public Coroutine OnOpenMotion(string txt)
	{
		// Trailing commas are dropped before splitting, so "bg,face,Guide,Hi;there," gives four
		// fields rather than five with an empty last page. At least three fields are needed,
		// because ShowMotion reads indices 0 to 2 without checking the length.
		string[] args = txt.TrimEnd(',').Split(',');
		return StartCoroutine(ShowMotion(args));
	}

	private IEnumerator ShowMotion(string[] txt)
	{
		if (!string.IsNullOrEmpty(txt[0]) && txt[0] != "null")
		{
			_Image.texture = AssetLoad.Resource<Texture2D>(txt[0]);
			_Image.gameObject.SetActive(true);
		}
		else
		{
			_Image.gameObject.SetActive(false);
		}

		if (!string.IsNullOrEmpty(txt[1]) && txt[1] != "null")
		{
			_faceImage.sprite = AssetLoad.Resource<Sprite>(txt[1]);
			_faceImage.gameObject.SetActive(true);
		}
		else
		{
			_faceImage.gameObject.SetActive(false);
		}

		if (!string.IsNullOrEmpty(txt[2]) && txt[2] != "null")
		{
			_Name.text = txt[2];
			_NameSize.SetActive(true);
		}
		else
		{
			_NameSize.SetActive(false);
		}

		_CanvasGroup.alpha = 0f;
		_Panel.gameObject.SetActive(true);
		_CanvasGroup.DOFade(1.0f, 0.3f); // フェードイン
		yield return new WaitForSecondsRealtime(0.3f);
		for (var i = 3; i < txt.Length; ++i)
		{
			var dat = GetParse(txt[i]);
			if (!string.IsNullOrEmpty(dat[1]))
			{
				SoundManager5.Instance.PlaySystem(dat[1]);
			}

			string txts = dat[0].TrimEnd(';').Replace(';', '\n');
			// 表示文字数取得
			float tm = 0.02f * txts.Length;
			_Text.text = txts;

			yield return null;
			yield return new WaitForSecondsSkip();
		}

		_CanvasGroup.DOFade(0.0f, 0.2f); // フェードレス
		yield return new WaitForSecondsRealtime(0.2f);
		_Panel.gameObject.SetActive(false);
		yield break;
	}

	public override void SetInitialize(object obj)
	{
	}

	public override void DrawUpdate()
	{
	}
}
