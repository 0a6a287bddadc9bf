/*
 * Captures and holds a scaled screenshot thumbnail and carries out saving and loading for the
 * save/load screen and for quick slot 0. Quick save can ask for confirmation first, then writes
 * inside the callback of a "saving" dialog. Quick and user loads close the front view before
 * GameDatas loads. The static OnShow and OnHide overloads forward to SaveLoadControl, and
 * OnShow(m) passes false as the title flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem.SoundManager;
using UnityEngine.Events;
using CoreSystem;


//*==================================
//SaveLoader画面
//*==================================
//プレハブに負荷をかけず、カメラ上から表示させたいときに
//*==================================
[AddComponentMenu("Core/SaveLoadMode")]
public class SaveLoadMode : CoreMonoBehaviour
{
	[SerializeField]
	AudioClip _execAudio;

	Texture2D _shot = null;

	bool _isOpen = false;
	/// <summary>
	/// Can be set from outside to supply a thumbnail, and each SnapScreen call replaces it.
	/// </summary>
	public Texture2D shot
	{
		get { return _shot; }
		set { _shot = value; }
	}
	//--------------------------------------------------
	// 初期化
	//--------------------------------------------------
	void Start()
	{
	}
	//--------------------------------------------------
	// 更新
	//--------------------------------------------------
	void Update()
	{
	}
	//--------------------------------------------------
	// スクリーンショット
	//--------------------------------------------------
	public IEnumerator SnapScreen()
	{
		// ReadPixels reads the rendered frame, so the capture has to wait for the end of the
		// frame.
		yield return new WaitForEndOfFrame();

		//スクショ（SRGB）
		Debug.Log("Screen= " + Screen.width + "x" + Screen.height);

		//スクリーンショット
		_shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		// The full screen is read into an RGB24 texture, which is then scaled to 320x180 in place.
		_shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);

		//バイリニア
		TextureScale.Bilinear(_shot, 320, 180);

		Debug.Log("m_shot= " + _shot.width + "x" + _shot.height);
	}

	//--------------------------------------------------
	// クイックセーブ
	//--------------------------------------------------
	public void QuickSaveCall(bool b)
	{
		StartCoroutine(QuickSaveShow(b));
	}
	IEnumerator QuickSaveShow(bool sp)
	{
		// When sp is false, the thumbnail already held is the one saved.
		if (sp)
		{
			//スクリーンショットを撮る（1Scene前）
			yield return SnapScreen();
		}

		// With the quick-save dialog option off, the save starts at once.
		if ((OptionSaveSet.Save.defaultOption.quickSaveDialog))
		{
			DialogControl.QueueDialog(string.Empty, "クイックセーブしますか?", (x) =>
			{
				if (x)
				{
					SoundManager5.Instance.PlaySystem(_execAudio);
					//保存しています
					DialogControl.QueueDialog(string.Empty, "セーブしています", QuickSaveShowCallback, 0);
				}
			}, DialogControl.Mode.YesNo);
		}
		else
		{
			//保存しています
			DialogControl.QueueDialog(string.Empty, "セーブしています", QuickSaveShowCallback, 0);
		}

		yield break;

	}

	void QuickSaveShowCallback(bool b)
	{
		// Slot 0 is the quick save slot; user data is written first, then the slot is recorded and
		// the system data is written.
		GameDatas.Instance.SaveUserDatas(0, _shot);
		GameDatas.Instance.saveloadUserCheckAdd(0);
		GameDatas.Instance.SaveSystemDatas();
	}
	public bool IsQuickLoadCall
	{
		get { return (GameDatas.Instance.savedataList[0] != null); }
	}


	//--------------------------------------------------
	// クイックロード
	//--------------------------------------------------
	public bool QuickLoadCall()
	{
		// Returns false with no dialog when slot 0 is empty; true means a load was started or
		// offered.
		if (GameDatas.Instance.savedataList[0] != null)
		{
			if (OptionSaveSet.Save.defaultOption.quickLoadDialog)
			{
				DialogControl.QueueDialog(string.Empty, "クイックロードしますか?", (x) =>
				{
					if (x)
					{
						StartCoroutine(QuickLoadCallback());
					}
				}, DialogControl.Mode.YesNo, ShowCenter: true);
			}
			else
			{
				StartCoroutine(QuickLoadCallback());
			}
			return true;
		}
		return false;
	}

	IEnumerator QuickLoadCallback()
	{
		// If a front view is present, its 0.4 s close motion finishes before the load starts.
		GameObject _seobj = GameObject.Find("CoreSystem/FrontView");
		if (_seobj != null)
		{
			var _fv = _seobj.GetComponent<FrontView>();
			yield return _fv.CloseMotion(0.4f);
		}
		GameDatas.Instance.LoadProcess(0);

		yield break;
	}

	//--------------------------------------------------
	// ユーザーセーブ
	//--------------------------------------------------
	public void UserSaveCallback(int n)
	{
		// n is a button index and is mapped here, so callers pass the unmapped index.
		var i = OptionSaveSet.Save.GetSaveNumber(n);


		GameDatas.Instance.SaveUserDatas(i, shot);
		GameDatas.Instance.saveloadUserCheckAdd(i);
		GameDatas.Instance.SaveSystemDatas();
	}

	//--------------------------------------------------
	// ユーザーロード
	//--------------------------------------------------
	public IEnumerator UserLoadCallback(int n)
	{
		GameObject _seobj = GameObject.Find("CoreSystem/FrontView");
		if (_seobj != null)
		{
			var _fv = _seobj.GetComponent<FrontView>();
			yield return _fv.CloseMotion(0.4f);
		}
		var i = OptionSaveSet.Save.GetSaveNumber(n);
		GameDatas.Instance.LoadProcess(i);

		yield break;
	}

	public static void OnShow(SaveLoadControl.ModeType m)
	{
		OnShow(m, false);
	}
	public static void OnShow(SaveLoadControl.ModeType m, bool b)
	{
		SaveLoadControl.OnShow(m,b);
	}

	public static void OnHide(GameObject o)
	{
		SaveLoadControl.OnHide(o);
	}
}
