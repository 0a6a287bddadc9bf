/*
 * Drives a stack of modal UI panels in a Unity scene and runs every open, close, scene load and
 * scene change through one queue of coroutines. StartModal collects the active scene's objects
 * carrying ICoreModalControl into the control list, then MainLoop applies the background music
 * setting and starts ModalUpdaterEvent, which runs one queued CueModals action at a time whenever
 * ModalState is Standby. ActiveModal, RestorModal and switchModal do not touch panels directly;
 * they enqueue Exec coroutines that push or pop the modal stack, set the active object and await
 * its OnOpen or OnClose before returning the state to Standby. Update forwards clicks, keys and
 * right clicks to the active panel, gated by the input lock flags. Clearing _startCue ends the
 * loop, after which the stored target scene or node is loaded through SceneManager or RootManager.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;

public class CoreModalControl : MonoBehaviour
{
    /// <summary>
    /// Gates all of Update; MainLoop sets it true and RestorModal sets it false once the modal
    /// stack has been emptied.
    /// </summary>
    public bool IsStartInput = false; // インプットスタート
    /// <summary>
    /// ModalUpdaterEvent only dequeues in Standby, and after its loop ends it reads LoadScene,
    /// GoNode, GoToNode or GoToTitle to choose the transition.
    /// </summary>
    public enum State
    {
        Start,
        Setting,
        Standby,
        modeling,
        Open,
        Close,
        OpenClose,
        Execute,
        PreOpen,
        CloseAdd,
        Action,
        LoadScene,
        LoadSceneAdd,
        UnLoadScene,
        Quit,
        Dequeue,
        GoNode,
        GoToNode,
        GoToTitle,
        End,
        Null
    };
    private State _State;
    /// <summary>
    /// Looks the component up on the GameObject named CoreSystem on every access, without caching,
    /// and returns null when that object or the component is missing.
    /// </summary>
    public static CoreModalControl Instance
    {
        get
        {
            CoreModalControl instance = null;
            GameObject game = GameObject.Find("CoreSystem");
            if (game != null) instance = game.GetComponent<CoreModalControl>();
            return instance;
        }
    }
    /// <summary>
    /// Every assignment through this property is logged; RestorModal writes _State directly and so
    /// bypasses the log.
    /// </summary>
    public State ModalState { get { return _State; } set { _State = value; Debug.Log(("ModalState = {0}").Monitor(_State.ToString())); } }
    [SerializeField] private EventSystem _EventSystemTarget;
    public EventSystem EventSystemTarget { get { return _EventSystemTarget; } }
    [SerializeField] private GameObject _avtiveGameObject;
    /// <summary>
    /// Setting the object also caches its ICoreModalControl, which Update, SetLock and the Exec
    /// coroutines call; an object without that component leaves the cache null, and assigning null
    /// clears both.
    /// </summary>
    public GameObject avtiveGameObject
    {
        get { return _avtiveGameObject; }
        set
        {
            if (value != null)
            {
                _avtiveGameObject = value;
                _avtiveControlBase = avtiveGameObject.GetComponent<ICoreModalControl>();
            }
            else
            {
                _avtiveGameObject = null;
                _avtiveControlBase = null;
            }
        }
    }
    private ICoreModalControl _avtiveControlBase;
    /// <summary>
    /// These return snapshots: modalStack lists the top of the stack first and modalCue lists
    /// entries in the order they will run, because Stack and Queue ToArray enumerate in pop and
    /// dequeue order.
    /// </summary>
    public GameObject[] controlList { get { return _controlList.ToArray(); } }
    public GameObject[] modalStack { get { return _modalStack.ToArray(); } }
    public GameObject[] modalButton { get { return _modalButton.ToArray(); } }
    public CueModals[] modalCue { get { return _modalCue.ToArray(); } }
    public string startGameObject;
    public string[] addSceneList;
    [SerializeField] private GameObject _defaultHelpPrefab;
    public GameObject HelpObject;

    /// <summary>
    /// One queued step: the coroutine to run, the modal it concerns (null for scene loads and final
    /// events) and an id, which becomes a fresh GUID string when null or empty is passed, as every
    /// call in this class does.
    /// </summary>
    public class CueModals
    {
        public string id;
        public GameObject obj;
        public IEnumerator action;
        public CueModals(GameObject o, IEnumerator a, string i)
        {
            obj = o;
            action = a;
            if (string.IsNullOrEmpty(i)) id = System.Guid.NewGuid().ToString();
            else id = i;
        }
    }
    /// <summary>
    /// _LockInput, when true, lets Update route Escape, right clicks and key updates and enables
    /// raycasts on the active modal; _InputLockInput blocks clicks and key updates;
    /// _UnLockInputCancel makes the next SetLock call with true do nothing, once.
    /// </summary>
    bool _masterLockInput;
    bool _LockInput;
    bool _InputLockInput;
    bool _UnLockInputCancel;
    /// <summary>
    /// _modalStack holds opened modals with the active one on top; _controlList holds every modal
    /// that may be opened, and ActiveModal, RestorModal and switchModal ignore objects missing from
    /// it.
    /// </summary>
    private Stack<GameObject> _modalStack = new Stack<GameObject>();
    private Stack<GameObject> _modalButton = new Stack<GameObject>();
    private Queue<CueModals> _modalCue = new Queue<CueModals>();
    private List<GameObject> _controlList = new List<GameObject>();
    public bool startLockInput = true;
    public bool focusActive = true;
    public bool isLockInput { get { return _LockInput; } }
    public bool isInputLockInput { get { return _InputLockInput; } }
    public GameObject backupSelectTarget { get { return ExpanderEventBase.backupSelectTarget; } }

    [SerializeField] bool _multiTouchEnabled;
    [SerializeField] private Vector2 m_ScreenSize = new Vector2(1280, 720);

    public static void SetfocusActiveSelect(GameObject g) { }
    /// <summary>
    /// Switches every active CanvasScaler to scale with screen size against m_ScreenSize, using
    /// Expand matching so the canvas is never smaller than the reference resolution in either
    /// dimension.
    /// </summary>
    void SetCanvasScaler()
    {
        CanvasScaler[] cs2 = GameObject.FindObjectsOfType<CanvasScaler>();
        for (int i = 0; i < cs2.Length; i++) {
            cs2[i].uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            cs2[i].referenceResolution = m_ScreenSize;
            cs2[i].screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
        }
    }

    /// <summary>
    /// Input starts at startLockInput and the EventSystem stops sending move, submit and cancel
    /// events; IModalStartDelay components stay disabled until MainLoop re-enables them.
    /// </summary>
    void Awake()
    {
        Input.multiTouchEnabled = _multiTouchEnabled;
        ModalState = State.Start;
        Debug.Log("CoreModalControl.Awake".Cyan());
        _LockInput = startLockInput;
        _modalStack.Clear();
        EventSystemTarget.sendNavigationEvents = false;
        WaitForSecondsSkip.ResetWaitForSecondsCounter();
        EnabledDelayList(false);
    }

    private void OnDestroy()
    {
        // _task is the ModalUpdaterEvent coroutine started by MainLoop.
        if (_task != null) StopCoroutine(_task);
        Debug.Log("OnDestroy".Red());
    }

    /// <summary>
    /// Matches by name over every currently loaded scene, additive ones included.
    /// </summary>
    bool ContainsScene(string sceneName)
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
            if (SceneManager.GetSceneAt(i).name == sceneName)
                return true;
        return false;
    }
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Entry point of the modal system. The control list is rebuilt from the active scene only, so
    /// modals in additively loaded scenes are included only when added through LoadScene, addModal
    /// or AddFindObjectOfInterfacesGameObjects.
    /// </summary>
    public void StartModal() {
        _controlList.Clear();
        FindObjectOfInterfacesGameObjects(_controlList);
        // Stops the loop of an earlier StartModal; otherwise two ModalUpdaterEvent coroutines
        // would dequeue from the same queue.
        if (_task != null) StopCoroutine(_task);
        StartCoroutine(MainLoop());
    }
    
    /// <summary>
    /// Applies the music setting, then enables input and starts the queue loop. The state is left
    /// at Setting, so queued cues wait until ActiveModal, RestorModal or SetStandby sets Standby.
    /// </summary>
    IEnumerator MainLoop()
    {
        ModalState = State.Setting;
        Debug.Log("CoreModalControl.Start".Cyan());
        Debug.Log("CoreModalControl.OnLoadAsset= " + _controlList.Count);
        if (RootManager.Instance != null)
        {
            RootManager.BgmSetting bg = RootManager.Instance.GetBgmSetting();
            // Stopping takes precedence over playing: with bgmStop set the music fades out over
            // bgmFadeOut seconds and the coroutine waits that long; otherwise a named bgmMain is
            // mounted from its asset bundle, loaded and played, cross-faded when bgmRestor is set.
            if (bg.bgmStop)
            {
                SoundManager5.Instance.StopBgm(bg.bgmFadeOut);
                yield return new WaitForSeconds(bg.bgmFadeOut);
            }
            else if (!string.IsNullOrEmpty(bg.bgmMain))
            {
                yield return CoreSystem.AssetLoad.AssetBundleMount(bg.bgmMain);
                AudioClip bgmAudioClip = CoreSystem.AssetLoad.LoadToUnMount<AudioClip>(bg.bgmMain);
                if (bgmAudioClip != null)
                {
                    SoundManager5.Instance.PlayBgm(bgmAudioClip,
                        bg.bgmMain,
                        bg.bgmRestor ? SoundManager5.PlayMode.FadeOutFadeIn : SoundManager5.PlayMode.Play,
                        bg.bgmFadeOut);
                }
            }
            bg.bgmStop = false; 
        }
        Debug.Log("CoreModalControl.Stanby");
        IsStartInput = true;
        _startCue = true;
        yield return new WaitForEndOfFrame();
        _task = StartCoroutine(ModalUpdaterEvent());
        // IModalStartDelay components, disabled in Awake, are enabled only after the queue loop is
        // running.
        EnabledDelayList(true);
    }

    /// <summary>
    /// Single-step dequeue for callers that drive the queue themselves: the action starts as an
    /// independent coroutine and is not awaited, so the state stays Dequeue until the action itself
    /// sets Standby, which blocks further dequeues meanwhile.
    /// </summary>
    public void ModalUpdater() {
        if (_startCue)
        {
            if (_modalCue.Count > 0 && ModalState == State.Standby)
            {
                ModalState = State.Dequeue;
                Debug.Log("CoreModalControl.ModalUpdater = {0}".Params(_modalCue.Count).Magenta());
                StartCoroutine(_modalCue.Dequeue().action);
            }
        }
    }

    /// <summary>
    /// Runs queued actions one at a time. yield return on an IEnumerator nests it, so the next
    /// entry is only considered after the current action finishes, and only taken if that action
    /// left the state at Standby. Example: opening A and then closing it enqueues two entries; the
    /// close starts only after A's OnOpen completes and ActiveModalExec sets Standby.
    /// </summary>
    public IEnumerator ModalUpdaterEvent()
    {
        while (_startCue)
        {
            if (_modalCue.Count > 0 && ModalState == State.Standby)
            {
                ModalState = State.Dequeue;
                Debug.Log("CoreModalControl.ModalUpdater = {0}".Params(_modalCue.Count).Magenta());
                yield return _modalCue.Dequeue().action;
            }
            else yield return null;
        }
        // Reached once _startCue is cleared. Stack and control list are emptied before the
        // transition, so the counts logged below are zero; a transition runs only if ModalState
        // still holds one of these four targets, and any other state just ends with State.End.
        _modalStack.Clear();
        _controlList.Clear();
        switch (ModalState) {
            case State.LoadScene:
                Debug.Log("LoadSceneEvent = " + _modalStack.Count);
                SceneManager.LoadScene(_nextScene);
                break;
            case State.GoNode:
                Debug.Log("GoNodeEvent = " + _modalStack.Count);
                RootManager.GoNode(_nextScene);
                break;
            case State.GoToNode:
                Debug.Log("GoToNodeEvent = " + _modalStack.Count);
                RootManager.GoToNode(_nextNode, _nextScene);
                break;
            case State.GoToTitle:
                Debug.Log("GoToTitleEvent = " + _modalStack.Count);
                RootManager.GoToTitle();
                break;
        }
        ModalState = State.End;
    }

    /// <summary>
    /// オブジェクトをパスでさがします。
    /// </summary>
    /// <typeparam name="T">Tがさがすオブジェクト</typeparam>
    /// <returns></returns>
    public T[] FindObjectOfInterfaces<T>() where T : class
    {
        // Tests every loaded, active Component against T with an as-cast, so T may be an
        // interface; a GameObject with several matching components contributes each of them.
        List<T> result = new List<T>();
        foreach (var i in FindObjectsOfType<Component>())
        {
            T at = i as T;
            if (at != null)
            {
                result.Add(at);
            }
        }
        
        return result.ToArray();
    }

    /// <summary>
    /// オブジェクトをパスでさがします。
    /// </summary>
    /// <typeparam name="T">Tがさがすオブジェクト</typeparam>
    /// <returns></returns>
    public T[] FindObjectOfInterfaces2<T>() where T : class
    {
        // Same as FindObjectOfInterfaces, but only MonoBehaviours are tested, so built-in
        // components such as Transform are never returned.
        List<T> result = new List<T>();
        foreach (var i in FindObjectsOfType<MonoBehaviour>())
        {
            T at = i as T;
            if (at != null)
            {
                result.Add(at);
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// Unlike the cast-based searches, GetComponent yields at most one T per GameObject, so further
    /// matching components on the same object are not returned.
    /// </summary>
    public T[] FindObjectOfInterfacesCore<T>() where T : class
    {
        List<T> result = new List<T>();
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            // TがMonoBehaviourを継承したクラスならget_componentで呼べる
            T getT = g.GetComponent<T>();
            if (getT != null)
            {
                result.Add(getT);
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// ゲームオブジェクトをパスでさがします。
    /// </summary>
    /// <param name="list"></param>
    public void FindObjectOfInterfacesGameObjects(List<GameObject> list)
    {
        // Only objects in the active scene are kept. Each new modal has its raycasts disabled, so
        // it takes no pointer input until SetLock(true) runs while it is active; the Contains
        // check keeps repeated calls from adding an object twice.
        var findAll = FindObjectsOfType(typeof(GameObject));
        for (int i = 0; i < findAll.Length; i++)
        {
            var json = (GameObject)findAll[i];
            if (json.scene == SceneManager.GetActiveScene())
            {
                ICoreModalControl mc = json.GetComponent<ICoreModalControl>();
                if (mc != null && !list.Contains(json))
                {
                    list.Add(json);
                    mc.SetRaycastEnabled(false);
                    Debug.Log(("ICoreModalControl = {0}").Params(json.name).Yellow());
                }
            }
        }
    }

    public void AddFindObjectOfInterfacesGameObjects(List<GameObject> list, string sc)
    {
        // Same filtering and raycast disabling as above, but matched by scene name, for modals in
        // additively loaded scenes.
        var findAll = FindObjectsOfType(typeof(GameObject));
        for (int i = 0; i < findAll.Length; i++)
        {
            var json = (GameObject)findAll[i];
            if (json.scene.name == sc)
            {
                ICoreModalControl mc = json.GetComponent<ICoreModalControl>();
                if (mc != null && !list.Contains(json))
                {
                    list.Add(json);
                    mc.SetRaycastEnabled(false);
                }
            }
        }
    }

    /// <summary>
    /// EventSystemで疑似的にクリックしたPointerEventDataを返却.
    /// </summary>
    static public PointerEventData GetPointerEventData()
    {
        //int|0 => input_Left_Mouse = 0,
        //int|1 => input_Right_Mouse = 1,
        //int|2 => input_Middle_Mouse = 2
        return GetPointerEventData(-1);
    }
    /// <summary>
    /// n picks the button: 0 left, 1 right, 2 middle; any other value, such as the -1 passed by the
    /// parameterless overload, leaves the button at its default.
    /// </summary>
    static public PointerEventData GetPointerEventData(int n)
    {
        var pointer = new PointerEventData(EventSystem.current); // 今のEventSystemをセットする
        switch (n)
        {
            //int|0 => input_Left_Mouse = 0,
            case 0: pointer.button = PointerEventData.InputButton.Left; break;
            //int|1 => input_Right_Mouse = 1,
            case 1: pointer.button = PointerEventData.InputButton.Right; break;
            //int|2 => input_Middle_Mouse = 2
            case 2: pointer.button = PointerEventData.InputButton.Middle; break;
        }
        return pointer;
    }

    /// <summary>
    /// EventSystemで疑似的にクリックしたPointerEventDataを返却.
    /// </summary>
    static public PointerEventData GetPointerEventDataLeft()
    {
        var pointer = new PointerEventData(EventSystem.current); // 今のEventSystemをセットする
        pointer.button = PointerEventData.InputButton.Left;
        return pointer;
    }

    /// <summary>
    /// クリックイベント発行.
    /// </summary>
    public void ExecuteClick(GameObject o)
    {
        // クリックイベント発行
        ExecuteEventClick(o);
    }

    /// <summary>
    /// Enterイベント発行.
    /// </summary>
    public void ExecuteEnter(GameObject o)
    {
        // Enterイベント発行
        ExecuteEventEnter(o);
    }

    /// <summary>
    /// SUBMITイベント発行.
    /// </summary>
    public void EventSubmit(GameObject o)
    {
        // 決定イベント発行
        ExecuteEventSubmit(o);
    }

    /// <summary>
    /// EventSystemで疑似的なクリックイベント発行.
    /// </summary>
    static public bool ExecuteEventClick(string s) { return ExecuteEventClick(GameObject.Find(s), 0); }
    /// <summary>
    /// The name-based overloads return false when GameObject.Find finds nothing.
    /// </summary>
    static public bool ExecuteEventClick(string s, int n) { return ExecuteEventClick(GameObject.Find(s), n); }
    /// <summary>
    /// EventSystemで疑似的なクリックイベント発行.
    /// </summary>
    static public bool ExecuteEventClick(GameObject s) { return ExecuteEventClick(s, 0); }
    /// <summary>
    /// Returns false for a null object; otherwise the result of ExecuteEvents.Execute, which is
    /// false when g has no IPointerClickHandler to receive the click.
    /// </summary>
    static public bool ExecuteEventClick(GameObject g, int n)
    {
        bool result = false;
        if (g != null)
        {
            //イベント発行
            result = ExecuteEvents.Execute(
                        g,
                        GetPointerEventData(n),
                        ExecuteEvents.pointerClickHandler);
        }
        return result;
    }
    /// <summary>
    /// EventSystemで疑似的なEnterイベント発行.
    /// </summary>
    static public bool ExecuteEventEnter(GameObject g)
    {
        bool result = false;
        if (g != null)
        {
            result = ExecuteEvents.Execute(
                        g,
                        GetPointerEventData(0),
                        ExecuteEvents.pointerEnterHandler
                    );
        }
        return result;
    }

    static public bool ExecuteEventSelect(GameObject g)
    {
        bool result = false;
        if (g != null)
        {
            result = ExecuteEvents.Execute(
                        g,
                        GetPointerEventData(0),
                        ExecuteEvents.selectHandler
                    );
        }
        return result;
    }

    static public bool ExecuteEventSubmit(GameObject g)
    {
        bool result = false;
        if (g != null)
        {
            // Submit handlers receive null event data here, unlike the pointer events above, so a
            // handler that reads its argument gets null.
            result = ExecuteEvents.Execute(
                        g,
                        null,
                        ExecuteEvents.submitHandler
                    );
        }
        return result;
    }
    /// <summary>
    /// アクティブを変えます。
    /// </summary>
    /// <param name="s">操作する</param>
    public void SetSelectFind(string s)
    {
        var o = GameObject.Find(s);
        // The Unity bool conversion skips the call when nothing with that name is found.
        if (o) SetSelect(o);
    }
    /// <summary>
    /// アクティブを無効にします。
    /// </summary>
    public void ClearSelect()
    {
        _EventSystemTarget.SetSelectedGameObject(null, null);
    }
    /// <summary>
    /// アクティブを変えます。
    /// </summary>
    /// <param name="obj">操作する</param>
    public void SetSelect(GameObject obj)
    {
        // Null or destroyed objects are ignored, as is the object that is already selected.
        if (obj && _EventSystemTarget.currentSelectedGameObject != obj)
        {
            _EventSystemTarget.SetSelectedGameObject(obj);
        }
    }

    /// <summary>
    /// アクティブを変えます。
    /// </summary>
    /// <param name="str">操作する</param>
    public void SetSelectString(string str)
    {
        // A missing name yields null, which SetSelect ignores.
        var json = GameObject.Find(str);
        SetSelect(json);
    }

    public GameObject GetSelected()
    {
        return _EventSystemTarget.currentSelectedGameObject;
    }

    public bool IsSelected(GameObject g)
    {
        return _EventSystemTarget.currentSelectedGameObject == g;
    }

    public GameObject SelectedGameObject { get { return _EventSystemTarget.currentSelectedGameObject; } }
    /// <summary>
    /// _startCue keeps ModalUpdaterEvent looping and clearing it ends the loop; _nextScene and
    /// _nextNode hold the target the loop uses after it ends.
    /// </summary>
    bool _startCue;
    string _nextScene = string.Empty;
    int _nextNode;
    Coroutine _task;
    Coroutine _taskcue;

    // Update is called once per frame
    void Update()
    {
        if (IsStartInput)
        {
            // A key press, a downward scroll (negative y) or a first touch beginning counts as a
            // click for the active modal and resets the WaitForSecondsSkip counter; only
            // _InputLockInput blocks this, not _LockInput or the modal state.
            bool touchBegan = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
            if (Input.anyKeyDown || Input.mouseScrollDelta.y < 0 || touchBegan)
            {
                if (!_InputLockInput)
                {
                    CallClick();
                    WaitForSecondsSkip.ResetWaitForSecondsCounter();
                }
            }
            // The remaining routing needs input enabled and no cue running. Escape opens the quit
            // dialog only with no Control key or mouse button held; otherwise a fresh right click
            // with left and middle up goes to OnRightClick; otherwise OnKeyUpdate runs on every
            // such frame unless _InputLockInput is set.
            if (_LockInput && ModalState == State.Standby) {
                //普通
                if (Input.GetKeyDown(KeyCode.Escape)
                    && !Input.GetKey(KeyCode.LeftControl)
                    && !Input.GetKey(KeyCode.RightControl)
                    && !Input.GetMouseButton(0)
                    && !Input.GetMouseButton(1)
                    && !Input.GetMouseButton(2)
                    )
                {
                    DialogControl.QuitDialog();
                }
                else if (!Input.GetMouseButton(0) // 左クリック
                && Input.GetMouseButtonDown(1) // 右クリック
                && !Input.GetMouseButton(2)) // 中クリック
                {
                    CallRightClick();
                }
                else if (!_InputLockInput)
                {
                    CallKeyUpdate();
                }
            }
        }
    }

    //フォーカス バック
    void OnApplicationFocus(bool focusStatus)
    {
        _paused = !focusStatus;
    }
    private bool _paused;

    /// <summary>
    /// Unlike SetLock(false) alone, this also disables the EventSystem, and only a SetLock call
    /// with true enables it again.
    /// </summary>
    public void SetLockAlt() {
        EventSystemTarget.enabled = false;
        SetLock(false);
    }
    /// <summary>
    /// true enables raycasts on the active modal and re-enables the EventSystem; false disables
    /// those raycasts but leaves the EventSystem as it is. A pending _UnLockInputCancel swallows
    /// one call with true, clears itself and changes nothing; calls with false are never swallowed.
    /// </summary>
    public void SetLock(bool b)
    {
        if (_UnLockInputCancel && b)
        {
            _UnLockInputCancel = false;
            return;
        }
        _LockInput = b;
        if(_avtiveControlBase != null)
            _avtiveControlBase.SetRaycastEnabled(_LockInput);
        if (_LockInput) EventSystemTarget.enabled = true; //EventSystem上の全て操作をロックする
    }

    /// <summary>
    /// 入力無効
    /// </summary>
    /// <param name="b"></param>
    /// <param name="obj"></param>
    public void SetLock(bool b, GameObject obj)
    {
        // The cancel check is repeated here so that a swallowed unlock also skips the selection.
        if (_UnLockInputCancel && b)
        {
            _UnLockInputCancel = false;
            return;
        }
        SetLock(b);
        if (obj != null)
            SetSelect(obj);
    }
    /// <summary>
    /// 入力無効
    /// </summary>
    /// <param name="b"></param>
    /// <param name="str"></param>
    public void setLock(bool b, string str)
    {
        // Same as the GameObject overload, but selects by name through GameObject.Find; a null or
        // empty name selects nothing.
        if (_UnLockInputCancel && b)
        {
            _UnLockInputCancel = false;
            return;
        }
        SetLock(b);
        if (!string.IsNullOrEmpty(str))
            SetSelectFind(str);
    }

    /// <summary>
    /// ロックの判定
    /// </summary>
    public bool GetLock()
    {
        return _LockInput;
    }

    /// <summary>
    /// ロックの判定
    /// </summary>
    public void SetMasterLock(bool b)
    {
        _masterLockInput = b;
    }

    /// <summary>
    /// クイックマスターのロックの判定
    /// </summary>
    public bool GetMasterLock()
    {
        return _masterLockInput;
    }

    /// <summary>
    /// 緊急処理用入力無効
    /// </summary>
    public void SetInputLockInput(bool b)
    {
        // Blocks the click path and OnKeyUpdate in Update; Escape and right clicks still reach the
        // active modal.
        _InputLockInput = b;
    }

    /// <summary>
    /// Arms a one-shot skip of the next SetLock call that passes true; RestorModal(obj, true) arms
    /// it as well.
    /// </summary>
    public void SetUnLockInputCancel()
    {
        _UnLockInputCancel = true;
    }

    //アクティブかどうか
    public bool IsActive(GameObject obj)
    {
        return avtiveGameObject == obj;
    }

    public bool IsActiveInput(GameObject obj)
    {
        // True only when obj is the active modal and input is enabled.
        return avtiveGameObject == obj && _LockInput;
    }

    //アクティブかどうか
    public bool IsActive(string str)
    {
        // Compares names rather than references, and returns false when no registered modal has
        // that name.
        var rett = _controlList.FirstOrDefault(a => a.name == str);
        if (rett != null)
        {
            return avtiveGameObject.name == rett.name;
        }
        return false;
    }

    public void ActiveModal(GameObject obj)
    {
        ActiveModal(obj, null);
    }

    public void ActiveModal(string s)
    {
        ActiveModal(GetModal(s), null);
    }

    public void ActiveModal(string s, GameObject o)
    {
        ActiveModal(GetModal(s), o);
    }

    public void ActiveModal(string s, string o)
    {
        ActiveModal(GetModal(s), GetModal(o));
    }
    /// <summary>
    /// Enqueues the open unless obj is already waiting in the queue or is not registered.
    /// IsModalCueAny sees only pending entries, so an object already on the stack can be pushed
    /// again. Input is disabled at once, and the state becomes Standby even when nothing is queued,
    /// which is what lets the loop start after MainLoop leaves it at Setting.
    /// </summary>
    public void ActiveModal(GameObject obj, GameObject robj)
    {
        if (!IsModalCueAny(obj) && _controlList.Contains(obj))
        {
            SetLock(false);
            _modalCue.Enqueue(new CueModals(obj, ActiveModalExec(obj, robj), string.Empty));
        }
        ModalState = State.Standby;
    }

    public bool IsModalCueAny(GameObject obj)
    {
        foreach (CueModals cm in _modalCue)
        {
            if (cm.obj == obj) return true;
        }
        return false;
    }

    /// <summary>
    /// Pushes obj before opening, so the stack already shows it during OnOpen. After the
    /// end-of-frame wait, ResetInputAxes makes keys and buttons read as released for the rest of
    /// that frame before OnOpen runs.
    /// </summary>
    IEnumerator ActiveModalExec(GameObject obj, GameObject robj)
    {
        ModalState = State.Open;
        Debug.Log(("ActiveModal.start = {0}").Params(_modalStack.Count).Cyan());
        _modalStack.Push(avtiveGameObject = obj);
        yield return new WaitForEndOfFrame();
        Input.ResetInputAxes();
        Debug.Log(("ActiveModal.Opened.start = {0}").Params(_avtiveControlBase).Yellow());
        yield return _avtiveControlBase.OnOpen();
        Debug.Log(("ActiveModal.Opened = {0}").Params(_avtiveControlBase).Yellow());
        ModalState = State.Standby;
    }

    //切り替えイベント　シーンナンバー0をトップに回す
    public void RestorModalGoScene(string scene)
    {
        // Closes every open modal through the queue and enqueues EndModalEvent behind them, so the
        // scene loads only after the last OnClose finishes.
        _nextScene = scene;
        RestorModal(null, EndModalEvent(State.LoadScene));
    }

    //切り替えイベント　シーンナンバー0をトップに回す
    public void RestorModalGoNode(string scene = "next")
    {
        // Same queued close-all as RestorModalGoScene, ending in RootManager.GoNode with the given
        // name.
        _nextScene = scene;
        RestorModal(null, EndModalEvent(State.GoNode));
    }

    //切り替えイベント　シーンナンバー0をトップに回す
    public void RestorModalGoToNode(int node, string file)
    {
        // Stores both the node and the file, which ModalUpdaterEvent passes to
        // RootManager.GoToNode after all modals have closed.
        _nextNode = node;
        _nextScene = file;
        RestorModal(null, EndModalEvent(State.GoToNode));
    }

    //切り替えイベント　シーンナンバー0をトップに回す
    public void RestorModalGoToTitle()
    {
        // Closes all modals, then lets the loop end and call RootManager.GoToTitle.
        RestorModal(null, EndModalEvent(State.GoToTitle));
    }

    /// <summary>
    /// Queued as the final step: storing the target state and clearing _startCue makes
    /// ModalUpdaterEvent leave its loop once this returns and then perform the transition that
    /// matches stat.
    /// </summary>
    IEnumerator EndModalEvent(State stat)
    {
        ModalState = stat;
        _startCue = false;
        yield break;
    }
    //切り替えイベント　シーンナンバー0をトップに回す
    public void ModalLoadScene(string scene)
    {
        // Unlike RestorModalGoScene, no modal is closed first. The loop exits at its next check,
        // and if a running action sets Standby before then, ModalUpdaterEvent performs no
        // transition.
        _nextScene = scene;
        ModalState = State.LoadScene;
        _startCue = false;
    }

    //切り替えイベント　シーンナンバー0をトップに回す
    public void ModalGoNode(string scene = "next")
    {
        // Same immediate stop as ModalLoadScene, targeting RootManager.GoNode.
        _nextScene = scene;
        ModalState = State.GoNode;
        _startCue = false;
    }

    //切り替えイベント　シーンナンバー0をトップに回す
    public void ModalGoNode(int node, string file)
    {
        // Same immediate stop, targeting RootManager.GoToNode with this node and file.
        _nextNode = node;
        _nextScene = file;
        ModalState = State.GoToNode;
        _startCue = false;
    }

    /// <summary>
    /// 戻る
    /// </summary>
    public void RestorModal()
    {
        // Closes the active modal; when it is on top of the stack, the modal below it is reopened.
        RestorModal(avtiveGameObject, false);
    }

    public void RestorModal(string s)
    {
        GameObject o = GameObject.Find(s);
        RestorModal(o, false);
    }

    /// <summary>
    /// Passing true arms _UnLockInputCancel before the close is queued.
    /// </summary>
    public void RestorModal(GameObject obj, bool b = false)
    {
        if (b) SetUnLockInputCancel();
        RestorModal(obj, (IEnumerator)null);
    }

    /// <summary>
    /// With obj null every modal is closed top-down; with a registered, stacked obj, the modals
    /// above it and obj itself are closed and the one below is reopened. An obj that is
    /// unregistered or not stacked queues nothing, not even enu, though input is still disabled.
    /// </summary>
    public void RestorModal(GameObject obj, IEnumerator enu)
    {
        Debug.Log("RestorModal = {0}({1})".Params(obj, enu).Cyan());
        SetLock(false);
        if (_controlList.Contains(obj) && _modalStack.Contains(obj) || obj == null)
        {
            // Example: stack A, B, C with C on top and obj B queues close C, close B, then reopen
            // A, leaving A alone; with obj A all three close and the stack empties, since nothing
            // lies below A to reopen.
            while (_modalStack.Count > 0)
            {
                GameObject oo = _modalStack.Pop();
                GameObject robj = _modalStack.Count > 0 ? _modalStack.Peek() : null;
                _modalCue.Enqueue(new CueModals(oo, RestorModalExec(oo, robj), string.Empty));
                if ((_modalStack.Count > 0 && oo == obj))
                {
                    _modalCue.Enqueue(new CueModals(robj, ReactiveModalExec(robj, null), string.Empty));
                    Debug.Log("restorModal.add = " + _modalStack.Count);
                    break;
                }
            }
            // enu runs after every queued close; once the stack is empty, IsStartInput stops
            // Update from routing any input.
            if (enu != null) _modalCue.Enqueue(new CueModals(null, enu, string.Empty));
            if (_modalStack.Count == 0) IsStartInput = false;
        }
        _State = State.Standby;
    }
    
    IEnumerator ReleaseExec()
    {
        _modalStack.Clear();
        _controlList.Clear();
        Debug.Log("ReleaseExec.end".Red());
        yield break;
    }
    /// <summary>
    /// Closes obj: the modal below it (robj) is told through OnPreOpen before the close, obj is
    /// made active so that its own OnClose runs, and input stays disabled. The active object is not
    /// moved to robj here; ReactiveModalExec does that when it is queued.
    /// </summary>
    IEnumerator RestorModalExec(GameObject obj, GameObject robj)
    {
        ModalState = State.Close;
        SetLock(false);
        Debug.Log("RestorModalExec.start= " + obj.name);
        if (robj!= null)
            robj.GetComponent<ICoreModalControl>().OnPreOpen(obj);
        avtiveGameObject = obj;
        Input.ResetInputAxes();
        if (_avtiveControlBase != null) yield return _avtiveControlBase.OnClose();
        yield return new WaitForEndOfFrame();
        Debug.Log("restorModalExec.end = {0}".Params(_avtiveControlBase));
        ModalState = State.Standby;//ロック解除
    }

    /// <summary>
    /// Makes obj active again and awaits its OnOpen without pushing, because it is still on the
    /// stack.
    /// </summary>
    IEnumerator ReactiveModalExec(GameObject obj, GameObject robj)
    {
        ModalState = State.Open;
        Debug.Log(("ReactiveModalExec.start = {0}/{1} = {2}").Params(obj.name, robj, _modalStack.Count).Cyan());
        avtiveGameObject = obj;
        yield return _avtiveControlBase.OnOpen();
        Debug.Log("reactiveModalExec.end= " + avtiveGameObject.name + " =" + _modalStack.Count);
        ModalState = State.Standby;//ロック解除
    }

    /// <summary>
    /// switch
    /// </summary>
    public void switchModal(string s)
    {
        GameObject obj = GameObject.Find(s);
        switchModal(obj, null);
    }

    /// <summary>
    /// switch
    /// </summary>
    /// <param name="obj"></param>
    public void switchModal(GameObject obj)
    {
        switchModal(obj, null);
    }

    /// <summary>
    /// Replaces the top modal with obj: the top is closed (notifying the one below) and then obj is
    /// opened, which pushes it. Stack.Pop throws on an empty stack, so a modal must already be
    /// open; unlike ActiveModal, there is no duplicate-queue check, lock or state change here.
    /// </summary>
    public void switchModal(GameObject obj, GameObject robj)
    {
        if (_controlList.Contains(obj))
        {
            GameObject oo = _modalStack.Pop();
            GameObject robj2 = _modalStack.Count > 0 ? _modalStack.Peek() : null;
            _modalCue.Enqueue(new CueModals(oo, RestorModalExec(oo, robj2), string.Empty));
            _modalCue.Enqueue(new CueModals(obj, ActiveModalExec(obj, robj), string.Empty));
        }
    }

    public void SetStandby()
    {
        // Lets ModalUpdaterEvent take the next queued entry; needed after MainLoop, which leaves
        // the state at Setting.
        ModalState = State.Standby;
        Debug.Log("SendWaitUnlocked= " + _State);
    }

    public bool IsStandby { get { return ModalState == State.Standby; } }

    /// <summary>
    /// Modalリセット 向かわない戻らない
    /// </summary>
    public void resetModal()
    {
        // Drops the stack without closing anything and without changing the active modal or the
        // queue.
        _modalStack.Clear();
        Debug.Log("resetModal= " + _modalStack.Count);
    }

    /// <summary>
    /// Modalリストにゲームオブジェクトを追加
    /// </summary>
    public void addModal(GameObject obj)
    {
        // Requires a GraphicRaycaster on obj, which is disabled directly rather than through
        // ICoreModalControl as the scene searches do.
        if (!_controlList.Contains(obj))
        {
            _controlList.Add(obj);
            var gr = obj.GetComponent<GraphicRaycaster>();
            gr.enabled = false;
            Debug.Log("addModal(" + obj + ")= " + (_controlList.Count));
        }
    }

    //リストからゲームオブジェクトを削除
    public void delModal(GameObject obj)
    {
        if (_controlList.Contains(obj))
        {
            _controlList.Remove(obj);
            Debug.Log("addModal(" + obj + ")= " + (_controlList.Count));
        }
    }

    public GameObject GetModal(string str)
    {
        // Returns the first registered modal with exactly that name, or null.
        GameObject obj = _controlList.Find((a) => { return a.name.Equals(str); });
        Debug.Log("GetModal= " + str + "=>" + obj);
        return obj;
    }
    public T GetModal<T>(string str)
    {
        GameObject obj = _controlList.FirstOrDefault((a) => { return a.name.Equals(str); });
        T result;
        result = default(T);
        Debug.Log("GetModal= " + str + "=>" + obj);
        // Stays default(T) when no modal has the name; GetComponent can also yield null when the
        // modal has no T.
        if (obj != null)
        {
            result = obj.GetComponent<T>();
        }
        return result;
    }

    public void CallOpen(string str)
    {
        GameObject obj = _controlList.FirstOrDefault((a) => { return a.name.Equals(str); });
        if (obj != null)
        {
            ActiveModal(obj);
            Debug.Log("callOpen= " + obj);
        }
    }

    /// <summary>
    /// Resolves to RestorModal(GameObject, bool) with false, closing obj and every modal above it.
    /// </summary>
    public void CallClose(string str)
    {
        GameObject obj = _controlList.FirstOrDefault((a) => { return a.name.Equals(str); });
        if (obj != null)
        {
            RestorModal(obj);
            Debug.Log("callClose= " + obj);
        }
    }

    void CallKeyUpdate()
    {
        if (_avtiveControlBase != null)
            _avtiveControlBase.OnKeyUpdate();
    }

    void CallRightClick()
    {
        if (_avtiveControlBase != null)
            _avtiveControlBase.OnRightClick();
        Debug.Log("callRightClick= " + _modalStack.Count);
    }

    void CallClick()
    {
        if (_avtiveControlBase != null)
            _avtiveControlBase.OnClick();
    }

    public ICoreModalControl GetAvtiveControl()
    {
        return _avtiveControlBase;
    }

    /// <summary>
    /// Forwards to the active modal's CallUpdateDrawEvent, doing nothing when no modal is active.
    /// </summary>
    public void CallUpdateDrawEvent()
    {
        var c = GetAvtiveControl();
        if (c != null) c.CallUpdateDrawEvent();
    }

    public static void CheckPause()
    {
        CheckPause(string.Empty);
    }
    public static void CheckPause(string s)
    {
    }

    /// <summary>
    /// Enables or disables each component implementing IModalStartDelay on active GameObjects; the
    /// foreach casts each one to MonoBehaviour, so every implementer is expected to be a
    /// MonoBehaviour.
    /// </summary>
    public void EnabledDelayList(bool b)
    {
        //モーダルオープンクローズ開始遅延フラグ
        var goU = FindObjectsOfType<GameObject>();
        foreach (GameObject g in goU)
        {
            IModalStartDelay[] components = g.GetComponents<IModalStartDelay>();
            foreach (MonoBehaviour mb in components)
            {
                mb.enabled = b;
                Debug.Log(("CoreModalControl.EnabledDelayList({0})= {1}").Params(mb.GetType().Name, mb.enabled).Cyan());
            }
        }
    }

    public void EnabledDelayList()
    {
        Debug.Log(("CoreModalControl.EnabledDelayList.Start").Magenta());
        EnabledDelayList(true);
    }

    /// <summary>
    /// Queued like any modal step, so the additive load starts only after earlier entries finish.
    /// </summary>
    public void LoadScene(string nm)
    {
        Debug.Log("LoadScene = {0}".Params(nm).Cyan());
        _modalCue.Enqueue(new CueModals(null, AddLoadSceneEnum(nm), string.Empty));
    }

    /// <summary>
    /// Expects the loaded scene to contain a GameObject named exactly like the scene and carrying
    /// ICoreModalControl. It is registered without a duplicate check, with raycasts off, and its
    /// open is queued behind whatever already waits; if no such object is found the scene stays
    /// loaded but no modal opens.
    /// </summary>
    IEnumerator AddLoadSceneEnum(string nm)
    {
        ModalState = State.LoadSceneAdd;
        yield return SceneManager.LoadSceneAsync(nm, LoadSceneMode.Additive);
        var g = GameObject.Find(nm);
        if (g != null)
        {
            _controlList.Add(g);
            g.GetComponent<ICoreModalControl>().SetRaycastEnabled(false);
            Debug.Log("LoadOptionSceneEnum.activeModal = " + nm);
            _modalCue.Enqueue(new CueModals(g, ActiveModalExec(g, null), string.Empty));
        }
        ModalState = State.Standby;
    }

    /// <summary>
    /// Removes the modal named like the scene from the control list and unloads the scene; when
    /// that object is not found nothing is unloaded, and the state still returns to Standby.
    /// </summary>
    public IEnumerator UnloadSceneEnum(string nm)
    {
        ModalState = State.UnLoadScene;
        var g = GameObject.Find(nm);
        if (g != null)
        {
            Debug.Log("UnloadScene = {0}".Params(g.name).Cyan());
            _controlList.Remove(g);
            yield return SceneManager.UnloadSceneAsync(nm);
        }
        ModalState = State.Standby;
    }

    /// <summary>
    /// Closes modals down to obj as RestorModal does, then unloads scene nm as the last queued
    /// step.
    /// </summary>
    public void RestorModalUnloadScene(GameObject obj, string nm)
    {
        RestorModal(obj, UnloadSceneEnum(nm));
    }

    /// <summary>
    /// Plays the FrontView close motion when that child of CoreSystem exists and waits for it
    /// before going to the title; unlike RestorModalGoToTitle, this neither uses the queue nor
    /// closes modals.
    /// </summary>
    public IEnumerator TitleGoback()
    {
        var g = GameObject.Find("CoreSystem/FrontView");
        if (g != null)
        {
            var fv = g.GetComponent<FrontView>();
            yield return fv.CloseMotion(0.4f, 0);
        }
        RootManager.GoToTitle();
    }
}
