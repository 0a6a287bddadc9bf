/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet_5 pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet_5")]
	public class DivisionDataSetPreProcess_5 : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess_5() {}
	}
}
