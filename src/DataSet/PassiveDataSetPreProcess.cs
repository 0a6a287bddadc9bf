/*
 * Runs before CSV decoding for LDPassiveDataSet rows: it takes a raw row as an object and returns
 * text. It splits the row on commas and records an error message when column 0 is empty or lacks
 * '#'. If more than one message is collected they are logged; otherwise the columns are rejoined.
 */
namespace DataSet {
	using System.Collections.Generic;
	using UnityEngine;

	//==============================================================================
	//------------------------------------------------------------------------------
	[CsvPreDecoderEvent("LDPassiveDataSet")]
	public class PassiveDataSetPreProcess : CsvPrePostProcessBass {
		//------------------------------------------------------------------------------
		// CSVバインド定数設定
		//------------------------------------------------------------------------------
		private const int CONST_INDEX					= 1;	// index
		/// <summary>
		/// Column positions in the split row; column 0 holds the marker checked for '#'.
		/// </summary>
		private const int CONST_ID				= 2;	// id
		private const int CONST_NAME				= 3;	// name
		private const int CONST_TYPE				= 4;	// type
		private const int CONST_COMMENT				= 5;	// comment


		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

		//==========================================================================
		//==========================================================================
		/// <summary>
		/// 前処理.
		/// </summary>
		//--------------------------------------------------------------------------
		public override object OnProcess(object obj) {
			// A non-string input makes str null, and the method then returns null.
			string str = obj as string;
			List<string> dataWork = new List<string>();
			List<string> errWork = new List<string>();
			string ret = str;
			if (!string.IsNullOrEmpty(str)) {
				// プロパティ毎に切り分け直す（名称欄にコンマ「,」を使用している）
				dataWork.AddRange(str.Split(','));
				// 無効コードの検出
				if (string.IsNullOrEmpty(dataWork[0]) || dataWork[0].IndexOf("#") == -1) {				
					// Columns 1 to 3 are read unconditionally, so a row with fewer than four
					// columns throws ArgumentOutOfRangeException here when the marker check fails.
					errWork.Add(string.Format(errStr, dataWork[CONST_INDEX], dataWork[CONST_ID], dataWork[CONST_NAME]));
				}
				if (errWork.Count > 1) {
					// 無効コードのエラー出力
					foreach(string st in errWork) {
						Debug.Log(st);
					}
				}
				// 正常コードであれば元に戻して返す
				else {
					// Joining with ',' undoes Split(','), so the returned text equals the input
					// row, empty columns included.
					ret = string.Join(",", dataWork.ToArray());
				}
			}
			return ret;
		}
	}
}
