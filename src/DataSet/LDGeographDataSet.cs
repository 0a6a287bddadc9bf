/*
 * Binds LDDataSetBase to GeographDataSet entries, adding no members.
 */
namespace DataSet
{
    public class LDGeographDataSet : LDDataSetBase<LDGeographDataSet, GeographDataSet>
    {
        public LDGeographDataSet()
        {

        }
    }
}
