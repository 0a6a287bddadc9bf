/*
 * Plays a spawn event popup. SetData stores the unit image id, message, mother heroine and whether
 * to play the mother scene; OnOpen loads the unit sprite, picks the mother's image and a random
 * voice for her spawn stage, mounts their bundles, optionally fades and slides the mother in while
 * her voice plays, then drops the unit image in with a sound and shows the message before
 * unlocking input. OnClose unmounts the bundles and hides the panel.
 */
using DG.Tweening;
using System;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DataSet;

public class EmployUnitEventControl : ControlBase {
	[SerializeField]
	[SetComponent("Panel")]
	private GameObject _Panel;

	[SerializeField]
	[SetComponent("Panel/Text")]
	private TextMeshProUGUI _text;

	[SerializeField]
	[SetComponent("Panel/Image")]
	private Image _image;

	[SerializeField]
	[SetComponent("Panel/Mask")]
	private GameObject _mask;

	[SerializeField]
	[SetComponent("Panel/Mask/Mother")]
	private Image _mother;
	
	private bool skip;

	public string Text = string.Empty;

	public string Images = string.Empty;

	public HeroineData mother;

	private bool ev;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetData(string img, string txt, HeroineData n, bool enb) {
		ev = enb;
		mother = n;
		Images = img;
		Text = "{0}を産卵しました。".Params(txt);
		_mask = _Panel.transform.Find ("Mask").gameObject;
	}

	private List<string> GetHeroinData() {
		List<string> s = DataSetDef.SetInitialize<string> (2, string.Empty);
		// Both entries come from the resource set chosen by GetSpawnCount; integer Random.Range
		// excludes its upper bound, so any voice may be picked, but the list must not be empty.
		List<string> q = mother.resources[GetSpawnCount(mother)].voices;
		s [0] = mother.resources [GetSpawnCount (mother)].images;
		s [1] = q [UnityEngine.Random.Range (0, q.Count)];
		return s;
	}

	private int GetSpawnCount(HeroineData hd) {
		// Chaos always maps to set 5; otherwise counts bucket as 0–4, 5–10, 11–15, 16–20 and
		// above, so a count of 12 gives 2. The resources list needs an entry at the returned
		// index.
		if (hd.spawns.chaos) return 5;
		if (hd.spawns.count <= 4) return 0;
		if (hd.spawns.count <= 10) return 1;
		if (hd.spawns.count <= 15) return 2;
		if (hd.spawns.count <= 20) return 3;
		return 4;
	}

	public override IEnumerator OnOpen () {
		IsShow = true;
		_text.text = string.Empty;
		string fn = "unitresource@bfs{0}:bf{0}".Params(Images);
		_image.sprite = AssetLoad.Load<Sprite>(fn);
		// The unit image starts at y 610 and later eases to 80 with a bounce over 0.5 seconds; the
		// mother starts fully transparent.
		_image.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 610f);
		_mother.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 0f);
		List<string> data = GetHeroinData ();
		_mother.color = new Color (1f, 1f, 1f, 0f);

		// The bundles must be mounted before the loads below can find the clip and sprite.
		yield return AssetLoad.AssetBundleMount ("spawnimage@" + data [0]);
		yield return AssetLoad.AssetBundleMount ("voiceaudio/" + data [1]);
		yield return AssetLoad.AssetBundleMount ("effectaudio/ads05_tentacle_excrete_01");
		AudioClip ac = AssetLoad.Load<AudioClip>("voiceaudio/" + data[1]);
		_mother.sprite = AssetLoad.Load<Sprite>("spawnimage@" + data [0]);
		_Panel.SetActive (true);
		if (ev) {
			_mask.SetActive (true);
			_mother.DOColor (new Color (1f, 1f, 1f, 1f), 0.5f);
			_mother.GetComponent<RectTransform> ().DOAnchorPosX (-120f, ac.length).SetEase (Ease.OutExpo);
			
			SoundManager5.Instance.PlaySound ("exvoice", ac, 0f);
			
			yield return new WaitForSecondsSkip(ac.length);
			SoundManager5.Instance.StopSound();
			// Completing the tweens leaves the mother fully opaque at x -120 however the wait
			// ended.
			_mother.DOComplete(false);
			_mother.GetComponent<RectTransform> ().DOComplete(false);
		} else {
			_mask.SetActive (false);
		}
		MoveStart ();
		_image.GetComponent<RectTransform> ().DOAnchorPosY (80f, 0.5f).SetEase (Ease.OutBounce);
		yield return new WaitForSecondsSkip(0.5f);
		_image.GetComponent<RectTransform> ().DOComplete(false);
		MoveEnd ();
		OnUnlockInputFirst ();
	}

	void MoveStart() {
		AudioClip bc = AssetLoad.Load<AudioClip>("effectaudio/ads05_tentacle_excrete_01");
		SoundManager5.Instance.PlaySound (string.Empty, bc, 0f);
	}

	void MoveEnd() {
		_text.text = Text;
	}

	public override IEnumerator OnClose () {
		IsShow = false;
		AssetLoad.AssetBundleUnMountContains ("voiceaudio");
		AssetLoad.AssetBundleUnMountContains ("effectaudio");
		AssetLoad.AssetBundleUnMountContains ("spawnimage");
		OnlockInput ();
		_Panel.SetActive (false);
		yield break;
	}

	#region input
	public override void OnKeyUpdate () {
	}

	public override void OnRightClick () {
		CoreModalControl.Instance.RestorModal();
	}

	public void OnHide(ButtonEventData e) {
		CoreModalControl.Instance.RestorModal();
	}

#endregion
}
