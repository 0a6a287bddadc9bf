/*
 * Shows one map location as a town marker and three unit slots, and animates those slots as
 * divisions arrive, leave or move. SetMap stores the MapData, sets up the town and places the
 * object. SetUnits turns mapData.corps into the divisionData list, sets each slot's mirror flag
 * and reports which slots changed. The drop, inside and update methods then set up each
 * TargetMotionHandler from the division's leader unit. Most motion methods first call
 * MoveUnitStart, which stops tweens and resets slot positions. Pointer events go to MapMoveHandler
 * and MapSceneControl, so their setters must run before any input arrives.
 */
#region

using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

namespace MapScene
{
public class MapTargetHandler : CoreMonoBehaviour
{
    public           MapData              mapData;
    public           List<DivisionData> divisionData = new List<DivisionData>();
    [SetComponent("town")] public    TargetTownHandler      towns;
    /// <summary>
    /// Fixed set of three unit slots; every loop in this class assumes exactly three entries.
    /// </summary>
    [SetComponent("units_{0}", 3)] public    TargetMotionHandler[]  targets;
    public           bool                 IsSelected;
    public           Camera               maincamera;
    private          MapMoveHandler       _mapMoveHandler;
    private          MapSceneControl      _mapSceneControl;
    private          TargetDrawer         _targetDrawer;

    /// <summary>
    /// Maps the id of a leader's first movement entry to a standbymode index, for example "T003"
    /// gives 2; ids not listed give 0.
    /// </summary>
    private Dictionary<string, int> Movements = new Dictionary<string, int>(){
        {"T001",0},
        {"T002",1},
        {"T003",2},
        {"T004",3}
    };

    [SerializeField, SetAsset("FlagImageObject")] private   FlagImageObject    _flags;
    [SerializeField, SetComponent("flag")] private   GameObject           _flag;
    [SerializeField]                     private   Shader                 _shader;
    [SerializeField]                     private   Material               _material;

    /// <summary>
    /// One flag per corps slot, rebuilt by each SetUnits call. A flag is true when that slot's
    /// division was found and its corps id contains no "p".
    /// </summary>
    private readonly bool[] _mirror = new bool[3];

    // Use this for initialization
    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Unity calls this when no camera renders the object any more; the whole object is then
    /// deactivated.
    /// </summary>
    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }

    private void OnBecameVisible()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets up the town from the map's structure, dominion and head before the object is placed at
    /// the map's position.
    /// </summary>
    public void SetMap(MapData m)
    {
        mapData = m;
        towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
        SetPsission(mapData.posX, mapData.posY);
    }

    /// <summary>
    /// Switching the colliders controls whether the town and all three slots can be hit by pointer
    /// input.
    /// </summary>
    public void SetInputEbabled(bool b)
    {
        towns.Collider.enabled = b;
        for(int i = 0; i < 3; i++)
        {
            targets[i].Collider.enabled = b;
        }
    }

    public TargetMotionHandler GetTarget(int n)
    {
        return targets[GetNum(n)];
    }

    /// <summary>
    /// A mirrored slot has its index reversed, so 0 gives 2, 1 gives 1 and 2 gives 0. n also
    /// indexes _mirror, so it must be 0 to 2.
    /// </summary>
    public int GetNum(int n)
    {
        int x = n;
        if(_mirror[n])
        {
            x = 2 - n;
        }

        return x;
    }

    public void SetTargetDrawer(TargetDrawer tar)
    {
        _targetDrawer = tar;
    }

    public void SetMapMoveHandler(MapMoveHandler tar)
    {
        _mapMoveHandler = tar;
    }

    public void SetMapSceneControl(MapSceneControl tar)
    {
        _mapSceneControl = tar;
    }

    public void SetUnit(int n, string fn)
    {
        ReadSprite(n, fn);
    }

    /// <summary>
    /// act 3 with a forced refresh sets up every slot, but only slot 2 drops because the drop test
    /// is i &gt;= 2, and nothing waits.
    /// </summary>
    public IEnumerator SetUnitDropsShow()
    {
        return SetUnitDrops(3, true, false);
    }

    /// <summary>
    /// act 0 makes the drop test i &gt;= -1, so every slot that gets set up also drops.
    /// </summary>
    public IEnumerator SetUnitDrops(bool bu = true)
    {
        return SetUnitDrops(0, bu);
    }

