using System.Collections.Generic;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ノードグラフのデータ（Resources/nodedatas.json）
	/// </summary>
	public class RootManagerDatas
	{
		/// <summary>
		/// 版の設定
		/// </summary>
		public class GameVersions
		{
			/// <summary> 体験版の指定（demoadv / demoslg、製品版は空） </summary>
			public string optionString = string.Empty;
		}

		public GameVersions gameVersions = new GameVersions();

		/// <summary> グラフファイル（起動は rootnode） </summary>
		public List<RootManagerDataFile> files = new List<RootManagerDataFile>();
	}

	/// <summary>
	/// グラフファイル：ノードの並び
	/// </summary>
	public class RootManagerDataFile
	{
		public string name = string.Empty;
		public List<RootManagerDataNode> nodes = new List<RootManagerDataNode>();
	}

	/// <summary>
	/// ノード
	/// </summary>
	public class RootManagerDataNode
	{
		/// <summary>
		/// 名前つきの分岐
		/// </summary>
		public class Branch
		{
			public string name = string.Empty;
			/// <summary> 行き先ノードのguid </summary>
			public string guid = string.Empty;
		}

		/// <summary>
		/// 入るときイベントクラスに渡すパラメータ（値は今の値の型にする）
		/// </summary>
		public class Parameter
		{
			public string name = string.Empty;
			public string value = string.Empty;
		}

		/// <summary> 全ファイルで一意のID </summary>
		public string guid = string.Empty;
		/// <summary> ノード名（ADVはシナリオファイル名） </summary>
		public string Name = string.Empty;
		/// <summary> シーン種別の名前（RootManagerSceneType属性の name、空ならシーンなし） </summary>
		public string type = string.Empty;
		/// <summary> 読むシーン（空なら type のシーン） </summary>
		public string scene = string.Empty;
		/// <summary> シーン種別の番号（type から決まる） </summary>
		public int sceneType;
		/// <summary> ノードモード（0:通常 1:起動 2:開始 3:終了 4:デバッグ 5:サブ通常 …） </summary>
		public int nodeModeType;
		/// <summary> シーン別開始処理へのオプション </summary>
		public string[] option = new string[0];
		public string MainBgm = string.Empty;
		public bool stopBgm;
		public bool restorBgm;
		/// <summary> オートセーブの表題番号 </summary>
		public int saveTitle;
		/// <summary> ノードに入るとき呼ぶイベント関数 </summary>
		public string[] events = new string[0];
		/// <summary> ノードを出るとき呼ぶイベント関数 </summary>
		public string[] postEvents = new string[0];
		/// <summary> 入るとき ParameterGetter に渡すパラメータ（nowChapter / route / ユーザーフラグ） </summary>
		public List<Parameter> parameters = new List<Parameter>();
		public List<Branch> branches = new List<Branch>();
		/// <summary> ノードのあるファイル名（読込時に入る） </summary>
		public string file = string.Empty;

		public Branch GetBranch(string name)
		{
			return branches.Find(b => b.name == name);
		}

		/// <summary>
		/// 訪問中に書き換える作業用の写し
		/// </summary>
		public RootManagerDataNode Clone()
		{
			return (RootManagerDataNode)MemberwiseClone();
		}
	}
}
