/*
 * Supplies the equip screen's unit list with counts and filtered lists built from the player's
 * saved units. The count and the category modes consider only units whose release equals 1, while
 * the division modes walk saved division slots instead and do not filter on release.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using Debug = UnityEngine.Debug;
using FunctionSets;

namespace EquipScene {
  public class UnitListEquipHandler : CoreMonoBehaviour, IUnitListHandler {


    /// <summary>
    /// Returns the given DivUnitData unchanged.
    /// </summary>
    public DivUnitData SetDivUnitData(DivUnitData dv) {
      return dv;
    }
    public int[] GetUnitCount() {
      // Slot 0 counts released units whose GetStandby is 1 or more, slot 1 the other released
      // units and slot 2 all released units, so slot 0 plus slot 1 always equals slot 2.
      int[] stor = new int[3];

      for (var ix = 0; ix < UserDataSet.Save.unitData.player.Count; ix++) {
        var unit = UserDataSet.Save.unitData.player[ix];
        if (unit.release == 1) {
          var n = unit.GetStandby();
          if (n >= 1) {
            stor[0]++;
          } else {
            stor[1]++;
          }
          stor[2]++;
        }
      }

      return stor;
    }
    public List<UnitData> GetUnitList(UnitListHandler.MenuMode mode) {
      var stor = new List<UnitData>();

      switch (mode) {
        case UnitListHandler.MenuMode.favorite:
          for (var ix = 0; ix < UserDataSet.Save.unitData.player.Count; ix++) {
            var unit = UserDataSet.Save.unitData.player[ix];
            if (unit.release == 1 && unit.favorite) {
              stor.Add(unit);
            }
          }
          break;
        // cate0 lists every released unit; cate1 and cate2 split them by category being non-zero
        // or zero.
        case UnitListHandler.MenuMode.cate0:
          for (var ix = 0; ix < UserDataSet.Save.unitData.player.Count; ix++) {
            var unit = UserDataSet.Save.unitData.player[ix];
            if (unit.release == 1) {
              stor.Add(unit);
            }
          }
          break;
        case UnitListHandler.MenuMode.cate1:
          for (var ix = 0; ix < UserDataSet.Save.unitData.player.Count; ix++) {
            var unit = UserDataSet.Save.unitData.player[ix];
            if (unit.release == 1 && unit.category != 0) {
              stor.Add(unit);
            }
          }
          break;
        case UnitListHandler.MenuMode.cate2:
          for (var ix = 0; ix < UserDataSet.Save.unitData.player.Count; ix++) {
            var unit = UserDataSet.Save.unitData.player[ix];
            if (unit.release == 1 && unit.category == 0) {
              stor.Add(unit);
            }
          }
          break;
        // Each division adds exactly six entries, null for a slot holding -1, so entry i*6+j is
        // slot j of division i; two divisions give twelve entries.
        case UnitListHandler.MenuMode.division: {
            var dv = UserDataSet.Save.divisions.player;
            for (var i = 0; i < dv.Count; i++) {
              for (var j = 0; j < 6; j++) {
                if (dv[i].divs[j] != -1) {
                  stor.Add(UserDataSet.Save.unitData.GetPlayer(dv[i].divs[j]));
                } else {
                  stor.Add(null);
                }
              }
            }
          }
          break;
        // Same six-slot positional layout, taken from the stored divisions list.
        case UnitListHandler.MenuMode.stor: {
            var dv = UserDataSet.Save.divisions.playerStor;
            for (var i = 0; i < dv.Count; i++) {
              for (var j = 0; j < 6; j++) {
                if (dv[i].divs[j] != -1) {
                  stor.Add(UserDataSet.Save.unitData.GetPlayer(dv[i].divs[j]));
                } else {
                  stor.Add(null);
                }
              }
            }
          }
          break;
      }

      // A mode with no case here returns an empty list.
      return stor;
    }


  }
}