    /// <summary>
    /// A slot is set up only if SetUnits marks it changed or bu forces it. It drops when i &gt;=
    /// act-1. The 0.5 second wait runs only when a slot changed or bu is set, and wt is true.
    /// </summary>
    public IEnumerator SetUnitDrops(int act, bool bu = false, bool wt = true)
    {
        var ud = SetUnits();

        for (int i = 0; i < 3; i++)
        {
            if ( ud[i] || bu)
            {
                targets[i].OnIdol();
                if (i < divisionData.Count)
                {
                    // divisionData has already been replaced by SetUnits, so index i refers to the
                    // new list.
                    targets[i].targetinfo = _targetDrawer.GetInfoTargets(mapData.id, i);
                    targets[i].targetinfo.SetData(divisionData[i]);
                    var u = divisionData[i].GetLeaderUnit();
                    if (u != null)
                    {
                        targets[i].SetFlip(_mirror[i]);
                        int flag = 0;

                        // Reads movement[0] with no length check, so a leader unit needs at least
                        // one movement entry.
                        if(Movements.ContainsKey( u.unitDatas.movement[0].id))
                        {
                            flag=Movements[u.unitDatas.movement[0].id];
                        }
                        targets[i].standbymode = flag;

                        targets[i].locks = ! divisionData[i].enable;
                        targets[i].OnUnitTownSetup(u.unitDatas.image1[0],true);
                        // For example, act 2 drops only slots 1 and 2.
                        if (i >= act-1)
                        {
                            targets[i].OnDroptown( 0 );
                        }
                    }
                }
            }
        }

        if ( ud[3]||bu )
        {
            if (wt)
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    /// <summary>
    /// Each b entry is a slot code: above 0 slides to position b-1, 0 drops the unit back out of
    /// the town, and below 0 leaves the slot alone. When all three are -1 it ends straight after
    /// the reset and does not wait.
    /// </summary>
    public IEnumerator UnitUnDrops(int[] b)
    {
        MoveUnitStart();
        if ( b[0] == -1 && b[1] == -1 && b[2] == -1 )
        {
            yield break ;
        }
        for (int i = 0; i < 3; i++)
        {
            if (b[i] > 0)
            {
                targets[i].OnPosisionSlide ( b[i]-1);
            }
            else if (b[i] == 0)
            {
                targets[i].OnUnDroptown();
            }
        }
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Drops all three slots back out, whatever their contents, after resetting motion.
    /// </summary>
    public IEnumerator UnitUnDrops()
    {
        MoveUnitStart();
        for (int i = 0; i < 3; i++)
        {
            targets[i].OnUnDroptown();
        }
        yield return new WaitForSeconds(0.5f);
    }

  /// <summary>
  /// Uses divisionData as it stands without calling SetUnits. Every slot's position is reset, but
  /// only leader divisions go to standby.
  /// </summary>
  public void UnitUpdateStandby()
    {
        for (int i = 0; i < 3; i++)
        {
            targets[i].PositionReset();
        }
        for (int i = 0; i < divisionData.Count; i++)
        {
            if(divisionData[i].IsLeader )
            {
                targets[i].locks = ! divisionData[i].enable;
                targets[i].OnStanby();
            }
        }
    }
    /// <summary>
    /// Same selection as SetUnitDrops with no forcing: only changed slots are set up, and they play
    /// the inside animation instead of a drop.
    /// </summary>
    public IEnumerator SetUnitInside()
    {
        var ud = SetUnits();
        for (int i = 0; i < 3; i++)
        {
            if (ud[i])
            {
                targets[i].OnIdol();
                if (i < divisionData.Count)
                {
                    Debug.Log("divisionData({0}) = {1}/{2}".Params(i,divisionData[i].dominion, divisionData[i].index));
                    targets[i].targetinfo = _targetDrawer.GetInfoTargets(mapData.id, i);
                    targets[i].targetinfo.SetData(divisionData[i]);
                    var u = divisionData[i].GetLeaderUnit();

                    Debug.Log("UnitData({0}) = {1}/{2}".Params(i,UserDataSet.Save.unitData.enemy.Count, u));
                    if (u != null)
                    {
                        targets[i].SetFlip(_mirror[i]);
                        int flag = 0;
                        if(Movements.ContainsKey( u.unitDatas.movement[0].id))
                        {
                            flag=Movements[u.unitDatas.movement[0].id];
                        }
                        targets[i].standbymode = flag;
                        targets[i].locks = ! divisionData[i].enable;
                        targets[i].SetSprite(u.unitDatas.image1[0]);
                        targets[i].OnInside(0.5f, 0);
                    }
                }
            }
        }

        if (ud[3])
        {
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Returns four flags: entries 0 to 2 mark changed slots and entry 3 is true if any slot
    /// changed. The result also replaces divisionData.
    /// </summary>
    public bool[] SetUnits()
    {
        bool[]              b  = new bool[4];
        // Collects only the divisions found, in corps order. An empty or missing corps entry moves
        // later divisions to lower indexes, but _mirror stays indexed by corps slot.
        List<DivisionData> da = new List<DivisionData>();
        for (int i = 0; i < 3; i++)
        {
            _mirror[i] = false;
            if (mapData.corps[i] != string.Empty)
            {
                DivisionData div = UserDataSet.Save.divisions.FindDivision(mapData.corps[i]);
                Debug.Log("mapData.corps[{0}]= {1}".Params(mapData.corps[i],div));
                if (div != null)
                {
                    da.Add(div);
                    if (!mapData.corps[i].Contains("p"))
                    {
                        _mirror[i] = true;
                    }
                }
            }
        }
        b[3] = false;
        for (int i = 0; i < 3; i++)
        {
            // Slots past the end of either list count as changed. For example, going from two
            // divisions to three marks slot 2. With no divisions at all, every flag is true.
            if (i < divisionData.Count && i < da.Count)
            {
                b[i] = da[i] != divisionData[i];
            }
            else
            {
                b[i] = true;
            }
            b[3] = b[i] ? true : b[3];
        }
        divisionData = da;
        return b;
    }

    /// <summary>
    /// Map coordinates go onto the x/z plane, with the height fixed at 0.
    /// </summary>
    public void SetPsission(float x, float y)
    {
        transform.position = new Vector3(x, 0, y);
    }

    private void ReadSprite(int n, string fn)
    {
        Debug.Log("ReadSprite(" + n + ")= " + fn);
        targets[n].SetSprite(fn);
    }


    /// <summary>
    /// Pans the camera over this location in one second and keeps its height. DOKill stops any
    /// earlier pan first, so repeated clicks start a fresh tween.
    /// </summary>
    public void OnTownFocus(PointerEventData ev)
    {
        maincamera.transform.DOKill();
        Vector3 p = maincamera.transform.position;
        p.x = transform.position.x;
        p.z = transform.position.z;
        maincamera.transform.DOMove(p, 1).SetEase(Ease.OutQuart);
    }

    /// <summary>
    /// The wait is always 2 seconds, so with a delay tm above 0 the coroutine ends before the tween
    /// does. On completion MoveUnitStart puts every active slot back at its local origin.
    /// </summary>
    public IEnumerator OnMoveUnit(int b, float tm, float x, float y)
    {
        MoveUnitStart();
        Vector3 de = new Vector3(x, 0, y);
        targets[b].transform.DOMove(de, 2).SetEase(Ease.InOutQuart).SetDelay(tm)
            .OnComplete(MoveUnitStart);
        yield return new WaitForSeconds(2);
    }

    /// <summary>
    /// Codes above 0 slide to position b-1. Other codes move toward de, with a = -b-1 for negative
    /// codes, so -2 gives 1, and a = -1 for 0.
    /// </summary>
    public IEnumerator OnMoveUnit(int[] b, Vector3 de)
    {
        MoveUnitStart();
        for (int i = 0; i < 3; i++)
        {
            if (b[i] > 0)
            {
                targets[i].OnPosisionSlide ( b[i]-1);
            }
            else
            {
                int a = b[i] < 0 ? b[i] * -1 - 1 : -1;
                targets[i].OnPosisionMove(de, a);
            }
        }
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Refreshes the town right away; the coroutine finishes without waiting a frame.
    /// </summary>
    public IEnumerator OnTownUpdate()
    {
        towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
        yield break;
    }

    /// <summary>
    /// Brings the slots in line with the current corps without drop or inside animations. An
    /// existing targetinfo is reused, and slots with no division go idle.
    /// </summary>
    public void OnPosUpdate()
    {
        var ud = SetUnits();
        for (int i = 0; i < 3; i++)
        {
                targets[i].PositionReset();
                if (i < divisionData.Count)
                {
                    Debug.Log("divisionData({0}) = {1}/{2}".Params(i,divisionData[i].dominion, divisionData[i].index));
                    if ( targets[i].targetinfo == null)
                    {
                        targets[i].targetinfo = _targetDrawer.GetInfoTargets(mapData.id, i);
                    }
                    targets[i].targetinfo.SetData(divisionData[i]);
                    var u = divisionData[i].GetLeaderUnit();

                    Debug.Log("UnitData({0}) = {1}/{2}".Params(i,UserDataSet.Save.unitData.enemy.Count, u));
                    if (u != null)
                    {
                        targets[i].SetFlip(_mirror[i]);
                        targets[i].SetSprite(u.unitDatas.image1[0]);
                        int flag = 0;
                        if(Movements.ContainsKey( u.unitDatas.movement[0].id))
                        {
                            flag=Movements[u.unitDatas.movement[0].id];
                        }
                        targets[i].standbymode = flag;
                       targets[i].OnStart();
                    }
                }
                else
                {
                    targets[i].OnIdol();
                }
        }
    }

    /// <summary>
    /// Expects targetinfo to have been set by an earlier setup call for every slot that has a
    /// division.
    /// </summary>
    public void InfoUpdate()
    {
        for (int i = 0; i < 3; i++)
        {
                if (i < divisionData.Count)
                {
                    targets[i].targetinfo.SetData(divisionData[i]);
                }
        }
    }

    /// <summary>
    /// Only active slots react. A code above 0 slides to position b-1, and any other code sends the
    /// unit outside.
    /// </summary>
    public IEnumerator OnOutside(int[] b)
    {
        MoveUnitStart();
        Debug.LogFormat("OnOutside = {0},{1},{2}",b[0],b[1],b[2]);
        for (int i = 0; i < 3; i++)
        {
            if(targets[i].IsActive)
            {
                if (b[i] > 0)
                {
                    targets[i].OnPosisionSlide ( b[i]-1);
                }
                else
                {
                    targets[i].OnOutside(0);
                }
            }
        }
        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// Sends each active slot whose flag is set back inside, with no delay, then waits one second.
    /// </summary>
    public IEnumerator OnInside(bool[] b)
    {
        MoveUnitStart();
        for (int i = 0; i < 3; i++)
        {
            if (targets[i].IsActive && b[i])
            {
                targets[i].OnInside(0f,false);
            }
        }

        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Stops running tweens and puts active slots back at their local origin, so each new motion
    /// starts from the slot's base point.
    /// </summary>
    public void MoveUnitStart()
    {
        for (int i = 0; i < 3; i++)
        {
            if (targets[i].IsActive)
            {
                targets[i].OnStart();
                targets[i].transform.DOKill();
                targets[i].transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Chains one 2 second move per waypoint after the delay tm, so three waypoints take tm + 6
    /// seconds. It returns at once, and the slots reset when the chain ends.
    /// </summary>
    public void OnMoveUnit(int n, float tm, Vector2[] xy)
    {
        MoveUnitStart();
        Sequence seq = DOTween.Sequence();
        seq.SetDelay(tm);
        for (int i = 0; i < xy.Length; i++)
        {
            seq.Append(targets[n].transform.DOMove(new Vector3(xy[i].x, 0, xy[i].y), 2)
                .SetEase(Ease.InOutQuart));
        }

        seq.AppendCallback(MoveUnitStart);
        seq.Play();
    }

    /// <summary>
    /// Drag and scroll on this location pan the map through MapMoveHandler.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        _mapMoveHandler.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        _mapMoveHandler.OnDrag(eventData);
    }

    public void OnScroll(PointerEventData eventData)
    {
        _mapMoveHandler.OnScroll(eventData);
    }

    private void UnitFlip(int n, bool b)
    {
        targets[n].SetFlip(b);
    }

    private void UnitDrops(int n, float tm, string fn)
    {
    }

    /// <summary>
    /// An IsSelect of +1 marks only the town. Any other value marks each slot whose selectUnit
    /// entry is set, so selectUnit needs three entries. A null argument clears every mark.
    /// </summary>
    public void UpdateSelect(UIMapData da)
    {
        if (da != null)
        {
            if (da.IsSelect == +1)
            {
                towns.SelectMark(true);
                for (int i = 0; i < 3; i++)
                {
                    targets[i].SelectMark(false);
                }
            }
            else
            {
                towns.SelectMark(false);
                for (int i = 0; i < 3; i++)
                {
                    targets[i].SelectMark(da.selectUnit[i] != null );
                }
            }
        }
        else
        {
            towns.SelectMark(false);
            for (int i = 0; i < 3; i++)
            {
                targets[i].SelectMark(false);
            }
        }
    }

    /// <summary>
    /// The handlers below pass this location's MapData, and the slot number for units, on to
    /// MapSceneControl.
    /// </summary>
    public void OnSelectTown()
    {
        _mapSceneControl.OnSelectTown(mapData);
    }

    public void OnShowTown()
    {
        _mapSceneControl.OnShowTown(mapData);
    }

    public void OnHideTown(PointerEventData ev)
    {
        _mapSceneControl.OnHideTown(ev);
    }

    public void OnSelectUnit(int n)
    {
        _mapSceneControl.OnSelectUnit(mapData, n);
    }

    public void OnShowUnit(int n)
    {
        _mapSceneControl.OnShowUnit(mapData, n);
    }

    public void OnHideUnit()
    {
        _mapSceneControl.OnHideUnit();
    }
}
}
