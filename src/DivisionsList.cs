/*
 * Pages the player's divisions six at a time into six division blocks. SetData or the page buttons
 * set the page, and ISetData builds for each block a six-entry list, one entry per unit slot of
 * its division, and pushes it in. Block events are passed on to this handler's own events. After
 * that the blocks are refreshed, either in place or by rebuilding the current page.
 */
using DataSet;
using CoreSystem.Expander;
using System.Collections.Generic;
using UnityEngine;

public class DivisionsListHandler : CoreSystem.CoreMonoBehaviour, CoreSystem.IStatusHandler
{
    public enum MenuMode
    {
        opration,healcost,division
    }
    [SerializeField]
    private MenuMode _menuMode;
    /// <summary>
    /// Setting the mode goes through SetMenuMode, so the blocks' cost views change at once.
    /// </summary>
    public MenuMode menuMode { get { return _menuMode; }set { SetMenuMode(value); } }

    [SerializeField,CoreSystem.SetComponent("divinfo/divblock{0}",6)]
    private DivisionsHandler[] _divs;

    [SerializeField, CoreSystem.SetComponent("divinfo/pages")]
    private ValueControl _pages;
    /// <summary>
    /// Zero-based page number that wraps within 0 to 4, so five pages of six divisions cover
    /// indexes 0 to 29.
    /// </summary>
    private int _page = 0;

    [SerializeField]
    protected CoreSystem.Expander.ExpanderButtonEvent _OnSelect;
    [SerializeField,CoreSystem.SetComponent("divinfo/Count")]
    private ValueControl _count;

    private List<DataSet.DivisionData> _datas
    {
        get
        {
            return UserDataSet.Save.divisions.player;
        }
    }
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnDrop;
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnEndDrug;
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnDoubleClick;

    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnSetLeader;
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnStor;
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnRestor;

    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnClearDivision;
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnSetSkill;

    [SerializeField]
    private UnitInfoHandler _UnitInfoHandler;
    
    [SerializeField]
    private bool drugEnable=false;
    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Re-runs each block's fill on the lists it already holds, without rebuilding them from saved
    /// data.
    /// </summary>
    public void UpdateStatus()
    {
        for (int i = 0; i < 6; i++)
        {
            _divs[i].UpdateData();
        }
        Debug.Log("UpdateStatus = " + _divs.Length);
    }

    public void UpdateData()
    {
        ISetData();
    }
    public void SetData(params object[] obj)
    {
        // obj[0] must be the page number as a boxed int.
        _page = (int)obj[0];
        ISetData();
        
    }
    public void ClearData()
    {
    }

    private void ISetData()
    {
        _pages.value1 = _page;
        // The page display's maximum is fixed at 4, the last page index.
        _pages.max1 = (4);

        for (int x=0;x<6;x++)
        {
            List<FunctionSets.DivUnitData> dvSP =new List<FunctionSets.DivUnitData>();

            // Example: page 2, block 3 reads division 2 * 6 + 3 = 15; the player division list
            // must be long enough for the page shown or the index throws.
            int ind = _page * 6 + x;
            DivisionData div = UserDataSet.Save.divisions.player[ind];

            for (int i=0;i<6;i++)
            {
                FunctionSets.DivUnitData dv = new FunctionSets.DivUnitData();
                dv.division = div;
                // A slot value of -1 means an empty slot and yields a null unit; any other value
                // is a unit index looked up in the player units.
                dv.unit = div.divs[i] != -1 ? UserDataSet.Save.unitData.GetPlayer(div.divs[i]) : null;
                dv.num = ind;
                dv.pos = i;
                // Marks the one slot whose position equals the division's leader value.
                dv.leader = div.leader == i;
                dv.token = "divunit";
                dvSP.Add(dv);
            }
            _divs[x].SetData(dvSP);
            // Drag state is set after the data, because the block reads its division to decide it.
            _divs[x].SetDrug(drugEnable);
        }
        if (_count != null)
        {
            _count.value1 = GetEnableDivision();
        }
    }
    /// <summary>
    /// Counts player divisions that have a leader; with no divisions the count is 0.
    /// </summary>
    public int GetEnableDivision()
    {
        int num = 0;
        for (int i = 0; i < UserDataSet.Save.divisions.player.Count; i++)
        {
            if (UserDataSet.Save.divisions.player[i].IsLeader)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Only healcost mode shows the cost views; operation and division modes hide them.
    /// </summary>
    public void SetMenuMode(MenuMode m)
    {
        _menuMode = m;
        switch (_menuMode)
        {
            case MenuMode.opration:
                for (int i=0;i<6;i++)
                {
                    _divs[i].SetViewCost(false);
                }
                break;
            case MenuMode.healcost:
                for (int i = 0; i < 6; i++)
                {
                    _divs[i].SetViewCost(true);
                }
                break;
            case MenuMode.division:
                for (int i = 0; i < 6; i++)
                {
                    _divs[i].SetViewCost(false);
                }
                break;
        }

    }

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

    public void OnSetLeader(ButtonEventData e)
    {
        _OnSetLeader.Invoke(e);
        // A leader change refreshes the blocks from their existing lists, while store, restore,
        // clear and skill below rebuild the whole page.
        UpdateStatus();
    }
    public void OnStor(ButtonEventData e)
    {
        _OnStor.Invoke(e);
        UpdateData();
    }
    public void OnRestor(ButtonEventData e)
    {
        _OnRestor.Invoke(e);
        UpdateData();
    }
    public void OnClearDivision(ButtonEventData e)
    {
        _OnClearDivision.Invoke(e);
        UpdateData();
    }

    public void OnSetSkill(ButtonEventData e)
    {
        _OnSetSkill.Invoke(e);
        UpdateData();
    }

    public void OnPageAdd(ButtonEventData e)
    {
        // Stepping past page 4 wraps to 0, and below 0 wraps to 4.
        _page++;
        _page = _page > 4 ? 0 : _page;
        SetData(_page,null);
    }
    public void OnPageSub(ButtonEventData e)
    {
        _page--;
        _page = _page < 0 ? 4 : _page;
        SetData(_page, null);
    }
}
