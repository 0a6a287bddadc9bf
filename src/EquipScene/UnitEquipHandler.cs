/*
 * Shows the equipment slots of the unit currently stacked in the unit info panel, with an image
 * and an eject button for each slot. It hides the panel when no unit is stacked.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene {
  /// <summary>
  /// 選択中(スタック)のユニットの装備欄 (装備のドロップ先と解除ボタン)
  /// </summary>
  public class UnitEquipHandler : CoreMonoBehaviour {
    [SerializeField]
    UnitInfoHandler _unitInfo;
    [SerializeField, SetComponent("panel")]
    GameObject _panel;
    [SerializeField, SetComponent("panel/item{0}", 2)]
    Image[] _item;
    [SerializeField, SetComponent("panel/item{0}", 2)]
    ExpanderData[] _itemData;
    [SerializeField, SetComponent("panel/eject{0}", 2)]
    ButtonExpander[] _eject;

    // Use this for initialization
    void Start() {
      UpdateData();
    }

    // Update is called once per frame
    void Update() {
    }

    public void UpdateData() {
      var du = _unitInfo != null ? _unitInfo.GetStackData() as DivUnitData : null;
      if (du == null || du.unit == null) {
        _panel.SetActive(false);
        return;
      }

      for (int i = 0; i < _item.Length; i++) {
        // unit.equips must have at least as many entries as _item, and each slot's owned item is
        // found in the save by its master row index.
        var eq = du.unit.equips[i];
        var im = eq.index != DataSetDef.NONINDEX ? UserDataSet.Save.itemData.Find(a => a.index == eq.index) : null;
        _itemData[i].Set(im);
        if (im != null) {
          // The asset key is built from the part of the id before '-' and the full id, so E15-01
          // loads itemresource@E15:E15-01.
          AssetLoad.UpdateImage(_item[i], "itemresource@{0}:{1}".Params(im.id.Split('-')[0], im.id));
          _item[i].color = Color.white;
        } else {
          _item[i].sprite = null;
          _item[i].color = Color.clear;
        }
        // The button index carries the slot number, and the button is disabled when the slot is
        // empty.
        _eject[i].buttonIndex = i;
        _eject[i].SetInteractable(im != null, true, true);
      }
      _panel.SetActive(true);
    }
  }
}
