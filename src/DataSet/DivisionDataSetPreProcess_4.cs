/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet_4 pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet_4")]
	public class DivisionDataSetPreProcess_4 : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess_4() {}
	}
}
