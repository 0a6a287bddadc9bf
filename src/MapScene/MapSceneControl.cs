/*
 * Runs the strategy map screen: it loads the map's music and its additive scene, draws the towns
 * and routes, and runs the player turn, the enemy turn and the hand-offs to the battle and result
 * scenes. Most state lives in UserDataSet.Save. mapData.mapstate records why the map was left, so
 * OnOpen can pick the matching continuation when the screen comes back: battle return, enemy
 * battle return, turn end or plain standby. _udat holds the current town and unit selection across
 * those switches. Animations are queued as MAPMOTIONS steps on _cue and played in order by
 * CueStartWait, while game rules are delegated to the FunctionSet game loop hooks and to MapData
 * methods such as CorpsShift and TownShift. While a sequence runs, input is locked and the physics
 * raycaster is off; they come back on only on paths that stay on the map.
 */
using UnityEngine;
using MapScene;
using DataSet;
using UnityEngine.UI;
using CoreSystem.SoundManager;
using System.Collections;
using System;
using System.Collections.Generic;
using static DataSetDef;
using CoreSystem;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using FunctionSets;
using CoreSystem.Expander;

namespace MapScene
{
    /// <summary>
    /// Modal screen controller. Its OnOpen and OnClose overrides run when the map is shown or
    /// hidden, and IsShow tells a return to an open map apart from a fresh load.
    /// </summary>
    public class MapSceneControl : ControlBase, IModalStartDelay
    {
        [SerializeField, SetComponent("this")]
        TargetDrawer _TargetDrawer;
        [SerializeField, SetComponent("this")]
        LineDrawer _LineDrawer;
        [SerializeField, SetComponent("this")]
        MapMotionCueControl _cue;
        /// <summary>
        /// Map entries from mapData.GetEnable, refilled on every StartMap and passed to both the
        /// target drawer and the line drawer.
        /// </summary>
        List<MapData> mapdata;

        [SerializeField]
        Camera _maincamera;
        [SerializeField, SetComponent("MoveCanvas/moveImage")]
        MapMoveHandler _MapMoveHandler;
        [SerializeField, SetComponent("TownstatusCanvas")]
        MapBaseInfoHandler _townInfo;
        [SerializeField, SetComponent("TopUnitCanvas")]
        TopUnitHandler _topUnit;
        [SerializeField, SetComponent("StatusCanvas/playerstatus")]
        MapDivisionsListHandler _playerList;
        [SerializeField, SetComponent("StatusCanvas/enemystatus")]
        MapDivisionsListHandler _enemyList;
        [SerializeField, SetComponent("StatusCanvas/playerstatus")]
        MapDivisionsHandler _playeDivs;
        [SerializeField, SetComponent("StatusCanvas/enemystatus")]
        MapDivisionsHandler _enemyDivs;
        [SerializeField, SetComponent("StatusCanvas/playerstatus")]
        CanvasGroup _playeCanvas;
        [SerializeField, SetComponent("StatusCanvas/enemystatus")]
        CanvasGroup _enemyCanvas;
        [SerializeField, SetComponent("UnitInfoCanvas")]
        UnitInfoHandler _unitinfo;
        [SerializeField, SetComponent("this")]
        DivStatusFunction _divStatusFunction;
        [SerializeField]
        DivStatusControl _DivStatusControl;
        [SerializeField, SetComponent("BottomCanvas")]
        BottomMenuHandler _BottomCanvas;
        [SerializeField]
        PhysicsRaycaster _PhysicsRaycaster;

        [SerializeField]
        AudioClip _MoveAudio;
        [SerializeField]
        AudioClip _Move2Audio;
        [SerializeField]
        AudioClip _EnemyReinAudio;
        [SerializeField]
        AudioClip _BattleAudio;
        [SerializeField]
        AudioClip _DeadAudio;
        [SerializeField]
        AudioClip _HeldAudio;
        [SerializeField]
        AudioClip _UnitSelectAudio;
        [SerializeField]
        AudioClip _TownSelectAudio;

        /// <summary>
        /// Static, so the last BGM name outlives this instance between scene switches. StartMap
        /// compares against it to choose the PlayBgm mode, and clears it whenever the map scene is
        /// entered for the first time.
        /// </summary>
        static string musictemp = string.Empty;
        /// <summary>
        /// Set in StartMap from headData.mode == 1. It chooses the event-battle flows
        /// (DivEventControl modal, OnBatttleMission* openings) over the normal turn flow everywhere
        /// below.
        /// </summary>
        public bool IsEventBattle;
        /// <summary>
        /// These five public fields are rewritten every frame by Update from _udat; nothing in this
        /// class reads them back.
        /// </summary>
        public int IsSelect;
        public int selectTown;
        public string selectUnit0;
        public string selectUnit1;
        public string selectUnit2;
        public MapSceneControl()
        {
        }

        /// <summary>
        /// Looked up through FunctionSet.Instance on every access, so it always reflects the
        /// current singleton rather than a cached reference.
        /// </summary>
        FunctionSets.GameLoopEvents _gameloop
        {
            get
            {
                return FunctionSet.Instance.gameloop;
            }
        }

        /// <summary>
        /// The selection state (selected town, target town, selected units, IsSelect) is kept in
        /// the save data instead of on this component, so it is still set when the screen reopens
        /// after a battle.
        /// </summary>
        UIMapData _udat { get { return UserDataSet.Save.mapData.UIDatas; } }

        public class MapCache
        {
            public DataSet.DivisionData divs;
            public List<DataSet.UnitData> units;
        }

