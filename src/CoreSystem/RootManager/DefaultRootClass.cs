/*
 * Handles root-manager events that prepare shared state before each kind of scene starts. Most
 * starters carry a RootManagerSceneType attribute giving a scene type, a label and a scene name.
 * The ADV starters configure the AdvDataControlUser held by GameDataSaveSet.Instance: its mode,
 * locks, script file, jump label and read index. The movie, splash and map starters copy option
 * strings into static fields or load map data. Options come from the inherited _option array, and
 * the node from _node or _savenode.
 */
using UnityEngine;
using CoreSystem.RootManager;
using CoreSystem.AdvSystem;
using DataSet;
using CoreSystem.GameScript;

namespace CoreSystem.RootManager
{
	public class DefaultRootClass : RootManagerEventBase
	{
		/// <summary>
		/// 初期化時、何もしないときのイベント
		/// </summary>
		public int Setinitialize()
		{
			Debug.Log("Setinitialize= "+_savenode.currentNode.guid);
			return 0;
		}

		/// <summary>
		/// OnNodeSetup直前に呼ばれるイベント
		/// </summary>
		public int OnNodePreEvent()
		{
			// Contains is a substring test, so any scene or node name holding one of these words
			// skips the lock release; all five tests must fail for the release to run.
			if ((!_savenode.loadSceneName.Contains("AdvViews"))
				&& (!_savenode.loadSceneName.Contains("MoviePlay"))
				&& (!_savenode.NodeName.Contains("SubStart"))	//サブシナリオは戦闘無しでノード遷移可能に
				&& (!_savenode.NodeName.Contains("SubEnd"))
				&& (!_savenode.NodeName.Contains("MissionClear"))
				)
			{
				GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();
			}

			Debug.Log("OnNodePreEvent= "+_savenode.currentNode.guid);

			return 0;
		}

		/// <summary>
		/// タイトル用の開始処理
		/// </summary>
		[RootManagerSceneType((int)SceneType.Title,"Title","TitleScene")]
	    public int SetTitleStarter()
	    {
		    return 0;
	    }

		/// <summary>
		/// ゲーム用の開始処理
		/// </summary>
		[RootManagerSceneType((int)SceneType.Avg,"Adv","AdvViews")]
	    public int SetAvgStarter()
	    {
			CoreSystem.AdvSystem.AdvDataControlUser controlData
				= GameDataSaveSet.Instance.advDataControlUser;

			controlData.advMode = CoreSystem.AdvSystem.AdvMode.normal;
			controlData.LockSaveLoad = false;
			controlData.LockSkip = false;
			controlData.LockJump = false;

			Debug.Log("controlData.jumpfile= "+controlData.jumpfile);
			Debug.Log("controlData.jumplabel= "+controlData.jumplabel);

			// With null or empty options nothing below runs, so filename, jump label, isLoaded and
			// indexNum all keep their previous values. An empty first or second entry likewise
			// keeps the old filename or label.
			if(_option != null)
			{
				if(_option.Length > 0)
				{
					if(!string.IsNullOrEmpty(_option[0]))
					{
						controlData.filename = _option[0];
					}
					if(_option.Length > 1)
					{
						if(!string.IsNullOrEmpty(_option[1]))
						{
							controlData.jumplabel = _option[1];
						}
					}

					GameDataSaveSet.Instance.advDataControlUser.isLoaded = GameDatas.isLoaded;
					// A fresh start resets the index to 0; after a load, the index already held in
					// controlData is kept.
					if(!GameDatas.isLoaded)
					{
						controlData.indexNum = 0;
					}
				}
			}
		    return 0;
	    }

	    /// <summary>
	    /// ゲーム用の開始処理
	    /// </summary>
	    [RootManagerSceneType((int)SceneType.AvgName,"AdvName","AdvViews")]
	    public int SetAvgStarterName()
	    {
			CoreSystem.AdvSystem.AdvDataControlUser controlData
				= GameDataSaveSet.Instance.advDataControlUser;

			controlData.advMode = CoreSystem.AdvSystem.AdvMode.normal;

			controlData.LockSaveLoad = false;
			controlData.LockSkip = false;
			controlData.LockJump = false;

			// Unlike SetAvgStarter, the file comes from the node's name, and isLoaded and indexNum
			// are handled even with no options.
			controlData.filename = _node.Name;

			controlData.isLoaded = GameDatas.isLoaded;
			if(!GameDatas.isLoaded)
			{
				controlData.indexNum = 0;
			}

		    return 0;
	    }

