/*
 * Tags the shared division post-decode step with the LDDivisionDataSet_3 post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet_3")]
	public class DivisionDataSetProcess_3 : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess_3() {}
	}
}
