/*
 * Shows the player's unlocked items of one equipment type in a fixed set of slot blocks, with type
 * tabs and paging that wraps around. SetData reads the save's item list again on every call, so
 * after items change UpdateData redraws the current page. OnSelect pins the clicked item in the
 * info panel.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;

namespace EquipScene {
  /// <summary>
  /// 所持アイテムのリスト (装備タイプ毎のタブとページ)
  /// 装備画面と雇用画面(メダル)で使う
  /// </summary>
  public class EquipListHandler : CoreMonoBehaviour {
    [SerializeField]
    EquipListBlockHandler[] _block;
    [SerializeField, SetComponent("pages")]
    ValueControl _pages;
    /// <summary> 装備タイプ毎のタブ (添え字 = 装備タイプID) </summary>
    [SerializeField]
    ButtonExpander[] _filters;
    [SerializeField]
    InfoHandlerBase _itemInfo;

    /// <summary> 選択中のアイテムの情報 </summary>
    public InfoHandlerBase itemInfo { get { return _itemInfo; } }

    /// <summary>
    /// _filter is the equipment type ID being shown and also the index of its tab in _filters.
    /// </summary>
    int _filter;
    int _page;
    List<ItemData> _items = new List<ItemData>();

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// 表示する装備タイプの切り替え (ENUM_EQUIPTYPE_ID)
    /// </summary>
    public void SetFilter(int n) {
      _filter = n;
      _page = 0;
      for (int i = 0; i < _filters.Length; i++) {
        if (_filters[i] != null) _filters[i].SetActiveCheck(i == _filter);
      }
      SetData(_page);
    }

    public void OnFilter(ButtonEventData e) {
      SetFilter(e.buttonIndex);
    }

    /// <summary>
    /// リストを作り直してページをセットする
    /// </summary>
    public void SetData(int pn) {
      _items = UserDataSet.Save.itemData.FindAll(a => a.open && a.equipType.id == _filter);

      // This is the last page index, not the page count: with 8 blocks, 17 items give (17-1)/8 =
      // 2, so pages run from 0 to 2. _block must have at least one entry, because its length is
      // the divisor.
      int pnp = _items.Count == 0 ? 0 : (_items.Count - 1) / _block.Length;
      // Any request outside 0 to the last page, such as OnPageAdd past the end, lands on page 0,
      // which is what makes paging wrap.
      _page = (pn < 0 || pn > pnp) ? 0 : pn;
      _pages.value1 = _page;
      _pages.value2 = pnp;

      for (int i = 0; i < _block.Length; i++) {
        int id = _page * _block.Length + i;
        _block[i].SetData(id < _items.Count ? _items[id] : null);
      }
    }

    public void UpdateData() {
      SetData(_page);
    }

    /// <summary>
    /// 選択中のユニットの装備タイプ (装備していなければ -1) のタブに印を付ける
    /// </summary>
    public void UpdateDataUnit(int mhand, int shand) {
      for (int i = 0; i < _filters.Length; i++) {
        // A hand value of -1 matches no tab index, so an empty hand marks no tab.
        if (_filters[i] != null) _filters[i].SetActiveIcon(i == mhand || i == shand);
      }
      UpdateData();
    }

    public void ClearData() {
      _items.Clear();
      for (int i = 0; i < _block.Length; i++) {
        _block[i].SetData(null);
      }
      if (_itemInfo != null) _itemInfo.ClearStack();
    }

    public void OnPageAdd(ButtonEventData e) {
      SetData(_page + 1);
    }

    public void OnPageSub(ButtonEventData e) {
      // Uses _items from the last SetData to find the last page, so going back from page 0 jumps
      // to that page.
      int pnp = _items.Count == 0 ? 0 : (_items.Count - 1) / _block.Length;
      SetData(_page > 0 ? _page - 1 : pnp);
    }

    /// <summary>
    /// ブロックの選択 (アイテムを情報欄に固定)
    /// </summary>
    public void OnSelect(ButtonEventData e) {
      var ed = e.expanderData != null && e.expanderData.Length > 0 ? e.expanderData[0] : null;
      var im = ed != null ? ed.Get<ItemData>() : null;
      if (im != null && _itemInfo != null) {
        _itemInfo.SetDataStack(im);
        _itemInfo.OnShow();
      }
    }
  }
}