        public void GetMapCache()
        {
        }
        void Awake()
        {
        }
        /// <summary>
        /// Only activates this object as a modal; the map itself is built later, when OnOpen runs.
        /// </summary>
        void Start()
        {
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        /// <summary>
        /// Loads music and the map scene for the current time slot and rebuilds the drawn map.
        /// Every OnOpen path that leaves standby or battle calls it before any cue is played,
        /// because the cues address _TargetDrawer.targets.
        /// </summary>
        IEnumerator StartMap()
        {
            var ms = UserDataSet.Save.gameData.missionData;
            var hd = UserDataSet.Save.mapData.headData;
            // weekTime.time indexes both hd.bgm and hd.scene, so both lists need an entry for
            // every time value; EnemyTurnFunction also reads bgm[time + 2].
            var mx = UserDataSet.Save.gameData.weekTime.time;
            // Clearing the remembered name on the first entry forces the mode-0 PlayBgm call
            // below, even if the same track played before.
            if (UserDataSet.Save.mapData.firstMapScene) musictemp = string.Empty;
            // Music is left alone when returning from an enemy battle, since StateEnemyBattleEnd
            // goes straight back into EnemyTurnFunction, which loads its own track.
            if (UserDataSet.Save.mapData.mapstate != UIMapState.enemybattle)
            {
                var rec = "musicaudio/" + hd.bgm[mx];
                yield return AssetLoad.AssetBundleMount(rec);
                var ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                if (ac != null)
                {
                    // A new track name is stored and played with mode 0; the same name is played
                    // again with mode 2. With bgm "A" playing and the next call also "A", the
                    // second branch runs.
                    if (musictemp != hd.bgm[mx])
                    {
                        musictemp = hd.bgm[mx];
                        SoundManager5.Instance.PlayBgm(ac, musictemp, 0, 0f);
                    }
                    else
                    {
                        SoundManager5.Instance.PlayBgm(ac, musictemp, 2, 0f);
                    }
                }
            }
        
            Debug.Log("hd.scene[" + mx + "] = " + hd.scene[mx]);
            // The asset bundle has to be mounted before LoadScene can find the scene by name; the
            // scene is added on top of the current one, not replacing it.
            yield return AssetLoad.AssetBundleMount("maps/" + hd.scene[mx]);
            SceneManager.LoadScene(hd.scene[mx], LoadSceneMode.Additive);
            // Camera movement bounds come straight from the map header.
            _MapMoveHandler.SetLimit(hd.posX0, hd.posX1, hd.posY0, hd.posY1, hd.hight);
            mapdata = UserDataSet.Save.mapData.GetEnable();
            IsEventBattle = hd.mode == 1;
            _TargetDrawer.DrawTargets(mapdata);
            // The raycaster stays off after every rebuild; click input on the map is only possible
            // once a later step turns it on again.
            _PhysicsRaycaster.enabled = false;
            _LineDrawer.DrawLines(mapdata);
            // WinLock is on for difficulty above 1, except when debugSwitch[2] is set. TurnLock is
            // on for event-battle maps.
            _BottomCanvas.WinLock = UserDataSet.Save.gameData.difficulty > 1;
            if (GameDatas.debugSwitch[2] == true) _BottomCanvas.WinLock = false;
            _BottomCanvas.TurnLock = hd.mode == 1;
            _BottomCanvas.UpdateData();
            _gameloop.OnOpenCheck();
            // Waits one frame end so the additively loaded scene and the drawn targets exist
            // before the caller starts queuing cues.
            yield return new WaitForEndOfFrame();
            yield break;
        }

        /// <summary>
        /// Copies the selection state into the public mirror fields each frame; an empty town
        /// selection shows as -1 and each empty unit slot as an empty string.
        /// </summary>
        void Update()
        {
            IsSelect = _udat.IsSelect;
            selectTown = _udat.selectTown != null ? _udat.selectTown.id:-1;
            selectUnit0 = _udat.selectUnit[0] != null ? _udat.selectUnit[0].id : string.Empty;
            selectUnit1 = _udat.selectUnit[1] != null ? _udat.selectUnit[1].id : string.Empty;
            selectUnit2 = _udat.selectUnit[2] != null ? _udat.selectUnit[2].id : string.Empty;
        }

        /// <summary>
        /// Entry point whenever the modal system opens this screen. A second open while IsShow is
        /// true only refreshes and unlocks input. Otherwise the map is rebuilt, and
        /// mapData.firstMapScene and mapData.mapstate decide which continuation runs.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            // Runs first on every open, before any branching.
            FunctionSet.Instance.division.UnLockDivisionEnemy(true);
            // IsShow is still true here only if OnClose has not run since the last open, so no
            // reload is needed.
            if (IsShow == true)
            {
                // The player division panel is refreshed only when it is active in the hierarchy.
                if (_playeDivs.gameObject.activeInHierarchy == true) _playeDivs.DataUpdate();
                OnUnlockInput();
                if (IsEventBattle == false)
                {
                    _MapMoveHandler.zoomStart = true;
                }
            }
            else
            {
                IsShow = true;

                // First entry into this map: the opening animation plays and the selection is
                // cleared. Later entries take the restart branch.
                if (UserDataSet.Save.mapData.firstMapScene == true)
                {
                    yield return StartMap();
                    // Called once StartMap has loaded the map scene and drawn the targets.
                    UserDataSet.Save.mapData.SetDiv2TownPosion();
                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();
                    UserDataSet.Save.mapData.SetDiv2TownPosion();
                    // Cleared only after StartMap has read it, so the music reset above still
                    // happens on this first entry.
                    UserDataSet.Save.mapData.firstMapScene = false;
                    Debug.Log("MapScene Start".Magenta());
                    _gameloop.OnMapSceneStart();

                    UserDataSet.Save.mapData.ClearEnemyCue();
                    _udat.Reset();
                    _BottomCanvas.UpdateData();
                    // Standby is set before the opening animation, so a later reopen that finds no
                    // other state goes to the default restart branch.
                    UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                    if (IsEventBattle == true)
                    {
                        yield return OnBatttleMissionFirst();
                        // On event maps the first drawn target becomes both the selected and the
                        // target town before the event modal opens; this requires at least one
                        // drawn target.
                        _udat.SetSelectTown(_TargetDrawer.targets[0].mapData);
                        _udat.SetTargetTown(_TargetDrawer.targets[0].mapData);
                    }
                    else
                    {
                        yield return OnMissionFirst(false);
                    }
                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();

                    if (IsEventBattle == true)
                    {
                        CoreModalControl.Instance.ActiveModal("DivEventControl");
                    }
                    else
                    {
                        // On normal maps, pending dialogs of id 2 take priority. In that case
                        // input stays locked and UnlockProcess does not run here.
                        if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
                            InformationCutinControl.Instance.SetDialogId(2);
                        else
                            UnlockProcess();
                    }
                }
                else
                {
                    Debug.Log("MapScene ReStart".Magenta());

                    // Reached after the enemy turn ends with state turnend. The turn-end check
                    // runs first, and a result other than 0 ends the mission before the next
                    // player turn starts.
                    if (UserDataSet.Save.mapData.mapstate == UIMapState.turnend)
                    {
                        _gameloop.OnTurnEnd();
                        UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                        Debug.Log("ターン終了".Red());
                        //ミッション終了終了判定
                        Debug.Log("ミッション終了判定 TrunEnd".Red());
                        _gameloop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
                        if (UserDataSet.Save.mapData.result != 0)
                        {
                            // sceneend makes OnClose return without playing a close motion.
                            UserDataSet.Save.mapData.mapstate = UIMapState.sceneend;
                            yield return OnMapSceneEnd(2);
                        }
                        else
                        {
                            _gameloop.OnTurnStart();
                            // Restores the camera to where the player left it when ending the turn
                            // (saved by TurnFunction), so OnMissionStandby below moves the camera
                            // there.
                            UserDataSet.Save.mapData.position = UserDataSet.Save.mapData.plyerposition;
                            yield return StartMap();
                            UserDataSet.Save.mapData.SetDiv2TownPosion();
                            _topUnit.DrawUpdate();
                            _BottomCanvas.UpdateData();
                            _BottomCanvas.UpdateData();

                            yield return OnMissionStandby();
                            _udat.Reset();
                            UnlockProcess();
                        }
                        // Leaves early, so the camera-position save at the end of the restart
                        // branch does not run on the turn-end path.
                        yield break;
                    }
                    else
                    {
                        yield return StartMap();
                        UserDataSet.Save.mapData.SetDiv2TownPosion();
                        _topUnit.DrawUpdate();
                        _BottomCanvas.UpdateData();

                        // mapstate records what the map was left for. enemybattle and battle
                        // resume the matching post-battle flow; any other state just replays the
                        // standby animation.
                        switch (UserDataSet.Save.mapData.mapstate)
                        {
                            case UIMapState.enemybattle:
                                yield return StateEnemyBattleEnd();
                                break;
                            case UIMapState.battle:
                                yield return StateBattleEnd();
                                break;
                            default:
                                yield return OnMissionStandby();
                                // Event maps re-select the first drawn target and reopen the event
                                // modal; normal maps clear the selection and hand input back to
                                // the player.
                                if (IsEventBattle == true)
                                {
                                    UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                                    _udat.SetSelectTown(_TargetDrawer.targets[0].mapData);
                                    _udat.SetTargetTown(_TargetDrawer.targets[0].mapData);
                                    Debug.Log("_TargetDrawer.targets[0].mapData".Field( _TargetDrawer.targets[0].mapData));
                                    Debug.Log("_udat.targetTown".Field( _udat.targetTown));
                                    CoreModalControl.Instance.ActiveModal("DivEventControl");
                                }
                                else
                                {
                                    UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                                    _udat.Reset();
                                    _TargetDrawer.SelectReset();
                                    UnlockProcess();
                                }
                                break;
                        }
                    }
                    // Saves the camera position after any of the restart continuations, for the
                    // next restore.
                    UserDataSet.Save.mapData.position = _maincamera.transform.position;
                }
                yield break;
            }
        }

