using System.Runtime.Serialization;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// セーブデータに残すノードの状態
	/// ロード時は currentNode のノードから再開する（RootManager.StartProcess）
	/// </summary>
	[DataContract]
	public class RootManagerSaveSet
	{
		/// <summary>
		/// ノードの位置
		/// </summary>
		[DataContract]
		public class NodePosition
		{
			[DataMember]
			public string guid = string.Empty;
			/// <summary> ノードのあるグラフファイル名 </summary>
			[DataMember]
			public string file = string.Empty;
		}

		/// <summary> 今のノード </summary>
		[DataMember]
		public NodePosition currentNode;

		/// <summary> 今のノード名 </summary>
		[DataMember]
		public string NodeName;

		/// <summary> 今のノードで読み込んだシーン名（シーンなしは空） </summary>
		[DataMember]
		public string loadSceneName;

		/// <summary> セーブ表示名 </summary>
		[DataMember]
		public string SaveName;

		/// <summary> セーブ表示名（副） </summary>
		[DataMember]
		public string SaveSubName;

		/// <summary> 次にノードを出るとき、この名前の分岐があればそちらへ進む（一度使うと消える） </summary>
		[DataMember]
		public string over;

		/// <summary> 周回をまたぐフラグ（RootManager.SetOverflag） </summary>
		[DataMember]
		public string[] overflag;

		public RootManagerSaveSet()
		{
			currentNode = new NodePosition();
			NodeName = string.Empty;
			loadSceneName = string.Empty;
			SaveName = string.Empty;
			SaveSubName = string.Empty;
			over = string.Empty;
			overflag = new string[] { string.Empty };
		}
	}
}
