/*
 * Shows one owned item in an equipment list cell. SetData stores the item, hands it to the
 * button's ExpanderData, draws its icon and the count not yet equipped, and hides the panel when
 * given null. Selection is forwarded to the parent EquipListHandler.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene {
  public class EquipListBlockHandler : CoreMonoBehaviour {
    [SerializeField]
    EquipListHandler _parent;
    [SerializeField, SetComponent("panel")]
    GameObject _panel;
    [SerializeField, SetComponent("panel/item")]
    Image _item;
    [SerializeField, SetComponent("panel/count")]
    ValueControl  _count;
    [SerializeField, SetComponent("Button")]
    ButtonExpander _Button;
    [SerializeField, SetComponent("Button")]
    ExpanderData _expanderData;

    public ItemData _data;


    [SerializeField]
    private bool _medalMode;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /**
     * 順番的に Start() プロセスが割り込みくる余地があるので
     * 無効データは渡すと全体的にバグるわよ
     */
    public void SetData(ItemData obj) {
      if (obj != null) {
        _expanderData.Set(obj);
        _data = obj;

        // An empty id skips the icon load, so the cell keeps whatever sprite it showed before.
        if (!_data.id.IsEmpty()) {
          var id   = _data.id.Split('-')[0];
          var path = "itemresource@{0}:{1}".Params(id, _data.id);
          AssetLoad.UpdateImage(_item, path);
        }

        _item.color = Color.white;

        // Shows copies still free: max 5 with 2 equipped shows 3.
        _count.value1 = _data.max - _data.equips;
        // In medal mode the icon is grayed unless a unit is selected and GetEmployGrowth accepts
        // this item for it.
        if (_medalMode) {
          var employ = FunctionSet.Instance.employ;
          var is_employ = employ.employData.selectUnit != null &&
                FunctionSet.Instance.employ.GetEmployGrowth(employ.employData.selectUnit, obj);
          _item.color = is_employ? Color.white: Color.gray;
        }

        _panel.SetActive(true);
      } else {
        _expanderData.Set(null);
        _data = null;
        _panel.SetActive(false);
      }


    }

    public void OnSelect(ButtonEventData e) {
      _parent.OnSelect(e);
    }

    public void OnDoubleClick(ButtonEventData e) {
    }
  }
}
