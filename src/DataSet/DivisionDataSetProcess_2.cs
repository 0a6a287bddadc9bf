/*
 * Tags the shared division post-decode step with the LDDivisionDataSet_2 post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet_2")]
	public class DivisionDataSetProcess_2 : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess_2() {}
	}
}
