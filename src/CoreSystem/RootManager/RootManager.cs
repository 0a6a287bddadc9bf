/*
 * Drives the game flow through a graph of nodes read from data files. Entering a node applies its
 * parameters and event functions, runs a scene-type starter, then loads its scene, or leaves at
 * once when the node has none. Leaving runs tag hooks and post events, then picks the next node
 * from a jump, an explicit target or a branch, with the title node as the last fallback. One
 * instance survives scene loads, and the static Go methods act only after a first node has been
 * entered; the save holds the current node so StartProcess can resume there.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ノードグラフ（nodedatas）に沿ってゲームの流れを進める
	/// ノードに入る：ノードイベント（パラメータ → イベント関数） → シーン別の開始処理 → シーンを読む（シーンなしはそのまま次へ）
	/// ノードを出る：タグ処理・後始末イベント → 分岐を選んで次のノードへ
	/// 今のノードはセーブ（RootManagerSaveSet）に残り、ロード時はそこから再開する
	/// </summary>
	[DisallowMultipleComponent]
	[AddComponentMenu("Core/RootManager")]
	public class RootManager : MonoBehaviour
	{
		/// <summary> 起動時のグラフファイル </summary>
		public const string ROOT_FILE = "rootnode";
		/// <summary> 既定の分岐名 </summary>
		public const string NEXT = "next";
		/// <summary> ノードモード：起動ノード </summary>
		public const int MODE_INIT = 1;

		/// <summary>
		/// 今のノードのBGM設定（シーン開始時にCoreModalControlが使う）
		/// </summary>
		public class BgmSetting
		{
			public string bgmMain = string.Empty;
			public bool bgmStop;
			public bool bgmRestor;
			public float bgmFadeOut;
		}

		/// <summary>
		/// The first RootManager to wake becomes the instance; later ones remove themselves in
		/// Awake.
		/// </summary>
		static RootManager _instance = null;

		public static RootManager Instance
		{
			get { return _instance; }
		}

		/// <summary> ノードグラフで動いているか </summary>
		public static bool isStart = false;

		/// <summary> 読み込んだノードデータ </summary>
		[NonSerialized]
		public RootManagerDatas nodesystemdatas;

		/// <summary> BGM停止・切替のフェード時間 </summary>
		[SerializeField]
		float _bgmFadeOut = 1f;

		RootManagerEvent _event;
		RootManagerEventBase _root;
		/// <summary>
		/// Extra event classes that are searched for node functions after _event and before _root,
		/// in list order.
		/// </summary>
		List<EventClassBase> _classes = new List<EventClassBase>();
		/// <summary>
		/// Starter method and default scene name for each scene type id, both filled from
		/// RootManagerSceneType attributes on _root's public methods.
		/// </summary>
		Dictionary<int, MethodInfo> _starters = new Dictionary<int, MethodInfo>();
		Dictionary<int, string> _sceneNames = new Dictionary<int, string>();
		/// <summary>
		/// Every node of every data file, keyed by guid; a repeated guid keeps the node read last.
		/// </summary>
		Dictionary<string, RootManagerDataNode> _guids = new Dictionary<string, RootManagerDataNode>();
		/// <summary>
		/// Clone of the node being visited. It stays null until the first Enter, and Ready checks
		/// for that.
		/// </summary>
		RootManagerDataNode _current;
		BgmSetting _bgm = new BgmSetting();
		/// <summary>
		/// Guid set by SetJump. It overrides any other destination on the next Leave and is cleared
		/// on each Enter.
		/// </summary>
		string _jumpGuid = string.Empty;
		/// <summary>
		/// Branch-name replacements set by SetSelect, keyed by the name the node is left with;
		/// cleared on each Enter.
		/// </summary>
		Dictionary<string, string> _select = new Dictionary<string, string>();

		/// <summary> ノードを出るときのタグ </summary>
		internal string tag = string.Empty;

		/// <summary> 行き先が指定されているか </summary>
		internal bool IsJump
		{
			get { return !string.IsNullOrEmpty(_jumpGuid); }
		}

		void Awake()
		{
			if (_instance != null && _instance != this)
			{
				Destroy(this);
				return;
			}
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}

		void OnDestroy()
		{
			if (_instance == this)
			{
				_instance = null;
				isStart = false;
			}
		}

		/// <summary>
		/// ノードデータを読む（Resources の TextAsset、JSON）
		/// </summary>
		public RootManagerDatas ReadData(string name)
		{
			return AssetLoad.ReadDataSet<RootManagerDatas>(name);
		}

		/// <summary>
		/// 開始：起動ノード（rootnode の nodeModeType 1、なければ先頭）に入る
		/// </summary>
		/// <param name="datas">ノードデータ</param>
		/// <param name="ev">ノードイベント</param>
		/// <param name="defaultRoot">シーン別の開始処理</param>
		/// <param name="classes">[RootManagerEvent]のクラス（ev にない関数を探す）</param>
		public void StartRootManager(RootManagerDatas datas, RootManagerEvent ev, RootManagerEventBase defaultRoot, HashSet<EventClassBase> classes)
		{
			if (datas == null || datas.files.Count == 0)
			{
				Debug.LogError("RootManager: ノードデータがありません");
				return;
			}
			nodesystemdatas = datas;
			_event = ev != null ? ev : new RootManagerEvent();
			_root = defaultRoot != null ? defaultRoot : new RootManagerEventBase();
			_classes = classes != null ? new List<EventClassBase>(classes) : new List<EventClassBase>();

			Dictionary<string, int> typeIds = new Dictionary<string, int>();
			_starters.Clear();
			_sceneNames.Clear();
			// If two methods declare the same scene type, the one enumerated last wins.
			foreach (MethodInfo m in _root.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				var at = (RootManagerSceneTypeAttribute)Attribute.GetCustomAttribute(m, typeof(RootManagerSceneTypeAttribute));
				if (at != null)
				{
					_starters[at.sceneType] = m;
					_sceneNames[at.sceneType] = at.sceneName;
					typeIds[at.name] = at.sceneType;
				}
			}

			_guids.Clear();
			foreach (RootManagerDataFile f in datas.files)
			{
				foreach (RootManagerDataNode n in f.nodes)
				{
					// Each node is stamped with its file name, which the save and the name lookups
					// rely on.
					n.file = f.name;
					if (!string.IsNullOrEmpty(n.type))
					{
						int id;
						// A node type with no matching attribute name is logged and keeps its
						// stored sceneType.
						if (typeIds.TryGetValue(n.type, out id))
						{
							n.sceneType = id;
						}
						else
						{
							Debug.LogWarning("RootManager: 種別 " + n.type + " がありません(" + n.guid + ")");
						}
					}
					_guids[n.guid] = n;
				}
			}

			isStart = true;
			// The setup hooks run after all lookups are built and before the first node is
			// entered.
			CallIf(_root, "Setinitialize");
			_event.OnNodeInitEvent();

			RootManagerDataFile rf = GetFile(ROOT_FILE);
			if (rf == null)
			{
				rf = datas.files[0];
			}
			// The first node with mode 1 in rootnode starts the game, otherwise that file's first
			// node; without a rootnode file, the first file is used.
			RootManagerDataNode first = rf.nodes.Find(n => n.nodeModeType == MODE_INIT);
			Enter(first != null ? first : rf.nodes[0]);
		}

		/// <summary>
		/// セーブの今のノードから再開する
		/// </summary>
		/// <param name="mode">1:セーブのロード</param>
		public void StartProcess(int mode = 0)
		{
			if (nodesystemdatas == null)
			{
				Debug.LogWarning("RootManager.StartProcess: 開始されていません");
				return;
			}
			if (mode == 1)
			{
				GameDatas.isLoaded = true;
			}
			RootManagerSaveSet save = GameDataSaveSet.Instance.rootManagerSaveSet;
			// Resume order: the saved guid, then the saved node name with the saved file
			// preferred, then the title node.
			RootManagerDataNode node = FindNode(save.currentNode.guid);
			if (node == null)
			{
				node = FindByName(save.NodeName, save.currentNode.file);
			}
			if (node == null)
			{
				Debug.LogWarning("RootManager.StartProcess: ノード " + save.currentNode.guid + " がありません");
				node = FindTitle();
			}
			if (node != null)
			{
				Enter(node);
			}
		}

		/// <summary>
		/// 今のノード（訪問中の写し）
		/// </summary>
		public RootManagerDataNode GetCurrentNode()
		{
			return _current;
		}

		/// <summary>
		/// 今のノードのBGM設定
		/// </summary>
		public BgmSetting GetBgmSetting()
		{
			return _bgm;
		}

		/// <summary>
		/// 今のノードを branch の分岐で出る
		/// </summary>
		public static void GoNode(string branch = NEXT)
		{
			if (Ready())
			{
				_instance.Leave(branch, null);
			}
		}

		/// <summary>
		/// 今のノードを出て、file の node 番目のノードへ
		/// </summary>
		public static void GoToNode(int node, string file)
		{
			if (!Ready())
			{
				return;
			}
			RootManagerDataFile f = _instance.GetFile(file);
			if (f == null || node < 0 || node >= f.nodes.Count)
			{
				Debug.LogWarning("RootManager.GoToNode: " + file + "[" + node + "] がありません");
				return;
			}
			_instance.Leave(NEXT, f.nodes[node]);
		}

		/// <summary>
		/// 今のノードを n 番目の分岐で出る
		/// </summary>
		public static void GoNextNode(int n)
		{
			if (!Ready())
			{
				return;
			}
			List<RootManagerDataNode.Branch> bs = _instance._current.branches;
			if (n < 0 || n >= bs.Count)
			{
				Debug.LogWarning("RootManager.GoNextNode: 分岐 " + n + " がありません");
				return;
			}
			// The branch name becomes the tag. If its guid is unknown, the target is null, and
			// Leave resolves the name through SelectBranch instead.
			_instance.Leave(bs[n].name, _instance.FindNode(bs[n].guid));
		}

		/// <summary>
		/// タイトルのノードへ（後始末なし）
		/// </summary>
		public static void GoToTitle()
		{
			if (!Ready())
			{
				return;
			}
			// Enters the title directly, so the current node's post events and tag hooks do not
			// run.
			GameDatas.isLoaded = false;
			RootManagerDataNode title = _instance.FindTitle();
			if (title != null)
			{
				_instance.Enter(title);
			}
		}

		/// <summary>
		/// ノード名からguid（今のファイルを優先、なければ空）
		/// </summary>
		public static string GetNameToGuid(string name)
		{
			if (_instance == null || _instance.nodesystemdatas == null)
			{
				return string.Empty;
			}
			return _instance.FindGuid(name, string.Empty);
		}

		/// <summary>
		/// 周回をまたぐフラグをセーブに書く
		/// </summary>
		public static void SetOverflag(int index, string value)
		{
			RootManagerSaveSet save = GameDataSaveSet.Instance.rootManagerSaveSet;
			string[] flags = save.overflag != null ? save.overflag : new string[0];
			if (index >= flags.Length)
			{
				// Example: with 2 stored flags and index 4, the array grows to 5 and entries 2 and
				// 3 are left null.
				Array.Resize(ref flags, index + 1);
			}
			flags[index] = value;
			save.overflag = flags;
		}

		internal void SetJump(string guid)
		{
			if (string.IsNullOrEmpty(guid))
			{
				Debug.LogWarning("RootManager: 行き先のノードがありません");
				return;
			}
			_jumpGuid = guid;
		}

		internal void SetSelect(string select, string branch)
		{
			_select[branch] = select;
		}

		/// <summary>
		/// file の name というノードのguid（file が空なら今のファイル、そこになければ他のファイル）
		/// </summary>
		internal string FindGuid(string name, string file)
		{
			if (string.IsNullOrEmpty(file))
			{
				file = _current != null ? _current.file : ROOT_FILE;
			}
			RootManagerDataNode n = FindByName(name, file);
			return n != null ? n.guid : string.Empty;
		}

		static bool Ready()
		{
			if (_instance != null && _instance._current != null)
			{
				return true;
			}
			Debug.LogWarning("RootManager: 開始されていません");
			return false;
		}

		/// <summary>
		/// ノードに入る
		/// </summary>
		void Enter(RootManagerDataNode node)
		{
			// Work is done on a clone, so assigning fields of _current does not touch the node
			// held in _guids.
			_current = node.Clone();
			_jumpGuid = string.Empty;
			_select.Clear();

			string scene = node.scene;
			// A node's own scene name takes priority over the default for its scene type; with
			// neither, the saved scene name is empty.
			if (string.IsNullOrEmpty(scene)) _sceneNames.TryGetValue(node.sceneType, out scene);
			RootManagerSaveSet save = GameDataSaveSet.Instance.rootManagerSaveSet;
			// The save is updated before any event runs, so saving during this node's events or
			// scene records this node.
			save.currentNode.guid = node.guid;
			save.currentNode.file = node.file;
			save.NodeName = node.Name;
			save.loadSceneName = scene != null ? scene : string.Empty;
			Debug.Log("RootManager.Enter(" + node.file + ":" + node.guid + ")= " + node.Name + " " + save.loadSceneName);

			// Order within a node: the root pre hook, the event pre hook, parameters, event
			// functions, then the starter for its scene type.
			CallIf(_root, "OnNodePreEvent");
			_event.OnNodePreEvent();
			SetParameters(_current.parameters);
			CallEvents(_current.events);

			MethodInfo starter;
			if (_starters.TryGetValue(node.sceneType, out starter))
			{
				starter.Invoke(_root, null);
			}

			_bgm = new BgmSetting();
			_bgm.bgmFadeOut = _bgmFadeOut;
			// When OnBgmOverride returns 1, the node's BGM fields are ignored and only the fade
			// time is set.
			if (_event.OnBgmOverride() != 1)
			{
				_bgm.bgmMain = _current.MainBgm;
				_bgm.bgmStop = _current.stopBgm;
				_bgm.bgmRestor = _current.restorBgm;
			}

			if (string.IsNullOrEmpty(save.loadSceneName))
			{
				// A node without a scene is left straight away, so a chain of sceneless nodes is
				// walked through nested Enter and Leave calls.
				Leave(NEXT, null);
			}
			else
			{
				// After the scene loads, the node stays current until something calls one of the
				// Go methods.
				SceneManager.LoadScene(save.loadSceneName);
			}
		}

		/// <summary>
		/// ノードを出る
		/// </summary>
		/// <param name="branch">分岐名かタグ</param>
		/// <param name="target">直接の行き先（なければ分岐から決める）</param>
		void Leave(string branch, RootManagerDataNode target)
		{
			tag = string.IsNullOrEmpty(branch) ? NEXT : branch;
			// When OnTagEventPre returns 1, the node's post events are skipped. OnTagEventPost
			// runs either way, and tag holds the branch name during both.
			if (_event.OnTagEventPre() != 1)
			{
				_event.OnNodePostEvent();
				CallEvents(_current.postEvents);
			}
			_event.OnTagEventPost();

			// A jump set by SetJump replaces even the target passed by GoToNode or GoNextNode.
			if (IsJump)
			{
				target = FindNode(_jumpGuid);
			}
			if (target == null)
			{
				target = SelectBranch(tag);
			}
			// The tag and the loaded flag are reset before entering, so they do not carry into the
			// next node.
			tag = string.Empty;
			GameDatas.isLoaded = false;
			if (target == null)
			{
				Debug.LogWarning("RootManager: " + _current.guid + " から " + branch + " の行き先がないのでタイトルへ");
				target = FindTitle();
			}
			if (target != null)
			{
				Enter(target);
			}
		}

		/// <summary>
		/// 行き先：セーブの over の分岐 → SetSelectGoNode の置換 → 同名の分岐 → 同名のノード → next
		/// </summary>
		RootManagerDataNode SelectBranch(string name)
		{
			RootManagerSaveSet save = GameDataSaveSet.Instance.rootManagerSaveSet;
			RootManagerDataNode.Branch b = null;
			// The saved over branch is cleared only when this node has a branch by that name;
			// otherwise it is kept for a later node.
			if (!string.IsNullOrEmpty(save.over))
			{
				b = _current.GetBranch(save.over);
				if (b != null)
				{
					save.over = string.Empty;
				}
			}
			string select;
			// Example: after SetSelect("b", "next"), leaving with next follows branch b if this
			// node has it.
			if (b == null && _select.TryGetValue(name, out select))
			{
				b = _current.GetBranch(select);
			}
			if (b == null)
			{
				b = _current.GetBranch(name);
			}
			if (b != null)
			{
				return FindNode(b.guid);
			}
			// With no matching branch, the code looks for a node of that name, in this node's file
			// first, before trying the next branch.
			RootManagerDataNode n = FindByName(name, _current.file);
			if (n != null)
			{
				return n;
			}
			b = _current.GetBranch(NEXT);
			return b != null ? FindNode(b.guid) : null;
		}

		/// <summary>
		/// ノードのイベント関数を呼ぶ（ノードイベント → 登録クラス → 開始処理クラスの順に探す）
		/// </summary>
		void CallEvents(string[] events)
		{
			if (events == null)
			{
				return;
			}
			foreach (string ev in events)
			{
				if (string.IsNullOrEmpty(ev))
				{
					continue;
				}
				EventClassBase target = null;
				if (_event.HasFunction(ev))
				{
					target = _event;
				}
				else
				{
					// Registered classes are tried in the order they were copied from the set, and
					// the first one with the function runs it.
					target = _classes.Find(c => c.HasFunction(ev));
				}
				if (target == null && _root.HasFunction(ev))
				{
					target = _root;
				}
				if (target != null)
				{
					target.CallFunction(ev);
				}
				else
				{
					Debug.LogWarning("RootManager: イベント " + ev + " がありません");
				}
			}
		}

		/// <summary>
		/// ノードのパラメータをイベントクラスに渡す（ParameterSetter の今の値の型で）
		/// </summary>
		void SetParameters(List<RootManagerDataNode.Parameter> parameters)
		{
			if (parameters == null || parameters.Count == 0)
			{
				return;
			}
			Dictionary<string, object> pam = new Dictionary<string, object>();
			_event.ParameterSetter(pam);
			foreach (RootManagerDataNode.Parameter p in parameters)
			{
				object now;
				// Example: if ParameterSetter reports count as int 0, a value of "5" is passed on
				// as int 5. Names it does not report, or reports as null, pass through unchanged,
				// and a value that cannot be converted throws.
				object value = pam.TryGetValue(p.name, out now) && now != null ? Convert.ChangeType(p.value, now.GetType()) : p.value;
				_event.ParameterGetter(p.name, value);
			}
		}

		static void CallIf(EventClassBase c, string func)
		{
			if (c.HasFunction(func))
			{
				c.CallFunction(func);
			}
		}

		RootManagerDataFile GetFile(string file)
		{
			return nodesystemdatas.files.Find(f => f.name == file);
		}

		RootManagerDataNode FindNode(string guid)
		{
			RootManagerDataNode n;
			// A null guid returns null instead of reaching the dictionary, which would throw on a
			// null key.
			return guid != null && _guids.TryGetValue(guid, out n) ? n : null;
		}

		/// <summary>
		/// name というノード（file にあればそれ、なければ他のファイルの最初のもの）
		/// </summary>
		RootManagerDataNode FindByName(string name, string file)
		{
			RootManagerDataNode hit = null;
			foreach (RootManagerDataFile f in nodesystemdatas.files)
			{
				foreach (RootManagerDataNode n in f.nodes)
				{
					// A match in the requested file returns at once; otherwise the first match in
					// file order is kept.
					if (n.Name == name)
					{
						if (f.name == file)
						{
							return n;
						}
						if (hit == null)
						{
							hit = n;
						}
					}
				}
			}
			return hit;
		}

		/// <summary>
		/// タイトルのノード（rootnode を優先）
		/// </summary>
		RootManagerDataNode FindTitle()
		{
			RootManagerDataNode hit = null;
			foreach (RootManagerDataFile f in nodesystemdatas.files)
			{
				// Takes each file's first Title node. The one in rootnode replaces any earlier
				// hit; otherwise the first file that has one wins.
				RootManagerDataNode n = f.nodes.Find(d => d.sceneType == (int)SceneType.Title);
				if (n != null && (f.name == ROOT_FILE || hit == null))
				{
					hit = n;
				}
			}
			return hit;
		}
	}
}
