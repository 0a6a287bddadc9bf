/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet_3 pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet_3")]
	public class DivisionDataSetPreProcess_3 : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess_3() {}
	}
}
