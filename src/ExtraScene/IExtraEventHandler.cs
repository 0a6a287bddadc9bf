using System.Collections.Generic;
using DataSet;

namespace ExtraScene
{
	/// <summary>
	/// 鑑賞画面のリスト（ページ）ごとのデータ元
	/// </summary>
	public interface IExtraEventHandler
	{
		void OnShow();
		void OnHide();
		void OnShowHide(bool b);

		/// <summary>
		/// [0]:解放数 [1]:総数
		/// </summary>
		int[] GetCount(List<ExtraDataSet> ex);

		/// <summary>
		/// nx番目のボタンの表示データ
		/// </summary>
		ButtonDatas GetButtonDatas(int nx, List<ExtraDataSet> dat);
	}
}
