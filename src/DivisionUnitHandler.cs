/*
 * Shows one unit slot of a division. SetData takes a DivUnitData and stores it in the attached
 * ExpanderData. If the data carries a unit, SetData copies the unit and its leader flag, calls
 * ISetData and shows the panel. ISetData fills the portrait, HP, job and divine icons, cost, four
 * stats and the leader marker from the stored unit. UpdateData repeats ISetData, so it redraws
 * whatever unit the last SetData stored. The remaining setters switch the cost view, tint the
 * portrait, and turn the drag, drop and select components on the ExpanderData's object on or off.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;

public class DivisionUnitHandler : CoreMonoBehaviour, IStatusHandler
{
    [SerializeField]
    [SetComponent("panel")]
    private GameObject _panel;

    [SerializeField]
    [SetComponent("panel/image")]
    private Image _image;

    [SerializeField]
    [SetComponent("panel/leader")]
    private Image _leader;

    [SerializeField]
    [SetComponent("panel/job")]
    private Image _job;

    [SerializeField]
    [SetComponent("panel/hp")]
    private ValueControl _hp;

    [SerializeField]
    [SetComponent("panel/pow")]
    private ValueControl _pow;

    [SerializeField]
    [SetComponent("panel/def")]
    private ValueControl _def;

    [SerializeField]
    [SetComponent("panel/spd")]
    private ValueControl _spd;

    [SerializeField]
    [SetComponent("panel/wis")]
    private ValueControl _wis;

    [SerializeField]
    [SetComponent("panel/cost")]
    private ValueControl _cost;

    [SerializeField]
    [SetAsset("JobImageObjects")]
    private JobImageObject _jobs;

    /// <summary>
    /// Two images are filled from the divine{0} path pattern; ISetData and SetViewCost use indexes
    /// 0 and 1.
    /// </summary>
    [SerializeField]
    [SetComponent("panel/divine{0}",2)]
    private Image[] _divine;

    [SerializeField]
    [SetAsset("DivineImageObjects")]
    private DivineImageObject _divines;

    [SerializeField]
    [SetComponent("this")]
    private ExpanderData _eventDataOptions;


    /// <summary>
    /// True while the cost value object is active, that is after SetViewCost(true).
    /// </summary>
    public bool viewcost { get { return _cost.gameObject.activeSelf; } }

    private string _imagename = string.Empty;

    private bool _detail;

    /// <summary>
    /// Unit last passed in with data; ClearData sets it to null, which makes ISetData do nothing.
    /// </summary>
    public UnitData unitData;

    public bool unitDataLeader;

    void Awake()
    {
    }
    //初期化
    void Start()
    {
    }

    void Update()
    {
    }

    public void UpdateData()
    {
        ISetData();
    }

    /// <summary>
    /// Only obj[0] is read and it must be a DivUnitData; a null array skips all work.
    /// </summary>
    public void SetData(params object[] obj)
    {
        if (obj != null)
        {
            var data = (DivUnitData)obj[0];
            // The data is stored before the unit check, so drag and button events get the slot's
            // data even when it is empty.
            _eventDataOptions.Set(data);

            if (data.unit != null)
            {
                unitData = data.unit;
                unitDataLeader = data.leader;
                ISetData();
                _panel.SetActive(true);
            }
            else
            {
                // An empty slot hides the panel but keeps the previous unitData; ClearData is what
                // resets it.
                _panel.SetActive(false);
            }

        }


    }

    public void ISetData()
    {
        if (unitData != null)
        {
            // The portrait path uses the unit's first image1 entry for both placeholders.
            AssetLoad.UpdateImage(_image, "unitresource@bfs{0}:bc{0}".Params(unitData.image1[0]));
            _image.enabled = true;
            _hp.value1 = unitData.hp.now;
            _hp.max1 = unitData.hp.max;
            // Job and divine values index the sprite arrays directly, so they must lie within
            // those arrays' bounds.
            if(_jobs != null)
            {
                _job.sprite = _jobs.sprites[unitData.unitDatas.job];
            }
            if(_divines != null)
            {
                _divine[0].sprite = _divines.sprites[unitData.divine[0]];
                _divine[1].enabled = false;
                // A second divine value of -1 leaves the second icon disabled.
                if(unitData.divine[1] != -1)
                {
                    _divine[1].enabled = true;
                    _divine[1].sprite = _divines.sprites[unitData.divine[1]];
                }
            }
            // Cost is computed by the recovery function set from the unit, not read from a stored
            // field.
            if (_cost != null)
                _cost.value1 = FunctionSet.Instance.recovery.GetUnitCost(unitData);
            if (_pow != null)
                _pow.value1 = unitData.status.pow;
            if (_def != null)
                _def.value1 = unitData.status.def;
            if (_spd != null)
                _spd.value1 = unitData.status.spd;
            if (_wis != null)
                _wis.value1 = unitData.status.wis;

            // Sets the leader marker from the flag, so calling ISetData after SetViewCost(true)
            // can show the marker again.
            _leader.gameObject.SetActive(unitDataLeader);
        }
    }

    public void ClearData()
    {
        unitData = null;
        _panel.SetActive(false);
    }

    /// <summary>
    /// True shows the portrait untinted (white) and false dims it to gray.
    /// </summary>
    public void SetColor(bool b)
    {
        _image.color = (b) ? Color.white : Color.gray;
    }

    /// <summary>
    /// The cost value and the divine and leader icons are shown as alternatives: one group is on
    /// whenever the other is off.
    /// </summary>
    public void SetViewCost(bool b)
    {
        _cost.gameObject.SetActive(b);
        _divine[0].gameObject.SetActive(!b);
        _divine[1].gameObject.SetActive(!b);
        _leader.gameObject.SetActive(!b);
    }
    /// <summary>
    /// A missing DrugExpander component is ignored.
    /// </summary>
    public void SetDrug(bool b)
    {
        var _ld = _eventDataOptions.GetComponent<DrugExpander>();
        if (_ld != null)
            _ld.enabled = b;
    }

    /// <summary>
    /// Unlike the drag setters, this has no null check, so it relies on a ButtonExpander being
    /// present.
    /// </summary>
    public void SetSelect(bool b)
    {
        _eventDataOptions.GetComponent<ButtonExpander>().SetActiveCheck(b);
    }

    /// <summary>
    /// Turns DrugExpander and DropReciever on or off together; either one may be absent.
    /// </summary>
    public void SetDrugDrop(bool b)
    {
        var _ld = _eventDataOptions.GetComponent<DrugExpander>();
        if (_ld != null)
            _ld.enabled = b;

        var _dd = _eventDataOptions.GetComponent<DropReciever>();
        if (_dd != null)
            _dd.enabled = b;
    }
}
