namespace CoreSystem.RootManager
{
	/// <summary>
	/// RootManagerから呼ばれるクラスの基底
	/// 今のノードとセーブのノード状態を見せる
	/// （DefaultRootClass：[RootManagerSceneType]のシーン別開始処理、Setinitialize、OnNodePreEvent）
	/// </summary>
	public class RootManagerEventBase : EventClassBase
	{
		/// <summary> 今のノード（訪問中の写し） </summary>
		protected RootManagerDataNode _node
		{
			get { return RootManager.Instance != null ? RootManager.Instance.GetCurrentNode() : null; }
		}

		/// <summary> セーブのノード状態 </summary>
		protected RootManagerSaveSet _savenode
		{
			get { return GameDataSaveSet.Instance.rootManagerSaveSet; }
		}

		/// <summary> 今のノードのオプション </summary>
		protected string[] _option
		{
			get { return _node != null ? _node.option : new string[0]; }
		}
	}
}
