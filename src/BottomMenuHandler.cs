/*
 * Drives a bottom menu bar. It shows resource, map, chapter, turn and time values taken from
 * UserDataSet.Save. It also enables or disables the navigation, Win, Turn and save/load buttons
 * according to the current MenuMode. Setting menuMode or calling SetMenuMode refreshes only the
 * button states. SetData, which UpdateData also reaches, refreshes the displayed values and
 * re-applies the Win and Turn states. Navigation handlers pass a scene name to CoreModalControl,
 * Win and Turn raise inspector-assigned UnityEvents, and save/load handlers go through
 * SaveLoadMode.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using DataSet;
using UnityEngine;
using UnityEngine.Events;
using static CoreSystem.JsonSerializeHandler;

public class BottomMenuHandler : CoreMonoBehaviour, IStatusHandler
{
    public enum MenuMode
    {
        command,
        opration,
        division,
        equipment,
        employment,
        infomation,
        mission,
        none
    }

    /// <summary>
    /// Serialized backing field for menuMode; writing it directly, as the inspector does, does not
    /// touch the buttons until SetMenuMode runs, which Start does once.
    /// </summary>
    [SerializeField] private MenuMode _menuMode;
    /// <summary>
    /// WinLock and TurnLock are read only when SetMenuMode or SetData computes the Win and Turn
    /// buttons, so changing them takes effect on the next such call.
    /// </summary>
    public bool WinLock = false;
    public bool TurnLock = false;

    public MenuMode menuMode
    {
        get => _menuMode;
        // The setter redraws the buttons on every assignment, even when the value is unchanged.
        set
        {
            _menuMode = value;
            SetMenuMode(_menuMode);
        }
    }

    #region field

    [SerializeField] [SetComponent("menu/status/food")]
    private ValueControl _food;

    [SerializeField] [SetComponent("menu/status/magic")]
    private ValueControl _magic;

    [SerializeField] [SetComponent("menu/status/material")]
    private ValueControl _material;

    [SerializeField] [SetComponent("menu/status/gold")]
    private ValueControl _gold;

    [SerializeField] [SetComponent("menu/status/Value")]
    private ValueControl _Value;

    [SerializeField] [SetComponent("menu/status/chapter")]
    private ValueControl _chapter;

    [SerializeField] [SetComponent("menu/status/turn")]
    private ValueControl _turn;

    [SerializeField] [SetComponent("menu/status/active")]
    private ValueControl _active;

    [SerializeField] [SetComponent("menu/status/time")]
    private ValueControl _time;
    
    [SerializeField] [SetComponent("menu/status/element")]
    private ValueControl _element;

    [SerializeField] [SetComponent("menu/Win")] private ButtonExpander _bt_Win;
    [SerializeField] [SetComponent("menu/Turn")] private ButtonExpander _bt_Turn;
    [SerializeField] [SetComponent("menu/Command")] private ButtonExpander _bt_Command;

    [SerializeField] [SetComponent("menu/Opration")] private ButtonExpander _bt_Opration;

    [SerializeField] [SetComponent("menu/Division")] private ButtonExpander _bt_Division;

    [SerializeField] [SetComponent("menu/Equipment")] private ButtonExpander _bt_Equipment;

    [SerializeField] [SetComponent("menu/Employment")] private ButtonExpander _bt_Employment;

    [SerializeField] [SetComponent("menu/Infomation")] private ButtonExpander _bt_Infomation;

    [SerializeField] [SetComponent("menu/System")] private ButtonExpander _bt_System;

    [SerializeField] [SetComponent("menu/Help")] private ButtonExpander _bt_Help;

    [SerializeField] [SetComponent("menu/Save")] private ButtonExpander _bt_Save;

    [SerializeField] [SetComponent("menu/Load")] private ButtonExpander _bt_Load;
    [SerializeField] [SetComponent("menu/Qsave")] private ButtonExpander _bt_Qsave;

    [SerializeField] [SetComponent("menu/Qload")] private ButtonExpander _bt_Qload;

    [SerializeField] [SetComponent("menu/Qload")]
    private SaveLoadMode _saveLoadMode;

    [SerializeField] private UnityEvent _OnWin;

    [SerializeField] private UnityEvent _OnTrun;

    #endregion

    #region method

    /// <summary>
    /// Applies button states for a mode: mission opens only system, help and save/load; none
    /// changes nothing; every other mode disables its own button and honours the save's menu locks.
    /// </summary>
    public void SetMenuMode(MenuMode m)
    {
        // Mission mode blocks all navigation and Win/Turn but keeps save and load open, then
        // returns before the general branch.
        if (m == MenuMode.mission)
        {
            _bt_System.SetInteractableAll(true);
            _bt_Help.SetInteractableAll(true);
            _bt_Command.SetInteractableAll(false);
            _bt_Opration.SetInteractableAll(false);
            _bt_Division.SetInteractableAll(false);
            _bt_Equipment.SetInteractableAll(false);
            _bt_Employment.SetInteractableAll(false);
            _bt_Infomation.SetInteractableAll(false);
            _bt_Win.SetInteractableAll(false);
            _bt_Turn.SetInteractableAll(false);
            _bt_Save.SetInteractableAll(true);
            _bt_Load.SetInteractableAll(true);
            _bt_Qsave.SetInteractableAll(true);
            _bt_Qload.SetInteractableAll(true);
            return;
        }

        // With MenuMode.none no button is touched, so the previous states remain.
        if (m != MenuMode.none)
        {
            _bt_System.SetInteractableAll(true);
            _bt_Help.SetInteractableAll(true);
            // Defaults to five unlocked entries when there is no save or map data, so the lock
            // checks below can still index.
            List<bool> lockdata = new List<bool> { false, false, false, false, false };
            if (UserDataSet.Save != null && 
                UserDataSet.Save.mapData != null)
            {
                // The save's menuLock list must hold at least four entries, since indices 0 to 3
                // are read for Opration, Division, Equipment and Employment.
                lockdata = UserDataSet.Save.mapData.menuLock;
            }


            // The current mode's own button is made non-interactable, e.g. in command mode the
            // Command button is disabled while Information stays enabled.
            _bt_Command.interactable = m != MenuMode.command;
            _bt_Opration.SetActiveCheck(m == MenuMode.opration);
            // A locked entry disables the button entirely; otherwise only the current mode's
            // button is disabled.
            if (lockdata[0]) _bt_Opration.SetInteractableAll(false);
            else _bt_Opration.SetInteractable(m != MenuMode.opration);
            _bt_Division.SetActiveCheck(m == MenuMode.division);
            if (lockdata[1]) _bt_Division.SetInteractableAll(false);
            else _bt_Division.SetInteractable(m != MenuMode.division);
            _bt_Equipment.SetActiveCheck(m == MenuMode.equipment);
            if (lockdata[2]) _bt_Equipment.SetInteractableAll(false);
            else _bt_Equipment.SetInteractable(m != MenuMode.equipment);
            _bt_Employment.SetActiveCheck(m == MenuMode.employment);
            if (lockdata[3]) _bt_Employment.SetInteractableAll(false);
            else _bt_Employment.SetInteractable(m != MenuMode.employment);
            _bt_Infomation.interactable = m != MenuMode.infomation;
            // Win and Turn are usable only in command mode and only while their lock flag is
            // false.
            _bt_Win.SetInteractableAll(m == MenuMode.command && (!WinLock));
            _bt_Turn.SetInteractableAll(m == MenuMode.command && (!TurnLock));
            // Save, load and both quick variants are available only in command mode in this
            // branch.
            _bt_Save.SetInteractableAll(m == MenuMode.command);
            _bt_Load.SetInteractableAll(m == MenuMode.command);
            _bt_Qsave.SetInteractableAll(m == MenuMode.command);
            _bt_Qload.SetInteractableAll(m == MenuMode.command);
        }
    }

    public void UpdateData()
    {
        SetData();
    }

    /// <summary>
    /// The params argument is not read; every value comes from UserDataSet.Save, whose gameData and
    /// forceData must be non-null.
    /// </summary>
    public void SetData(params object[] obj)
    {
        var gd = UserDataSet.Save.gameData;
        var fd = UserDataSet.Save.forceData;
        // forceData.resource needs at least four entries, mapped in order to food, magic, material
        // and gold.
        _food.value1 = fd.resource[0].now;
        _magic.value1 = fd.resource[1].now;
        _material.value1 = fd.resource[2].now;
        _gold.value1 = fd.resource[3].now;
        _Value.text = GetMapCount();
        // Builds the chapter label around the number, e.g. chapter 3 gives "第3章".
        _chapter.text = "第" + gd.chapter + "章";
        // The turn display is missions plus turn against a fixed maximum of 999, e.g. 2 missions
        // and 15 turns show 17.
        _turn.value1 = gd.missions + gd.turn;
        _turn.max1 = 999;
        _active.value1 = gd.missions;
        // The active display shows missions done out of missionData.provision.
        _active.max1 = gd.missionData.provision;
        _time.value1 = gd.weekTime.time;
        _element.value1 = gd.weekTime.week;
        // Re-applying Win and Turn here lets WinLock, TurnLock or mode changes show up on every
        // data refresh without calling SetMenuMode.
        _bt_Win.SetInteractableAll(_menuMode == MenuMode.command && (!WinLock));
        _bt_Turn.SetInteractableAll(_menuMode == MenuMode.command && (!TurnLock));
    }

    /// <summary>
    /// Counts the enabled map entries into two groups: dominion 0, and any other dominion value.
    /// </summary>
    public string GetMapCount()
    {
        var list = UserDataSet.Save.mapData.GetEnable();
        if (list.Count > 0)
        {
            var n = 0;
            var n1 = 0;
            var c = 0;
            for (var i = 0; i < list.Count; i++)
            {
                if (list[i].dominion == 0) n++;
                else n1++;
                c++;
            }
            // Both counts are padded to two digits and coloured blue and red, e.g. 5 and 12 give
            // "05/12".
            return string.Format("<color=#00A0FFFF>{0:00}</color>/<color=#FF0000>{1:00}</color>", n, n1);
        }
        // With no enabled entries the label falls back to "--/--".
        return "--/--";
    }


    public void ClearData()
    {
    }

    #endregion


    #region unity_method

    private void Awake()
    {
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Applies the inspector-set mode so the buttons match it from the first frame.
        SetMenuMode(_menuMode);
    }


    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Each navigation handler passes a fixed scene name to RestorModalGoScene and ignores its
    /// event argument.
    /// </summary>
    public void ToCommand(ButtonEventData e)
    {
        CoreModalControl.Instance.RestorModalGoScene("MapScene");
    }

    public void ToOperation(ButtonEventData e)
    {
        CoreModalControl.Instance.RestorModalGoScene("OperationScene");
    }

    public void ToDivision(ButtonEventData e)
    {
        CoreModalControl.Instance.RestorModalGoScene("DivisionScene");
    }

    public void ToEquipment(ButtonEventData e)
    {
        CoreModalControl.Instance.RestorModalGoScene("EquipScene");
    }

    public void ToEmployment(ButtonEventData e)
    {
        CoreModalControl.Instance.RestorModalGoScene("EmployScene");
    }

    public void ToInfomation(ButtonEventData e)
    {
        CoreModalControl.Instance.RestorModalGoScene("InfomationScene");
    }

    /// <summary>
    /// Win and Turn only forward to the UnityEvents wired in the inspector.
    /// </summary>
    public void OnWin(ButtonEventData e)
    {
        _OnWin.Invoke();
    }

    public void OnTurn(ButtonEventData e)
    {
        _OnTrun.Invoke();
    }

    public void OnSaveShow(ButtonEventData ev)
    {
        // CoreModalControl.SetLock(false) is called before the save dialog is shown.
        CoreModalControl.Instance.SetLock(false);
        SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
    }

    public void OnLoadShow(ButtonEventData ev)
    {
        CoreModalControl.Instance.SetLock(false);
        SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
    }

    public void OnQuickSave(ButtonEventData ev)
    {
        CoreModalControl.Instance.SetLock(false);
        // Quick save calls QuickSaveCall with true after the same SetLock(false) call.
        _saveLoadMode.QuickSaveCall(true);
    }

    public void OnQuickLoad(ButtonEventData ev)
    {
        // Quick load runs only when IsQuickLoadCall is true; otherwise nothing happens and the
        // modal lock is left as it was.
        if (_saveLoadMode.IsQuickLoadCall)
        {
            CoreModalControl.Instance.SetLock(false);
            _saveLoadMode.QuickLoadCall();
        }
    }

    public void OnOptionShow(ButtonEventData ev)
    {
        OptionControl.OnShow();
    }

    public void OnHelpManuScene(ButtonEventData ev)
    {
    }
    #endregion
}
