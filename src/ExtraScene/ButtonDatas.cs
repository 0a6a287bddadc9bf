using DataSet;

namespace ExtraScene
{
	/// <summary>
	/// 鑑賞リストのボタン一つ分の表示データ
	/// </summary>
	public class ButtonDatas
	{
		public int index;
		/// <summary> 表示名（未解放は空） </summary>
		public string name;
		/// <summary> サムネイル（未解放は空） </summary>
		public string file;
		/// <summary> 解放条件の先頭 </summary>
		public string ident;
		/// <summary> 解放されているか </summary>
		public bool view;
		public int max;
		public int now;
		public ExtraDataSet exData;
	}
}
