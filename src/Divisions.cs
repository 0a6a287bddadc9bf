/*
 * Shows one division as a block: SetData takes a list of per-slot entries that share one division
 * and shows the panel, then ISetData copies that division's name, HP, costs, land, leader details,
 * assist icon, tactics and target into the bound controls and hands each entry to its unit slot.
 * UpdateData runs the same fill again from the list already held, and ClearData drops the list and
 * hides the panel. Drag, drop, double-click, leader, store, restore, clear and skill events go on
 * to the parent list handler. Recovery clicks are raised through this block's own events, with the
 * unit or the division as argument.
 */
using DataSet;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using UnityEngine.UI;
using CoreSystem.Expander;

public class DivisionsHandler : CoreMonoBehaviour, IStatusHandler
{
    [SerializeField]
    private DivisionsListHandler _parent;
    
    [SerializeField, SetComponent("panel")]
    private GameObject _Panel;
    [SerializeField, SetComponent("panel/icon")]
    private Image _icon;
    [SerializeField, SetComponent("panel/unique")]
    private ValueControl _unique;
    [SerializeField, SetComponent("panel/status")]
    private GameObject _status;
    [SerializeField, SetComponent("panel/status/hp")]
    private ValueControl _hp;
    [SerializeField, SetComponent("panel/status/cost")]
    private ValueControl _cost;
    /// <summary>
    /// Three resource readouts filled in order from the three-element division cost; a slot left
    /// unassigned is skipped.
    /// </summary>
    [SerializeField, SetComponent("panel/status/pay/resource{0}",3)]
    private ValueControl[] _resource;
    /// <summary>
    /// Six unit slots; ISetData feeds slot i from list entry i, so the list must hold at least six
    /// entries.
    /// </summary>
    [SerializeField, SetComponent("panel/units/unit{0}",6)]
    private DivisionUnitHandler[]_unit;
    [SerializeField,SetComponent("panel/info")]
    private ButtonExpander _infobt;
    [SerializeField, SetComponent("panel/details")]
    private GameObject _details;
    [SerializeField, SetComponent("panel/details/info")]
    private ValueControl _info;
    [SerializeField, SetComponent("panel/number")]
    private ButtonExpander _number;
    [SerializeField, SetComponent("panel/land")]
    private Image _land;
    /// <summary>
    /// Sprite table indexed by the division's land value to pick the land icon.
    /// </summary>
    [SerializeField, SetAsset("LandImageObject")]
    private LandImageObject _marks;
    /// <summary>
    /// Bound to the same panel/number path as _number; it shows the one-based division number.
    /// </summary>
    [SerializeField, SetComponent("panel/number")]
    private ValueControl _index;
    [SerializeField, SetComponent("panel/divspanel")]
    private GameObject _divspanel;
    [SerializeField, SetComponent("panel/divspanel/delete")]
    private ButtonExpander _divdelete;
    [SerializeField, SetComponent("panel/divspanel/stor")]
    private ButtonExpander _divstor;
    /// <summary>
    /// Expander data on this object; ISetData puts in it an entry tagged "divs" that carries only
    /// the division number.
    /// </summary>
    [SerializeField, SetComponent("this")]
    private ExpanderData _storsdata;
    [SerializeField, SetComponent("panel/recover")]
    private ButtonExpander _recover;
    [SerializeField, SetComponent("panel/units/unit{0}/recover",6)]
    private ButtonExpander[] _unitrecover;

    [System.Serializable]
    public class OnUnitRecoveryEvent : UnityEvent<DataSet.UnitData> { }
    [System.Serializable]
    public class OnDivisionRecoveryEvent : UnityEvent<DataSet.DivisionData> { }

    [SerializeField]
    private OnUnitRecoveryEvent _OnUnitRecovery;
    [SerializeField]
    private OnDivisionRecoveryEvent _OnDivisionRecovery;


    [SerializeField]
    private Image _image;
    [SerializeField]
    private ValueControl _statusselect;
    [SerializeField]
    private ButtonExpander _targetselect;
    [SerializeField]
    private ButtonExpander _skillselect;
    [SerializeField]
    private ButtonExpander _detailselect;

    [SerializeField, SetAsset("DivineImageObjects")]
    private DivineImageObject _divines;
    [SerializeField, SetAsset("JobImageObjects")]
    private JobImageObject _jobImage;

    [SerializeField]
    private ValueControl _production;

    /// <summary>
    /// Per-slot entries of the shown division. Entry 0 supplies the division and its number for the
    /// whole block. The list is null before SetData and after ClearData, and then ISetData does
    /// nothing.
    /// </summary>
    private List<FunctionSets.DivUnitData> _data;

    /// <summary>
    /// Chooses the unit slot colour rule in ISetData: when true only the division's enable flag
    /// counts, otherwise the division must also not be in position.
    /// </summary>
    [SerializeField]
    private bool _divisionEnable=false;

