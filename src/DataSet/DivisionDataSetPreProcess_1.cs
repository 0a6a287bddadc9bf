/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet_1 pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet_1")]
	public class DivisionDataSetPreProcess_1 : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess_1() {}
	}
}
