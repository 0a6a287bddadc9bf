/*
 * Shows one unit card from a DivUnitData kept in expander data on the same object. SetData stores
 * the entry, sets drag and drop from its lock flags and either fills the card or hides it when the
 * slot has no unit. ISetData draws the portrait, HP, job, evaluation, divine and equipment icons
 * and then calls UpdateStatus. UpdateStatus tints the portrait and shows the lock icon from the
 * unit's standby value. Drop, end-drag and double-click events go on to the parent list handler.
 */
using DataSet;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class UnitBlockHandler : CoreMonoBehaviour
{
    [SerializeField]
    private UnitListHandler _parent;
    [SerializeField, SetComponent("panel")]
    private GameObject _panel;
    [SerializeField, SetComponent("panel/Lock")]
    private Image _Lock;
    [SerializeField, SetComponent("panel/image")]
    private Image _image;
    [SerializeField,SetComponent("panel/hp")]
    private ValueControl _hp;
    [SerializeField, SetComponent("panel/equips{0}",2)]
    private Image[] _equips;
    [SerializeField, SetAsset("EquipImageObjects")]
    private EquipImageObject _equipsId;
    [SerializeField, SetComponent("panel/job")]
    private Image _job;
    [SerializeField, SetAsset("JobImageObjects")]
    private JobImageObject _jobs;

    [SerializeField, SetComponent("panel/divine{0}",2)]
    private Image[] _divine;

    [SerializeField, SetAsset("DivineImageObjects")]
    private DivineImageObject _divines;

    [SerializeField, SetComponent("panel/mother")]
    private Image _mother;
    [SerializeField, SetAsset("EvaluationImageObjects")]
    private EvaluationImageObject _mothers;
    [SerializeField,SetComponent("this")]
    private ExpanderData _exData;
    [SerializeField,SetComponent("this")]
    private DrugExpander _DrugExpander;
    [SerializeField,SetComponent("this")]
    private DropReciever _DropReciever;

    [SerializeField]
    private int _lockCount = 0;
    /// <summary>
    /// Picks the tint table used by UpdateStatus: 1, 2, or any other value for the default.
    /// </summary>
    [SerializeField]
    private int _viewmode = 0;

    private void Start()
    {
    }

    private void Update()
    {
    }
    /// <summary>
    /// Tints the portrait from the unit's standby value; with no data or no unit nothing changes.
    /// </summary>
    public void UpdateStatus()
    {
        if (!_exData.IsNull)
        {
            FunctionSets.DivUnitData dv = _exData.Get<FunctionSets.DivUnitData>();
            UnitData unit = dv.unit;
            if (unit!=null)
            {
                int sd=unit.GetStandby();

                var a = new Color(0.25f, 0.25f, 0.25f, 1.0f);
                var b = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                // Dark is a quarter grey and light is half grey. Mode 1: standby 1 gives dark, 2
                // or more gives light. Mode 2: standby 1 stays white, 2 gives dark, 3 or more
                // gives light. Default mode: 1 or 2 gives dark, 3 or more gives light. Standby 0
                // or below is white in every mode.
                if (_viewmode == 1)
                {
                    if (sd ==1)
                    {
                        _image.color = a;
                    }
                    else if (sd == 2)
                    {
                        _image.color = b;
                    }
                    else if (sd >= 3)
                    {
                        _image.color = b;
                    }
                    else
                    {
                        _image.color = Color.white;
                    }
                }
                else if (_viewmode == 2)
                {
                    if (sd == 2)
                    {
                        _image.color = a;
                    }
                    else if (sd >= 3)
                    {
                        _image.color = b;
                    }
                    else
                    {
                        _image.color = Color.white;
                    }
                }
                else
                {
                    if (sd == 1)
                    {
                        _image.color = a;
                    }
                    else if (sd == 2)
                    {
                        _image.color = a;
                    }
                    else if (sd >= 3)
                    {
                        _image.color = b;
                    }
                    else
                    {
                        _image.color = Color.white;
                    }
                }

                // The parent's division menu mode overrides any tint with white.
                if (_parent != null && _parent.menuMode == UnitListHandler.MenuMode.division)
                {
                    _image.color = Color.white;
                }
                // The lock icon marks standby 3 or more, whatever the tint or mode.
                if(_Lock!=null)_Lock.enabled = sd >= 3;
            }
        }
    }

    public void UpdateData()
    {
        ISetData();
    }

    public void SetData(FunctionSets.DivUnitData dv)
    {
        _exData.Data = dv;
        // Drag and drop are set from the entry's lock flags even for an empty slot.
        SetDrugDrop(dv.numLock);
        if (dv.unit != null)
        {
            _exData.Data = dv;
            ISetData();
            _panel.SetActive(true);
        }
        else
        {
            _exData.Data = dv;
            _panel.SetActive(false);
        }
    }
    public void ClearData()
    {
        if (_exData != null)
        {
            _exData.Clear();
        }

        _panel.SetActive(false);
    }

    public void ISetData()
    {
        if (!_exData.IsNull)
        {
            FunctionSets.DivUnitData dv = _exData.Get<FunctionSets.DivUnitData>();
            UnitData unit = dv.unit;
            if (unit!=null)
            {
                string suffix = StringExtensions.Params("unitresource@bfs{0}:ic{0}", unit.image1[0]);

                AssetLoad.UpdateImage(_image, suffix);
                _image.enabled = true;
                _hp.value1 = unit.hp.now;
                _hp.max1 = unit.hp.max;
                _job.sprite = _jobs.sprites[unit.unitDatas.job];
                if (_mother != null)
                {
                    // A mother value above -1 indexes the evaluation sprites; -1 or less hides
                    // that icon.
                    if (dv.mother > -1)
                    {
                        _mother.sprite = _mothers.sprites[dv.mother];
                        _mother.enabled = true;
                    }
                    else
                    {
                        _mother.enabled = false;
                    }
                }

                // The second divine icon is shown only when the unit has a second divine; both
                // icons are left untouched when the first divine field is -1.
                if (unit.unitDatas.divine[0] != -1)
                {
                    _divine[0].sprite = _divines.sprites[unit.divine[0]];
                    if (unit.divine[1] != -1)
                    {
                        _divine[1].sprite = _divines.sprites[unit.divine[1]];
                    }
                    _divine[1].gameObject.SetActive(unit.divine[1] != -1);
                }

                for (int i = 0; i < 2; i++)
                {
                    int id = unit.unitDatas.equipID[i];
                    // An equipment id is drawn only when it is not -1 and lies within the sprite
                    // table; otherwise the icon is hidden.
                    if (id != -1 && id < _equipsId.sprites.Length)
                    {
                        _equips[i].sprite = _equipsId.sprites[unit.unitDatas.equipID[i]];
                        // An equipment slot whose index is -1 shows gray.
                        _equips[i].color = unit.equips[i].index == -1 ? Color.gray : Color.white;
                        _equips[i].enabled = true;
                    }
                    else
                    {
                        _equips[i].enabled = false;
                    }
                }
            }
        }
        UpdateStatus();
    }

    /// <summary>
    /// b[0] enables dragging and b[1] enables dropping, so the array needs at least two entries.
    /// </summary>
    public void SetDrugDrop(bool[] b)
    {
        if (_DrugExpander != null)
        {
            _DrugExpander.enabled = b[0];
        }
        if (_DropReciever != null)
        {
            _DropReciever.enabled = b[1];
        }
    }

    public void OnDrop(ButtonEventData e)
    {
        _parent.OnDrop(e);
    }
    public void OnEndDrug(ButtonEventData e)
    {
        // The tint is refreshed before the parent handles the end of the drag.
        UpdateStatus();
        _parent.OnEndDrug(e);
    }
    public void OnDoubleClick(ButtonEventData e)
    {
        _parent.OnDoubleClick(e);
    }
}