    private void Awake()
    {
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
    public void UpdateData()
    {
        ISetData();
    }
    /// <summary>
    /// obj[0] must be a List of DivUnitData, or the cast throws before the panel is touched.
    /// </summary>
    public void SetData(params object[] obj)
    {
        _data = (List<FunctionSets.DivUnitData>)obj[0];
        _Panel.SetActive(true);
        ISetData();
    }
    public void ClearData()
    {
        _data = null;
        _Panel.SetActive(false);
    }

    private void ISetData()
    {
        if (_data != null)
        {
            DivisionData div = _data[0].division;

            // num is zero-based, so the first division shows as 1.
            if(_index!=null)_index.value1= _data[0].num + 1;

            // Debug switch 1 swaps the plain name for index:unique id/position.
            if (GameDatas.debugSwitch[1])
            {
                _unique.text = StringExtensions.Params("{0}:{1} {2}/{3}",div.index, div.unique, div.id, div.position);
            }
            else
            {
                _unique.text = div.unique;
            }
            _hp.value1 = div.HP;
            _hp.max1 = div.MAXHP;

            if (_cost != null)
            {
                // _cost shows the recovery cost, while the resource slots below show the division
                // cost from the division function set.
                _cost.value1 = FunctionSet.Instance.recovery.GetDivisionCost(div);
            }

            var cost = FunctionSet.Instance.division.GetDivisionCost(div);
            for (int i = 0; i < 3; i++)
            {
                if (_resource[i] != null)
                {
                    _resource[i].value1 = cost[i];
                }
            }
            if (_storsdata != null)
            {
                FunctionSets.DivUnitData dvSP = new FunctionSets.DivUnitData();
                dvSP.num = _data[0].num;
                dvSP.token = "divs";
                _storsdata.Set(dvSP);
            }

            if (_divstor != null)
            {
                _divstor.buttonIndex = _data[0].num;
                // Store and delete work only for a division that has a leader and is not
                // position-enabled; the drag component on the store button follows the same test,
                // so it can't be dragged otherwise.
                _divstor.SetInteractable(!div.IsPositionEnable && div.IsLeader, true, true);
                _divstor.GetComponent<DrugExpander>().enabled = !div.IsPositionEnable && div.IsLeader;
            }
            if (_divdelete != null)
            {
                _divdelete.buttonIndex = _data[0].num;
                _divdelete.SetInteractable( !div.IsPositionEnable && div.IsLeader, true, true);
            }
            if(_land!=null)_land.sprite = _marks.sprites[div.land];

            if (_statusselect != null)
            {
                string str = string.Empty;
                // Only a division with a leader shows a name: the leader's first administration
                // entry, when it is not null.
                if (div.IsLeader)
                {
                    UnitData unit=div.GetLeaderUnit();
                    if (unit.unitDatas.administration[0] != null)
                    {
                        str = unit.unitDatas.administration[0].name;
                    }
                }
                _statusselect.text = str;
            }

            if (_image != null)
            {
                // assistUnitPosition[0] is a slot index into divs, with -1 for no assist unit. The
                // unit index stored in that slot is looked up in the enemy list when the division
                // id contains "e", else in the player list. For example, assistUnitPosition[0] = 2
                // and divs[2] = 17 show the icon of the unit whose index is 17.
                if (div.assistUnitPosition[0] != -1)
                {
                    var index = div.divs[div.assistUnitPosition[0]];
                    var list = div.id.Contains("e") ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player;

                    var unit=list.Find(a => a.index == index);
                    _image.sprite = AssetLoad.Load<Sprite>(StringExtensions.Params("unitresource@bfs{0}:ic{0}", unit.unitDatas.image1[0]));
                    _image.enabled = true;
                }
                else
                {
                    _image.enabled = false;
                }
            }

            if (_detailselect != null)
            {
                _detailselect.buttonIndex = div.index;
            }

            if (_skillselect != null)
            {
                _skillselect.buttonIndex = div.index;
                // A tactics user of 0 or more marks a set tactic; its id is looked up in the
                // tactics data set to label the button "Lv<level> <name>" and to pick its icon
                // from the job sprites.
                if (div.tactics != null && div.tactics.user >= 0)
                {
                    TacticsDataSet tactics = UserDataSet.tacticsDataSet.Find(a => a.id == div.tactics.id);
                    if (tactics != null)
                    {
                        _skillselect.MLabelTarget.text = StringExtensions.Params("Lv{0} {1}",tactics.USELEVEL,tactics.name);
                        _skillselect.IconTarget.sprite = _jobImage.sprites[tactics.icon];
                        _skillselect.IconTarget.enabled = true;
                    }
                }
                else
                {
                    _skillselect.MLabelTarget.text = string.Empty;
                    _skillselect.IconTarget.enabled = false;
                }
            }

            for (int i=0;i<6;i++)
            {
                _unit[i].SetData(_data[i]);
                // The slot colour depends on the entry's own division, which is the shared
                // division for lists built by the list handler.
                if (_divisionEnable)
                {
                    _unit[i].SetColor(_data[i].division.enable);
                }
                else
                {
                    _unit[i].SetColor(!_data[i].division.IsPosition && _data[i].division.enable);
                }

                if (_unitrecover[i] != null)
                {
                    // A unit recover button is enabled only for a present, damaged unit, such as
                    // one at 40 of 50 HP; an empty slot stays disabled.
                    var y= _data[i].unit != null && _data[i].unit.hp.now<_data[i].unit.hp.max;
                    _unitrecover[i].SetInteractableText(y);
                }

            }
            if (_recover != null)
            {
                var y = div != null && div.HP < div.MAXHP;
                _recover.SetInteractableText(y);
            }

            // A leader value of -1 means no leader: the info button, the status panel and the
            // target selector are then all switched off.
            var t = div.leader != -1;
            if (_infobt != null)
            {
                _infobt.SetInteractableAll(t);
            }
            if (_status != null)
            {
                _status.SetActive(t);
            }

            if (_production != null)
            {
                _production.value1 = FunctionSet.Instance.domestic.GetDivisionPproduction(div);
            }

            if (_targetselect != null)
            {
                // Divisions whose id contains "e" never get a target choice: the label is cleared
                // and the button disabled.
                if (div.id.Contains("e"))
                {
                    _targetselect.MLabelTarget.text = string.Empty;
                    _targetselect.SetInteractableText(false);
                }
                else
                {
                    if (t)
                    {
                        _targetselect.buttonIndex = div.index;
                        // div.target indexes the target label table, so it must lie within that
                        // table's range.
                        _targetselect.MLabelTarget.text = DataSetDef.STR_DIVISIONDATA_TARGET_STR[div.target];

                    }
                    else
                    {
                        _targetselect.MLabelTarget.text = string.Empty;
                    }

                    _targetselect.SetInteractableText(t);
                }

            }
        }
    }

    /// <summary>
    /// Shows or hides the cost view, the block recover button and each unit slot's cost view
    /// together; nothing changes when _cost is unassigned.
    /// </summary>
    public void SetViewCost(bool b)
    {
        if (_cost != null)
        {
            _cost.gameObject.SetActive(b);
            _recover.gameObject.SetActive(b);
            for (int i = 0; i < 6; i++)
            {
                _unit[i].SetViewCost(b);
                _recover.gameObject.SetActive(b);
            }
            _recover.gameObject.SetActive(b);
        }
    }

    public void OnDrop(ButtonEventData e)
    {
        _parent.OnDrop(e);
    }
    public void OnEndDrug(ButtonEventData e)
    {
            Debug.Log(StringExtensions.Red("OnEndDrup"));
            _parent.OnEndDrug(e);
    }
    public void OnDoubleClick(ButtonEventData e)
    {
        _parent.OnDoubleClick(e);
    }

    public void OnSetLeader(ButtonEventData e)
    {
        _parent.OnSetLeader(e);
    }
    public void OnStor(ButtonEventData e)
    {
        _parent.OnStor(e);
    }
    public void OnRestor(ButtonEventData e)
    {
        _parent.OnRestor(e);
    }
    /// <summary>
    /// A position-enabled division has drag and drop turned off on all its unit slots when dragging
    /// is requested; otherwise each slot simply gets the requested state. Needs _data to be set.
    /// </summary>
    public void SetDrug(bool b)
    {
        var div = _data[0].division;
        if (div.IsPositionEnable && b)
        {
            for (int i = 0; i < _unit.Length; i++)
            {
                _unit[i].SetDrugDrop(false);
            }
        }
        else
        {
            for (int i = 0; i < _unit.Length; i++)
            {
                _unit[i].SetDrugDrop(b);
            }
        }
    }

    public void SetMode(bool b=false)
    {
    }
    public void OnClearDivision(ButtonEventData e)
    {
        _parent.OnClearDivision(e);
    }

    public void OnSetSkill(ButtonEventData e)
    {
        _parent.OnSetSkill(e);
    }

    public void OnUnitRecovery(ButtonEventData e)
    {
        // The clicked slot's first expander data holds its DivUnitData; its unit, which may be
        // null for an empty slot, is passed to the listeners.
        var dv = e.expanderData[0].Get<FunctionSets.DivUnitData>();
        _OnUnitRecovery.Invoke(dv.unit);
    }
    public void OnDivisionRecovery(ButtonEventData e)
    {
        // Raises the shared division of the shown list, so a list must have been set.
        _OnDivisionRecovery.Invoke(_data[0].division);
    }
}
