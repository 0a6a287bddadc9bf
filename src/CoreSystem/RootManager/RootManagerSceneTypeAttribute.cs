using System;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// シーン別の開始処理の目印
	/// ノードの type が name のとき、この関数を呼んでから sceneName のシーンを読む
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class RootManagerSceneTypeAttribute : Attribute
	{
		/// <summary> シーン種別の番号（SceneType） </summary>
		public int sceneType;
		/// <summary> ノードデータの type に書く名前 </summary>
		public string name;
		/// <summary> 読み込むUnityシーン名 </summary>
		public string sceneName;

		public RootManagerSceneTypeAttribute(int sceneType, string name, string sceneName)
		{
			this.sceneType = sceneType;
			this.name = name;
			this.sceneName = sceneName;
		}
	}
}