        /// <summary>
        /// Hands control back to the player: unlocks input and sets zoomStart on the move handler.
        /// </summary>
        void UnlockProcess()
        {
            OnUnlockInput();
            _MapMoveHandler.zoomStart = true;
        }

        /// <summary>
        /// Plays the opening for an event map (true) or a normal map (false), mirroring the
        /// first-entry branch of OnOpen.
        /// </summary>
        public IEnumerator FirstTurnFunction(bool b)
        {
            if( b == true)
            {
                yield return OnBatttleMissionFirst();
                _udat.SetTown(_TargetDrawer.targets[0].mapData);
                CoreModalControl.Instance.ActiveModal("DivEventControl");
            }
            else
            {
                yield return OnMissionFirst(false);
                UnlockProcess();
            }
        }

        /// <summary>
        /// Runs after returning from a battle the player started. mapstate goes back to standby and
        /// the game loop's battle-end hook runs before the map is updated from battleData.result.
        /// </summary>
        public IEnumerator StateBattleEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            Debug.Log("戦闘復帰".Red());
            _gameloop.OnBattleEnd();
            if (IsEventBattle == true)
            {
                // Event maps never move corps here; they replay standby positions, run the end
                // check, and either finish or reopen the event modal.
                yield return OnBatttleMissionStandby();
                //ミッション終了判定
                Debug.Log("ミッション終了判定 PlayerBattle".Red());
                _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
                if (UserDataSet.Save.mapData.result != 0)
                {
                    yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
                }
                else
                {
                    CoreModalControl.Instance.ActiveModal("DivEventControl");
                }
            }
            else
            {
                // A battle result of -1 or -3 takes the capture path (BattleTurnFunction); any
                // other value takes BattleTurnLoseFunction, which only restores positions.
                var b = (UserDataSet.Save.gameData.battleData.result == -1) || (UserDataSet.Save.gameData.battleData.result == -3);
                yield return b ? BattleTurnFunction() : BattleTurnLoseFunction();
                //ミッション終了判定
                Debug.Log("ミッション終了判定 PlayerBattle".Red());
                _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
                // On normal maps only result 1 ends the scene from here; any other value,
                // including 2, clears the selection and unlocks input.
                if (UserDataSet.Save.mapData.result == 1)
                {
                    yield return OnMapSceneEnd(1);
                }
                else
                {
                    _udat.Reset();
                    _TargetDrawer.SelectReset();
                    UnlockProcess();
                }
            }
        }

