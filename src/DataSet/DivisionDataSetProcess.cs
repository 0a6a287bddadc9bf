/*
 * Tags the shared division post-decode step with the LDDivisionDataSet post-decoder key.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDDivisionDataSet")]
	public class DivisionDataSetProcess : DivisionDataSetProcessProc
	{
		public DivisionDataSetProcess() {}
	}
}
