/*
 * Post-decode hook for LDHeroineDataSet rows that casts the decoded object to HeroineDataSet and
 * returns it unchanged.
 */
namespace DataSet
{
    [CsvPostDecoderEvent ("LDHeroineDataSet")]
    public class HeroineDataSetProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj)
        {
            HeroineDataSet hds = obj as HeroineDataSet;

            if (!string.IsNullOrEmpty(hds.name))
            {
            }
            return hds;
        }

    }
}