        /// <summary>
        /// Turn-end continuation: runs the TrunEnd end check, then either ends with result 2 passed
        /// on or replays standby and returns control to the player.
        /// </summary>
        public IEnumerator StateTurnEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            Debug.Log("ターン終了".Red());
            //ミッション終了終了判定
            Debug.Log("ミッション終了判定 TrunEnd".Red());
            _gameloop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(2);
            }
            else
            {
                _BottomCanvas.UpdateData();
                yield return OnMissionStandby();
                _udat.Reset();
                UnlockProcess();
            }
        }

        /// <summary>
        /// Applies a won player battle. It relies on _udat.selectTown and targetTown still holding
        /// the attacker and target from OnPlayerAttack, since the selection is kept in save data
        /// across the battle scene.
        /// </summary>
        public IEnumerator BattleTurnFunction()
        {
            var ms = _udat.selectTown;
            var mt = _udat.targetTown;
            var pl = UserDataSet.Save.divisions.player;
            var dvTmp = new MapDivisions(_udat);
            // _HeldAudio is the fallback. It is replaced by the leader's win voice when mapvoice
            // returns a leader and a non-empty voice name.
            var ac = _HeldAudio;
            var un = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvTmp.dest);
            if(un != null)
            {
                var vn = FunctionSet.Instance.mapvoice.GetWinVoice(un.id, un.loyalty);
                if (!vn.IsEmpty())
                {
                    var rec = "voiceaudio/" + vn;
                    yield return AssetLoad.AssetBundleMount(rec);
                    ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                }
            }
            // The target's corps are removed first and then the selected divisions are shifted in
            // from the source town. TownShift(0) passes dominion 0 to the target town.
            mt.CorpsRemove();
            mt.CorpsShift(ms, dvTmp);
            mt.TownShift(0);
            // The camera goes back to the saved position before the cue, so the motions play from
            // the player's last view.
            _maincamera.transform.position = UserDataSet.Save.mapData.position;
            _cue.Clear();
            // The cue resets every stand position, opens the front view, plays the voice, redraws
            // the taken town and the routes, then drops and settles its units.
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, mt.id, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            _cue.Add(MAPMOTIONS.Audio, ac);
            _cue.Add(MAPMOTIONS.UnDropIDAll, mt.id);
            _cue.Add(MAPMOTIONS.TownUpdate,mt.id);
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, mt.id);
            _cue.Add(MAPMOTIONS.PosUpdate, mt.id);
            _cue.Add(MAPMOTIONS.Standby, mt.id);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Applies a lost or non-capturing player battle: no map data changes, only positions
        /// reset, and the leader's lose voice plays if one loads.
        /// </summary>
        public IEnumerator BattleTurnLoseFunction()
        {
            var po = UserDataSet.Save.mapData.position;
            _maincamera.transform.position = UserDataSet.Save.mapData.position;
            AudioClip ac = null;
            var un = FunctionSet.Instance.mapvoice.GetDivisionLeader(_udat.GetDivisions());
            if (un != null)
            {
                var vn = FunctionSet.Instance.mapvoice.GetLoseVoice(un.id);
                if (!vn.IsEmpty())
                {
                    var rec = "voiceaudio/" + vn;
                    yield return AssetLoad.AssetBundleMount(rec);
                    ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                }
            }

            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            // Unlike BattleTurnFunction there is no fallback clip here, so nothing plays when no
            // voice is found.
            if(ac != null) _cue.Add(MAPMOTIONS.Audio, ac);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Closing hides the screen and locks input. mapstate decides the exit motion: battle and
        /// enemybattle play the battle sound and a close motion of 1 or 0.5 seconds.
        /// </summary>
        public override IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            // Saved before any camera move, so the tween below does not change the position
            // restored after the battle.
            UserDataSet.Save.mapData.position = _maincamera.transform.position;
            if (UserDataSet.Save.mapData.mapstate == UIMapState.battle)
            {
                SoundManager5.Instance.StopBgm(0.2f);
                PlaySound(_BattleAudio);
                // Pulls the camera toward the target town over 1 second: +5 on z and y flattened
                // to 0. For a town at (10, 0, 30) the tween ends at (10, 0, 35).
                var po = _TargetDrawer.GetTarget(_udat.targetTown.id).transform.position;
                po.z += 5f;
                po.y = 0f;
                _maincamera.transform.DOMove(po, 1f).SetEase(Ease.InQuart);
                if (_FrontView != null)
                    yield return _FrontView.CloseMotionAdd(0, 1f, 0f);
            }
            else if (UserDataSet.Save.mapData.mapstate == UIMapState.enemybattle)
            {
                PlaySound(_BattleAudio);
                if (_FrontView != null)
                    yield return _FrontView.CloseMotionAdd(0, 0.5f, 0f);
            }
            else
            {
                // On sceneend the screen closes with no motion at all; any other state fades out
                // over 0.5 seconds.
                if (UserDataSet.Save.mapData.mapstate == UIMapState.sceneend)
                {
                    yield break;
                }
                else
                {
                    if (_FrontView != null) yield return _FrontView.CloseMotion(0.5f, 0f);
                }
            }
        }

        public override void OnKeyUpdate()
        {

        }

        /// <summary>
        /// A right click drops every panel and the whole selection.
        /// </summary>
        public override void OnRightClick()
        {
            OnHideStatusReset();
            _udat.Reset();
        }

        /// <summary>
        /// Opening animation for normal maps. The camera starts at height 200; player corps are
        /// shown at once, the camera moves to the start town, then each enemy corps town is zoomed
        /// to and dropped in turn.
        /// </summary>
        public IEnumerator OnMissionFirst(bool b)
        {
            Vector3 po = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            _maincamera.transform.position = new Vector3(0, 200f, 0);
            _cue.Clear();
            // Cue indices are positions in _TargetDrawer.targets, so the drawer must not be
            // rebuilt between queuing and playing. Towns with a negative dominion or no corps are
            // skipped in both passes.
            for (int i = 0; i < _TargetDrawer.targets.Count; i++)
            {
                var m = _TargetDrawer.targets[i];
                if (m.mapData.dominion > -1 
                && m.mapData.IsCorps() 
                && m.mapData.dominion == DataSetDef.PLYER_DOMINION)
                {
                    _cue.Add(MAPMOTIONS.DropShow, i);
                }
            }
            _cue.Add(MAPMOTIONS.FrontOpen, 1f, 0f);
            _cue.Add(MAPMOTIONS.Camera, po);
            for (int i = 0; i < _TargetDrawer.targets.Count; i++)
            {
                var m = _TargetDrawer.targets[i];
                if (m.mapData.dominion > -1 
                && m.mapData.IsCorps() 
                && m.mapData.dominion != DataSetDef.PLYER_DOMINION)
                {
                    Vector3 po2 = _TargetDrawer.targets[i].transform.position;
                    _cue.Add(MAPMOTIONS.CameraTownZoom, po2);
                    _cue.Add(MAPMOTIONS.Audio, _EnemyReinAudio);
                    _cue.Add(MAPMOTIONS.Drop, i);
                }
            }
            // After the enemy drops, every unit is settled and the camera returns to the start
            // town.
            _cue.Add(MAPMOTIONS.StandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.Camera, po);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Plain resume animation: the camera snaps to the saved map position, all units go back to
        /// standby places and the front view opens.
        /// </summary>
        public IEnumerator OnMissionStandby()
        {
            var po = UserDataSet.Save.mapData.position;
            _maincamera.transform.position = UserDataSet.Save.mapData.position;
            
            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Clears the enemy cue and switches to the FinalResultView scene; the result itself must
        /// already be in mapData.result.
        /// </summary>
        public IEnumerator OnMapSceneEnd(int win)
        {
            UserDataSet.Save.mapData.ClearEnemyCue();
            var posbef = UserDataSet.Save.mapData.position;

            CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
            yield break;
        }

        /// <summary>
        /// Event-map opening: like OnMissionFirst but the start-town camera height is fixed at 20,
        /// player corps get no DropShow step, and the camera is not moved back after the drops.
        /// </summary>
        public IEnumerator OnBatttleMissionFirst()
        {
            Vector3 po = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            po.y = 20f;
            _maincamera.transform.position = new Vector3(0, 200f, 0);
            _cue.Clear();
            _cue.Add(MAPMOTIONS.FrontOpen, 1f, 0f);
            _cue.Add(MAPMOTIONS.Camera, po);

            for (int i = 0; i < _TargetDrawer.targets.Count; i++)
            {
                var m = _TargetDrawer.targets[i];
                if (m.mapData.dominion > -1  &&  m.mapData.IsCorps() && m.mapData.dominion != DataSetDef.PLYER_DOMINION)
                {
                    _cue.Add(MAPMOTIONS.Drop, i);
                }
            }
            _cue.Add(MAPMOTIONS.StandbyAll, -1, -1);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Event-map resume: restores the saved camera position and replays standby positions with
        /// the front view opening.
        /// </summary>
        public IEnumerator OnBatttleMissionStandby()
        {
            _maincamera.transform.position = UserDataSet.Save.mapData.position;

            var px = _TargetDrawer.GetStartTargetsIndex(UserDataSet.Save.mapData.headData.start);
            Vector3 po = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            po.y = 25f;

            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Hides the division, list and unit panels but leaves the town info and the selection
        /// drawing in place.
        /// </summary>
        public void OnHideStatusDivision()
        {
            _playerList.OnHide();
            _enemyList.OnHide();
            _playeDivs.OnHide();
            _enemyDivs.OnHide();
            _unitinfo.OnHide();
        }

        /// <summary>
        /// Full panel reset: also hides the town info, clears the selection drawing and restores
        /// the route line colours. It does not clear _udat itself.
        /// </summary>
        public void OnHideStatusReset()
        {
            _townInfo.OnHide();
            _playerList.OnHide();
            _enemyList.OnHide();
            _playeDivs.OnHide();
            _enemyDivs.OnHide();
            _unitinfo.OnHide();
            _TargetDrawer.SelectReset();
            _LineDrawer.SetLineColorReseet();
        }

        /// <summary>
        /// Both entry points skip the reset entirely while the unit info panel reports IsStack.
        /// </summary>
        public void OnHideStatusEnter()
        {
            OnHideStatus(!_unitinfo.IsStack);
        }

        public void OnHideStatusTrigger(BaseEventData ev)
        {
            OnHideStatus(!_unitinfo.IsStack);
        }

        /// <summary>
        /// Rebuilds the panels from the current selection. IsSelect 1 shows the selected town, 2
        /// shows its division panel at slot 0, and any other value hides everything.
        /// </summary>
        public void OnHideStatus(bool lc = true)
        {
            if (lc == true)
            {
                if (_udat.IsSelect == 1)
                {
                    _playeDivs.OnHide();
                    _enemyDivs.OnHide();
                    _unitinfo.OnHide();
                    // The list on the other side from the selected town is hidden; OnShowTown then
                    // fills the list for the town's own side.
                    if (_udat.selectTown.dominion != DataSetDef.PLYER_DOMINION)
                        _playerList.OnHide();
                    else
                        _enemyList.OnHide();

                    OnShowTown(_udat.selectTown);
                }
                else if (_udat.IsSelect == 2)
                {
                    _playerList.OnHide();
                    _enemyList.OnHide();
                    _unitinfo.OnHide();

                    // The division panel for the opposite side from the selected town is hidden
                    // before OnShowUnit fills the one for the town's side.
                    if (_udat.selectTown.dominion != DataSetDef.PLYER_DOMINION)
                        _playeDivs.OnHide();
                    else
                        _enemyDivs.OnHide();

                    OnShowUnit(_udat.selectTown, 0);
                }
                else
                {
                    _townInfo.OnHide();
                    _playerList.OnHide();
                    _enemyList.OnHide();
                    _playeDivs.OnHide();
                    _enemyDivs.OnHide();
                    _unitinfo.OnHide();
                }
            }
        }

        /// <summary>
        /// Shows town info plus the division panel of the town's side at slot n, with that side's
        /// list hidden. With a null town only the unit info is hidden.
        /// </summary>
        public void OnShowUnit(DataSet.MapData m, int n)
        {
            _unitinfo.OnHide();
            if (m != null)
            {
                _townInfo.OnShow(m,0f);
                if (m.dominion == DataSetDef.PLYER_DOMINION)
                {
                    var dl = m.GetCorps2Div();
                    _playeDivs.OnShow(dl.dest, n);
                    _playerList.OnHide();
                }
                else
                {
                    var dl = m.GetCorps2Div();
                    _enemyDivs.OnShow(dl.dest, n);
                    _enemyList.OnHide();
                }
            }
        }


        public void OnHideUnit()
        {
        }

        /// <summary>
        /// Unit click handler. Choosing a unit in a different town first clears the old selection,
        /// so units from two towns are never selected together.
        /// </summary>
        public void OnSelectUnit(MapData m,int n)
        {
            if (_udat.selectTown != m)
                _udat.Reset();
            
            _udat.SetUnit(m, n, m.GetDivisions());
            // IsSelect is 0 after SetUnit when the click left nothing selected; everything is then
            // reset, and the select sound still plays.
            if (_udat.IsSelect == 0)
            {
                _udat.Reset();
                OnHideStatusReset();
                _TargetDrawer.SelectReset();
                _LineDrawer.SetLineColorReseet();
            }
            else
            {
                _TargetDrawer.SelectDraw(_udat);
                // Reachable-route colouring is computed only for towns whose dominion is 0.
                if (m.dominion == 0)
                {
                    var ms = UserDataSet.Save.mapData.GetEnablePlayerMove(m, _udat, true);
                    _LineDrawer.SetLineColor(ms);
                }
                OnSelectUnitShow();
            }
            PlaySound(_UnitSelectAudio);
        }

        /// <summary>
        /// Shows the division panel for the selected town's side at the stored selectIndex; needs
        /// selectTown to be set.
        /// </summary>
        public void OnSelectUnitShow()
        {
            if (_udat.selectTown.dominion == DataSetDef.PLYER_DOMINION)
            {
                var dl = _udat.selectTown.GetCorps2Div();
                _playeDivs.OnShow(dl.dest, _udat.selectIndex);
            }
            else
            {
                var dl = _udat.selectTown.GetCorps2Div();
                _enemyDivs.OnShow(dl.dest, _udat.selectIndex);
            }
        }

        /// <summary>
        /// Hover view of a town. Player towns list their corps plus free player leaders; other
        /// towns list the enemy equivalent, unless a player unit is selected, in which case the
        /// enemy panels stay hidden.
        /// </summary>
        public void OnShowTown(DataSet.MapData m)
        {
            _unitinfo.OnHide();
            if (m != null)
            {
                _townInfo.OnShow(m,0f);
                if (m.dominion == DataSetDef.PLYER_DOMINION)
                {
                    var pl = UserDataSet.Save.divisions.player;
                    var division = m.GetCorps2Div();
                    // GetDivs keeps only leaders that are not yet positioned, so the list shows
                    // which divisions are still free to place.
                    var dl = GetDivs(pl);
                    _playerList.OnShow(division.dest, dl.dest, 0f);
                    _playeDivs.OnHide();
                }
                else if (_udat.IsSelect == 2 && _udat.selectTown.dominion == DataSetDef.PLYER_DOMINION)
                {
                    _enemyList.OnHide();
                    _enemyDivs.OnHide();
                }
                else
                {
                    var pl = UserDataSet.Save.divisions.enemy;
                    var division = m.GetCorps2Div();
                    var dl = GetDivs(pl);
                    _enemyList.OnShow(division.dest, dl.dest, 0f);
                    _enemyDivs.OnHide();
                }
            }
        }

        public void OnHideTown(PointerEventData ev)
        {
        }

        /// <summary>
        /// Town click handler. With a player unit selected, a reachable town becomes a move, an
        /// attack or a capture; unreachable towns are ignored. Otherwise the click selects, or
        /// deselects, a town.
        /// </summary>
        public void OnSelectTown(DataSet.MapData m)
        {
            if (_udat.IsSelect == 2 && _udat.selectTown.dominion == DataSetDef.PLYER_DOMINION)
            {
                var moveTown = UserDataSet.Save.mapData.GetEnablePlayerMove(_udat.selectTown, _udat, false);
                // Reachability comes from GetEnablePlayerMove with the current selection; a town
                // outside that list does nothing.
                var enableSel = moveTown.Contains(m);
                var divElems = UserDataSet.Save.divisions.player;

                if (m.dominion == DataSetDef.PLYER_DOMINION)
                {
                    // Moving onto its own town is ignored; only a different reachable player town
                    // starts a move.
                    if (_udat.selectTown != m && enableSel == true)
                        StartCoroutine(OnPlayerMove(m));
                }
                else
                {
                    if (enableSel == true)
                    {
                        OnlockInput();
                        _PhysicsRaycaster.enabled = false;
                        _udat.SetTargetTown(m);
                        // A target with corps means a battle (OnPlayerAttack); an empty one is
                        // taken at once (OnPlayerHeld). Input and raycasts are turned off before
                        // either starts.
                        if (m.IsCorps())
                            StartCoroutine(OnPlayerAttack(m));
                        else
                            StartCoroutine(OnPlayerHeld(m));
                    }
                }
            }
            else
            {
                // Clicking the already selected town clears the selection.
                if (_udat.IsSelect != 0 && _udat.selectTown == m)
                {
                    _udat.Reset();
                    _TargetDrawer.SelectReset();
                }
                else
                {
                    _udat.SetTown(m);
                    _TargetDrawer.SelectDraw(_udat);

                    // Selecting a player town saves the camera position, starts the zoom cue
                    // without waiting for it, and opens the division status modal with input
                    // locked.
                    if (_udat.selectTown.dominion == DataSetDef.PLYER_DOMINION)
                    {
                        OnlockInput();
                        _PhysicsRaycaster.enabled = false;
                        UserDataSet.Save.mapData.position = _maincamera.transform.position;
                        var po = _TargetDrawer.GetTarget(_udat.selectTown.id).transform.position;
                        PlaySound(_TownSelectAudio);
                        _cue.Clear();
                        _cue.Add(MAPMOTIONS.CameraTownZoom, po);
                        _cue.CueStart();
                        _LineDrawer.SetLineColorReseet();
                        CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected divisions between two player towns and animates it.
        /// </summary>
        public IEnumerator OnPlayerMove(DataSet.MapData m)
        {
            OnHideStatusReset();
            var pl = UserDataSet.Save.divisions.player;
            OnlockInput();
            _PhysicsRaycaster.enabled = false;
            _TargetDrawer.SelectReset();
            Debug.Log("id = {0} -> {1}".Params( _udat.selectTown.id, m.id));

            var dvTmp = new MapDivisions(_udat);
            // The departure layout is read before CorpsShift changes the source town's corps, so
            // the Outside motion uses the old arrangement.
            var bf = _udat.selectTown.GetCorpsMove(dvTmp.from);
            m.CorpsShift(_udat.selectTown, dvTmp);
            _udat.SetLockDivision();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _MoveAudio);
            _cue.Add(MAPMOTIONS.Outside, _udat.selectTown.id, bf);
            _cue.Add(MAPMOTIONS.Inside, m.id);
            _cue.Add(MAPMOTIONS.PosUpdate, _udat.selectTown.id);
            _cue.Add(MAPMOTIONS.PosUpdate, m.id);
            _cue.Add(MAPMOTIONS.Standby, _udat.selectTown.id);
            _cue.Add(MAPMOTIONS.Standby, m.id);
            yield return _cue.CueStartWait();
            // The selection is cleared only after the cue finishes; raycasts and input then come
            // back on.
            _udat.Reset();
            _PhysicsRaycaster.enabled = true;
            OnUnlockInput();
        }

        /// <summary>
        /// Animates the attack march, then switches to the battle scene. mapstate battle makes
        /// OnClose play the battle zoom and makes the next OnOpen run StateBattleEnd.
        /// </summary>
        public IEnumerator OnPlayerAttack(DataSet.MapData m)
        {
            OnHideStatusReset();
            _TargetDrawer.SelectReset();
            _udat.targetTown = m;
            var pl = UserDataSet.Save.divisions.player;
            var dvTmp = new MapDivisions(_udat);
            // The march layout is taken from the selection before SetLockDivision runs.
            var bf = _udat.selectTown.GetCorpsMove(dvTmp.from);
            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, _udat.selectTown.id, _udat.targetTown.id, bf);
            yield return _cue.CueStartWait();

            _udat.SetLockDivision();
            UserDataSet.Save.mapData.mapstate = UIMapState.battle;
            OnBattleStart(_udat);
        }

        /// <summary>
        /// Captures an empty town: the corps shift, the town takes dominion 0, the capture plays,
        /// and then the PlayerHeld end check runs.
        /// </summary>
        public IEnumerator OnPlayerHeld(DataSet.MapData m)
        {
            _TargetDrawer.SelectReset();
            _PhysicsRaycaster.enabled = false;
            _udat.targetTown = m;
            var dvTmp = new MapDivisions(_udat);
            // The layout is computed from the pre-shift state with the target town and false; the
            // enemy capture in OnEnemyHoed uses the same form.
            var bf = _udat.selectTown.GetCorpsMove(dvTmp.from, _udat.targetTown, false);
            var ac = _HeldAudio;
            var un = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvTmp.dest);
            if (un != null)
            {
                var vn = FunctionSet.Instance.mapvoice.GetWinVoice(un.id, un.loyalty);
                if (!vn.IsEmpty())
                {
                    var rec = "voiceaudio/" + vn;
                    yield return AssetLoad.AssetBundleMount(rec);
                    ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                }
            }
            // Data changes are applied before the cue, so the TownUpdate and LineUpdate steps
            // redraw from the new ownership.
            _udat.targetTown.CorpsShift(_udat.selectTown, dvTmp);
            _udat.targetTown.TownShift(0);
            _udat.SetLockDivision();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, _udat.selectTown.id, _udat.targetTown.id, bf);
            _cue.Add(MAPMOTIONS.PosUpdate, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.PosUpdate, _udat.selectTown.id);
            _cue.Add(MAPMOTIONS.Audio, ac);
            _cue.Add(MAPMOTIONS.UnDropIDAll, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.TownUpdate, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, _udat.targetTown.id);


            _cue.Add(MAPMOTIONS.Standby, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.Standby, _udat.selectTown.id);
            yield return _cue.CueStartWait();

            _gameloop.OnPleyerMove();
            _udat.Reset();
            //ミッション終了判定
            Debug.Log("ミッション終了判定 PlayerHeld".Red());
            _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerHeld);
            // Any non-zero result leaves the map with input still locked; otherwise raycasts and
            // input are turned back on.
            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
            }
            else
            {
                _PhysicsRaycaster.enabled = true;
                OnUnlockInput();
            }
        }

        /// <summary>
        /// Shows the selected town's info and always the enemy list, whichever side owns the town;
        /// needs selectTown to be set.
        /// </summary>
        public void OnSelectTownShow()
        {
            _townInfo.OnShow(_udat.selectTown, 0f);
            var dvTmp = _udat.selectTown.GetCorps2Div();
            var pl = UserDataSet.Save.divisions.enemy;
            var dl = GetDivs(pl);
            _enemyList.OnShow(dvTmp.dest, dl.dest, 0f);
        }

        /// <summary>
        /// Fills battleData from the selection and switches to BattleScene. sd is the attacking
        /// side; the branch checks whether it casts to 0. Player and enemy lists hold indexes into
        /// divisions.player and divisions.enemy.
        /// </summary>
        public void OnBattleStart(UIMapData cu ,DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE sd = DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍)
        {
            var bt = UserDataSet.Save.gameData.battleData;
            // Day picks geograph[0], night picks geograph[1], so the target town needs two
            // geograph entries.
            var i = UserDataSet.Save.gameData.Day ? 0:1;
            bt.battleField = cu.targetTown.geograph[i];
            bt.baseName = cu.targetTown.name;
            bt.attacker = (int)sd;
            bt.mode = (bt.attacker == 0);

            if (bt.attacker == 0)
            {
                var pl = new List<int>();
                for (int i0 = 0; i0 < cu.selectUnit.Length; i0++)
                {
                    // On this side the selected units' own index values go in directly, without a
                    // lookup.
                    if (cu.selectUnit[i0] != null) pl.Add(cu.selectUnit[i0].index);
                }
                bt.player = pl;

                var el = new List<int>();
                // Exactly three corps slots are read, so every target town needs at least three
                // entries in corps. Empty slots and ids with no match (FindIndex gives -1) are
                // skipped.
                for (int i0 = 0; i0 < 3; i0++)
                {
                    if(!cu.targetTown.corps[i0].IsEmpty())
                    {
                        int n = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == cu.targetTown.corps[i0]);
                        if(n != -1) el.Add(n);
                    }
                }
                bt.enemy = el;

            }
            else
            {
                // When the other side attacks the roles swap: the target town's corps become the
                // player list and the selected units are looked up by id in divisions.enemy.
                var el = new List<int>();
                for (int i0 = 0; i0 < 3; i0++)
                {
                    if (!cu.targetTown.corps[i0].IsEmpty())
                    {
                        int n = UserDataSet.Save.divisions.player.FindIndex(a => a.id == cu.targetTown.corps[i0]);
                        if (n != -1) el.Add(n);
                    }
                }
                bt.player = el;

                var pl = new List<int>();
                for (int i0 = 0; i0 < cu.selectUnit.Length; i0++)
                {
                    if (cu.selectUnit[i0] != null)
                    {
                        Debug.Log("cu.selectUnit[i]=".Field( cu.selectUnit[i0]));
                        int n = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == cu.selectUnit[i0].id);
                        if (n != -1) pl.Add(n);
                    }
                }
                bt.enemy = pl;
            }
            Debug.LogFormat("gamedata.battleData.player({0}) = {1}", bt.player.Count, string.Join("/", bt.player.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()));
            Debug.LogFormat("gamedata.battleData.enemy({0}) = {1}", bt.enemy.Count, string.Join("/", bt.enemy.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()));

            CoreModalControl.Instance.RestorModalGoScene("BattleScene");
        }


        /// <summary>
        /// Builds a MapDivisions from the leaders in the list that are not positioned; an empty
        /// input gives an empty result.
        /// </summary>
        public MapDivisions GetDivs(List<DataSet.DivisionData> dl)
        {
            var dst = new List<DataSet.DivisionData>();
            for (int i = 0; i < dl.Count; i++)
            {
                if (dl[i].IsLeader && !dl[i].IsPosition)
                {
                    dst.Add(dl[i]);
                }
            }
            return new MapDivisions(dst);
        }

        /// <summary>
        /// Same filter as GetDivs but tested on IsPositionEnable instead of IsPosition.
        /// </summary>
        public MapDivisions GetDivsEnable(List<DataSet.DivisionData> dl)
        {
            var dst = new List<DataSet.DivisionData>();
            for (int i = 0; i < dl.Count; i++)
            {
                if (dl[i].IsLeader && !dl[i].IsPositionEnable)
                {
                    dst.Add(dl[i]);
                }
            }
            return new MapDivisions(dst);
        }



        /// <summary>
        /// Forced finish with result 3. Input and raycasts are turned off first, and they stay off
        /// because the scene ends.
        /// </summary>
        public void OnWin()
        {
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            StartCoroutine(StateWinEnd(3));
        }

        /// <summary>
        /// Asks for yes/no confirmation; only a yes answer calls OnLoseFunction, which ends the
        /// mission with result 2.
        /// </summary>
        public void OnLose(ButtonEventData e)
        {
            DialogControl.QueueDialog(string.Empty, "戦線放棄しますか？", b =>
            {
                if (b) OnLoseFunction();
            }, DialogControl.Mode.YesNo);
        }

        public void OnLoseFunction()
        {
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            StartCoroutine(StateWinEnd(2));
        }

        /// <summary>
        /// Writes the result before OnMapSceneEnd, which reads nothing but the saved mapData.
        /// </summary>
        public IEnumerator StateWinEnd(int n)
        {
            Debug.Log("ミッション強制終了".Red());
            UserDataSet.Save.mapData.result = n;
            yield return OnMapSceneEnd(n);
        }

        /// <summary>
        /// End-turn button: locks input, hides every panel including the division status ones, sets
        /// mapstate to enemy and starts the enemy turn.
        /// </summary>
        public void OnTurn()
        {
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            OnHideStatusReset();
            _divStatusFunction.OnHideAll();
            UserDataSet.Save.mapData.mapstate = UIMapState.enemy;
            StartCoroutine(TurnFunction());
        }

        /// <summary>
        /// If the division status modal is open it is closed first, with a 0.3 s real-time wait.
        /// The camera position is then stored in plyerposition so the turn-end restart in OnOpen
        /// can return there.
        /// </summary>
        public IEnumerator TurnFunction()
        {
            if (_DivStatusControl.IsShow)
            {
                CoreModalControl.Instance.RestorModal(_DivStatusControl.gameObject, false);
                yield return new WaitForSecondsRealtime(.3f);
            }
            UserDataSet.Save.mapData.plyerposition = _maincamera.transform.position;
            _gameloop.OnEnemyTurnStart();
            yield return EnemyTurnFunction();
        }


        /// <summary>
        /// Resumes the enemy turn after a battle the enemy started. battleData.result 1 means the
        /// enemy took the town; the player town's leader voice plays and the town changes hands.
        /// </summary>
        public IEnumerator StateEnemyBattleEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.enemy;
            Debug.Log("敵戦闘復帰 = {0}".Params( UserDataSet.Save.gameData.battleData.result).Red());
            _gameloop.OnEnemyTurnBattleEnd();
            
            var b = (UserDataSet.Save.gameData.battleData.result == 1);
            if (b == true)
            {
                AudioClip ac = null;
                // The voice belongs to the leader of the divisions in the target town, which is
                // the defending player town in this flow.
                var un = FunctionSet.Instance.mapvoice.GetDivisionLeader(_udat.targetTown.GetDivisionsList());
                if (un != null)
                {
                    var vn = FunctionSet.Instance.mapvoice.GetLoseVoice(un.id);
                    if (!vn.IsEmpty())
                    {
                        var rec = "voiceaudio/" + vn;
                        yield return AssetLoad.AssetBundleMount(rec);
                        ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                    }
                }

                var pl = UserDataSet.Save.divisions.enemy;
                var dvTmp = new MapDivisions(_udat);
                _udat.targetTown.CorpsShift(_udat.selectTown,dvTmp);
                // The target takes the attacker's dominion, unlike player captures, which always
                // pass 0.
                _udat.targetTown.TownShift(_udat.selectTown.dominion);
                var posbef = UserDataSet.Save.mapData.position;
                _maincamera.transform.position = UserDataSet.Save.mapData.position;

                _cue.Clear();
                _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
                _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
                if (ac != null) _cue.Add(MAPMOTIONS.Audio, ac);
                yield return _cue.CueStartWait();
            }
            else
            {
                yield return OnMissionStandby();
            }

            //ミッション終了判定
            Debug.Log("ミッション終了判定 EnemyBattle".Red());
            _gameloop.OnEndCheck(GameLoopEvents.EndState.EnemyBattle);
            // Only result 2 ends the scene here; otherwise processing picks up the remaining enemy
            // cue entries.
            if (UserDataSet.Save.mapData.result == 2)
            {
                yield return OnMapSceneEnd(2);
            }
            else
            {
                yield return EnemyTurnFunction();
            }
        }

        /// <summary>
        /// Processes the queued enemy actions one by one. A battle leaves the coroutine at once and
        /// play resumes through StateEnemyBattleEnd; an empty cue ends the turn.
        /// </summary>
        public IEnumerator EnemyTurnFunction()
        {
            Debug.Log("mx = " + UserDataSet.Save.gameData.weekTime.time + ":" + UserDataSet.Save.mapData.headData.bgm.Count);
            if(  UserDataSet.Save.mapData.IsEnemyCue == true)
            {
                UserDataSet.Save.mapData.position = _maincamera.transform.position;
                var hd = UserDataSet.Save.mapData.headData;
                var mx = UserDataSet.Save.gameData.weekTime.time;
                // The enemy-phase track is bgm[time + 2], so headData.bgm needs two extra entries
                // beyond the time index.
                var rec = "musicaudio/{0}".Params(hd.bgm[mx + 2]);
                yield return AssetLoad.AssetBundleMount(rec);
                var ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                // At most 99 cue entries are handled per call; each pass first stops if the cue is
                // empty.
                for (int i = 0; i < 99; i++)
                {
                    if (UserDataSet.Save.mapData.IsEnemyCue == false) break;
                    if (ac != null) SoundManager5.Instance.PlayBgm(ac, hd.bgm[mx + 2], 0, 0f);
                    // GetEnemyCue loads the next action into _udat. A null selectTown marks a
                    // reinforcement step, otherwise it is a move from selectTown to targetTown.
                    UserDataSet.Save.mapData.GetEnemyCue(_udat);
                    if (_udat.selectTown != null)
                    {
                        // Only targets with dominion 0 or below are acted on; for a higher
                        // dominion the entry is consumed and nothing happens.
                        if (_udat.targetTown.dominion <= 0)
                        {
                            if (_udat.targetTown.IsCorps())
                            {
                                Debug.Log("敵戦闘".Red());
                                UserDataSet.Save.mapData.mapstate = UIMapState.enemybattle;
                                yield return OnEnemyAttack(_udat);
                                yield break;
                            }
                            else
                            {
                                Debug.Log("敵占領".Red());
                                yield return OnEnemyHoed(_udat);
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("敵再配置".Red());
                        yield return EnemyTurnRein(_udat);
                    }
                }

                // The turn ends only when the cue drained normally with no result set; a result
                // set during the loop skips this.
                if (UserDataSet.Save.mapData.IsEnemyCue == false && UserDataSet.Save.mapData.result == 0)
                {
                    UserDataSet.Save.mapData.mapstate = UIMapState.turnend;
                    _gameloop.OnEnemyTurnEnd();
                    CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
                }
            }
            else
            {
                UserDataSet.Save.mapData.mapstate = UIMapState.turnend;
                _gameloop.OnEnemyTurnEnd();

                CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
                yield break;
            }

        }

        /// <summary>
        /// Asks the game loop for the reinforcements in cu.reinDivision, then plays, for each, a
        /// camera move to its town, the sound, the drop and a position update, all in one cue.
        /// </summary>
        public IEnumerator EnemyTurnRein(DataSet.UIMapData cu)
        {
            _cue.Clear();
            var re = _gameloop.EnemyReinforcements(cu.reinDivision);
            for (int i = 0; i < re.Count; i++)
            {
                var r = re[i];
                var po = _TargetDrawer.GetTarget(r.selectTown.id).transform.position;
                _cue.Add(MAPMOTIONS.CameraTown, po);
                _cue.Add(MAPMOTIONS.Audio, _EnemyReinAudio);
                _cue.Add(MAPMOTIONS.DropID, r.selectTown.id, r.selectIndex);
                _cue.Add(MAPMOTIONS.PosUpdate, r.selectTown.id);
            }
            yield return _cue.CueStartWait();
            // The top unit display is redrawn only after the whole cue has played.
            _topUnit.DrawUpdate();
        }

        /// <summary>
        /// Enemy attack on an occupied town: the camera frames both towns, the march plays, then
        /// the battle starts with the enemy as attacker. No map data changes until the battle
        /// returns.
        /// </summary>
        public IEnumerator OnEnemyAttack(DataSet.UIMapData cu)
        {

            var dvTmp = new MapDivisions(cu);
            var bf = cu.selectTown.GetCorpsMove(dvTmp.from, cu.targetTown, true);
            _cue.Clear();
            Vector3 c0 = _TargetDrawer.GetTarget(cu.selectTown.id).transform.position;
            Vector3 c1 = _TargetDrawer.GetTarget(cu.targetTown.id).transform.position;
            _cue.Add(MAPMOTIONS.CameraTownHF, c0, c1);
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, cu.selectTown.id, cu.targetTown.id, bf);
            yield return _cue.CueStartWait();

            UserDataSet.Save.mapData.mapstate = UIMapState.enemybattle;
            OnBattleStart(cu, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.敵軍);
        }

        /// <summary>
        /// Enemy capture of an empty town. Ownership changes before the animation, then the
        /// EnemyHeld end check runs; only result 2 ends the scene and any other value returns to
        /// the enemy loop.
        /// </summary>
        public IEnumerator OnEnemyHoed(DataSet.UIMapData cu)
        {

            var dvTmp = new MapDivisions(cu);
            var bf = cu.selectTown.GetCorpsMove(dvTmp.from, cu.targetTown, false);
            cu.targetTown.CorpsShift(cu.selectTown, dvTmp);
            cu.targetTown.TownShift(cu.selectTown.dominion);
            _cue.Clear();
            Vector3 c0 = _TargetDrawer.GetTarget(cu.selectTown.id).transform.position;
            Vector3 c1 = _TargetDrawer.GetTarget(cu.targetTown.id).transform.position;
            _cue.Add(MAPMOTIONS.CameraTownHF, c0, c1);
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, cu.selectTown.id, cu.targetTown.id, bf);
            _cue.Add(MAPMOTIONS.PosUpdate, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.PosUpdate, cu.selectTown.id);
            _cue.Add(MAPMOTIONS.Audio, _HeldAudio);
            _cue.Add(MAPMOTIONS.UnDropIDAll, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.TownUpdate, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.Standby, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.Standby, cu.selectTown.id);

            yield return _cue.CueStartWait();


            //ミッション終了判定
            Debug.Log("ミッション終了判定 EnemyHeld".Red());
            _gameloop.OnEndCheck(GameLoopEvents.EndState.EnemyHeld);
            if (UserDataSet.Save.mapData.result == 2)
            {
                yield return OnMapSceneEnd(2);
            }
        }

        /// <summary>
        /// Clears the town's corps and sets them again from the selection's from-divisions, playing
        /// the death sound and an Outside motion with the layout read beforehand.
        /// </summary>
        public IEnumerator OnEnemyDead(DataSet.UIMapData cu)
        {
            var pl = UserDataSet.Save.divisions.enemy;
            var dvTmp = new MapDivisions(cu);
            var bf = cu.selectTown.GetCorpsMove(dvTmp.from);
            cu.selectTown.CorpsRemove();
            cu.selectTown.CorpsSet(dvTmp.from);

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _DeadAudio);
            _cue.Add(MAPMOTIONS.Outside, cu.selectTown.id, bf);
            _cue.Add(MAPMOTIONS.PosUpdate, cu.selectTown.id);
            _cue.Add(MAPMOTIONS.Standby, cu.selectTown.id);
            yield return _cue.CueStartWait();
            _topUnit.DrawUpdate();
        }
    }
}
