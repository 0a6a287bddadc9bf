/*
 * Tags the shared division row pre-processing with the LDDivisionDataSet pre-decoder key.
 */
namespace DataSet
{
	[CsvPreDecoderEvent("LDDivisionDataSet")]
	public class DivisionDataSetPreProcess : DivisionDataSetPreProcessProc
	{
		public DivisionDataSetPreProcess() {}
	}
}
