/*
 * Tags the shared division post-decode step with the LDDivisionDataSet_4 post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet_4")]
	public class DivisionDataSetProcess_4 : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess_4() {}
	}
}
