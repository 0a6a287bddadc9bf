/*
 * Runs the title scene. Awake resets the shared mode and may hide a button for demo option
 * strings. Start clears leftover game, ADV and extra-scene state, initializes the view and becomes
 * the active modal. Each button handler locks input, stores its choice in the static titleMode and
 * asks CoreModalControl to move on. OnClose reads titleMode to pick an exit animation from
 * TitleView. OnOpen uses IsShow to tell a first opening, which plays the BGM and intro, from a
 * return, and then resets the mode to standby.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.RootManager;
using CoreSystem.Expander;
using ExtraScene;


	namespace TitleScene
	{
    // シーン：タイトルシーン
	public class TitleControl : ControlBase , CoreSystem.IModalStartDelay
	{

		/// <summary>
		/// standby is the resting value. The other values are set by the button handlers and decide
		/// which motion OnOpen and OnClose play.
		/// </summary>
		public enum TitleMode { standby, setting, start, extra , tutorial, debug }   
		#region Private変数:

		#endregion

		#region SerializeField変数:

		[SerializeField, SetComponent("this")]
		TitleScene.TitleView _ViewBase;			// Viewのオブジェクト.

		[SerializeField]
		private string				_bgmName;						// BGM名.

		[SerializeField]
		private GameObject[]		_buttons;						// ボタン.

		/// <summary>
		/// Static, so one value is shared by every instance. Only Awake and the end of OnOpen put
		/// it back to standby.
		/// </summary>
		public static TitleMode titleMode;

		// デモ用のタイトル設定.
		private string _titleSettingMode = string.Empty;

		#endregion

		#region プロパティ:


		#endregion

		//=============================================================
		// カスタマイズメソッド.

		#region メソッド:

		//----------------------------------
		// 起動処理.
		void Awake()
		{
			// If RootManager has not started, the option string is not read and _titleSettingMode
			// stays empty, so OnTitleSetting changes nothing.
			if (CoreSystem.RootManager.RootManager.isStart)
			{
				_titleSettingMode = CoreSystem.RootManager.RootManager.Instance.nodesystemdatas.gameVersions.optionString;
			}

			// モードをスタンバイに戻しておく.
			titleMode = TitleMode.standby;

			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = false;

			// デモ用のタイトル設定.
			OnTitleSetting();
		}

		//----------------------------------
		// デモ用のタイトル設定.
		public void OnTitleSetting()
		{
			// Only the two demo strings match. Any other value, including empty, leaves every
			// button as it is.
			switch (_titleSettingMode)
			{
			case "demoadv":
			case "demoslg":
				// In a demo mode, _buttons needs at least four entries, or this indexing throws.
				_buttons[3].SetActive(false);
				break;

			}
		}

		//----------------------------------
		// 初期化処理.
		void Start()
		{
			// ゲームデータの初期化.
			GameDatas.Instance.ProcessInit();
			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();
			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = false;

			// 各種アセットの消去.
			ExtraControl.ResetScene();
			// These static resets keep extra-scene data and queued cut-ins from carrying over into
			// the next play.
			InformationCutinControl.ClearQueue();

			// ADVシーンログのクリア.
			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.ClearSceneLog();

			// View初期化
			_ViewBase.SetInitialize(null);

			// Modalを有効にする.
			CoreModalControl.Instance.ActiveModal(gameObject);
		}


		//----------------------------------
		// 更新処理.
		void Update()
		{
		}

		#endregion

		#region コルーチン:

		//=================================
		// オーバーライド汎用関数

		//----------------------------------
		// アセット取得のコルーチン処理(オーバーライド).
		public override IEnumerator OnLoadAsset()
		{
			// No assets are loaded here. The BGM is loaded later, in PlayBgm, during the first
			// OnOpen.
			yield break;
		}

		//=================================
		// ボタンイベント関数

		//----------------------------------
		// 設定ボタンを押して設定画面に移行する.
		public void OnInitStart( ButtonEventData e )
		{
			// ロック.
			OnlockInput();

			// Set before the transition, so that the OnOpen on return plays the back-from-setting
			// motion.
			titleMode = TitleMode.setting;

			// ロード画面に移行する.
			StartCoroutine(InitStart());
		}

		//----------------------------------
		public IEnumerator InitStart()
		{
			// The camera move finishes before the SettingControl modal is activated.
			yield return _ViewBase.StartSettingMotion();

			CoreModalControl.Instance.ActiveModal("SettingControl");
		}

		//----------------------------------
		public void OnDebugStart()
		{
			// ロック
			OnlockInput();
			// In debug mode, OnClose plays no exit motion at all.
			titleMode = TitleMode.debug;

			Debug.Log("start.root");

			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.advMode = CoreSystem.AdvSystem.AdvMode.normal;
			CoreModalControl.Instance.RestorModalGoNode("tutorial");
		}
        
		//----------------------------------
		// シーン回想ボタンを押して切り替える.
		public void OnSceneRecollection( ButtonEventData e )
		{
			// ロック.
			OnlockInput();

			// In extra mode, OnClose plays the fade-out CloseMotion. RecollectionMode stays true
			// until this control's next Awake or Start clears it.
			titleMode = TitleMode.extra;

			// 閲覧モード.
			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = true;
			CoreModalControl.Instance.RestorModalGoNode( "extra" );
		}

		//----------------------------------
		// ゲッチュシーンでのボタンを押して切り替える.
		public void OnSceneTutorial( ButtonEventData e )
		{
			// ロック.
			OnlockInput();

			// In tutorial mode, OnClose plays the same CloseMotion exit as extra.
			titleMode = TitleMode.tutorial;

			// 閲覧モード.
			CoreSystem.GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = true;

			CoreModalControl.Instance.RestorModalGoNode( "debug" );
		}

		//----------------------------------
		public IEnumerator SceneTutorial()
		{
			// ロック
			OnlockInput();

			// Input is locked and the fade-out is played before titleMode becomes tutorial.
			yield return _ViewBase.CloseMotion();

			Debug.Log("start.root");

			titleMode = TitleMode.tutorial;
		}


	    //----------------------------------
        // 終了ボタンを押して終了する.
		public void OnQuit( ButtonEventData e )
        {
             // ダイアログの実行.
            DialogControl.QuitDialog();
        }

		//=================================
		// プロセス

		//----------------------------------
		// OnOpen時のコルーチン処理(オーバーライド).
		public override IEnumerator OnOpen()
		{
			// If IsShow is still true, the control is coming back after a load, so the BGM and
			// intro are not repeated.
			if (IsShow)
			{
				// 処理の途中でロードから戻ってきた場合.
				OnUnlockInput();

				// Only a return from the setting screen moves things back: InitStart left the
				// camera at z 100, and the back motion returns it to z 0.
				if (titleMode == TitleMode.setting)
				{
					yield return _ViewBase.OnStartSettingBackMotion();
				}
			}
			else
			{
				IsShow = true;

				// BGM再生.
				yield return PlayBgm();

				// 画面の表示.
				yield return _ViewBase.OnOpenMotion();
				// Input is unlocked only after both the BGM loading and the intro motion coroutine
				// have completed.
				OnUnlockInputFirst();
			}

			// Both branches reach this line, so any mode set by a button is cleared once the title
			// is shown again.
			titleMode = TitleMode.standby;
		}

		//----------------------------------
		// OnClosed時のコルーチン処理(オーバーライド).
		public override IEnumerator OnClose()
		{
			IsShow = false;

			// ロック.
			OnlockInput();

			// start plays DirectStartMotion, and extra and tutorial play CloseMotion. debug,
			// standby and setting close with no motion. For example, after OnStart the camera
			// zooms to z 500 while the title parts fade.
			switch( titleMode )
			{
			case TitleMode.start:
				yield return _ViewBase.DirectStartMotion();
				break;
			case TitleMode.extra:
			case TitleMode.tutorial:
				yield return _ViewBase.CloseMotion();
				break;
			case TitleMode.debug:
				break;
			}
		}

		//----------------------------------
		public override void OnKeyUpdate()
		{
		}


		//----------------------------------
		// 右クリックでバックログ表示(オーバーライド).
		public override void OnRightClick()
		{
		}

		//----------------------------------
		// ゲーム中操作ボタン無効化(オーバーライド).
		public override void OnClick()
		{
		}

		// BGM再生.
		public IEnumerator PlayBgm()
		{
			// An empty or null name skips loading and playback. A clip that fails to load is also
			// skipped without error.
			if (!string.IsNullOrEmpty(_bgmName))
			{
				// BGMアセットバンドルのマウント.
				yield return AssetLoad.AssetBundleMount(_bgmName);

	            // BGM本体.
	            AudioClip bgmAudioClip = CoreSystem.AssetLoad.LoadToUnMount<AudioClip>(_bgmName);

				// BGM取得.
				if (bgmAudioClip != null)
				{
					SoundManager5.Instance.PlayBgm(bgmAudioClip, _bgmName);
				}
			}
		}

		/// <summary>
		/// Opens the save-load screen in Load mode without locking input or changing titleMode.
		/// </summary>
		public void OnLoadShow( ButtonEventData e )
		{
			SaveLoadMode.OnShow( SaveLoadControl.ModeType.Load , true );
		}

		public void OnOptionShow( ButtonEventData e )
		{
			OptionControl.OnShow( true );
		}

		/// <summary>
		/// Goes straight to the start node with no motion here. The exit animation comes from
		/// OnClose through titleMode start.
		/// </summary>
		public void OnStart( ButtonEventData e )
		{
			// ロック
			OnlockInput();
			titleMode = TitleMode.start;
			CoreModalControl.Instance.RestorModalGoNode("start");
		}

		#endregion
	}

}
