/*
 * Fills a small division panel. SetData takes a DivisionData and writes its number, name and
 * stats, then shows up to six unit icons looked up in the player or enemy unit list. ClearData
 * forgets the division and hides the panel. Clicking a unit button passes that unit to an
 * IShowInfo component.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MapSmallDivisionHandler : StatusHandlerBase
{
    [SerializeField, SetComponent("panel/num")]   TextMeshProUGUI _num;
    [SerializeField, SetComponent("panel/unique")] TextMeshProUGUI          _unique;
    [SerializeField, SetComponent("panel/Pow")]  ValueControl _Pow;
    [SerializeField, SetComponent("panel/Def")]  ValueControl _Def;
    [SerializeField, SetComponent("panel/Spd")]  ValueControl _Spd;
    [SerializeField, SetComponent("panel/Wis")]  ValueControl _Wis;
    [SerializeField, SetComponent("panel/Life")]  ValueControl _Life;
    [SerializeField, SetComponent ("panel/GaugeSp")]  ValueControl _GaugeSp;
    [SerializeField, SetComponent ("panel/APar")]  ValueControl _APar;
    [SerializeField, SetComponent("panel/UnitIcon/icon_leader")]  RectTransform _LeaderImage;
    private int _Leader;
    [SerializeField,SetComponent("panel/TCost")]     ValueControl _TCost;
    [SerializeField, SetComponent("panel/UnitIcon/face{0}/Icon", 6)] Image[] _Icons;
    [SerializeField, SetComponent( "panel" )]   GameObject      _panel;
    [SerializeField, SetComponent("Background/Panel/Toggle/Label")]   TextMeshProUGUI          _LabelSkill;
    [SerializeField]        GameObject     _showInfo;
    [SerializeField]        viewCallbackEvent _viewCallback;

    [SerializeField] private bool _revLeader;

    public DivisionData data { get; private set; }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void ClearData()
    {
        data = null;
        _panel.SetActive(false);
    }

    public override void SetData(params object[] obj)
    {
        // A null first argument leaves both the previous content and the panel state as they were.
        if(obj[0] != null)
        {
            data = (DivisionData)obj[0];
            // The index is zero-based, so it is shown plus one: index 0 appears as "1".
            _num.text = (data.index+1).ToString();
            _unique.text = data.unique;
            _Life.value1 = data.HP;
            // Value and max are both HP, so the life gauge always shows as full.
            _Life.max1 = data.HP;
            _Pow.value1 = data.POW;
            _Def.value1 = data.DEF;
            _Spd.value1 = data.SPD;
            _Wis.value1 = data.WIS;

            // A dominion other than the player's selects the enemy unit list.
            var uds = GetUnit(data.divs, data.dominion != DataSetDef.PLYER_DOMINION);
            for(int i = 0; i < 6; i++)
            {
                // Each icon is hidden first, so a slot with no unit stays hidden.
                _Icons[i].gameObject.SetActive(false);
                if(uds[i] != null)
                {
                    Debug.Log("uds[{0}] = {1}".Params(i, "unitresource@bfs{0}:ic{0}".Params(uds[i].image1[0])));
                    _Icons[i].sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:ic{0}".Params(uds[i].image1[0]));
                    _Icons[i].gameObject.SetActive(true);
                }
            }

            _panel.SetActive(true);
        }
    }

    /// <summary>
    /// Returns exactly DIVISIONDATASET_DIVS entries, in the same order as divs. An index at or
    /// below NONINDEX, or past the end of the list, gives null. divs needs at least that many
    /// entries.
    /// </summary>
    public System.Collections.Generic.List<UnitData> GetUnit(System.Collections.Generic.List<int> divs, bool b)
    {
        var uda = b ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player;
        var gav = new System.Collections.Generic.List<UnitData>();
        for(int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
        {
            if(divs[i] > DataSetDef.NONINDEX && divs[i] < uda.Count)
            {
                gav.Add(uda[divs[i]]);
            }
            else
            {
                gav.Add(null);
            }
        }
        return gav;
    }

    public void OnUnitInfoView(ButtonEventData e)
    {

        // Reads data.unit, so SetData must have stored a division first.
        var ud = data.unit[e.buttonIndex];
        if (ud != null)
            _showInfo.GetComponent<IShowInfo>().InfomationDrawData(ud);
    }

    /// <summary>
    /// This concrete subclass of UnityEvent&lt;int&gt; is marked serializable so it can appear in
    /// the inspector.
    /// </summary>
    [System.Serializable]
    public class viewCallbackEvent : UnityEngine.Events.UnityEvent<int> { };
}
