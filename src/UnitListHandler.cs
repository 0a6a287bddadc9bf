/*
 * Shows the player's units one page at a time across the _block handlers. The unit list comes from
 * an IUnitListHandler on the same object and depends on the menu mode. In the cate and favorite
 * modes it is filtered and sorted by the static SwitchFlag switchs. SetData fetches the list, the
 * counts and the filter result, then calls SetDataPage. SetDataPage works out the page bounds,
 * fills each block and, in division or stor mode, sets up six row buttons. Drag, drop and
 * double-click events are passed on through serialized events.
 */
using DataSet;
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UnitListHandler : CoreSystem.CoreMonoBehaviour, IModalStartDelay
{
    #region Serialize
    [SerializeField]
    MenuMode _menuMode;
    public MenuMode menuMode { get { return _menuMode; } set { _menuMode = value; } }

    /// <summary>
    /// The number of blocks is the page size used for paging and unit indexes.
    /// </summary>
    [SerializeField]
    UnitBlockHandler[] _block;

    [SerializeField][SetComponent("pages")]
    CoreSystem.Expander.ValueControl _pages; int _page;

    [SerializeField][SetComponent("buttonplate/Division")]
    ButtonExpander _Division;
    [SerializeField][SetComponent("buttonplate/Stor")]
    ButtonExpander _Stor;
    [SerializeField][SetComponent("buttonplate/favorite")]
    ButtonExpander _Favorite;
    [SerializeField][SetComponent("buttonplate/Sub{0}",3)]
    ButtonExpander [] _Sub;

    [SerializeField][SetComponent("filterset")]
    UnitListFilterHandler _filterset;
    /// <summary>
    /// Filter and sort settings read by SetDataFilter and CheckSort. Every bool array starts all
    /// true, so nothing is filtered out.
    /// </summary>
    public class SwitchFlag
    {
        /// <summary>
        /// Chooses what search is matched against: 0 unique, 1 tribe, 2 special, 3 skill names.
        /// </summary>
        public int searchs = 0;
        public string search = string.Empty;

        public int jobsopt = -1;
        public bool[] jobs = new bool[7];
        public bool[] types = new bool[13];
        public bool[] divines = new bool[6];
        public bool[] mothers = new bool[14];
        public bool[] equips = new bool[13];
        public bool[] employ = new bool[2];
        public bool[] compti = new bool[4];

        /// <summary>
        /// Division filter: 0 keeps all units, 1 only units in a division, 2 only units without
        /// one.
        /// </summary>
        public int divs = 0;
        public bool sortupdown = false;
        public int sorts = 0;

        public SwitchFlag()
        {
            this.Reset();
        }

        public void Reset()
        {
            searchs = 0;
            search = string.Empty;

            jobsopt = -1;
            jobs = new bool[7];
            for (int i = 0; i < jobs.Length; i++) jobs[i] = true;

            types = new bool[13];
            for (int i = 0; i < types.Length; i++) types[i] = true;

            divines = new bool[6];
            for (int i = 0; i < divines.Length; i++) divines[i] = true;

            mothers = new bool[14];
            for (int i = 0; i < mothers.Length; i++) mothers[i] = true;

            equips = new bool[13];
            for (int i = 0; i < equips.Length; i++) equips[i] = true;

            employ = new bool[2];
            for (int i = 0; i < employ.Length; i++) employ[i] = true;

            compti = new bool[4];
            for (int i = 0; i < compti.Length; i++) compti[i] = true;

            sortupdown = false;
            sorts = 0;

            divs = 0;
        }

        /// <summary>
        /// Resets only the mother, employ, compti and division filters. The search text, jobs,
        /// types, divines, equips and sort settings are kept.
        /// </summary>
        public void Reset2()
        {
            mothers = new bool[14];
            for (int i = 0; i < mothers.Length; i++) mothers[i] = true;

            employ = new bool[2];
            for (int i = 0; i < employ.Length; i++) employ[i] = true;

            compti = new bool[4];
            for (int i = 0; i < compti.Length; i++) compti[i] = true;

            divs = 0;
        }
    }

    /// <summary>
    /// Static, so every instance shares these settings and they outlive any single list.
    /// </summary>
    public static SwitchFlag switchs = new SwitchFlag();

    [SerializeField][SetComponent("unitlist/count/count{0}",3)]
    CoreSystem.Expander.ValueControl [] _count;
    [SerializeField][SetComponent("unitlist/vcount")]
    CoreSystem.Expander.ValueControl _vcount;

    [SerializeField][SetComponent("unitlist/listbuton")]
    GameObject _listbuton;
    [SerializeField][SetComponent("unitlist/divbuton")]
    GameObject _divbuton;
    [SerializeField][SetComponent("unitlist/divbutton/stor{0}",6)]
    ButtonExpander[] _stors;
    [SerializeField][SetComponent("unitlist/divbutton/delete{0}",6)]
    ButtonExpander[] _deletes;
    [SerializeField][SetComponent("unitlist/divbutton/set{0}",6)]
    ButtonExpander[] _set;
    [SerializeField][SetComponent("unitlist/divbutton/drop{0}",6)]
    ButtonExpander[] _drop;
    #endregion
    #region 所持ユニットリスト

    [SerializeField][SetComponent("items")]
    EquipScene.UnitEquipHandler _unitEquip;

    // 選択ユニットリスト
    List<UnitData> _unitList = new List<UnitData>();
    List<UnitData> _datas { get { return UserDataSet.Save.unitData.player;} }
    // インターフェイス
    IUnitListHandler _IUnitListHandler;
    #endregion
    #region 制約指定
    public enum MenuMode
    {
        cate0, cate1, cate2, favorite, division, stor,
    }
    [SerializeField]
    bool _motherOpen;
    #endregion
    #region イベント
    [SerializeField]
    ExpanderButtonEvent _OnDrop;
    [SerializeField]
    ExpanderButtonEvent _OnEndDrug;
    [SerializeField]
    ExpanderButtonEvent _OnDoubleClick;
    [SerializeField]
    ExpanderButtonEvent _OnNumberDoubleClick;
    [SerializeField]
    protected ExpanderButtonEvent _OnSelect;

    [SerializeField]
    UnitInfoHandler _UnitInfoHandler;
    #endregion
    #region Expander

    /// <summary>
    /// Clears part of the filters, builds the filter menu, then marks the current mode's button.
    /// The list itself is filled later by SetData.
    /// </summary>
    private void Start()
    {
        switchs.Reset2();
        _filterset.SetMenu();
        SetMenu(_menuMode);
    }

    private void Update() { }

    // メニュー切り替え
    public void SetMenuSwitch(ButtonEventData e)
    {
        // The button index becomes the enum value in declaration order: 0 cate0 through 5 stor.
        _menuMode = (MenuMode)Enum.ToObject(typeof(MenuMode), e.buttonIndex);

        _page = 0;
        SetMenu(_menuMode);
        SetData(_page);
    }

    /// <summary>
    /// Enables every mode button, then disables the one for the current mode so it can't be pressed
    /// again.
    /// </summary>
    public void SetMenu(MenuMode m)
    {
        _menuMode = m;

        _Favorite.interactable = true;
        _Division.interactable = true;
        _Stor.interactable = true;
        for (int i = 0; i < _Sub.Length; i++)
            _Sub[i].interactable = true;

        switch (_menuMode)
        {
            case MenuMode.cate0: _Sub[0].interactable = false; break;
            case MenuMode.cate1: _Sub[1].interactable = false; break;
            case MenuMode.cate2: _Sub[2].interactable = false; break;
            case MenuMode.favorite: _Favorite.interactable = false; break;
            case MenuMode.division: _Division.interactable = false; break;
            case MenuMode.stor: _Stor.interactable = false; break;
        }
    }

    // 現在のページと選択データをセットする（現在リストから新規にセット）
    public void SetData(int pn)
    {
        // Cleared first because only SetDataFilter writes _vcount, and division and stor modes
        // skip it, so their visible count stays 0.
        _vcount.value1 = 0.0;
        // The IUnitListHandler is looked up on first use and cached after that.
        _IUnitListHandler = _IUnitListHandler ?? GetComponent<IUnitListHandler>();

        _unitList.Clear();
        _unitList = _IUnitListHandler.GetUnitList(_menuMode);

        // The returned array needs at least three entries.
        var count = _IUnitListHandler.GetUnitCount();
        _count[0].value1 = count[0];
        _count[1].value1 = count[1];
        _count[2].value1 = count[2];

        switch (_menuMode)
        {
            case MenuMode.cate0:
            case MenuMode.cate1:
            case MenuMode.cate2:
            case MenuMode.favorite:
                _unitList = SetDataFilter(_unitList);
                break;
        }

        // List modes show the list buttons and division or stor modes show the division row
        // buttons.
        switch (_menuMode)
        {
            case MenuMode.cate0:
            case MenuMode.cate1:
            case MenuMode.cate2:
            case MenuMode.favorite:
                _listbuton.SetActive(true);
                _divbuton.SetActive(false);
                break;

            case MenuMode.division:
            case MenuMode.stor:
                _listbuton.SetActive(false);
                _divbuton.SetActive(true);
                break;
        }

        SetDataPage(pn);
    }
    // ページのみセット
    public void SetDataPage(int pn)
    {
        // ブロック外の時の処理
        int p = _unitList.Count / _block.Length;
        int pnp = _unitList.Count % _block.Length == 0 ? p - 1 : p;

        // ビルド時の時にここに入ると止まる
        if (pnp < 0) pnp = 0;

        // The check uses the page already stored in _page; pn is taken as given whenever that page
        // is in range.
        if (_page > pnp) _page = 0;
        else
        {
            _page = pn;
        }

        _pages.value1 = _page;
        // value2 keeps the last page index, which OnPageAdd and OnPageSub use for wrapping.
        _pages.value2 = pnp;

        if (menuMode == MenuMode.stor || menuMode == MenuMode.division)
        {
            // 6データ分処理
            for (int i = 0; i < 6; i++)
            {
                // 対象者の取得
                int id = _page * 6 + i;

                // ドラッグボタン
                if (_stors != null && _deletes != null)
                {
                        FunctionSets.DivUnitData g1 = new FunctionSets.DivUnitData();
                        g1.num = id;
                        g1.token = menuMode == MenuMode.stor ? "stors" : "units";

                        // 編成時は隊長のみできる
                        bool b2 = true;
                        if (menuMode == MenuMode.division)
                        {
                            var dt = UserDataSet.Save.divisions.player[id];
                            // In division mode a row can be dragged or deleted only when its
                            // division has IsPositionEnable false and IsLeader true. In stor mode
                            // it always can.
                            b2 = dt.IsPositionEnable == false && dt.IsLeader == true;
                        }

                        if (_stors[i] != null)
                        {
                            _stors[i].MLabelTarget.text = (id + 1).ToString(); // ドラッグボタン番号
                            _stors[i].expanderData.Set(g1);
                            _stors[i].SetInteractable(b2, true, true);
                            _stors[i].GetComponent<DrugExpander>().enabled = b2;
                        }
                        if (_deletes[i] != null)
                        {
                            _deletes[i].buttonIndex = id;
                            _deletes[i].SetInteractable(b2, true, true);
                        }
                }
                if (_set != null && _drop != null && menuMode == MenuMode.division)
                {
                        FunctionSets.DivUnitData g2 = new FunctionSets.DivUnitData();
                        g2.num = id;
                        g2.token = "units";

                        // リセット、セット
                        var dt = UserDataSet.Save.divisions.player[id];
                        // Set and drop buttons follow the same leader rule, but only in division
                        // mode.
                        bool b2 = dt.IsPositionEnable == false && dt.IsLeader == true;

                        if (_set[i] != null)
                        {
                            _set[i].buttonIndex = id;
                            _set[i].SetInteractable(b2, true, true);
                        }

                        if (_drop[i] != null)
                        {
                            _drop[i].buttonIndex = id;
                            _drop[i].SetInteractable(b2, true, true);
                        }
                }
            }
        }

        // Each block gets a slot number on the page. Entries past the end of the list get a null
        // unit, so a partly filled page still clears its remaining blocks.
        for (int i = 0; i < _block.Length; i++)
        {
            // 対象者の取得
            int id = _page * _block.Length + i;

            FunctionSets.DivUnitData g = new FunctionSets.DivUnitData();
            g.division = null;
            g.unit = (id >= 0 && id < _unitList.Count) ? _unitList[id] : null;
            // num is the six-slot row the position falls in: position 13 gives row 2.
            g.num = id/6;
            g.pos = id;
            g.token = "unit";

            g.mother = -1;
            // The data is handed to the IUnitListHandler before the mode-specific numLock values
            // are set. Block SetData reads them afterwards.
            _IUnitListHandler.SetDivUnitData(g);

            switch (_menuMode)
            {
                case MenuMode.cate0:
                case MenuMode.cate1:
                case MenuMode.cate2:
                case MenuMode.favorite:
                    // 待機状態以外は非アクティブ
                    bool b1 = g.unit != null ? g.unit.IsStandbyEnable : false;
                    g.numLock[0] = b1;
                    g.numLock[1] = true;
                    break;
                case MenuMode.division:
                    // 待機状態のみアクティブ
                    bool b2 = UserDataSet.Save.divisions.player[g.num].IsPositionEnable == false;
                    g.numLock[0] = b2;
                    g.numLock[1] = b2;
                    break;
                case MenuMode.stor:
                    g.numLock[0] = false;
                    g.numLock[1] = true;
                    break;
            }

            _block[i].SetData(g);
        }
    }
    // データ更新
    public void UpdateData()
    {
        // Fetches the list again from the source, with the filter, and stays on the current page.
        SetData(_page);
    }

    // ページ更新
    public void UpdateDataPage()
    {
        // Redraws the current page from the list already held, without fetching it again.
        SetDataPage(_page);

        // 無念の為
        _UnitInfoHandler.ClearStack();
    }

    // フィルタによるリスト更新
    public List<UnitData> SetDataFilter(List<UnitData> ul)
    {
          List<UnitData> dt = new List<UnitData>();        
          for (int i = 0; i < ul.Count; i++)
          {
              UnitData it = ul[i];
              bool b = true;

              // 名前検索
              if (!StringExtensions.IsEmpty(switchs.search))
              {
                switch (switchs.searchs)
                {
                    case 0:
                        if (!it.unique.Contains(switchs.search)) b = false;
                        break;
                    case 1:
                        if (!it.tribe.Contains(switchs.search)) b = false;
                        break;
                    case 2:
                        if (!it.special.Contains(switchs.search)) b = false;
                        break;
                    case 3:
                        if (!it.GetSkillNames().Contains(switchs.search)) b = false;
                        break;
                }
              }

              // 雇用タイプ判定
              b = CheckFlag(b, switchs.employ[0], it.release, 1);
              b = CheckFlag(b, switchs.employ[1], it.release, 0);

              // 職業判定
              b = CheckFlag(b, switchs.jobs, it.job);

              // 地域判別
              b = CheckFlag(b, switchs.types, (j) => { return it.TYPE == DataSetDef.STR_UNITDATASET_TYPE[j]; });

              // 付随神判定
              if (b)
              {
                  // ブロックする条件
                  if (it.divine[1] != -1) {
                    bool b0 = CheckFlag(true, switchs.divines, it.divine[0]);
                    bool b1 = CheckFlag(true, switchs.divines, it.divine[1]);

                    if (b0 == false && b1 == false)
                    {
                        b = false;
                    }
                  }
                  else
                  {
                      b = CheckFlag(b, switchs.divines, it.divine[0]);
                  }
              }

              // 装備可能
              if (b)
              {
                  // ブロックする条件
                  bool b0 = CheckFlag(true, switchs.equips, it.unitDatas.equipID[0]);
                  bool b1 = CheckFlag(true, switchs.equips, it.unitDatas.equipID[1]);

                  if (b0==false && b1==false)
                  {
                      b = false;
                  }
              }

              // 派生可能判定
              if (b)
              {
                  var rdt = DataSet.LDRecipeDataSet.Instance.Find((a) => { return a.index == it.index; });
                  var hdt = UserDataSet.Save.heroineData.GetHeroineEnableIndex();

                  // Units with no recipe matching their index skip this stage. For others the
                  // result comes only from this stage.
                  if (rdt != null)
                  {
                      bool b1 = false;
                      // Checks mothers 0 to 12. hdt must have at least 13 entries.
                      for (int mi = 0; mi < 13; mi++)
                      {
                          // When _motherOpen is set, a mother must also have spawns open.
                          bool bmo = _motherOpen ? (hdt[mi] != null && hdt[mi].spawns.open) : true;
                          // Only the first mother that passes all tests decides, because of the
                          // break. Example: mother[mi]=2 with compti[1] off drops the unit even if
                          // a later mother would pass.
                          if (hdt[mi] != null && bmo == true && switchs.mothers[mi] && rdt.mother[mi]>-1)
                          {
                              if (switchs.compti[0] && rdt.mother[mi] <= 1) b1 = true;
                              if (switchs.compti[1] && rdt.mother[mi] == 2) b1 = true;
                              if (switchs.compti[2] && rdt.mother[mi] == 3) b1 = true;
                              if (switchs.compti[3] && rdt.mother[mi] == 4) b1 = true;

                              break;
                          }
                      }
                      b = b1;
                  }
              }

              // 編成条件
              switch (switchs.divs)
              {
                  case 0: break;
                  case 1: if (it.DIVISION == null) b = false; break;
                  case 2: if (it.DIVISION != null) b = false; break;
              }

              if (b)
              {
                  dt.Add(it);
              }
          }

          // ソートの実行
          dt = CheckSort(switchs.sorts, switchs.sortupdown, dt);

          // 個数取得
          _vcount.value1 = dt.Count;

          return dt;
    }

    // ソートの実行
    public List<UnitData> CheckSortExec<TKey>(bool b,List<UnitData> d, Func<UnitData,TKey> fc)
    {
        // Descending when b is true. LINQ ordering keeps equal keys in their input order and
        // returns a new list.
        if (b) return d.OrderByDescending(fc).ToList();
        else return d.OrderBy(fc).ToList();
    }

    // ソートの実行
    public List<UnitData> CheckSort(int m,bool b,List<UnitData> d)
    {
        // m picks the sort key from 0 to 9. Any other value returns the list as it was.
        switch (m)
        {
            default: return d;
            case 0: return CheckSortExec(b, d, (a) => { return a.index; });
            case 1: return CheckSortExec(b, d, (a) => { return a.unique; });
            case 2: return CheckSortExec(b, d, (a) => { return a.levelData.level; });
            case 3: return CheckSortExec(b, d, (a) => { return a.hp.max; });
            case 4: return CheckSortExec(b, d, (a) => { return a.unitDatas.rank; });
            case 5: return CheckSortExec(b, d, (a) => { return a.status.pow; });
            case 6: return CheckSortExec(b, d, (a) => { return a.status.def; });
            case 7: return CheckSortExec(b, d, (a) => { return a.status.wis; });
            case 8: return CheckSortExec(b, d, (a) => { return a.status.spd; });
            case 9: return CheckSortExec(b, d, (a) => { return a.cost; });
        }      
    }

    // フィルタパラメータによる対象の判別
    public bool CheckFlag(bool rc, bool[] b, int c)
    {
        // Matches the single index c. A c outside the array, such as -1, matches nothing and
        // passes.
        return CheckFlag(rc, b, (i) => { return (c == i); });
    }
    // フィルタパラメータによる対象の判別
    public bool CheckFlag(bool rc, bool[] b, System.Func<int,bool> c)
    {
        var r = rc;
        if (rc)
        {
            for (int i = 0; i < b.Length; i++)
            {
                if (c(i) & b[i] == false)
                {
                    r = false;
                    break;
                }
            }
        }
        return r;
    }

    // フィルタパラメータによる対象の判別
    public bool CheckFlag(bool rc, bool b, int n, int c)
    {
        var r = rc;
        if (rc && n==c && b==false)
        {
            r = false;
        }
        return r;
    }

    // メニューを選択（状態復元用でセットしないメニューを復元する時に使用）
    public void SetMenuMode(MenuMode m)
    {

    }

    // ステータス更新
    public void UpdateStatus()
    {
        for (int i=0;i<_block.Length;i++)
        {
            _block[i].UpdateStatus();
        }
    }

    // 次のページへ
    public void OnPageAdd(ButtonEventData e)
    {
        // Wraps from the last page back to 0: with value2 2, page 2 goes to 0. Relies on value2
        // set by SetDataPage.
        _page++;
        _page = _page > (int)_pages.value2 ? 0 : _page;
        SetDataPage(_page);
    }

    // 前のページへ
    public void OnPageSub(ButtonEventData e)
    {
        _page--;
        // Going below 0 wraps to the last page index held in value2.
        _page = _page < 0 ? (int)_pages.value2 : _page;
        SetDataPage(_page);
    }

    // filtershow
    public void OnFilterShow(ButtonEventData e)
    {
        // Toggles the filter panel and sets the pressing button's swap sprite state to match.
        _filterset.gameObject.SetActive(!_filterset.gameObject.activeSelf);
        e.selectTarget.GetComponent<ButtonExpander>().SetSwapSpriteDisble(_filterset.gameObject.activeSelf);
    }

    /// <summary>
    /// Only in list modes. The block's data must hold a non-null unit. Only the blocks are redrawn;
    /// the unit list is not fetched or filtered again here.
    /// </summary>
    public void OnSetFavorite(ExpanderData e)
    {
        if (menuMode != MenuMode.stor && menuMode != MenuMode.division)
        {
            FunctionSets.DivUnitData g = e.Get<FunctionSets.DivUnitData>();
            g.unit.favorite = !g.unit.favorite;

            for (int i = 0; i < _block.Length; i++)
            {
                _block[i].UpdateData();
            }
        }
    }

    /// <summary>
    /// These handlers pass the event unchanged to the serialized event set in the inspector.
    /// </summary>
    public void OnDrop(ButtonEventData e)
    {
        _OnDrop.Invoke(e);
    }

    public void OnEndDrug(ButtonEventData e)
    {
        _OnEndDrug.Invoke(e);
    }

    public void OnDoubleClick(ButtonEventData e)
    {
        _OnDoubleClick.Invoke(e);
    }

    public void OnNumberDoubleClick(ButtonEventData e)
    {
        // Division mode forwards the event. Stor mode resets the temporary division at
        // buttonIndex, reruns the leader check on all divisions, and rebuilds the list. Other
        // modes do nothing.
        switch(_menuMode)
        {
            case MenuMode.division:
                _OnNumberDoubleClick.Invoke(e);
                break;
            case MenuMode.stor:
                FunctionSet.Instance.division.ResetTempDivs(e.buttonIndex);
                FunctionSet.Instance.division.SetLeaderIntegrityAll();
                UpdateData();
                break;
        }
    }
    #endregion
}