	    /// <summary>
	    /// リセット可能なデフォルトのADV
	    /// </summary>
	    [RootManagerSceneType((int)SceneType.AvgNameReset,"AdvNameReset","AdvViews")]
	    public int SetAvgStarterNameReset()
	    {
			CoreSystem.AdvSystem.AdvDataControlUser controlData
				= GameDataSaveSet.Instance.advDataControlUser;

			// The release comes first and the explicit lock values are set after it, so the
			// release cannot overwrite them. Jump ends up locked while save/load and skip stay
			// open.
			controlData.SetLockRelease();
			controlData.advMode = CoreSystem.AdvSystem.AdvMode.normal;

			controlData.LockSaveLoad = false;
			controlData.LockSkip = false;
			controlData.LockJump = true;

			controlData.filename = _node.Name;

			controlData.isLoaded = GameDatas.isLoaded;
			if(!GameDatas.isLoaded)
			{
				controlData.indexNum = 0;
			}

		    return 0;
	    }

		/// <summary>
		/// ゲーム用の開始処理
		/// </summary>
		[RootManagerSceneType((int)SceneType.AvgMode,"AdvMode","AdvViews")]
		public int SetAvgStarterMode()
		{
			CoreSystem.AdvSystem.AdvDataControlUser controlData
				= GameDataSaveSet.Instance.advDataControlUser;

			// No lock is set after the release, so the three locks stay as SetLockRelease leaves
			// them.
			controlData.SetLockRelease();
			controlData.advMode = CoreSystem.AdvSystem.AdvMode.normal;

			controlData.filename = _node.Name;

			Debug.Log("controlData.jumpfile= "+controlData.jumpfile);
			Debug.Log("controlData.jumplabel= "+controlData.jumplabel);

			controlData.isLoaded = GameDatas.isLoaded;
			if(!GameDatas.isLoaded)
			{
				controlData.indexNum = 0;
			}

			return 0;
		}

	    /// <summary>
	    /// 特殊用の開始処理
	    /// </summary>
	    [RootManagerSceneType((int)SceneType.Special,"Special","ExtraScene")]
	    public int OnSpecialStarter()
	    {
		    return 0;
	    }

		/// <summary>
		/// ゲーム用の開始処理
		/// </summary>
		[RootManagerSceneType((int)SceneType.Mission,"Mission","MissionScene")]
		public int OnMainMenuStarter()
		{
			return 0;
		}

	    /// <summary>
	    /// ダンジョン用の開始処理
	    /// </summary>
	    public int onDgnStarter()
	    {
		    return 0;
	    }

	    /// <summary>
	    /// ゲーム用の開始処理
	    /// </summary>
	    [RootManagerSceneType((int)SceneType.Slg,"SLG","MapScene")]
	    public int OnSlgStarter()
	    {
		    int mid = 0;
		    // mid stays 0 with no options; a non-numeric first option makes Int32.Parse throw
		    // FormatException.
		    if (_option != null && _option.Length > 0)
			    mid = System.Int32.Parse (_option[0]);

			///未ロードなら読み込む
			if (UserDataSet.Save.mapData.firstMapScene)
				UserDataSet.Save.mapData.LoadMapdataData(mid);

		    return 0;
	    }

		/// <summary>
		/// 戦闘
		/// </summary>
		[RootManagerSceneType((int)SceneType.Battle,"Battle","moviePlay")]
		public int OnBattleStarter()
		{
			GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();

			return 0;
		}

		/// <summary>
		/// ゲーム用の開始処理
		/// </summary>
		public int onTopStarter()
		{
		    return 0;
	    }

		/// <summary>
		/// 動画再生のイベント
		/// </summary>
		[RootManagerSceneType((int)SceneType.Movie, "Movie","MoviePlay")]
		public int SetMovieStarter() {
			// An empty first option keeps whatever movie name was set before.
			if(_option.Length > 0)
			{
				if(_option[0]!=string.Empty){
					MoviePlayControl.movieName = _option[0];
				}
			}


			if(GameDataSaveSet.Instance.advDataControlUser.LockJumpButton == true)
			{
				return 1;	//戻る可能
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// SplashSceneControlの開始処理
		/// </summary>
		[RootManagerSceneType((int)SceneType.Splash,"Splash","SplashScene")]
		public int SetSplashSceneStarter()
		{
			// Image and duration are set only together, and only when both of the first two
			// options are non-empty. float.Parse follows the current culture, so a value such as
			// "1.5" is read according to its decimal separator.
			if(_option.Length > 1)
			{
				if( (_option[0] != string.Empty) && (_option[1] != string.Empty) ){
					SplashSceneControl.imageFile = _option[0];
					SplashSceneControl.duration = float.Parse(_option[1]);
				}
			}

			// The sound file is optional and is applied independently of the image and duration
			// pair.
			if(_option.Length > 2)
			{
				if(_option[2] != string.Empty)
				{
					SplashSceneControl.soundFile = _option[2];
				}
			}

			return 0;
		}
	}
}
