/*
 * Tags the shared division post-decode step with the LDDivisionDataSet_5 post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet_5")]
	public class DivisionDataSetProcess_5 : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess_5() {}
	}
}
