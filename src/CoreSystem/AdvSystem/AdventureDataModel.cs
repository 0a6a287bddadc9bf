/*
 * Plays a scenario made of cuts: a coroutine state machine, UpdateMainLoop, moves through
 * MainLoopStatus values, loading the scenario file on start, choosing the next cut to draw, and
 * waiting for input on standby. CutsStart loads the scenario JSON into cutdata. CutsNext walks
 * controlData.indexNum forward and handles call and return, file and label jumps, and skip, auto
 * and jump modes. execSceneView then builds the stage and shows text or a selector. Player-facing
 * methods such as OnNext, OnSkipMode and onSelected only change _mainLoopStatus or controlData
 * flags, which the loop reads on a later frame. OnStartAvg must run first to create the event user
 * and start the loop, and controlData carries the file name, index, jump targets and lock flags
 * between all of these.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Holds the current scenario (cutdata), the current cut (stage) and the loop status, and
    /// exposes the input entry points the UI calls.
    /// </summary>
    public class AdventureDataModel : CoreMonoBehaviour
    {

        /// <summary>
        /// Receives the face-window camera effect in SetViewDataStage: either the main cut's
        /// cam_efx or the window's own faceeffect.
        /// </summary>
        [SetComponent("./FaceCamera")]
        public FaceCameraHandler FaceCamera;
        /// <summary>
        /// Created in OnStartAvg; runs the scenario's load events and each cut's pre and select
        /// events by function name.
        /// </summary>
        AdvEventUserBase _advEventUser;
        /// <summary>
        /// Keeps the last non-empty fileTag seen, so cuts without a tag still pass the most recent
        /// one to sceneSkipCheck.
        /// </summary>
        private string _tagBuff = string.Empty;

        /// <summary>
        /// Front overlay that snapScreen2 fills with a copy of the previous frame; transitions then
        /// animate its material _Range to reveal the new stage.
        /// </summary>
        [SerializeField, SetComponent("./AdvMain/Stage/FrontRawImage")]
        MaterialHandler _fontRawTexture;
        /// <summary>
        /// Source texture copied into the front overlay's render texture by the snapshot
        /// coroutines.
        /// </summary>
        [SerializeField, SetComponent("./AdvMain/Stage/BackRawImage")]
        RawImage _backRawTexture;
        /// <summary>
        /// Colour, mask and image overlay driven by the cut's fix effect; InitProcess sets its
        /// starting state.
        /// </summary>
        [SerializeField, SetComponent("./AdvMain/Stage/FadeRawImage")]
        MaterialHandler _FixImage;
        public bool editmode;

        /// <summary>
        /// Current cut, assigned in CheckDrawViewData. It is null until the first cut is checked,
        /// and its controlCall is read at the start of the next CutsNext pass.
        /// </summary>
        [NonSerialized]
        public ViewControlData stage;
        /// <summary>
        /// Set by ScenarioLoad; keeps its previous value if the scenario asset fails to load.
        /// </summary>
        [NonSerialized]
        public ViewControlRoot cutdata;

        /// <summary>
        /// True while execViewTxt or execViewSelector is running; execSceneView skips starting a
        /// second text display while it is set.
        /// </summary>
        public bool isTextView = false;

        /// <summary>
        /// Rebuilt for each selector cut; its positions match the button indexes that onSelected
        /// receives, not the positions in stage.select.
        /// </summary>
        [NonSerialized]
        public System.Collections.Generic.List<ViewSelectData> enableSelectors;
        /// <summary>
        /// Realtime deadline for auto mode, set in execSceneView as now plus options.autoModeTime;
        /// 0 after OnResetAutoMode.
        /// </summary>
        float _autoModeExecTime;
        /// <summary>
        /// While true, the standby state waits for the voice to stop before checking the auto
        /// deadline. The deadline itself is not extended, so if the voice outlasts it, the cut
        /// advances on the first frame after the voice ends.
        /// </summary>
        public bool _autoModeIsVoice;

        [SerializeField, SetComponent("./AdvMain")]
        AdventureDataControl _advDataControl;
        public BackStageHandler BackStage
        {
            get { return _advDataControl.BackStage; }
        }
        public CharsStageHandler CharsStage
        {
            get { return _advDataControl.CharsStage; }
        }
        public MainCameraHandler MainCamera
        {
            get { return _advDataControl.MainCamera; }
        }
        public AdventureUiControl UiBase
        {
            get { return _advDataControl.UiBase; }
        }

        public bool TextReadMode = false;

        /// <summary>
        /// Value that systemData.SetReadLog returned for the current cut; when true and
        /// skipModeColor is on, text is tinted with _tagdColor.
        /// </summary>
        private bool _logSetter;

        /// <summary>
        /// Null when GameDataSaveSet has no instance; almost every method here dereferences it
        /// without a check.
        /// </summary>
        public AdvDataControlUser controlData
        {
            get
            {
                return GameDataSaveSet.Instance != null ? GameDataSaveSet.Instance.advDataControlUser : null;
            }
        }
        public AdvDataControlSystem systemData
        {
            get
            {
                return SystemDataSet.Save.advDataControl;
            }
        }
        public AdvOptionDataSet options
        {
            get { return OptionSaveSet.Save.advOption; }
        }
        public MainLoopStatus LoopStatus
        {
            get { return _mainLoopStatus; }
        }

        [SerializeField]
        private bool _jumpStop;

        /// <summary>
        /// Recomputed for each drawn cut in CutsNext from the lock flags, so setting it directly
        /// only lasts until the next cut.
        /// </summary>
        public bool IsSkipMode = false;
        public bool IsAutoMode = false;
        public bool IsJumpMode = false;
        /// <summary>
        /// True while a cut is being passed over by scene jump; CheckDrawViewData sets and clears
        /// it.
        /// </summary>
        public bool IsJumpingMode = false;
        private MainLoopStatus _mainLoopStatus;

        [SerializeField]
        private Color _tagdColor;
        [SerializeField]
        private Color _selectColor;

        /// <summary>
        /// Set once CutsStart has finished for the first time.
        /// </summary>
        public bool CutStandby;

        /// <summary>
        /// Clears the mode flags so a fresh object never starts skipping, auto-playing or jumping.
        /// </summary>
        new private void Awake()
        {
            IsSkipMode = false;
            IsAutoMode = false;
            IsJumpMode = false;
            Debug.Log("AdventureDataModel.Awake".Magenta());
        }
        /// <summary>
        /// When the save data was already loaded, releases its lock as the scene starts.
        /// </summary>
        new private void Start()
        {
            if (controlData.isLoaded)
            {
                controlData.SetLockRelease();
            }
            Debug.Log("AdventureDataModel.Start".Magenta());
        }

        new private void Update()
        {

        }

        /// <summary>
        /// Handle of the running UpdateMainLoop coroutine, kept so it can be stopped on destroy or
        /// before a restart.
        /// </summary>
        Coroutine _task = null;
        new public void OnDestroy()
        {
            if (_task != null)
            {
                StopCoroutine(_task);
            }
        }

        /// <summary>
        /// In simple mode the fix overlay is transparent and off; otherwise it starts as an enabled
        /// opaque black cover, hiding the stage until a cut reveals it.
        /// </summary>
        public void InitProcess()
        {
            if (controlData.advMode== AdvMode.simple)
            {
                _FixImage.image.color = Color.clear;
                _FixImage.targetEnabled = false;
            } else
            {
                _FixImage.image.color = Color.black;
                _FixImage.targetEnabled = true;
            }
        }

        /// <summary>
        /// Builds the event user and (re)starts the main loop at the start state. Calling it again
        /// stops the running loop first, so only one loop ever drives the model.
        /// </summary>
        public void OnStartAvg()
        {
            Debug.Log("onStartAvg.jumplabel= " + controlData.jumplabel);
            // Looks the event class up by name, so a project-specific subclass is used when
            // present and the base class otherwise.
            Type type = Type.GetType("CoreSystem.AdvSystem.AdvEventUser");
            if (type != null)
            {
                _advEventUser = Activator.CreateInstance(type) as AdvEventUserBase;
            }
            else
            {
                _advEventUser = new AdvEventUserBase();
            }
            Debug.Log("onStartAvg._advEventUser({0})= {1}".Params(type, _advEventUser));
            _mainLoopStatus = MainLoopStatus.start;
            if (_task != null)
            {
                StopCoroutine(_task);
            }
            _task = StartCoroutine(UpdateMainLoop());
        }

        /// <summary>
        /// Runs until the status becomes end and yields one frame per pass. States with no case
        /// here (execute and pre) just idle while a nested coroutine decides the next status.
        /// </summary>
        IEnumerator UpdateMainLoop()
        {
            while (_mainLoopStatus != MainLoopStatus.end)
            {
                switch (_mainLoopStatus)
                {
                    // The status is set to execute before yielding, so the loop has a defined
                    // state while CutsStart runs; it becomes cut once loading finishes.
                    case MainLoopStatus.start:
                        CoreModalControl.Instance.SetLock(false);
                        _mainLoopStatus = MainLoopStatus.execute;


                        if (!controlData.RecollectionMode)
                        {
                            // Outside recollection mode, jump is forced on when any scene-skip
                            // option is above zero and sceneJump is set; otherwise the saved value
                            // stays. Example: sceneSkipS 0, sceneSkipH 2, sceneJump true gives
                            // true.
                            controlData.LockJumpButton = (options.sceneSkipS > 0 || options.sceneSkipH > 0) && options.sceneJump ? true : controlData.LockJumpButton;
                        }
                        else
                        {
                            controlData.LockJumpButton = false;
                        }
                        IsJumpMode = controlData.LockJumpButton;

                        // If the root manager has not started, jump mode is turned off regardless
                        // of the options.
                        if (RootManager.RootManager.isStart)
                        {
                            IsJumpMode = controlData.LockJumpButton;
                        }
                        else
                        {
                            controlData.LockJumpButton = false;
                            IsJumpMode = false;
                        }

                        yield return CutsStart();
                        CutStandby = true;
                        _mainLoopStatus = MainLoopStatus.cut;
                        break;
                    // Restores jump mode when the lock still requests it. The status then goes to
                    // execute while CutsNext runs; CutsNext or execSceneView writes the next
                    // status.
                    case MainLoopStatus.cut:
                        CoreModalControl.Instance.SetLock(false);
                        if (!IsJumpMode && controlData.LockJumpButton)
                        {
                            IsJumpMode = true;
                        }
                        _mainLoopStatus = MainLoopStatus.execute;
                        yield return CutsNext();
                        break;
                    // A single synchronous step: GoNext ends the cut, which leads back to the cut
                    // state on the next pass.
                    case MainLoopStatus.next:
                        _mainLoopStatus = MainLoopStatus.execute;
                        GoNext();
                        break;
                    // Only auto mode acts here; a manual advance arrives through OnNext or
                    // OnSkipMode changing the status.
                    case MainLoopStatus.standby:
                        if (controlData.stageStatus == AdvStageStatus.clickWaits)
                        {
                            if (IsAutoMode)
                            {
                                if (_autoModeIsVoice)
                                {
                                    if (!SoundManager5.Instance.IsVoicePlay()) _autoModeIsVoice = false;
                                }
                                else
                                {
                                    // The bar is the ratio of absolute realtime to the deadline:
                                    // at 100 s with a deadline of 103 s it shows about 0.97, and
                                    // it reaches 1 at the deadline.
                                    UiBase.autoBarFillAmount = Time.realtimeSinceStartup / _autoModeExecTime;

                                    if (Time.realtimeSinceStartup >= _autoModeExecTime)
                                    {
                                        OnResetAutoMode();
                                        _mainLoopStatus = MainLoopStatus.next;
                                    }
                                }
                            }
                        }
                        break;
                }
                yield return null;
            }

            // Runs only after the loop reaches end, handing the last cut's jumpOtption to the
            // modal controller.
            CoreModalControl.Instance.RestorModalGoNode(stage.jumpOtption);
            yield break;
        }

        /// <summary>
        /// Cuts short the running move tweens before leaving the cut. stopTweenNext is used when
        /// move actions are disabled and stopTween otherwise. It then ends the cut.
        /// </summary>
        private void GoNext()
        {
            if (!options.MoveActionEnable)
            {
                for (int i = 0; i < BackStage.bgSprites.Length; i++)
                {
                    BackStage.bgSprites[i].stopTweenNext();
                }
                for (int i = 0; i < CharsStage.Sprites.Length; i++)
                {
                    CharsStage.Sprites[i].stopTweenNext();
                }
                MainCamera.moveControl.stopTweenNext();
            }
            else
            {
                for (int i = 0; i < BackStage.bgSprites.Length; i++)
                {
                    BackStage.bgSprites[i].stopTween();
                }
                for (int i = 0; i < CharsStage.Sprites.Length; i++)
                {
                    CharsStage.Sprites[i].stopTween();
                }
                MainCamera.moveControl.stopTween();
            }
            OnCutsEnd();
        }

        /// <summary>
        /// Shared by all instances; when true, cuts without text do not advance on their own.
        /// </summary>
        public static bool stepMode = false;
        /// <summary>
        /// Moves to the following cut index and returns the loop to the cut state; any jump set on
        /// controlData is applied by the next CutsNext.
        /// </summary>
        public void OnCutsEnd()
        {
            controlData.indexNum++;
            _mainLoopStatus = MainLoopStatus.cut;
        }

        /// <summary>
        /// Loads "scenario/" plus the given name from its asset bundle; if the asset comes back
        /// null, cutdata is left as it was.
        /// </summary>
        public IEnumerator ScenarioLoad(string fn)
        {
            string fname = "scenario/" + fn;
            yield return AssetLoad.AssetBundleMount(fname);
            TextAsset t = AssetLoad.LoadToUnMount<TextAsset>(fname);
            if (t != null)
            {
                cutdata = BinaryLoad.JsonToObject<ViewControlRoot>(t.text);
            }
            yield break;
        }

        /// <summary>
        /// Prepares a scenario file: it stops all audio, ends skip when skipModeScene asks for it,
        /// then loads the file and its load events unless the pending label is "scene".
        /// </summary>
        IEnumerator CutsStart()
        {
            Debug.Log("AdventureDataModel.CutsStart");

            SoundManager5.Instance.StopVoice();
            SoundManager5.Instance.StopAtoms();
            SoundManager5.Instance.StopSound();

            if (options.skipModeScene && IsSkipMode)
            {
                OnSkipFalse(false);
            }

            if (controlData.jumplabel != "scene")
            {
                Debug.Log("AdventureDataModel.ScenarioLoad = " + controlData.filename);
                yield return ScenarioLoad(controlData.filename);

                if (cutdata != null)
                {
                    Debug.Log("AdventureDataModel.StartIndex = {0}".Params(controlData.indexNum));
                    controlData.indexMax = cutdata.Count;
                    // Clamps a saved index past the end onto the last cut; for example, indexMax
                    // 10 with indexNum 12 becomes 9.
                    if (controlData.indexNum >= controlData.indexMax) controlData.indexNum = controlData.indexMax - 1;
                    if (!string.IsNullOrEmpty(cutdata.fileEvent))
                    {
                        Debug.Log("AdventureDataModel.OnLoadEvent = " + cutdata.fileEvent);
                        // A trailing ';' is dropped before splitting, so "a;b;" runs events a and
                        // b with no empty entry.
                        string[] evs = cutdata.fileEvent.TrimEnd(';').Split(';');
                        for (int i = 0; i < evs.Length; i++)
                        {
                            _advEventUser.CallFunction(evs[i], cutdata, null, -1, EventClassBase.EventType.Load);
                        }
                    }

                    // Collects the part before '@' of every asset name containing "char", without
                    // duplicates, and mounts each bundle. "char01@face" and "char01@body" mount
                    // "char01" once.
                    System.Collections.Generic.List<string> cl = new System.Collections.Generic.List<string>();
                    for (int i = 0; i < cutdata.assets.Count; i++)
                    {
                        if (cutdata.assets[i].Contains("char"))
                        {
                            var rr = cutdata.assets[i].Split('@');
                            if (!cl.Contains(rr[0]))
                            {
                                cl.Add(rr[0]);
                            }
                        }
                    }
                    for (int i = 0; i < cl.Count; i++)
                    {
                        yield return AssetLoad.AssetBundleMount(cl[i]);
                    }
                }
            }
            yield break;
        }
        /// <summary>
        /// Advances from controlData.indexNum to the next cut that draws, running execSceneView for
        /// it, or stops early for a file jump or the "QUIT" label. stack holds an override status;
        /// standby means none.
        /// </summary>
        public IEnumerator CutsNext()
        {
            MainLoopStatus stack = MainLoopStatus.standby;

            while (cutdata.Count > controlData.indexNum)
            {
                // With VoiceCutEnable, the voice is stopped once for each cut examined.
                if (options.VoiceCutEnable)
                {
                    SoundManager5.Instance.StopVoice();
                }
                Debug.Log("CutsNext = {0}/{1}".Monitor(controlData.indexNum, cutdata.count));

                if (controlData.jumplabel!="QUIT")
                {
                    // stage is still the previous cut here, so its controlCall acts on leaving it.
                    // Code 1 pushes the current file and index (already past the calling cut) and
                    // marks a call. Code 2 pops the stack when it is enabled, restoring file,
                    // index and call flag. It is cleared so it fires once.
                    if (stage != null)
                    {
                        if (stage.controlCall == 1)
                        {
                            controlData.stackCall(controlData.filename, controlData.indexNum, controlData.IsCall);
                            controlData.IsCall = true;
                        }
                        else if(controlData.IsEnableCallStack)
                        {
                            if (stage.controlCall == 2)
                            {
                                var re = controlData.returnCall();
                                controlData.jumpfile = re.file;
                                controlData.indexNum = re.index;
                                controlData.IsCall = re.isCall;
                            }
                        }
                        stage.controlCall = 0;
                    }
                    // A pending file jump ends this pass with status start, so CutsStart loads the
                    // new file. A label set together with it stays pending and is resolved in the
                    // new file.
                    if (!string.IsNullOrEmpty(controlData.jumpfile))
                    {
                        controlData.filename = controlData.jumpfile;
                        controlData.jumpfile = string.Empty;
                        stack = MainLoopStatus.start;
                        break;
                    }
                    if (!string.IsNullOrEmpty(controlData.jumplabel))
                    {
                        controlData.indexNum = seekLabelIndex(controlData.jumplabel);
                        controlData.jumplabel = string.Empty;
                    }

                    // Rechecked because a label seek can move the index past the last cut.
                    if (cutdata.Count > controlData.indexNum)
                    {
                        // Skip precedence: the skip button lock forces it on, otherwise
                        // LockSkipControl decides, and jump mode always turns it off.
                        if (controlData.LockSkipButton)
                        {
                            IsSkipMode = true;
                        } else
                        {
                            IsSkipMode = controlData.LockSkipControl;
                        }

                        if (IsJumpMode)
                        {
                            IsSkipMode = false;
                        }
                        // A positive LockSkipAuto skips every cut below that index. For example,
                        // with 30, cuts 0 to 29 skip; at 30 the value becomes -1 and skip stops,
                        // so it acts only once.
                        if (controlData.LockSkipAuto > 0)
                        {
                            if (controlData.indexNum < controlData.LockSkipAuto)
                            {
                                IsSkipMode = true;
                            } else
                            {
                                controlData.LockSkipAuto = -1;
                                IsSkipMode = false;
                            }
                        }
 
                        if (IsSkipMode)
                        {
                            SoundManager5.Instance.StopVoice();
                            SoundManager5.Instance.StopVoiceBack();
                            SoundManager5.Instance.StopAtoms();
                            SoundManager5.Instance.StopSound();
                        }

                        // Auto mode follows its button lock only when not skipping; during skip it
                        // keeps its previous value.
                        if (!IsSkipMode)
                        {
                            IsAutoMode = controlData.LockAutoButton;
                        }

                        // Stops any typewriter loop still running from the previous cut.
                        textCounterEnable = false;
                        // Must run before SetReadLog below, because CheckDrawViewData reads the
                        // read log to decide whether skip continues on unread text.
                        var cdd = CheckDrawViewData();

                        // Cuts whose fileTag contains "saveTagControl;" record scene-skip data and
                        // the scene log.
                        if (stage != null && stage.fileTag.IndexOf("saveTagControl;")!=-1)
                        {
                            Debug.Log("saveTagControl;".Red());
                            systemData.sceneSkipSave(stage.fileTag, options);
                            controlData.SetSceneLog(stage.fileTag);
                        }

                        _logSetter = systemData.SetReadLog(controlData.filename, controlData.indexNum);

                        // A drawable cut waits one frame, then runs the full scene, which sets the
                        // next status itself. A non-drawing cut advances the index and costs one
                        // frame, so five control cuts in a row take five frames.
                        if (cdd)
                        {
                            yield return null;
                            yield return execSceneView();
                            break;
                        }
                        else
                        {
                            controlData.indexNum++;
                            yield return null;
                        }
                    }
                } else
                {
                    // The "QUIT" label clears the label and ends playback after this pass.
                    controlData.jumplabel = string.Empty;
                    stack = MainLoopStatus.end;
                    break;
                }
            }

            // Past the last cut: inside a call, it returns to the caller's saved file and index
            // and restarts loading; otherwise playback ends.
            if (cutdata.Count <= controlData.indexNum)
            {
                if (controlData.IsCall)
                {
                    var re = controlData.returnCall();
                    controlData.jumpfile = string.Empty;
                    controlData.filename = re.file;
                    controlData.indexNum = re.index;
                    controlData.IsCall = re.isCall;
                    _mainLoopStatus = MainLoopStatus.start;
                } else
                {
                    controlData.jumplabel = string.Empty;
                    _mainLoopStatus = MainLoopStatus.end;
                }
            }
            else
            {
                // Only an explicit override replaces the status that execSceneView already set.
                if (stack != MainLoopStatus.standby)
                {
                    _mainLoopStatus = stack;
                }
            }

            var rm = GameDataSaveSet.Instance.rootManagerSaveSet;
            // Shows the scene title when the current cut set a subtitle; CheckDrawViewData copies
            // it from each cut.
            if (rm.SaveSubName != string.Empty)
            {
                UiBase.ShowSceneJumpName(rm.SaveName + " " + rm.SaveSubName);
            }
            yield break;
        }

        /// <summary>
        /// Draws the current cut. It snapshots the previous frame onto the front overlay, builds
        /// the new stage underneath, reveals it with a transition, plays sound and moves, then
        /// shows a selector or text. It finishes with next for cuts without text or when skipping,
        /// and standby otherwise.
        /// </summary>
        IEnumerator execSceneView()
        {
            if (!stage.select_enable)
            {
                UiBase.CanvasWindow.SetText(string.Empty);
            }
            _FixImage.targetEnabled = false;
            _fontRawTexture.targetEnabled = false;
            UiBase.CanvasFixEffect.enabled = false;
            UiBase.NoneWaits();
            // The snapshot must come before SetViewDataStage so the old picture covers the stage
            // while it is rebuilt.
            yield return snapScreen2();

            if (stage.effect.fix_enable)
            {
                yield return initFixImageScene();
            }
            yield return SetViewDataStage(IsSkipMode);

            // Transitions run only when not skipping and move actions are enabled; otherwise the
            // overlay is hidden at once.
            if (stage.effect.transfx_enabled && !IsSkipMode && options.MoveActionEnable)
            {
                yield return execTransScene();
            }
            else
            {
                execTransSceneEnd();
            }
            if (stage.effect.fix_enable && !IsSkipMode && options.MoveActionEnable)
            {
                execFixImageScene();
            }

            if (!IsSkipMode)
            {
                // With move actions disabled, execSoundPlay receives false and plays only sounds
                // that have no delay.
                yield return execSoundPlay(options.MoveActionEnable);
            }

            if (!IsSkipMode && options.MoveActionEnable)
            {
                execMovePlay();
                yield return new WaitForSecondsRealtime(stage.preWait);
            }
            yield return new WaitForEndOfFrame();

            // Selector cuts end in standby with stageStatus left as execViewSelector, so auto mode
            // cannot advance them; only onSelected moves on.
            if (stage.select_enable)
            {
                execViewSelector();
                Debug.Log(controlData.stageStatus);
                UiBase.onClickSelectWait();
            } else
            {
                // A cut without a window or without text advances by itself, unless stepMode holds
                // it.
                if (!stage.window_enable || string.IsNullOrEmpty(stage.window.text))
                {
                    if (!stepMode) _mainLoopStatus = MainLoopStatus.next;
                    yield break;
                }
                UiBase.onClickTextWait();
                if (!isTextView)
                {
                    yield return execViewTxt(IsSkipMode);
                }

                // Skipping shows the text, then moves on at once without waiting for a click.
                if (IsSkipMode || controlData.LockSkipControl)
                {
                    controlData.stageStatus = AdvStageStatus.clickSkip;
                    _mainLoopStatus = MainLoopStatus.next;
                    yield break;
                }

                if (IsAutoMode)
                {
                    // Sets the auto deadline, for example 50.0 s now plus autoModeTime 3 gives
                    // 53.0 s; the standby state compares against it.
                    _autoModeExecTime = Time.realtimeSinceStartup + options.autoModeTime;
                }

                CoreModalControl.Instance.SetLock(true);
                controlData.stageStatus = AdvStageStatus.clickWaits;
                UiBase.OnClickWait(!IsAutoMode);
            }
            _mainLoopStatus = MainLoopStatus.standby;
            yield break;
        }

        /// <summary>
        /// Makes the cut at indexNum current and copies its jump targets into controlData. It
        /// returns false for control cuts and for cuts passed over by scene jump. It also decides
        /// whether skip stops at this cut.
        /// </summary>
        private bool CheckDrawViewData()
        {
            controlData.stageStatus = AdvStageStatus.CheckDrawViewData;
            stage = cutdata.cuts[controlData.indexNum];
            if (!string.IsNullOrEmpty(stage.fileTag))
            {
                if (_tagBuff != stage.fileTag){
                    _tagBuff = stage.fileTag;
                }
            }

            // Control cuts are never drawn, but their pre-events and jump values still apply.
            bool rt = !stage.controlCut;
            GameDataSaveSet.Instance.rootManagerSaveSet.SaveSubName = stage.subTitle;
            controlData.jumplabel = stage.jumplabel;
            controlData.jumpfile = stage.jumpfile;

            if (stage.preEvent != null)
            {
                int evt = executeEvent(stage.preEvent, EventClassBase.EventType.Pre, -1);
                // A pre-event result picks one of the event's labels: 1 with labels ["a","b"]
                // jumps to "b"; -1 or an out-of-range value keeps the cut's own label.
                if (evt > -1 && evt < stage.preEvent.label.Count)
                {
                    controlData.jumplabel = stage.preEvent.label[evt];
                }
            }
            if (!string.IsNullOrEmpty(controlData.jumplabel)) Debug.Log("setViewDataExec.controlData.jumplabel= " + controlData.jumplabel);

            // In jump mode without auto, a passing sceneSkipCheck hides the cut and shows the jump
            // overlay, except on selector cuts, which stop the overlay so a choice can be made. A
            // failing check ends jump mode.
            if (IsJumpMode && !IsAutoMode)
            {
                if (!GameDataSaveSet.Instance.advDataControlUser.RecollectionMode && !controlData.LockJump && systemData.sceneSkipCheck(_tagBuff, options, controlData.filename, controlData.indexNum, false))
                {
                    OnSkipFalse(false);
                    if (!stage.select_enable)
                    {
                        var rm = GameDataSaveSet.Instance.rootManagerSaveSet;
                        string file = string.Empty;
                        if (rm.SaveSubName != string.Empty)
                        {
                            file = rm.SaveName + " " + rm.SaveSubName;
                        }

                        rt = false;
                        SoundManager5.Instance.StopAll();

                        UiBase.ShowSceneJump(true, file);
                        IsJumpingMode = true;


                        controlData.stageStatus = AdvStageStatus.sceneSkip;
                    }
                    else
                    {
                        UiBase.ShowSceneJump(false, string.Empty);
                        IsJumpingMode = false;
                    }
                }
                else
                {
                    UiBase.ShowSceneJump(false, string.Empty);
                    IsJumpingMode = false;
                    OnSkipFalse(false);
                    OnSceneJumpStop();
                }
            }
            else if (options.skipModeSelect && stage.select_enable && IsSkipMode)
            {
                OnSkipFalse(false);
            }
            else if (!systemData.GetReadLog(controlData.filename, controlData.indexNum) && !options.skipModeType && IsSkipMode)
            {
                OnSkipFalse(false);
            }
            return rt;
        }

        /// <summary>
        /// Builds the stage for the current cut: backgrounds, characters, camera and its effects,
        /// face camera, window and BGM. skp is also true when move actions are disabled, so
        /// positions are set without animation.
        /// </summary>
        IEnumerator SetViewDataStage(bool skip = false)
        {
            controlData.stageStatus = AdvStageStatus.SetViewDataStage;
            bool skp = skip || !options.MoveActionEnable;
            if (stage != null)
            {
                for (int i = 0; i < stage.bgimage.Count; i++)
                {
                    // Only backgrounds whose path contains savedImageDir are logged, by file name
                    // without extension.
                    if (stage.bgimage[i].image.IndexOf(options.savedImageDir)!=-1)
                    {
                        systemData.SetImageLog(System.IO.Path.GetFileNameWithoutExtension(stage.bgimage[i].image));
                    }
                }

                // Only the background load is awaited; the character sprites are set without
                // waiting.
                yield return BackStage.IESetBGSprite(stage.bgimage, false, skp);

                CharsStage.SetSubSprite(stage.subimage, false, skp);

                CharsStage.SetSprite(stage.mainimage, false, skp);

                if (skp)
                {
                    MainCamera.moveControl.setData2Transform(stage.camrrapos);
                } else
                {
                    MainCamera.moveControl.updateCam2Transform(stage.camrrapos);
                }

                if (stage.effect.cam_efx.enable)
                {
                    MainCamera.SetCameraEfx(stage.effect);
                }
                else
                {
                    MainCamera.SetCameraEfx(null);
                }

                if (stage.window != null)
                {
                    // In sync mode the face camera copies the main camera effect and its enable
                    // flag; otherwise it uses its own settings or none.
                    if (stage.window.faceeffect.sync)
                    {
                        stage.window.faceeffect.enable = stage.effect.cam_efx.enable;
                        FaceCamera.SetCameraEfx(stage.effect.cam_efx);
                    }
                    else if (stage.window.faceeffect.enable)
                    {
                        FaceCamera.SetCameraEfx(stage.window.faceeffect);
                    }
                    else
                    {
                        FaceCamera.SetCameraEfx(null);
                    }
                }

                if (stage.effect.fixdis_enabled)
                {
                    MainCamera.SetEfx(stage.effect);
                } else
                {
                    MainCamera.SetEfx(null);
                }

                if (stage.window != null)
                {

                    if (stage.window.faceimage_enable)
                    {
                        UiBase.CanvasWindow.SetAutoFaceImage(stage.window);
                    }
                    UiBase.CanvasWindow.SetFaceImageEnable(stage.window.faceimage_enable);

                    if (stage.window_enable)
                    {
                        // windowShow receives the original skip flag, not skp, so disabling move
                        // actions alone does not change how the window appears.
                        UiBase.SetWindowAlpha(options.windowAlpha);
                        UiBase.windowShow(skip);
                        UiBase.CanvasWindow.SetWindowImage(stage.window.windowimage);
                    }
                    else
                    {
                        UiBase.windowHide();
                    }

                } else
                {
                    UiBase.windowHide();
                }
            }
            // An empty BGM file stops the music after its delay. A different file is loaded and
            // started with a 0.3 s fade, or no fade when skipping. The same file keeps playing
            // untouched.
            if (stage.audio.bgm != null)
            {
                if (string.IsNullOrEmpty(stage.audio.bgm.file))
                {
                    SoundManager5.Instance.StopBgm(stage.audio.bgm.delay);
                }
                else if(!string.IsNullOrEmpty(stage.audio.bgm.file) && SoundManager5.Instance.bgm.file != stage.audio.bgm.file)
                {
                    string fname = stage.audio.bgm.file;
                    yield return AssetLoad.AssetBundleMount(fname);
                    var bgmAudioClip = AssetLoad.LoadToUnMount<AudioClip>(fname);
                    if (bgmAudioClip != null)
                    {
                        SoundManager5.Instance.PlayBgm(
                            bgmAudioClip,
                            stage.audio.bgm.file,
                            stage.audio.bgm.restor ? 2 : 0,
                            skip ? 0 : 0.3f);
                    }
                }
            }

            // Every named BGM is logged, including one already playing.
            if (stage.audio.bgm != null)
            {
                if (!string.IsNullOrEmpty(stage.audio.bgm.file))
                {
                    systemData.SetBgmLog(stage.audio.bgm.file);
                }
            }

            if (stage.audio.voicestop)
            {
                SoundManager5.Instance.StopVoice();
            }
            if (stage.audio.soundstop)
            {
                SoundManager5.Instance.StopSound();
            }

            yield break;
        }

        /// <summary>
        /// Advances only from standby, so clicks while a cut is still drawing are ignored.
        /// </summary>
        public void OnNext()
        {
            if (_mainLoopStatus == MainLoopStatus.standby)
            {
                _mainLoopStatus = MainLoopStatus.next;
            }
        }

        /// <summary>
        /// Completes the text tweens without their callbacks and forces the cut state. The index is
        /// not moved, so CutsNext restarts at the current indexNum.
        /// </summary>
        public void OnCutNext()
        {
            UiBase.CanvasWindow.CanvasText.DOComplete(false);
            _mainLoopStatus = MainLoopStatus.cut;
        }

        /// <summary>
        /// A channel of -1 checks the main voice volume; any other value indexes subVoiceVolume.
        /// The result is true when that volume is non-zero.
        /// </summary>
        public bool GetVolPlayVoice(int nt)
        {
            if (nt != -1) return (SoundManager5.Save.subVoiceVolume[nt] != 0);
            return (SoundManager5.Save.VoiceVolume != 0);
        }

        /// <summary>
        /// Cleared from outside to end the typewriter loop early.
        /// </summary>
        public bool textCounterEnable = false;
        /// <summary>
        /// Shows the current cut's text. It sets the name and a colour for read or unread text,
        /// adds the line to the backlog, plays the voice, then reveals the characters over time
        /// unless skipping or the text speed is 0.
        /// </summary>
        IEnumerator execViewTxt(bool skip)
        {
            controlData.stageStatus = AdvStageStatus.execViewTxt;
            isTextView = true;
            if (stage.window_enable)
            {

                UiBase.CanvasWindow.CanvasText.fontSize = stage.window.textsize;
                UiBase.CanvasWindow.CanvasText.text = string.Empty;
                UiBase.CanvasWindow.SetName(stage.window.name);

                if (_logSetter)
                {
                    if (options.skipModeColor)
                    {
                        UiBase.CanvasWindow.SetColor(_tagdColor);
                    }
                    else
                    {
                        UiBase.CanvasWindow.SetColor(Color.white);
                    }
                }
                else
                {
                    UiBase.CanvasWindow.SetColor(Color.white);
                }

                if (stage.audio.voice!=null && !string.IsNullOrEmpty(stage.audio.voice.file))
                {
                    _advDataControl.AdvCanvasLogHandler.SetLog(stage.window.name, stage.window.text, stage.audio.voice.file, stage.audio.voice.channel);
                }
                else
                {
                    _advDataControl.AdvCanvasLogHandler.SetLog(stage.window.name, stage.window.text, string.Empty);
                }

                var texts = string.Empty;
                if (stage.window.text.Length > 0)
                {
                    // Each ';' becomes a line break, so "Hi;there" shows on two lines; the length
                    // does not change, so the character counts below stay valid.
                    texts = stage.window.text.Replace(";", "\n");
                }

                _autoModeIsVoice = false;
                if (!skip && stage.audio.voice != null && !string.IsNullOrEmpty(stage.audio.voice.file))
                {
                    SoundManager5.Instance.StopVoice();
                    if (stage.audio.voiceback != null && stage.audio.voiceback.tag!=string.Empty)
                    {
                        // The background voice is muted when its tag matches the line's voice or
                        // is "all".
                        bool g = (stage.audio.voice.tag == stage.audio.voiceback.tag || stage.audio.voiceback.tag == "all");
                        SoundManager5.Instance.MuteVoiceBack(g);
                    }
                    // The voice is loaded only when its channel volume is not zero, and only then
                    // does auto mode wait for it.
                    if (SoundManager5.Instance.GetVolPlayVoice(stage.audio.voice.channel))
                    {
                        string fname = stage.audio.voice.file;
                        yield return AssetLoad.AssetBundleMount(fname);
                        var audioClip = AssetLoad.LoadToUnMount<AudioClip>(fname);
                        SoundManager5.Instance.PlayVoice(
                            audioClip, 
                            stage.audio.voice.file,
                            true,
                            stage.audio.voice.channel
                            );
                        _autoModeIsVoice = true;
                        yield return null;
                    }
                }
                if (!skip && options.textSpeeds > 0)
                {
                    // Seconds per character are one thirtieth scaled by textSpeeds × 0.1, so a
                    // larger setting is slower. textSpeeds 5 gives about 0.0167 s, and 60
                    // characters take 1.0 s.
                    var txtSpd = 0.033333335f * (options.textSpeeds * 0.1f);
                    float waitTime = stage.window.text.Length * txtSpd; ;
                    UiBase.CanvasWindow.CanvasText.text = texts;
                    var tm = 0f;
                    UiBase.CanvasWindow.CanvasText.maxVisibleCharacters = 0;
                    textCounterEnable = true;
                    while (tm < waitTime && textCounterEnable)
                    {
                        // Visible count is floor(length × elapsed / total): 60 characters at 0.5 s
                        // of 1.0 s shows 30.
                        UiBase.CanvasWindow.CanvasText.maxVisibleCharacters = Mathf.FloorToInt(stage.window.text.Length * (tm / waitTime));
                        tm += Time.deltaTime;
                        yield return null;
                    }
                    UiBase.CanvasWindow.CanvasText.text = texts;
                    // 256 is used as the "show all" count after the reveal or an early stop.
                    UiBase.CanvasWindow.CanvasText.maxVisibleCharacters = 256;
                    textCounterEnable = false;
                }
                else
                {
                    UiBase.CanvasWindow.CanvasText.text = texts;
                    UiBase.CanvasWindow.CanvasText.maxVisibleCharacters = 256;
                    yield return null;
                }
                isTextView = false;
            }
            else
            {
                UiBase.windowHide();
                isTextView = false;
            }
            yield break;
        }

        /// <summary>
        /// Shows a choice cut. Its window text is displayed and the enabled, non-null choices are
        /// copied into enableSelectors. Each is placed on a button by position, with previously
        /// chosen options tinted _selectColor, and the select canvas becomes the active modal.
        /// </summary>
        void execViewSelector()
        {
            controlData.stageStatus = AdvStageStatus.execViewSelector;
            isTextView = true;
            UiBase.windowShow();
            UiBase.CanvasWindow.SetTexts(stage.window);

            if (_logSetter)
            {
                if (options.skipModeColor)
                {
                    UiBase.CanvasWindow.SetColor(_tagdColor);
                } else
                {
                    UiBase.CanvasWindow.SetColor(Color.white);
                }
            }
            else
            {
                UiBase.CanvasWindow.SetColor(Color.white);
            }

            if (enableSelectors == null)
            {
                enableSelectors = new System.Collections.Generic.List<ViewSelectData>();
            } else
            {
                enableSelectors.Clear();
            }

            for (int i = 0; i < stage.select.Count; i++)
            {
                if (stage.select[i] != null && stage.select[i].enable)
                {
                    enableSelectors.Add(stage.select[i]);
                }
            }
            _advDataControl.CanvasSelect.SelectReset();
            for (int i = 0; i < enableSelectors.Count; i++)
            {
                var isLog = systemData.GetSelectLog(controlData.filename, controlData.indexNum, enableSelectors[i].id);
                _advDataControl.CanvasSelect.SetSelect(i, enableSelectors[i].text, isLog? _selectColor:Color.white);
            }

            CoreModalControl.Instance.ActiveModal(_advDataControl.CanvasSelect.gameObject);
            isTextView = false;
        }

        /// <summary>
        /// n is a position in enableSelectors. It logs the choice, applies the choice's label or
        /// file only when non-empty, runs the cut's select event with the choice id, then ends the
        /// cut so CutsNext follows the jump.
        /// </summary>
        public void onSelected(int n)
        {
            if (enableSelectors[n] != null)
            {
                systemData.SetSelectLog(controlData.filename, controlData.indexNum, enableSelectors[n].id);
                _advDataControl.CanvasSelect.SelectShow(false);
                if (!string.IsNullOrEmpty(enableSelectors[n].jumplabel))
                {
                    controlData.jumplabel = enableSelectors[n].jumplabel;
                }
                if (!string.IsNullOrEmpty(enableSelectors[n].jumpfile))
                {
                    controlData.jumpfile = enableSelectors[n].jumpfile;
                }

                if (stage.preEvent != null)
                {
                    executeEvent(stage.preEvent, EventClassBase.EventType.Select, enableSelectors[n].id);
                }
                OnCutsEnd();
            }
        }

        /// <summary>
        /// Stops the Animation components on camera, background and characters, plays the cut's
        /// named clips, and waits for one clip's length in realtime. anime_wait 1 waits on the
        /// camera clip, 2 on the background and 3 on the characters.
        /// </summary>
        IEnumerator execAnimePlay()
        {
            controlData.stageStatus = AdvStageStatus.execAnimePlay;
            Animation _cam = MainCamera.gameObject.GetComponent<Animation>();
            Animation _bg = BackStage.gameObject.GetComponent<Animation>();
            Animation _cha = CharsStage.gameObject.GetComponent<Animation>();

            _cam.Stop();
            _bg.Stop();
            _cha.Stop();

            if (!string.IsNullOrEmpty(stage.anime.camera_anime) 
                || !string.IsNullOrEmpty(stage.anime.bg_anime) 
                || !string.IsNullOrEmpty(stage.anime.sprite_anime))
            {
                if (!string.IsNullOrEmpty(stage.anime.camera_anime)  && !_cam.isPlaying)
                {
                    _cam.Play(stage.anime.camera_anime);
                }
                if (!string.IsNullOrEmpty(stage.anime.bg_anime)  && !_bg.isPlaying)
                {
                    _bg.Play(stage.anime.bg_anime);
                }
                if (!string.IsNullOrEmpty(stage.anime.sprite_anime)  && !_cha.isPlaying)
                {
                    _cha.Play(stage.anime.sprite_anime);
                }

                if (stage.anime.anime_wait > 0)
                {
                    float waitLength = 0;
                    switch (stage.anime.anime_wait)
                    {
                        case 1:
                            waitLength = _cam[stage.anime.camera_anime].clip.length;
                            break;
                        case 2:
                            waitLength = _bg[stage.anime.bg_anime].clip.length;
                            break;
                        case 3:
                            waitLength = _cha[stage.anime.sprite_anime].clip.length;
                            break;
                        default:
                            waitLength = 0;
                            break;
                    }
                    
                    yield return new WaitForSecondsRealtime(waitLength);
                }
            }
        }

        /// <summary>
        /// Starts move tweens for backgrounds, characters and camera whose first move step has a
        /// positive moveTime. Sprites are addressed by the data's id, and each character also gets
        /// a colour tween on the sub sprite with the same id.
        /// </summary>
        void execMovePlay()
        {
            controlData.stageStatus = AdvStageStatus.execMovePlay;
            ViewImageData data;
            for (int i = 0; i < stage.bgimage.Count; i++)
            {
                data = stage.bgimage[i];
                if (data == null) continue;
                if (stage.bgimage[i].moveData.Count > 0 && data.moveData[0].moveTime > 0)
                {
                    BackStage.bgSprites[data.id].setMoveTween(data);
                }
            }
            for (int i = 0; i < stage.mainimage.Count; i++)
            {
                if (stage.mainimage[i] == null) continue;
                if (stage.mainimage[i].moveData.Count > 0)
                {
                    data = stage.mainimage[i];
                    if (data.moveData[0].moveTime > 0)
                    {
                        CharsStage.Sprites[data.id].setMoveTween(data);
                        CharsStage.subSprites[data.id].setColorTween(data);
                    }
                }
            }
            if (stage.camrrapos.moveData != null)
            {
                if (stage.camrrapos.moveData.Count > 0 && stage.camrrapos.moveData[0].moveTime > 0)
                {
                    MainCamera.moveControl.setCamMoveTween(stage.camrrapos);
                    Debug.Log("stage.camrrapos.moveData.Count= " + stage.camrrapos.moveData.Count);

                }
            }
        }
        /// <summary>
        /// Plays the cut's sound effects, system sound, ambient clip and background voice. s
        /// carries MoveActionEnable; when it is false, delayed sounds are left out.
        /// </summary>
        IEnumerator execSoundPlay(bool s)
        {
            controlData.stageStatus = AdvStageStatus.execSoundPlay;
            for (int i = 0; i < stage.audio.sound.Count; i++)
            {
                if (!string.IsNullOrEmpty(stage.audio.sound[i].file))
                {
                    if (s || stage.audio.sound[i].delay == 0)
                    {
                        string fname = stage.audio.sound[i].file;
                        yield return AssetLoad.AssetBundleMount(fname);
                        var audioClip = AssetLoad.LoadToUnMount<AudioClip>(fname);
                        // Each effect uses the channel "sfx" plus its list position, so the third
                        // entry plays on "sfx2".
                        SoundManager5.Instance.PlaySound("sfx" + i, audioClip, stage.audio.sound[i].delay);
                    }
                }
            }

            if (stage.audio.systemsound != null)
            {
                if (!string.IsNullOrEmpty(stage.audio.systemsound.file))
                {
                    if (s || stage.audio.systemsound.delay == 0)
                    {
                        string fname = stage.audio.systemsound.file;
                        yield return AssetLoad.AssetBundleMount(fname);
                        var audioClip = AssetLoad.LoadToUnMount<AudioClip>(fname);
                        SoundManager5.Instance.PlaySystem("system", audioClip, stage.audio.systemsound.delay);
                    }
                }
            }

            // A cut without an ambient clip stops the previous one.
            if (stage.audio.atoms != null && !string.IsNullOrEmpty(stage.audio.atoms.file))
            {
                string fname = stage.audio.atoms.file;
                yield return AssetLoad.AssetBundleMount(fname);
                var audioClip = AssetLoad.LoadToUnMount<AudioClip>(fname);
                SoundManager5.Instance.PlayAtoms(audioClip);
            }
            else
            {
                SoundManager5.Instance.StopAtoms();
            }

            // The background voice needs backVoiceEnable; it stops the line voice, then starts
            // unmuted.
            if (stage.audio.voiceback != null && options.backVoiceEnable && !string.IsNullOrEmpty(stage.audio.voiceback.file))
            {
                SoundManager5.Instance.StopVoice();
                string fname = stage.audio.voiceback.file;
                yield return AssetLoad.AssetBundleMount(fname);
                var audioClip = AssetLoad.LoadToUnMount<AudioClip>(fname);
                SoundManager5.Instance.PlayVoiceBack(audioClip);
                SoundManager5.Instance.MuteVoiceBack(false);
            }
            else
            {
                SoundManager5.Instance.StopVoiceBack();
            }
            yield break;
        }

        /// <summary>
        /// Hides the front overlay and leaves its tint opaque black for the next use.
        /// </summary>
        private void execTransSceneEnd()
        {
            _fontRawTexture.targetEnabled = false;
            _fontRawTexture.rawimage.color = new Color(0, 0, 0, 1);
        }

        /// <summary>
        /// Covers the screen in black and fades its alpha to 0 over 1 s linearly, waiting the same
        /// second before hiding it.
        /// </summary>
        IEnumerator execTransSceneLoad()
        {
            controlData.stageStatus = AdvStageStatus.execTransScene;
            _fontRawTexture.rawimage.color = new Color(0,0,0,1);
            _fontRawTexture.targetEnabled = true;
            _fontRawTexture.rawimage.DOFade(0, 1).SetEase(Ease.Linear);
            yield return new WaitForSecondsRealtime(1);
            execTransSceneEnd();
            yield break;
        }


        /// <summary>
        /// Shows the snapshot untinted with _Range at 0 and sets the cut's mask or none. It then
        /// animates _Range to 1 over transfx_time and waits the same realtime before hiding the
        /// overlay.
        /// </summary>
        IEnumerator execTransScene()
        {
            controlData.stageStatus = AdvStageStatus.execTransScene;
            _fontRawTexture.rawimage.color = new Color(1, 1, 1, 1);
            _fontRawTexture.material.SetFloat("_Range", 0);
            if (!string.IsNullOrEmpty(stage.effect.transfx_mask))
            {
                // Masks are loaded from bundles named "maskimage/" plus the mask name.
                string fname = "maskimage/" + stage.effect.transfx_mask;
                yield return AssetLoad.AssetBundleMount(fname);
                var text2d = AssetLoad.LoadToUnMount<Texture2D>(fname);
                _fontRawTexture.material.SetTexture("_MaskTex", text2d);
            }
            else
            {
                _fontRawTexture.material.SetTexture("_MaskTex", null);
            }
            _fontRawTexture.targetEnabled = true;
            _fontRawTexture.material.DOFloat(1, "_Range", stage.effect.transfx_time);
            yield return new WaitForSecondsRealtime(stage.effect.transfx_time);

            execTransSceneEnd();
            yield break;
        }

        /// <summary>
        /// Prepares the fix overlay colour, mask and image and enables it. fix_alpha 0 starts
        /// _Range at 1 (running down to 0); any other value starts at 0 (running up to 1).
        /// </summary>
        IEnumerator initFixImageScene()
        {
            Color c = stage.effect.fix_color.ToColor();
            _FixImage.image.color = c;
            float st = stage.effect.fix_alpha == 0 ? 1 : 0;
            float ed = st == 1 ? 0 : 1;
            _FixImage.material.SetFloat("_Range", st);
            if (!string.IsNullOrEmpty(stage.effect.fix_mask))
            {
                string fname = "maskimage/" + stage.effect.fix_mask;
                yield return AssetLoad.AssetBundleMount(fname);
                var text2d = AssetLoad.LoadToUnMount<Texture2D>(fname); ;
                _FixImage.material.SetTexture("_MaskTex", text2d);
            }
            else
            {
                _FixImage.material.SetTexture("_MaskTex", null);
            }
            if (!string.IsNullOrEmpty(stage.effect.fix_image))
            {
                string fname = "maskimage/" + stage.effect.fix_image;
                yield return AssetLoad.AssetBundleMount(fname);
                var text2d = AssetLoad.LoadToUnMount<Texture2D>(fname);
                // The sprite spans the whole texture with a centre pivot.
                _FixImage.image.sprite =Sprite.Create(text2d, new Rect(0, 0, text2d.width, text2d.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                _FixImage.image.sprite = null;
            }
            _FixImage.targetEnabled = true;
            yield break;
        }

        /// <summary>
        /// Animates _Range to the end value matching the start chosen in initFixImageScene, over
        /// fix_time after fix_delay.
        /// </summary>
        void execFixImageScene()
        {
            float st = stage.effect.fix_alpha == 0 ? 1 : 0;
            float ed = st == 1 ? 0 : 1;
            _FixImage.material.DOFloat(ed, "_Range", stage.effect.fix_time)
                .SetDelay(stage.effect.fix_delay);
        }

        public void OnResetAutoMode()
        {
            _autoModeExecTime = 0;
            _autoModeIsVoice = false;
        }

        /// <summary>
        /// Returns true only when skipModeType is off and the current cut's read-log result is
        /// false.
        /// </summary>
        public bool TestSkipMode()
        {
            return !options.skipModeType && !_logSetter;
        }

        /// <summary>
        /// Copies the back texture only when the cut has no fixeffect, without waiting for the end
        /// of the frame.
        /// </summary>
        IEnumerator snapScreen()
        {
            controlData.stageStatus = AdvStageStatus.snapScreen;
            if (string.IsNullOrEmpty(stage.effect.fixeffect))
            {
                Graphics.Blit(_backRawTexture.texture, _fontRawTexture.rawimage.texture as RenderTexture);
            }
            _fontRawTexture.rawimage.color = new Color(1, 1, 1, 1);
            _fontRawTexture.targetEnabled = true;
            yield break;
        }

        /// <summary>
        /// Waits for the end of the frame so the back texture holds the finished previous frame,
        /// then copies it to the front overlay and shows it fully opaque with _Range 0.
        /// </summary>
        IEnumerator snapScreen2()
        {
            controlData.stageStatus = AdvStageStatus.snapScreen;
            yield return new WaitForEndOfFrame();
            Graphics.Blit(_backRawTexture.texture, _fontRawTexture.rawimage.texture as RenderTexture);
            _fontRawTexture.rawimage.color = new Color(1, 1, 1, 1);
            _fontRawTexture.material.SetFloat("_Range", 0);
            _fontRawTexture.targetEnabled = true;
            yield break;
        }

        /// <summary>
        /// Ignored while skipping or jumping. It sets the skip lock (read by the next CutsNext),
        /// stops the typewriter, and advances at once if a click was awaited. It always returns
        /// true.
        /// </summary>
        public bool OnSkipMode()
        {
            if (!IsSkipMode && !IsJumpMode)
            {
                textCounterEnable = false;
                controlData.LockSkipButton = true;
                if (controlData.stageStatus == AdvStageStatus.clickWaits)
                {
                    controlData.stageStatus = AdvStageStatus.clickSkip;
                    _mainLoopStatus = MainLoopStatus.next;
                }
            }
            return true;
        }
        /// <summary>
        /// Clears only the lock; IsSkipMode stays until CutsNext recomputes it for the next cut.
        /// </summary>
        public void OnSkipStop()
        {
            if (IsSkipMode)
            {
                controlData.LockSkipButton = false;
            }
        }

        /// <summary>
        /// Sets the skip lock and the live flag together.
        /// </summary>
        void OnSkipFalse(bool b)
        {
            controlData.LockSkipButton = b;
            IsSkipMode = b;
        }

        /// <summary>
        /// Also resets the auto timer and tells the UI to wait for clicks again.
        /// </summary>
        public void OnAutoModeStop()
        {
            if (IsAutoMode)
            {
                controlData.LockAutoButton = false;
                IsAutoMode = false;
                OnResetAutoMode();
                UiBase.OnClickWait(true);
            }
        }

        public void OnSceneJumpStop()
        {
            controlData.LockJumpButton = false;
            IsJumpMode = false;
        }

        /// <summary>
        /// Runs a cut event and returns an index, -1 by default. For pre-events a testMode above -1
        /// is returned without calling anything. Select events use testMode to override the choice
        /// id. Functions are split on ';', and the last non-null result wins: "f1;f2;" returning 0
        /// and null gives 0.
        /// </summary>
        public int executeEvent(ViewCallbackEventData ev, EventClassBase.EventType tp, int sel)
        {
            int rt = -1;

            if (tp != EventClassBase.EventType.Select && ev.testMode > -1)
            {
                rt = ev.testMode;
            }
            else if(!string.IsNullOrEmpty(stage.preEvent.func))
            {

                Debug.Log("executeEvent(" + ev.func + "[" + ev.option +"])= " + rt);
                if (tp == EventClassBase.EventType.Select && ev.testMode > -1)
                {
                    sel = ev.testMode;
                }
                string[] evs = ev.func.TrimEnd(';').Split(';');
                for (int i = 0; i < evs.Length; i++)
                {
                    var r = _advEventUser.CallFunction(evs[i], cutdata, stage, sel, tp);
                    rt = r != null ? (int)r : rt;
                }
            }
            return rt;
        }

        /// <summary>
        /// Delegates to the scenario's own label lookup; CutsNext uses the result directly as the
        /// new index.
        /// </summary>
        public int seekLabelIndex(string l)
        {
            return cutdata.seekLabelIndexD(l);
        }

        /// <summary>
        /// execute marks the wait while a nested coroutine runs, and standby marks the wait for
        /// input or the auto timer.
        /// </summary>
        public enum MainLoopStatus
        {
            start,
            cut,
            next,
            execute,
            end,
            standby,
            pre
        }
    }
}
