/*
 * Runs the extras screen, where CG, BGM and scene-replay lists are browsed. Awake loads the extras
 * data and collects each child list handler. OnOpen starts the screen music and shows the
 * remembered tab. A selected button arrives through OnSelectData, which opens the image viewer,
 * plays a track or hands a scenario to the adventure system. The static mode, tab and page outlive
 * the scene, so returning from a replay reopens the same list and page, and ResetScene clears
 * them.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;

namespace ExtraScene
{
	// シーン：鑑賞シーン（シーン回想・CG・BGM）
	public class ExtraControl : ControlBase, IModalStartDelay
	{
		#region 定数:

		/// <summary> ExtraDataSet.type：CG </summary>
		public const int TYPE_CG = 0;
		/// <summary> ExtraDataSet.type：回想（1:ALL 2:H 3:ETC、ExtraModeの順） </summary>
		public const int TYPE_SCENARIO = 1;
		/// <summary> ExtraDataSet.type：BGM </summary>
		public const int TYPE_BGM = 4;

		/// <summary> 回想を始めるノードの分岐 </summary>
		const string NODE_ADV = "adv";

		#endregion

		#region static変数:

		/// <summary> 再生中の回想の種類（終わりのタグを決める） </summary>
		public static ExtraMode Extramode = ExtraMode.ALL;

		/// <summary> 開いていたリスト（回想から戻ったときに復元） </summary>
		public static int tab = 0;

		/// <summary> 開いていたページ（回想から戻ったときに復元） </summary>
		public static int page = 0;

		#endregion

		#region SerializeField変数:

		[SerializeField, SetComponent("ImageViewer")]
		ImageViewerControl _imageViewer;

		[SerializeField]
		private string _bgmName;						// BGM名.

		#endregion

		// リスト（子にあるIExtraEventHandler、タブの順）
		IExtraEventHandler[] _handlers;

		//----------------------------------
		// 起動処理.
		void Awake()
		{
			LDExtraDataSet.ReadDataSet();
			// Passing true includes inactive children, and their hierarchy order sets the tab
			// numbers, so index i here is the list that ShowTab(i) shows.
			_handlers = GetComponentsInChildren<IExtraEventHandler>(true);
		}

		//----------------------------------
		// 初期化処理.
		void Start()
		{
			// Modalを有効にする.
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		//----------------------------------
		/// <summary>
		/// 鑑賞の状態を最初に戻す（タイトルから入り直したとき）
		/// </summary>
		public static void ResetScene()
		{
			Extramode = ExtraMode.ALL;
			tab = 0;
			page = 0;
		}

		//----------------------------------
		// n番目のリストを表示する.
		void ShowTab(int n)
		{
			// Keeps tab a valid handler index: with three lists, n = 5 becomes 2, and with no
			// lists tab stays 0 and the loop below does nothing.
			tab = Mathf.Clamp(n, 0, Mathf.Max(0, _handlers.Length - 1));
			for (int i = 0; i < _handlers.Length; i++)
			{
				_handlers[i].OnShowHide(i == tab);
			}
		}

		//=================================
		// ボタンイベント関数

		//----------------------------------
		// タブ（リスト）の切り替え.
		public void OnTab(ButtonEventData e)
		{
			if (e.buttonIndex != tab)
			{
				PlaySound(soundResources.Click);
				// Reset before ShowTab, because the newly shown list reads ExtraControl.page when
				// it fills its buttons.
				page = 0;
				ShowTab(e.buttonIndex);
			}
		}

		//----------------------------------
		/// <summary>
		/// 選んだ項目を鑑賞する：CGは画像ビューア、BGMは再生、それ以外は回想
		/// </summary>
		public void OnSelectData(ButtonDatas bd)
		{
			ExtraDataSet ex = bd.exData;
			switch (ex.type)
			{
			case TYPE_CG:
				// Null or empty entries in the image list are dropped before they reach the
				// viewer.
				_imageViewer.Set(ex.data.FindAll(s => !string.IsNullOrEmpty(s)).ToArray());
				CoreModalControl.Instance.ActiveModal(_imageViewer.gameObject);
				break;
			case TYPE_BGM:
				StartCoroutine(PlayBgm("musicaudio/" + ex.file));
				break;
			default:
				PlayScenario(ex);
				break;
			}
		}

		//----------------------------------
		// 回想の再生：シナリオを設定して回想ノードへ（終わりのタグで Special に戻る）.
		void PlayScenario(ExtraDataSet ex)
		{
			OnlockInput();
			// Maps scenario types onto ExtraMode in order: type 1 gives ALL, 2 gives H, 3 gives
			// ETC.
			Extramode = (ExtraMode)(ex.type - TYPE_SCENARIO);

			CoreSystem.AdvSystem.AdvDataControlUser adv = GameDataSaveSet.Instance.advDataControlUser;
			adv.RecollectionMode = true;
			adv.filename = ex.file;
			adv.indexNum = 0;

			CoreModalControl.Instance.RestorModalGoNode(NODE_ADV);
		}

		//----------------------------------
		// タイトルに戻る.
		public void OnTitle(ButtonEventData e)
		{
			OnlockInput();
			// Leaving for the title turns recollection mode off again, undoing what OnOpen set.
			GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = false;
			CoreModalControl.Instance.RestorModalGoNode();
		}

		// BGM再生.
		IEnumerator PlayBgm(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				// BGMアセットバンドルのマウント.
				yield return AssetLoad.AssetBundleMount(name);

				// Only plays when a clip loaded, so a missing clip leaves the current music
				// unchanged.
				AudioClip bgmAudioClip = AssetLoad.LoadToUnMount<AudioClip>(name);
				if (bgmAudioClip != null)
				{
					SoundManager5.Instance.PlayBgm(bgmAudioClip, name);
				}
			}
		}

		//=================================
		// プロセス

		//----------------------------------
		// OnOpen時のコルーチン処理(オーバーライド).
		public override IEnumerator OnOpen()
		{
			if (IsShow)
			{
				// 画像ビューアから戻ってきた場合.
				OnUnlockInput();
				// IsShow is still true when the screen regains focus, so the music, tab setup and
				// opening motion are not repeated.
				yield break;
			}
			IsShow = true;

			// 閲覧モード.
			GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = true;

			// The music is mounted and started before the list appears.
			yield return PlayBgm(_bgmName);
			ShowTab(tab);
			if (_FrontView != null)
			{
				yield return _FrontView.OpenMotion();
			}
			OnUnlockInputFirst();
		}

		//----------------------------------
		// OnClosed時のコルーチン処理(オーバーライド).
		public override IEnumerator OnClose()
		{
			IsShow = false;

			// ロック.
			OnlockInput();
			if (_FrontView != null)
			{
				yield return _FrontView.CloseMotion(0.2f, 0f);
			}
		}

		//----------------------------------
		public override void OnKeyUpdate()
		{
		}

		//----------------------------------
		// 右クリックでタイトルに戻る(オーバーライド).
		public override void OnRightClick()
		{
			// OnTitle never reads its argument, so null is passed.
			OnTitle(null);
		}
	}
}
