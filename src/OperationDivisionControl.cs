/*
 * Drives the division editing screen. Start refreshes the bottom menu, unit list, unit info and
 * division list. It puts the division list in division mode and makes this object the active
 * modal. Button events carry ExpanderData entries holding DivUnitData, whose token names the kind
 * of slot that was pressed or dragged. Handlers pick a division operation in FunctionSet by that
 * token and by the unit list's menu mode. They play a sound, recheck leaders with
 * SetLeaderIntegrityAll, and redraw the unit list and division canvases. Clear actions change
 * saved divisions only after a yes/no dialog.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;

public class DivisionControl : ControlBase, IModalStartDelay
{
    [SerializeField]
    [SetComponent("DivisionCanvas")]
    private DivisionsListHandler _DivisionCanvas;

    [SerializeField]
    [SetComponent("UnitListCanvas")]
    private UnitListHandler _UnitListCanvas;

    [SerializeField]
    [SetComponent("UnitInfoCanvas")]
    private UnitInfoHandler _UnitInfoCanvas;

    [SerializeField]
    [SetComponent("BottomCanvas")]
    private BottomMenuHandler _BottomCanvas;

    [SerializeField]
    [SetComponent("TacticsSelectCanvas")]
    private OperationScene.OperationTacSkillControl _TacticsSelectCanvas;

    [SerializeField]
    private AudioClip _SetAudio;

    [SerializeField]
    private AudioClip _DropAudio;

    void Awake()
    {

    }
    //初期化
    void Start()
    {
        Debug.Log("OperationControl.Start".Red());


        _BottomCanvas.UpdateData();
        _UnitListCanvas.SetData(0);
        _UnitInfoCanvas.ClearData();
        _DivisionCanvas.SetData(0);
        _DivisionCanvas.SetMenuMode(DivisionsListHandler.MenuMode.division);


        CoreModalControl.Instance.ActiveModal(gameObject);
    }

    void Update()
    {

    }

    /// <summary>
    /// On first open it plays the front view motion, unlocks input and requests dialog id 4.
    /// Opening again while shown only redraws the division list and unlocks input.
    /// </summary>
    public override IEnumerator OnOpen()
    {
        if (IsShow)
        {
            _DivisionCanvas.UpdateData();
            OnUnlockInput();

        }
        else
        {
            IsShow = true;

            if (_FrontView != null)
            {
                yield return _FrontView.OpenMotion();
            }

            OnUnlockInputFirst();

            InformationCutinControl.Instance.SetDialogId(4);
        }
    }

    /// <summary>
    /// Input is locked before the close motion so no clicks land during the animation.
    /// </summary>
    public override IEnumerator OnClose()
    {
        IsShow = false;

        OnlockInput();

        if (_FrontView != null)
        {
            yield return _FrontView.CloseMotion(0.2f, 0f);
        }
    }

    public override void OnKeyUpdate()
    {

    }
    /// <summary>
    /// A right click is routed to the bottom menu's Command button.
    /// </summary>
    public override void OnRightClick()
    {
        CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
    }
    //部隊交換に使用する
    //遷移元:objectData0 遷移先:objectData1
    public void OnExchangeDivision(ButtonEventData e)
    {

        // The switch reads the target's token; exchanges pass the target number first.
        var f = e.expanderData[0].Get<DivUnitData>();
        var t = e.expanderData[1].Get<DivUnitData>();

        Debug.Log("f.token".Field(t.token));

        Debug.Log("f={0} t={1}".Params(e.expanderData[0].ToString(), e.expanderData[1].ToString()));

        switch (t.token)
        {
            // "divs" and "units" both swap two whole divisions by number.
            case "divs":
                FunctionSet.Instance.division.ExchangeDivisions(t.num, f.num);
                break;
            case "units":
                FunctionSet.Instance.division.ExchangeDivisions(t.num, f.num);
                break;
            case "stors":
                FunctionSet.Instance.division.RestorTempDivs(t.num, f.num);
                break;
            // Moves a unit between two slots given by division number and position.
            case "divunit":
                FunctionSet.Instance.division.SetDivision(t.num, t.pos, f.num, f.pos);
                break;
            case "unit":
                // In division mode, positions from unit list entries are reduced modulo 6, so pos
                // 13 maps to slot 1. Otherwise the target unit's index is placed into the source
                // slot.
                if (_UnitListCanvas.menuMode == UnitListHandler.MenuMode.division)
                {
                    FunctionSet.Instance.division.SetDivision(t.num, t.pos % 6, f.num, f.pos % 6);
                }
                else
                {
                    FunctionSet.Instance.division.SetUnitDivision(t.unit.index, f.num, f.pos);
                }
                break;
        }
        PlaySound(_SetAudio);
        // Runs after every token, including ones the switch does not handle, so the sound plays
        // and leaders are rechecked even when nothing moved.
        FunctionSet.Instance.division.SetLeaderIntegrityAll();
    }

    /// <summary>
    /// Only redraws; it changes no data.
    /// </summary>
    public void OnUpdateDivision(ButtonEventData e)
    {
        _UnitListCanvas.UpdateData();
        _DivisionCanvas.UpdateData();
    }
    //待機に送る
    public void OnRejectDivision(ButtonEventData e)
    {

        var f = e.expanderData[0].Get<DivUnitData>();

        // Only units allowed on standby are removed; otherwise nothing plays or redraws.
        if (f.unit != null && f.unit.IsStandbyEnable)
        {
            PlaySound(_DropAudio);
            FunctionSet.Instance.division.RejectUnitDivision(f.unit.index);
            FunctionSet.Instance.division.SetLeaderIntegrityAll();
            //表示リフレッシュ・再描画指示
            _UnitListCanvas.UpdateData();
            _DivisionCanvas.UpdateData();
        }
    }
    //部隊クリア
    public void OnClearDivision(ButtonEventData e)
    {
        // The clear runs only if the dialog callback receives true, using the index of the pressed
        // button.
        DialogControl.QueueDialog(string.Empty, FunctionSet.Instance.division.ClearDivisionDialog,
            (b) =>
            {
                if (b)
                {
                    ClearDivision(e.buttonIndex);
                }
            }, DialogControl.Mode.YesNo);
    }
    //部隊クリア
    public void ClearDivision(int n)
    {
        // A null division at that index is skipped without a redraw.
        var d = UserDataSet.Save.divisions.player[n];
        if (d != null)
        {
            FunctionSet.Instance.division.ClearDivision(d);

            //表示リフレッシュ・再描画指示
            _UnitListCanvas.UpdateData();
            _DivisionCanvas.UpdateData();

        }
    }
    //全部隊クリア
    public void OnClearAllDivision(ButtonEventData e)
    {
        DialogControl.QueueDialog(string.Empty, FunctionSet.Instance.division.ClearAllDivisionDialog,
            (b) =>
            {
                if (b)
                {
                    ClearAllDivision();
                }
            }, DialogControl.Mode.YesNo);
    }

    public void ClearAllDivision()
    {
        FunctionSet.Instance.division.ClearAllDivision();
        //表示リフレッシュ・再描画指示
        _UnitListCanvas.UpdateData();
        _DivisionCanvas.UpdateData();

    }
    /// <summary>
    /// Sets the leader of division f.num to position f.pos; an empty slot leaves the leader
    /// unchanged, and only the division list redraws.
    /// </summary>
    public void OnSetLeader(ButtonEventData e)
    {
        var f = e.expanderData[0].Get<DivUnitData>();
        var d = UserDataSet.Save.divisions.player;
        if (f.unit != null)
            d[f.num].leader = f.pos;

        _DivisionCanvas.UpdateData();
    }

    /// <summary>
    /// Here index 0 is the target and index 1 the source, the reverse of OnExchangeDivision; what
    /// happens depends on the unit list's menu mode.
    /// </summary>
    public void OnStor(ButtonEventData e)
    {
        var t = e.expanderData[0].Get<DivUnitData>();
        var f = e.expanderData[1].Get<DivUnitData>();

        Debug.Log("f={0} t={1}".Params(e.expanderData[1].ToString(), e.expanderData[0].ToString()));

        Debug.Log("f.token= {0} num = {1} pos = {2}".Params(f.token, f.num, f.pos));
        Debug.Log("t.token= {0} num = {1} pos = {2}".Params(t.token, t.num, t.pos));

        // In stor mode the sound plays before the switch, so it plays for any token, while only
        // "divs" stores into a temporary division.
        if (_UnitListCanvas.menuMode == UnitListHandler.MenuMode.stor)
        {
            PlaySound(_SetAudio);
            switch (f.token)
            {
                case "divs":
                    FunctionSet.Instance.division.StorTempDivs(t.num, f.num);
                    break;
            }

            FunctionSet.Instance.division.SetLeaderIntegrityAll();
            //表示リフレッシュ・再描画指示
            _UnitListCanvas.UpdateData();
            _DivisionCanvas.UpdateData();
        }
        else if (_UnitListCanvas.menuMode == UnitListHandler.MenuMode.division)
        {
            // In division mode the source number comes first, the reverse argument order of
            // OnExchangeDivision.
            switch (f.token)
            {
                case "divs":
                    FunctionSet.Instance.division.ExchangeDivisions(f.num, t.num);
                    break;
                case "units":
                    FunctionSet.Instance.division.ExchangeDivisions(f.num, t.num);
                    break;
                case "stors":
                    FunctionSet.Instance.division.StorTempDivs(t.num, f.num);
                    break;
                case "divunit":
                    // For "divunit" the source position is used as is, and only the target
                    // position is reduced modulo 6.
                    FunctionSet.Instance.division.SetDivision(f.num, f.pos, t.num, t.pos % 6);
                    break;
                case "unit":
                    FunctionSet.Instance.division.SetDivision(f.num, f.pos % 6, t.num, t.pos % 6);
                    break;
            }
            PlaySound(_SetAudio);
            FunctionSet.Instance.division.SetLeaderIntegrityAll();
            _UnitListCanvas.UpdateData();
            _DivisionCanvas.UpdateData();
        }
        else if (_UnitListCanvas.menuMode == UnitListHandler.MenuMode.favorite)
        {
            // Favorite mode only flags the dragged unit; no leader recheck follows because no slot
            // changes.
            switch(f.token)
            {
                case "divunit":
                    if (f.unit != null)
                    {
                        PlaySound(_SetAudio);
                        f.unit.favorite = true;
                    }
                    break;
            }

            _UnitListCanvas.UpdateData();
            _DivisionCanvas.UpdateData();
        }
        // 待機に送る
        else
        {
            // Any other mode sends a dragged division unit to standby, like OnRejectDivision, but
            // redraws even when nothing was removed.
            switch (f.token)
            {
                case "divunit":
                    if (f.unit != null && f.unit.IsStandbyEnable)
                    {
                        PlaySound(_DropAudio);
                        FunctionSet.Instance.division.RejectUnitDivision(f.unit.index);
                        FunctionSet.Instance.division.SetLeaderIntegrityAll();
                    }
                    break;
            }
            //表示リフレッシュ・再描画指示
            _UnitListCanvas.UpdateData();
            _DivisionCanvas.UpdateData();
        }
    }

    /// <summary>
    /// Only in stor mode does this reset the temporary division; the division list is not redrawn.
    /// </summary>
    public void OnResetStor(ButtonEventData e)
    {
        var t = e.expanderData[0].Get<DivUnitData>();

        Debug.Log("e.selectTarget".Field(e.selectTarget));

        if (_UnitListCanvas.menuMode == UnitListHandler.MenuMode.stor)
        {
            FunctionSet.Instance.division.ResetTempDivs(t.num);
            FunctionSet.Instance.division.SetLeaderIntegrityAll();
            //表示リフレッシュ・再描画指示
            _UnitListCanvas.UpdateData();
        }
    }

    //編成の場合は何もしない
    public void OnClearDivs(ButtonEventData e)
    {
        var t = e.expanderData[0].Get<DivUnitData>();

        switch (t.token)
        {
            case "divs":
                break;
            case "stors":
                // Resetting a temporary division can drop a leader's unit, so leaders are
                // rechecked before the unit list redraws.
                FunctionSet.Instance.division.ResetTempDivs(t.num);
                FunctionSet.Instance.division.SetLeaderIntegrityAll();
                //表示リフレッシュ・再描画指示
                _UnitListCanvas.UpdateData();
                break;
        }
    }

    /// <summary>
    /// Passes the division at the pressed button's index to the tactics panel and opens that panel
    /// as the active modal.
    /// </summary>
    public void OnSetSkill(ButtonEventData e)
    {
        _TacticsSelectCanvas.SetData(UserDataSet.Save.divisions.player[e.buttonIndex]);
        CoreModalControl.Instance.ActiveModal(_TacticsSelectCanvas.gameObject);
    }
}
