/*
 * Runs after CSV decoding for LDPassiveDataSet and returns the decoded object unchanged.
 */
namespace DataSet {
	using UnityEngine;

	//==============================================================================
	//------------------------------------------------------------------------------
	[CsvPostDecoderEvent("LDPassiveDataSet")]
	public class PassiveDataSetProcess : CsvPrePostProcessBass {
		//==========================================================================
		//==========================================================================
		/// <summary>
		/// 後処理.
		/// </summary>
		//--------------------------------------------------------------------------
		public override object OnProcess(object obj) {
			// Any object that is not a PassiveDataSet becomes null here, and reading its name on
			// the next line throws NullReferenceException.
			PassiveDataSet data = obj as PassiveDataSet;
			if (!string.IsNullOrEmpty(data.name)) {
			}
			return obj;
		}

	}
}
