/*
 * Gives each scene kind a node can load a fixed number; 0 means no scene, and no member takes the
 * value 8.
 */
namespace CoreSystem.RootManager
{
	/// <summary>
	/// ノードのシーン種別（RootManagerSceneType属性の番号）
	/// </summary>
	public enum SceneType : int
	{
		/// <summary> シーンなし（イベントだけ実行して次へ） </summary>
		none = 0,
		AvgName = 1,
		Avg = 2,
		Title = 3,
		Movie = 4,
		Splash = 5,
		Special = 6,
		AvgMode = 7,
		AvgNameReset = 9,
		Mission = 10,
		Slg = 11,
		Battle = 12,
	}
}
