/*
 * Runs the playback screen as a modal view, driving the AdventureDataModel player from keys, mouse
 * and UI buttons. Start resets the data control and then the model before activating this object
 * as a modal, and OnOpen mounts the select sounds, releases locks after a load, starts playback
 * and waits for the model's CutStandby before opening the front view. Each frame, Update cancels
 * skip and auto on fresh input at a stop point, while OnKeyUpdate maps shortcuts to OnNext or to
 * simulated clicks on named buttons. Button handlers set lock flags on the shared user control
 * data before calling OnNext, or lock input and open the save, load, option or log views.
 */
using System.Collections;
using DG.Tweening;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.AdvSystem
{
    public class AdventureControl : ControlBase, IModalStartDelay
    {
        [SerializeField, SetComponent("UiControl")] AdventureUiControl _uiControl;
        [SerializeField, SetComponent("CanvasLogControl3")] CanvasLogControl3 _AdvCanvasLogHandler;
        [SerializeField, SetComponent("SelectHandler")] CanvasSelectHandler _CanvasSelect;

        /// <summary>
        /// Playback model that every handler here drives through OnNext and its stop calls.
        /// </summary>
        [SetComponent("AdvPlayer")] public AdventureDataModel advDataModel;
        [SetComponent("this")] public AdventureDataControl advDataControl;

        [SerializeField, SetComponent("./CoreSystem")]
        SaveLoadMode _SaveLoadMode;

        [SetComponent("UiControl")] public GraphicRaycaster _GraphicRaycaster;
        [SerializeField, SetComponent("this")] GraphicRaycaster _raycaster;

        [SerializeField] string _helpImage = string.Empty;


        public AdventureUiControl UiControl => _uiControl;
        public CanvasLogControl3 AdvCanvasLogHandler => _AdvCanvasLogHandler;
        public CanvasSelectHandler CanvasSelect => _CanvasSelect;


        /// <summary>
        /// Read from the global saved option set on every access, so option changes apply at once.
        /// </summary>
        public AdvOptionDataSet options => OptionSaveSet.Save.advOption;
        /// <summary>
        /// Yields null when GameDataSaveSet.Instance is absent; the handlers below read its flags
        /// directly.
        /// </summary>
        public AdvDataControlUser controlData => GameDataSaveSet.Instance != null ? GameDataSaveSet.Instance.advDataControlUser : null;



        void Awake()
        {
            Debug.Log("AdventureControl.Awake");
        }

        void Start()
        {
            // The stage, camera and UI are cleared by the data control before the model's own init
            // runs, and only after both is this object activated as a modal.
            advDataControl.InitProcess();
            advDataModel.InitProcess();
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        bool openSystem = false;

        /// <summary>
        /// Optional indicator whose colour turns blue when OnOpen starts, green when it ends and
        /// magenta on close; when null it is skipped.
        /// </summary>
        [SerializeField] RawImage _stimage;
        [SerializeField] AdvImageObject _advImageObject;

        int inputcnt;

        void Update()
        {
            // Acts only while the model is at a stop point and the choice list is hidden.
            if (advDataModel.CutStandby && !_CanvasSelect.IsShow)
            {
                // Outside jump mode, holding either Ctrl sets the skip flag each frame, so
                // releasing Ctrl clears it again.
                if (!advDataModel.IsJumpMode)
                {
                    controlData.LockSkipControl = Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl);
                }
                // Any new key press or a downward wheel step ends skip and auto and turns off
                // textCounterEnable.
                if (Input.anyKeyDown || Input.mouseScrollDelta.y < 0)
                {
                    advDataModel.OnSkipStop();
                    advDataModel.OnAutoModeStop();
                    advDataModel.textCounterEnable = false;
                }
            }
        }

        public override void StopPrtocess()
        {
            // Halts every coroutine running on the playback model.
            advDataModel.StopAllCoroutines();
            advDataModel.StopAllCoroutines();
        }


        public override IEnumerator OnOpen()
        {
            Debug.Log("AdventureControl.OnOpen".Yellow());
            if (_stimage != null) _stimage.color = Color.blue;

            // The first open runs the full startup; opening again while already shown only resumes
            // input.
            if ( !IsShow)
            {
                IsShow = true;
                // Each select sound's bundle is mounted in turn, and each mount finishes before
                // the next starts.
                for ( int i = 0; i < _advImageObject.selectSound.Length; i++)
                {
                    yield return AssetLoad.AssetBundleMount(_advImageObject.selectSound[i]);
                }

                // isLoaded marks an entry from a loaded save: it releases the locks here, picks
                // the animated front view below, and is reset at the end so the next full open
                // uses OpenFirst.
                if ( controlData.isLoaded)
                {
                    controlData.SetLockRelease();
                }

                advDataModel.OnStartAvg();

                // Waits until the model reports CutStandby, so the front view opens only once
                // playback has reached its first stop.
                yield return new WaitWhile(() => !advDataModel.CutStandby);

                if ( controlData.isLoaded)
                {
                    // Yielding the motion keeps OnOpen from finishing until the animation does.
                    yield return _FrontView.OpenMotion( 0.5f, 0);
                }
                else
                {
                    // Without a load the view opens at once, and one frame is yielded.
                    _FrontView.OpenFirst();
                    yield return null;
                }

                Debug.Log("AdventureControl.OnOpen.End".Yellow());
                controlData.isLoaded = false;
            }
            else
            {
                // If both scene-skip options are 0, any running scene jump is stopped; input is
                // unlocked either way.
                if (options.sceneSkipS == 0 && options.sceneSkipH == 0)
                {
                    advDataModel.OnSceneJumpStop();
                }
                OnUnlockInput();
            }
            if (_stimage != null) _stimage.color = Color.green;

        }


        public override IEnumerator OnClose()
        {
            if (_stimage != null) _stimage.color = Color.magenta;
            // Marks the view hidden and locks input; the close finishes in the same frame.
            IsShow = false;
            OnlockInput();

            yield break;
        }

        /// <summary>
        /// キー 更新
        /// </summary>
        public override void OnKeyUpdate()
        {
            // Shortcuts act only when no jump, skip or jumping mode is active and the stage waits
            // for a click; the else-if chain runs at most one action per call, in this order.
            if ( !advDataModel.IsJumpMode && !advDataModel.IsSkipMode && !advDataModel.IsJumpingMode &&
                  controlData.stageStatus == AdvStageStatus.clickWaits)
            {

                // A fresh Ctrl press advances one step; holding it is handled in Update through
                // LockSkipControl.
                if (Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.LeftControl))
                {
                    advDataModel.OnNext();
                }
                else if (Input.GetKeyDown(KeyCode.Mouse2))
                {
                    // Shortcuts are sent as simulated clicks on the named buttons, so they go
                    // through the same button handling as a mouse click.
                    CoreMonoBehaviour.ExecuteEventClick("CanvasUIHandler/ControlButton/SkipButton");
                }
                else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    CoreMonoBehaviour.ExecuteEventClick("CanvasUIHandler/SystemButton/PageButton");
                }
                else if (Input.GetKeyDown(KeyCode.Mouse0)&&Input.GetKeyDown(KeyCode.Mouse1) || Input.GetKeyDown(KeyCode.LeftAlt)||Input.GetKeyDown(KeyCode.RightAlt))
                {
                    CoreMonoBehaviour.ExecuteEventClick("CanvasUIHandler/ControlButton/AutoButton");
                }
                else if (Input.GetKeyDown(KeyCode.F4) || Input.mouseScrollDelta.y > 0)
                {
                    // F4 or an upward wheel step opens the log.
                    CoreMonoBehaviour.ExecuteEventClick("CanvasUIHandler/SystemButton/LogButton");
                }
                else if (Input.GetKeyDown(KeyCode.Tab))
                {
                    CoreMonoBehaviour.ExecuteEventClick("CanvasUIHandler/ControlButton/JumpButton");
                }
                else if (Input.GetKeyDown(KeyCode.Space))
                {
                    // Space toggles the text window, as a right click does.
                    _uiControl.windowShowHide();
                }
                else if (Input.mouseScrollDelta.y < 0)
                {
                    // A downward wheel step advances; in the same frame Update also ends skip and
                    // auto if the model is at a stop point.
                    advDataModel.OnNext();
                }
                else if ( Input.GetKeyDown(KeyCode.F1))
                {
                    CoreMonoBehaviour.ExecuteEventClick("uiInfo_bt_que");
                }
            }
        }

        public override void OnRightClick()
        {
            _uiControl.windowShowHide();
        }

        public override void OnClick()
        {
        }



        ///--------------------------------------------------------------
        /// <summary>
        /// クリック
        /// </summary>
        public void OnClick(ButtonEventData e)
        {
            // Input is locked first; the model advances only if GetClickButton returns true, and
            // the click wait is set before OnNext.
            OnlockInput();
            if(_uiControl.GetClickButton())
            {
                _uiControl.OnClickWait(true);
                advDataModel.OnNext();
            }
        }

        public void OnSkipMode(ButtonEventData e)
        {
            // Skip starts only in normalMode with LockSkip off and no jump mode; the flag is set
            // before OnNext so it is in place when the model advances.
            if (controlData.advMode == global::CoreSystem.AdvSystem.AdvMode.normalMode &&
                !controlData.LockSkip && !advDataModel.IsJumpMode)
            {
                controlData.LockSkipButton = true;
                advDataModel.OnNext();
            }
        }
        public void OnAutoMode(ButtonEventData e)
        {
            // Auto starts only in normalMode and, like skip, sets its flag before advancing.
            if (controlData.advMode == global::CoreSystem.AdvSystem.AdvMode.normalMode)
            {
                controlData.LockAutoButton = true;
                advDataModel.OnNext();
            }
        }
        public void OnSceneJump(ButtonEventData e)
        {
            // Nothing happens while LockJump is set.
            if( !controlData.LockJump)
            {
                if ( controlData.advMode == global::CoreSystem.AdvSystem.AdvMode.normalMode &&
                    !advDataModel.IsJumpMode)
                {
                    // A jump needs sceneSkipS or sceneSkipH above 0; otherwise, or outside
                    // normalMode or when already in jump mode, any scene jump is stopped instead.
                    if (this.options.sceneSkipS > 0 || this.options.sceneSkipH > 0)
                    {
                        // With skipDialog on, the same three steps run only after a yes in a
                        // Yes/No dialog; a no does nothing.
                        if (OptionSaveSet.Save.defaultOption.skipDialog)
                        {
                            DialogControl.QueueDialog(string.Empty, "シーンジャンプしますか？", b =>
                            {
                                if (b)
                                {
                                    // Clears the Ctrl skip flag, sets the jump flag, then
                                    // advances.
                                    controlData.LockSkipControl = false;
                                    controlData.LockJumpButton = true;
                                    advDataModel.OnNext();
                                }
                            }, DialogControl.Mode.YesNo);
                        }
                        else
                        {
                            controlData.LockSkipControl = false;
                            controlData.LockJumpButton = true;
                            advDataModel.OnNext();
                        }
                    }
                    else
                    {
                        this.advDataModel.OnSceneJumpStop();
                    }
                }
                else
                {
                    this.advDataModel.OnSceneJumpStop();
                }
            }
        }

        public void OnSceneJumpCancel(ButtonEventData e)
        {
            if( !controlData.LockJump)
            {
                advDataModel.OnSceneJumpStop();
            }
        }


        /// <summary>
        /// セーブUI 表示
        /// </summary>
        public void OnSaveShow(ButtonEventData ev)
        {
            // Save and load open only when the log is hidden and LockSaveLoad is off; input is
            // locked before the view is shown.
            if(_AdvCanvasLogHandler.IsShow == false && controlData.LockSaveLoad == false)
            {
                OnlockInput();
                // Called on the SaveLoadMode type, while quick save and quick load use the
                // _SaveLoadMode instance.
                SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
            }
        }
        /// <summary>
        /// ロードUI 表示
        /// </summary>
        public void OnLoadShow(ButtonEventData ev)
        {
            if(_AdvCanvasLogHandler.IsShow == false && controlData.LockSaveLoad == false)
            {
                OnlockInput();
                SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
            }
        }
        /// <summary>
        /// クイックセーブ
        /// </summary>
        public void OnQuickSave(ButtonEventData ev)
        {
            if(_AdvCanvasLogHandler.IsShow == false && controlData.LockSaveLoad == false)
            {
                OnlockInput();
                _SaveLoadMode.QuickSaveCall(true);
            }
        }
        /// <summary>
        /// クイックロード
        /// </summary>
        public void OnQuickLoad(ButtonEventData ev)
        {
            // Quick load also requires IsQuickLoadCall on the save/load mode.
            if(_AdvCanvasLogHandler.IsShow == false && controlData.LockSaveLoad == false && _SaveLoadMode.IsQuickLoadCall)
            {
                OnlockInput();
                _SaveLoadMode.QuickLoadCall();
            }
        }
        /// <summary>
        /// オプション表示
        /// </summary>
        public void OnOptionShow(ButtonEventData ev)
        {
            // Options ignore LockSaveLoad; only an open log blocks them.
            if( _AdvCanvasLogHandler.IsShow == false)
            {
                OnlockInput();
                OptionControl.OnShow();
            }
        }
        /// <summary>
        /// ログUI 表示
        /// </summary>
        public void OnLogShow(ButtonEventData ev)
        {
            if( _AdvCanvasLogHandler.IsShow == false)
            {
                OnlockInput();
                GameObject view = _AdvCanvasLogHandler.gameObject;

                if ( view != null)
                {
                    // The log is opened as a modal together with the choice list's firstSelected
                    // while choices are shown, and with the page button otherwise.
                    if ( controlData.stageStatus == AdvStageStatus.execViewSelector)
                    {
                        CoreModalControl.Instance.ActiveModal(view, _CanvasSelect.firstSelected);
                    }
                    else
                    {
                        CoreModalControl.Instance.ActiveModal(view, _uiControl.PageButton);
                    }
                }
            }
        }
        /// <summary>
        /// ログUI 表示
        /// </summary>
        public void OnLogShowSelect(ButtonEventData ev)
        {
            if( _AdvCanvasLogHandler.IsShow == false)
            {
                OnlockInput();
                // Opens the log with no second argument, unlike OnLogShow.
                CoreModalControl.Instance.ActiveModal(_AdvCanvasLogHandler.gameObject);
            }
        }

        public void OnHelpManuScene(ButtonEventData ev)
        {
        }
    }

}
