/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet_2 pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet_2")]
	public class DivisionDataSetPreProcess_2 : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess_2() {}
	}
}
