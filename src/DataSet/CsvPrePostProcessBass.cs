using System;

namespace DataSet
{
	/// <summary>
	/// CSVデコードの前処理・後処理の基底
	/// 前処理（[CsvPreDecoderEvent]）は行の文字列を、後処理（[CsvPostDecoderEvent]）は行のオブジェクトを受け取り、処理した結果を返す
	/// </summary>
	public abstract class CsvPrePostProcessBass
	{
		/// <summary>
		/// 処理（既定は素通し）
		/// </summary>
		/// <param name="obj">行の文字列 または 行のオブジェクト</param>
		/// <returns>処理後の値</returns>
		public virtual object OnProcess(object obj)
		{
			return obj;
		}
	}

	/// <summary>
	/// CSVデコード後処理の対象（LD…データセット名）
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class CsvPostDecoderEventAttribute : System.Attribute
	{
		public string target;
		public CsvPostDecoderEventAttribute()
		{
			this.target = string.Empty;
		}
		public CsvPostDecoderEventAttribute(string t)
		{
			this.target = t;
		}
	}
}
