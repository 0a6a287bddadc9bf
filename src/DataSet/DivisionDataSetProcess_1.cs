/*
 * Tags the shared division post-decode step with the LDDivisionDataSet_1 post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet_1")]
	public class DivisionDataSetProcess_1 : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess_1() {}
	}
}
