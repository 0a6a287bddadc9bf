/*
 * Finds the unit whose id matches in the user's unit data and returns its two offsets as a new
 * two-element list. The y offset is lowered by 150 for cut-ins.
 */
using System.Collections.Generic;
using CoreSystem;
namespace BattleSystem
{
    public static class CutinOffset
    {
        public static List<int> GetOffset(string fn)
        {
            List<int> offset = DataSetDef.SetInitialize<int>(2, 0);
            // id の一致するキャラのyoffset、y方向オフセットを取得する
            DataSet.UnitDataSet unit = UserDataSet.unitDataSet.Find((DataSet.UnitDataSet _unit) =>
            {
                return _unit.id == fn;
            });
            offset[0] = unit.offset[0];
            // カットイン用にｙオフセットを150ずらす。
            offset[1] = unit.offset[1] - 150;
            return offset;
        }
    }
}
