/*
 * Tags the shared division post-decode step with the LDDivisionDataSet_0 post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet_0")]
	public class DivisionDataSetProcess_0 : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess_0() {}
	}
}
