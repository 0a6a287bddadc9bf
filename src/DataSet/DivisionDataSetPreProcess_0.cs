/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet_0 pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet_0")]
	public class DivisionDataSetPreProcess_0 : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess_0() {}
	}
}
