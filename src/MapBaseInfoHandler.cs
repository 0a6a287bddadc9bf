/*
 * Shows a map base's details in a panel: its name, owner flag, dominion label, base category, four
 * resource values, a wall value and up to ten terrain effect entries. OnShow either fills and
 * opens the panel at once or, when given a delay, does so later through a coroutine kept in _proc.
 * OnHide stops that coroutine so a late one cannot reopen the panel. SetData reads the base from
 * its first argument. It takes resource values from the domestic function set, the terrain record
 * from the geograph data set for the current week time, and the wall value from save data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine.Events;

public class MapBaseInfoHandler : StatusHandlerBase
{
    [SerializeField]
    private TownImageObject _townImageObject;

    [SerializeField, SetComponent("panel")]
    private GameObject _panel;
    [SerializeField, SetComponent("panel/BaseName")]
    private TextMeshProUGUI _baseName;
    [SerializeField, SetComponent("panel/Dominion")]
    private TextMeshProUGUI _Dominion;
    [SerializeField, SetComponent("panel/Type")]
    private TextMeshProUGUI _Type;
    [SerializeField, SetComponent("panel/Flag")]
    private Image _Flag;
    [SerializeField, SetComponent("panel/Image")]
    private Image _Image;
    [SerializeField, SetComponent("panel/Resource/Value{0}", 5)]
    private ValueControl[] _Resource;
    [SerializeField, SetComponent("panel/Effect/Value{0}", 10)]
    private ValueControl[] _Effect;
    [SerializeField, SetComponent("panel/Head")]
    private GameObject _Head;
    [SerializeField, SetComponent("panel/Attack")]
    private CanvasGroup _Attack;

    [SerializeField, SetAsset("TownImageObject")]
    private TownImageObject _towns;
    [SerializeField, SetAsset("FlagImageObject")]
    private FlagImageObject _flags;

    /// <summary>
    /// Holds the pending delayed show, or null when none is waiting; the coroutine clears it when
    /// it finishes, and OnHide clears it too.
    /// </summary>
    private Coroutine _proc;

    /// <summary>
    /// Indices at or past the array length, and unassigned slots, are ignored.
    /// </summary>
    public void SetResource(int i, int n)
    {
        if (_Resource.Length > i && _Resource[i] != null)
        {
            _Resource[i].Set(n);
        }
    }

    /// <summary>
    /// Returns 0 when the slot is out of range or unassigned; otherwise returns the slot's value1
    /// cast to int.
    /// </summary>
    public int GetResource(int i)
    {
        int num = 0;
        if (_Resource.Length > i && _Resource[i] != null)
        {
            num = (int)_Resource[i].value1;
        }
        return num;
    }

    public void SetEffect(int i, int n)
    {
        if (_Effect.Length > i && _Effect[i] != null)
        {
            _Effect[i].Set(n);
        }
    }

    public int GetEffect(int i)
    {
        int num = 0;
        if (_Effect.Length > i && _Effect[i] != null)
        {
            num = (int)_Effect[i].value1;
        }
        return num;
    }

    /// <summary>
    /// The panel starts hidden and only appears through OnShow.
    /// </summary>
    void Awake()
    {
        _panel.SetActive(false);
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// データセットの取り込み
    /// </summary>
    public override void SetData(params object[] obj)
    {
        // Only the first argument is read, and it must be a MapData or the cast throws.
        MapData m = (MapData)obj[0];
        // With debug switch 1 on, the name is prefixed by the base id, so a base with id 12 named
        // A shows "12:A".
        if (GameDatas.debugSwitch[1])
        {
            _baseName.text = StringExtensions.Params("{0}:{1}", m.id, m.name);
        }else
        _baseName.text = m.name;

        if(m.structure < _towns.sprites.Length)
        {
            _Image.sprite = _towns.sprites[m.structure];
        }

        // Flag sprites are offset by one from dominion, so dominion 0 uses sprite 1 and dominion
        // -1 uses sprite 0; values out of range keep the previous sprite.
        if(m.dominion + 1 < _flags.sprites.Length)
        {
            _Flag.sprite = _flags.sprites[m.dominion+1];
        }

        if(m.dominion < ExtraConstants.DOMINION_STR.Count)
        {
            _Dominion.text = ExtraConstants.DOMINION_STR[m.dominion];
        }

        _Head.SetActive(m.head);
        _Type.text = DataSetDef.STR_BASEINFO_CATEGORY[m.admin]+"拠点";
        // Slots 0 to 3 take the base value of each material, and slot 4 holds the wall value set
        // below.
        for(int i = 0;i < 4;i++){
            SetResource(i,FunctionSet.Instance.domestic.GetBaseValue(i,m.material[i]));
        }

        // The data set is read before Instance is indexed; the terrain record is chosen by the
        // base's geograph entry for the current week time.
        LDDataSetBase<LDGeographDataSet, GeographDataSet>.ReadDataSet();
        GeographDataSet gd = LDDataSetBase<LDGeographDataSet, GeographDataSet>.Instance[m.geograph[UserDataSet.Save.gameData.weekTime.time]];
        List<string> l = new List<string>();
        if(gd != null)
        {
            for(int i = 0;i < gd.effect.Count;i++)
            {
                // This is checked before adding, so at most ten nonzero effects are kept, each
                // shown as its name and value on two lines.
                if(l.Count == 10)break;
                int n = gd.effect[i];
                
                if(n != 0)
                {
                    l.Add(string.Format("{0}\n{1}",DataSetDef.STR_GEOGRAPHDATASET_EFFECT[i],n));
                }
            }

            // All ten effect slots are rewritten, so entries left from a previously shown base are
            // cleared.
            for(int i = 0;i < 10;i++)
            {
                if(i < l.Count)
                {
                    _Effect[i].text = l[i];
                }else
                {
                    _Effect[i].text = string.Empty;
                }
            }
        }

        // Dominion 0 takes the player wall from the adds of city slot 5; any other dominion gets
        // the enemy wall from the two difficulty settings. The value is assigned through value1
        // rather than Set.
        if(m.dominion == 0)
        {
            _Resource[4].value1 = gd.GetWallPlayer(UserDataSet.Save.forceData.domestic.city[5].adds);
        }else
        {
            _Resource[4].value1 = gd.GetWallEnemy(UserDataSet.Save.gameData.difficulty,UserDataSet.Save.gameData.difficulty2);
        }
    }

    /// <summary>
    /// Any pending delayed show is stopped first, so only the latest request fills the panel.
    /// </summary>
    public void OnShow(MapData obj, float delay = 0f)
    {
        if(_proc != null)
        {
            StopCoroutine(_proc);
        }
        if(delay > 0)
        {
            _proc = StartCoroutine(_OnShowProc(obj, delay));
        }else
        {
            SetData(obj);
            _panel.SetActive(true);
        }
    }
    
    public IEnumerator _OnShowProc(MapData obj, float delay = 0f)
    {
        // The wait runs in real time, so Time.timeScale does not stretch the delay.
        if (delay > 0)
            yield return new WaitForSecondsRealtime(delay);

        SetData(obj);
        _panel.SetActive(true);

        _proc = null;
        yield break;
    }

    public void OnHide()
    {
        if(_proc != null)
        {
            StopCoroutine(_proc);
        }
        _proc = null;
        _panel.SetActive(false);
    }
}
