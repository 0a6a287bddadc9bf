using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// インフォメーションカットイン（InformationCutin/クラス名 のプレハブ）のビュー
	/// </summary>
	public interface ITnfoCutView
	{
		/// <summary>
		/// カットインを出す
		/// </summary>
		/// <param name="txt">カンマ区切りのパラメータ（ビューごとに違う）</param>
		Coroutine OnOpenMotion(string txt);
	}
}
