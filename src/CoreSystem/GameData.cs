/*
 * Holds the game's save state in one shared instance: GetInstance creates it once with the
 * system-flag and user-flag stores, and Instance returns it afterwards. System data goes to a
 * fixed file through sflg and options go to player prefs through OptionSaveSet, while numbered
 * user slots are saved and loaded through flg and their attachments are cached in a 150-entry list
 * indexed by slot number. The load and recall paths set isLoaded, reset modals and hand control to
 * RootManager to start the game process. Play time is tracked in static fields that are reset when
 * an instance is created or a slot attachment is applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using CoreSystem;
using CoreSystem.RootManager;

namespace CoreSystem
{
	public class GameDatas
	{
		/// <summary>
		/// Pairs a slot's attachment object with its thumbnail bytes; datas is cast to
		/// UserSavedataAttach when a slot is read back.
		/// </summary>
		public class SaveLoadAttach{
			public SaveLoadAttach(object d, Byte[] i) { datas = d; image = i; }
			public object datas;
			public Byte[] image;
		}
		/// <summary>
		/// Attachment written with each user save and replaced from flg on load; it starts as a
		/// default instance so a save before any load still has one to fill.
		/// </summary>
		private UserSavedataAttach _savedataAttach = new UserSavedataAttach();

		static private GameDatas _instance;

		public OptionSaveSet optionflg;
		public IGameDataSystem sflg;
		public IGameDataValue flg;

		//自動セーブデータ
		private int m_SaveDataAuto = 100;

		public string dirName;
		public string fileName;
		public string optionfileName;
		public string systemVersion = "2.2.0";
		public string AppendVersion = string.Empty;

		private Dictionary<string,object> _extData;
		private SaveLoadAttach[] _savedataList;
		/// <summary>
		/// Static, so every instance shares it; set to now by the constructor and whenever a slot
		/// attachment is applied, while gamePlayTimes takes the saved playTime.
		/// </summary>
		static public DateTime startPlayTimes;
		static public long gamePlayTimes;

		public string gameVersion;
		public string patchVersion;

		public static bool isLoaded = false;

		/// <summary>
		/// Static flags, all 24 cleared by every constructor call.
		/// </summary>
		public static bool[] debugSwitch = new bool[24];

		public static int debugLevel;

        public List<Dictionary<string, string>> appendDatas;

		public GameDatas(IGameDataSystem sfg,IGameDataValue fg)
		{
			_extData = new Dictionary<string,object>();

			for (int i = 0; i < debugSwitch.Length; i++) {
				debugSwitch[i] = false;
			}

			// The save folder sits under the user's Documents folder, then under the company and
			// product names from the Unity player settings.
			dirName = Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ) +"/"+ UnityEngine.Application.companyName + "/" + UnityEngine.Application.productName + "/SaveDatas";
			fileName = BinaryLoad.GetSavePath("systemdata.dat");
			optionfileName = BinaryLoad.GetSavePath("system.dat");
			// Created here so that later loads and saves find the directory.
			BinaryLoad.CreateSaveDirectory();
			optionflg = new OptionSaveSet();

			sflg  = sfg;
			flg = fg;
			
			startPlayTimes = DateTime.Now;
			
			// Slot cache sized to the 150 slots the check-all methods scan; the index equals the
			// slot number.
			_savedataList = new SaveLoadAttach[150];

			VersionDatas version = new VersionDatas();

			gameVersion = version.GetVersion();
			// AppendVersion starts empty, so it ends up as each append file's text followed by a
			// space.
			AppendVersion = version.GetAppendVersion(AppendVersion);
			
			Debug.Log ("Create GameDatas instance.".Cyan());
		}

		public Dictionary<string,object> extData
		{
			get { return _extData; }
		}

		public SaveLoadAttach[] savedataList
		{
			get { return _savedataList; }
		}

		~GameDatas()
		{
			_instance = null;
		}

		/// <summary>
		/// テキストファイルを読み込み、文字列を返します。
		/// </summary>
		public string  LoadVersionFile(string file)
		{
			string filePath = Application.streamingAssetsPath + "/" + file;
			
			// A missing file yields an empty string rather than an exception.
			if (!System.IO.File.Exists(filePath))
				return string.Empty;

			return System.IO.File.ReadAllText(filePath);
		}

		/// <summary>
		/// テキストファイルを読み込み、文字列を返します。
		/// </summary>
		public List<Dictionary<string,string>>  LoadAppendFile()
		{
			List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();

			// Scans every .txt under StreamingAssets, subfolders included, and keeps only files
			// whose name contains "append"; each kept file becomes one dictionary.
			System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(UnityEngine.Application.streamingAssetsPath);
			System.IO.FileInfo[] fiList = di.GetFiles("*.txt", System.IO.SearchOption.AllDirectories);

			for (int i = 0; i < fiList.Length; i++) {
				if(fiList[i].Name.IndexOf("append") != -1) {
					var lines = System.IO.File.ReadAllLines(fiList[i].FullName);
					var dictionary = new Dictionary<string, string>();
					foreach (var v in lines)
					{
						if (!string.IsNullOrEmpty(v))
						{
							// Each non-empty line is split into key:value on ':'; a line without
							// ':' makes items[1] throw, text after a second ':' is dropped, and a
							// key repeated within one file makes Add throw.
							var items = v.Split(new[] { ':' });
							dictionary.Add(items[0], items[1]);
						}
					}
					list.Add(dictionary);
					Debug.Log("LoadAppendFile("+list.Count+")= "+fiList[i].Name);
				};
			};


			return list;
		}


		public string[] GetAppendToken(string token)
		{
			List<string>list = new List<string>();
			
			// Result follows file order, with one entry per dictionary that holds the token;
			// appendDatas must be non-null here.
			foreach (var cust in appendDatas)
			{
				if (cust.ContainsKey(token))
				{
					list.Add(cust[token]);
				}
			}

			return list.ToArray();
		}

		//バージョンの判定
		public bool isPatch()
		{
			return ( !string.IsNullOrEmpty(patchVersion) );
		}

		public void GameDatasInit()
		{
			// Does nothing outside play mode.
			if (!UnityEngine.Application.isPlaying) {return;}

            //グローバルにあるデータをロードするとこ
			optionflg.LoadDataPf("GameSystemOptionDataSet");
			// Options load from player prefs first, then system data loads from fileName; if
			// reading throws, the in-memory sflg is written over the file so the next start finds
			// a readable one.
			if (BinaryLoad.CheckData(fileName))
			{
				try{
					sflg.LoadData( fileName );
					Debug.Log ("loadSystemdatas = " + sflg);
				}
				catch(Exception e)
				{
					sflg.SaveData ( fileName, false );
					Debug.Log("破損もしくは仕様差異のため再生成します.sflg = "+ e);
				}
			}
			else
			{
				sflg.SaveData ( fileName, false );
				Debug.Log ("NewloadSystemdatas = " + sflg);
			}
		}

		public static GameDatas Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Creates the instance on the first call only; later calls return it and ignore both
		/// arguments.
		/// </summary>
		public static GameDatas GetInstance(IGameDataSystem sfg, IGameDataValue fg)
		{
			if (_instance == null)
			{
				_instance = new GameDatas(sfg, fg);
			}
			return _instance;
		}

		/// <summary>
		/// Restarts the user flags and marks them not loaded; returns null and does nothing if no
		/// instance exists yet.
		/// </summary>
		public static GameDatas GetInstanceStart()
		{
			if (_instance != null)
			{
				_instance.flg.Start();
				_instance.flg.Loaded(false);
			}
			return _instance;
		}

		/// <summary>
		/// Looks up by the type's short name, e.g. T = Item uses key "Item"; returns null if the
		/// key is absent or the stored value is not a List&lt;T&gt;.
		/// </summary>
		public List<T> GetExtDatas<T>() where T : class
		{
			string key = typeof(T).Name;
			if (_extData.ContainsKey(key))
			{
				return _extData[key] as List<T>;
			}
			return null;
		}

		public void SetSystemInfo()
		{
			Resolution r = Screen.currentResolution;
			OptionSaveSet.Save.systemInfo2 = string.Format("Version {0} {1} {2} {3}/{4}MB {5}x{6}@{7}Hz",systemVersion, SystemInfo.operatingSystem, SystemInfo.graphicsDeviceType, SystemInfo.graphicsDeviceName, SystemInfo.graphicsMemorySize, r.width ,r.height, r.refreshRate);
			// systemInfo2 is refreshed on every call, but systemInfo is filled only while empty,
			// so it keeps the first environment recorded.
			if( string.IsNullOrEmpty(OptionSaveSet.Save.systemInfo) ) OptionSaveSet.Save.systemInfo = OptionSaveSet.Save.systemInfo2;
		}
		//グローバルにあるデータをセーブするとこ
		public void SaveFlagSystems()
		{
			// System info is refreshed before the options are written, so the saved set carries
			// it.
			SetSystemInfo();
			optionflg.SaveDataPf ("GameSystemOptionDataSet", false);
		}

		//グローバルにあるデータをセーブするとこ
		public void SaveFlagSystemDatas()
		{
			sflg.SaveData ( fileName, false );
		}


		//グローバルにあるデータをセーブするとこ
		public void SaveSystemDatas()
		{
			
			// Options go to player prefs before the system data file is written.
			SaveFlagSystems();
			SaveFlagSystemDatas();
			
			Debug.Log ( "saveSystemdatas= {0}/{1}".Params(optionflg,sflg).Green());
		}
		//グローバルにあるデータをセーブするとこ
		public void SaveOptionDatas()
		{
			
			SaveFlagSystems();

			Debug.Log ( string.Format("saveSystemdatas= {0}",optionflg) );
		}


		public void snapUserSavedatas()
		{
		}

		
		/// <summary>
		/// The thumbnail path is built from the slot, e.g. n = 3 gives
		/// thumsave/autosaveimage_3.jpg, which is loaded as a Resources text asset.
		/// </summary>
		public void SaveUserDatasCall(int n)
		{
			var thumName = "thumsave/autosaveimage_"+n+".jpg";
			SaveUserDatasCall(n, thumName);
		}
		
		public void SaveUserDatasCall(int n, string file)
		{

			// The resource's bytes become the thumbnail; after the save, the slot cache entry and
			// the system data are refreshed as well.
			TextAsset joyAsset =  Resources.Load<TextAsset>(file);
			SaveUserDatas( n, joyAsset.bytes);
			saveloadUserCheckAdd(n);
			SaveSystemDatas();
		}

		public void SaveUserDatasCallTexture2D(int n, string file)
		{
			
			Texture2D joyAsset =  Resources.Load<Texture2D>(file);
			SaveUserDatas( n, joyAsset);
			saveloadUserCheckAdd(n);
			SaveSystemDatas();
		}

		//パブリックに取り出されたデータをセーブする
		public void SaveUserDatas(int n, Texture2D sp)
		{
			Byte[] bytes = null;
			// A null texture saves with no image bytes.
			if (sp != null) bytes = sp.EncodeToJPG();

			SaveUserDatas(n,bytes);
        }
		
		//パブリックに取り出されたデータをセーブする
		public void SaveUserDatas(int n, Byte[] sp)
		{
			// Save info is written into the shared attachment before it and the image are attached
			// under the product name, the same name CheckSaveUnique compares against.
			flg.SetSaveInfomationData(_savedataAttach, false);
			
			flg.SetAttach(Application.productName,_savedataAttach,sp);
            // Slot 0 and slots above m_SaveDataAuto (100) write straight to userdata{n}.dat in
            // dirName without changing the current slot, e.g. n = 101 gives .../userdata101.dat;
            // slots 1 to 100 become the current and newest slot and save to the path BinaryLoad
            // gives for that number.
            if (n > m_SaveDataAuto || n == 0)
			{
				string path = dirName + "/userdata" + n + ".dat";
				flg.SaveData( path );
			}
			else
			{
				//フラグから共通の部分を抽出する
				OptionSaveSet.Save.currentUserNo = (n);
				OptionSaveSet.Save.currentUserName = BinaryLoad.GetSaveUserPath(OptionSaveSet.Save.currentUserNo);
				OptionSaveSet.Save.newUserNo = OptionSaveSet.Save.currentUserNo;
				flg.SaveData( OptionSaveSet.Save.currentUserName );
			}

			Debug.Log ("saveUserDatas = " + flg);
		}
		
		//オートセーブのはロードをサポートしない
		public void LoadUserDatas(int n)
		{
			// Loads only if data exists for the slot and otherwise changes nothing; only slots
			// below m_SaveDataAuto become the current slot.
			string path = BinaryLoad.GetSaveUserPath(n);
			
			Debug.Log ("load = " + path);
			if (BinaryLoad.CheckData(path))
			{
				if( n < m_SaveDataAuto )
				{
					OptionSaveSet.Save.currentUserNo = n;
					OptionSaveSet.Save.currentUserName = path;
				}

				flg.LoadData( path );
				flg.Loaded( true );
				// The attachment is read back from the same path, so gamePlayTimes takes the play
				// time stored in that slot.
				SetUserDataAttach(path);

				Debug.Log ("loadUserDatas = " + path + "= " + flg);
			}
		}

		public void SetUserDataAttach()
		{
			// The cast expects flg's attachment to be a UserSavedataAttach; the play-time baseline
			// resets to now with the saved total.
			_savedataAttach = (UserSavedataAttach)flg.GetAttach();
			startPlayTimes = DateTime.Now;
			gamePlayTimes = _savedataAttach.playTime;

			Debug.Log("GameDatas._savedataAttach.playTime = " + _savedataAttach.playTime);

			Debug.Log("GameDatas.gamePlayTimes = " + gamePlayTimes);
			Debug.Log("GameDatas.SetUserDataAttach = " + _savedataAttach);
		}

		public void SetUserDataAttach(string fn)
		{
			// Does nothing if no attachment can be read for fn.
			SaveLoadAttach saveAttach = (SaveLoadAttach)flg.GetSaveDataAttach(fn);
			if (saveAttach != null) {
				_savedataAttach = (UserSavedataAttach)saveAttach.datas;
				startPlayTimes = DateTime.Now;
				gamePlayTimes = _savedataAttach.playTime;

				Debug.Log("GameDatas._savedataAttach.playTime = " + _savedataAttach.playTime);

				Debug.Log("GameDatas.gamePlayTimes = " + gamePlayTimes);
				Debug.Log("GameDatas.SetUserDataAttach = " + _savedataAttach);
			}
		}
		public void SetUserDatasExec()
		{
			if ( flg != null )
			{
				_savedataAttach = (UserSavedataAttach)flg.GetAttach();
				startPlayTimes = DateTime.Now;
				gamePlayTimes = _savedataAttach.playTime;
				
				Debug.Log("GameDatas.flg = " + flg);
			}
		}

		/// <summary>
		/// Pairs with the restore methods below, which call flg.Restor().
		/// </summary>
		public void SetFlgStor()
		{
			flg.Stor();
			Debug.Log ("----------SetFlgStor"); 
		}
		
		public void SetFlgStorP()
		{
			Debug.Log ("----------SetFlgStorP"); 
		}

		/// <summary>
		/// Restores flg, marks it loaded and reapplies its attachment; the P variant skips the
		/// attachment step.
		/// </summary>
		public void loadUserDatasRestor()
		{
			flg.Restor();
			
			Debug.Log("loadUserDatasRestor = " + flg);

			flg.Loaded(true);
			SetUserDataAttach();
		}
		
		public void loadUserDatasRestorP()
		{
			flg.Restor();
			
			flg.Loaded(true);
			
			Debug.Log ("loadUserDatasRestorP = " + flg);
		}
		
		/// <summary>
		/// Chooses the player-prefs scan or the file scan according to BinaryLoad's storage mode.
		/// </summary>
		public void SaveloadUserCheckAll()	
		{//check local save file
			if(BinaryLoad.PlayerPrefsMode){
				SaveloadUserCheckAllPlayerPrefs();
			}else{
				SaveloadUserCheckAllFile();
			}

		}
		/// <summary>
		/// タイトル画面からLoadページを開いた時などにセーブファイルの有無を確認する
		/// </summary>
		public void SaveloadUserCheckAllFile()	
		{//check local save file
			// Keyed by bare file name, so .dat files with the same name in two subfolders make Add
			// throw.
			Dictionary<string,string> list = new Dictionary<string, string>();

			System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(BinaryLoad.GetSavePath());
			System.IO.FileInfo[] fiList = di.GetFiles("*.dat", System.IO.SearchOption.AllDirectories);
			foreach(System.IO.FileInfo fi in fiList)
			{
				list.Add(fi.Name,fi.FullName);
			}
			Debug.Log("SaveloadUserCheckAll = {0}".Params(list.Count).Red());
			// Fills only the slots whose file exists and yields an attachment; other entries keep
			// whatever they held before.
			for(int i = 0; i < 150; i ++)
			{
				string userFlag = string.Format("userdata{0}.dat",i);
				if( list.ContainsKey( userFlag ) )
				{
					SaveLoadAttach attach = (SaveLoadAttach)flg.GetSaveDataAttach( list[userFlag] );
					if ( attach != null )
					{
						_savedataList[i] = attach;
				   }
				}
			}
		}

		public void SaveloadUserCheckAllPlayerPrefs()	{
			int cnt =0;
			// Same 150-slot range, using the slot path as the player-prefs key; cnt counts the
			// slots filled.
			for(int i = 0; i < 150; i ++)
			{
				string userFlag =BinaryLoad.GetSaveUserPath(i);
				if( PlayerPrefs.HasKey( userFlag ) )
				{
					Debug.Log("filename".Field(userFlag));
					SaveLoadAttach attach = (SaveLoadAttach)flg.GetSaveDataAttach( userFlag );
					if ( attach != null )
					{
						_savedataList[i] = attach;
						cnt++;
					}
				}
			}
			Debug.Log("SaveloadUserCheckAll = {0}".Params(cnt).Red());
		}



		public void saveloadUserCheckAdd(int i)	
		{
			// Indexes outside the 150-entry cache are ignored.
			if (_savedataList.Length > i) {
				_savedataList[i] = (SaveLoadAttach)flg.GetSaveDataAttachNew();
			}
		}

		
		/// <summary>
		/// The order matters: data loads before isLoaded is set, modals are reset and RootManager
		/// starts process 1.
		/// </summary>
		public void LoadProcess(int n)
		{
			LoadUserDatas(n);
			GameDatas.isLoaded = true;
			CoreModalControl.Instance.resetModal();
			RootManager.RootManager.Instance.StartProcess(1);
		}


		public void loadProcessStart()
		{
			GameDatas.isLoaded = true;
			CoreModalControl.Instance.resetModal();
			Debug.Log ("started");
			RootManager.RootManager.Instance.StartProcess();
		}
		
		public void ProcessInit()
		{
			flg.Start();
			flg.Loaded(false);
			SetUserDataAttach();
		}

		public void ProcessClearUserFlag()
		{
            flg.ClearFlags();
        }

		/// <summary>
		/// Restores the stored flags instead of reading a file; RootManager is started only if it
		/// exists.
		/// </summary>
		public void RecallProcess()
		{
			loadUserDatasRestor();
			GameDatas.isLoaded = true;
			CoreModalControl.Instance.resetModal();
			if (RootManager.RootManager.Instance != null)
				RootManager.RootManager.Instance.StartProcess();
		}

		public void init(){
		}

		/// <summary>
		/// オブジェクトのディープコピー (シリアライズ使用) DataContract限定
		/// </summary>
		/// <param name="source">コピー対象オブジェクト</param>
		/// <returns>コピーされたオブジェクト</returns>
		public static T CloneObject<T>(T source) where T : class
		{
			T result;

			// Deep copy made by a DataContract write-and-read round trip; any error is rethrown
			// unchanged.
			try {
				var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
				using (var ms = new System.IO.MemoryStream()) {
					serializer.WriteObject(ms, source);

					// Without the rewind, ReadObject would start at the end of the stream.
					ms.Position = 0; // ストリームを元の位置に戻す。

					result = serializer.ReadObject(ms) as T;
				}
			} catch (Exception) {
				throw;
			}

			return result;
		}

		/// <summary>
		/// True only when name equals the product name that SaveUserDatas attaches.
		/// </summary>
		public bool CheckSaveUnique(string name)
		{
			return (name == Application.productName);
		}
    }
}
