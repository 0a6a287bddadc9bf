/*
 * Specializes LDDataSetBase for PassiveDataSet entries; the constructor adds no setup.
 */
namespace  DataSet{
	public class LDPassiveDataSet : LDDataSetBase<LDPassiveDataSet, PassiveDataSet>
	{
			public  LDPassiveDataSet(){
			}


	}
}
