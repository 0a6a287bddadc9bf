/*
 * Provides base classes for Unity UI components. ControlBase is a modal control whose subclasses
 * supply open, close and key handling. The base class switches raycasters on and off, passes input
 * locking to the CoreModalControl singleton, caches child ICallUpdareDraw components so they can
 * be redrawn on demand, and answers the ICoreModalControl queries. ViewBase only holds a state and
 * a token for subclasses to set. ViewBaseC runs a text command queue: AddCue enqueues commands,
 * ExecCue arms the run, and Update feeds ExecCueUpdate each frame, which dispatches commands until
 * a wait, a stop or the end of the queue, then calls the stored callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.EventSystems;

/// <summary>
/// コア:コントロール基本スクリプト:クラス
/// コントロール・アタッチ基本クラス
/// </summary>
public abstract class ControlBase : ComponentsBase, ICoreModalControl
{
    /// <summary>
    /// メニュー時の初期SELECT
    /// </summary>
    public GameObject firstSelected;

    /// <summary>
    /// メニュー閉じるときの復帰SELECT
    /// </summary>
    public GameObject ReturnSelected;

    /// <summary>
    /// 通常のRaycasters検出
    /// </summary>
    [SerializeField]
    private List<GraphicRaycaster> _graphicRaycasterList;

    /// <summary>
    /// 3Dオブジェクトのためのレイキャスター
    /// </summary>
    [SerializeField]
    private PhysicsRaycaster _physicsRaycaster;

    /// <summary>
    /// Filled lazily by CallUpdateDrawEvent, and only while the list is empty. Once it holds
    /// entries it is never refreshed, so components added later are picked up only if the list is
    /// emptied first.
    /// </summary>
    public List<ICallUpdareDraw> callUpdareDrawList = new List<ICallUpdareDraw>();

    /// <summary>
    /// フォーカスを制御するフラグ
    /// </summary>
    public bool focusActive = true;

	private int pixelQuality = 2;

	/// <summary>
	/// The default yields no frames, so a caller running it as a coroutine continues at once;
	/// subclasses override it for asynchronous loading.
	/// </summary>
	public virtual IEnumerator OnLoadAsset()
    {
        yield break;
    }

    public virtual void OnPreOpen(GameObject robj)
    {

    }

    /* 共通イベント */

    /// <summary>
    /// 右クリックの検出
    /// 復帰SELECTにクリックイベントを送る
    /// </summary>
    public virtual void OnRightClick()
    {

        // Forwards a click to ReturnSelected, so a right click acts like pressing the return
        // target unless a subclass overrides this.
        CoreMonoBehaviour.ExecuteEventClick(ReturnSelected);
    }

    /// <summary>
    /// クリックの検出
    /// </summary>
    public virtual void OnClick()
    {
    }

    public virtual void StopPrtocess()
    {

    }

    /// <summary>
    /// コントロールのキーイベント更新
    /// </summary>
    public abstract void OnKeyUpdate();

    /// <summary>
    /// コントロールのイベント
    /// オープン
    /// </summary>
    public abstract IEnumerator OnOpen();

    /// <summary>
    /// コントロールのイベント
    /// クローズ
    /// </summary>
    public abstract IEnumerator OnClose();

    /// <summary>
    /// Switches UI hit testing for this control. When the serialized list is empty it falls back to
    /// a GraphicRaycaster on this GameObject, if there is one. When the list has entries, only the
    /// listed raycasters are touched. The PhysicsRaycaster for 3D objects is switched separately,
    /// and only when it is assigned.
    /// </summary>
    public void SetRaycastEnabled(bool b)
    {
        if (_graphicRaycasterList.Count == 0)
        {
            var graphicRaycaster = gameObject.GetComponent<GraphicRaycaster>();
            if (graphicRaycaster != null)
            {
                graphicRaycaster.enabled = b;
            }
        }
        else
        {
            foreach (var v in _graphicRaycasterList)
            {
                v.enabled = b;
            }

        }

        if (_physicsRaycaster != null)
        {
            _physicsRaycaster.enabled = b;
        }
    }

    /// <summary>
    /// Walks the objects returned by GetAllChildren.GetAll and appends every ICallUpdareDraw it
    /// finds. It never clears the list, so a second call adds each component again;
    /// CallUpdateDrawEvent avoids this by calling it only when the list is empty.
    /// </summary>
    public void GetICallUpdareDraw()
    {
        List<GameObject> objlist = GetAllChildren.GetAll(gameObject);
        foreach (var v in objlist)
        {
            ICallUpdareDraw c = v.GetComponent<ICallUpdareDraw>();
            if (c != null)
            {
                callUpdareDrawList.Add(c);
            }
        }
    }

    /// <summary>
    /// 強制Updateイベント
    /// </summary>
    public void CallUpdateDrawEvent()
    {
        // The first call builds the cache. If no object implements the interface, the list stays
        // empty and the scan repeats on every call.
        if (callUpdareDrawList.Count == 0)
        {
            GetICallUpdareDraw();
        }

        foreach (var v in callUpdareDrawList)
        {
            v.OnCallUpdareDraw();
        }
    }

    /// <summary>
    /// デフォルトの[触検不可]の解除
    /// </summary>
    protected void OnUnlockInputFirst()
    {
        OnUnlockInputFirst(firstSelected);
    }

    /// <summary>
    /// 引数指定の[触検不可]の解除
    /// </summary>
    protected void OnUnlockInputFirst(GameObject g)
    {
        // Passes true, the value the unlock helpers use, with g as the target. Only a g that
        // passes Unity's object truth test, which also rejects destroyed objects, is stored as
        // ExpanderEventBase.backupSelectTarget, so a null call keeps the previous backup.
        CoreModalControl.Instance.SetLock(true, g);
		if (g) {
			ExpanderEventBase.backupSelectTarget = g;
		}
    }

    /// <summary>
    /// [触検不可]の解除
    /// </summary>
    protected void OnUnlockInput()
    {
        CoreModalControl.Instance.SetLock(true);
    }

    /// <summary>
    /// Inputの制御
    /// firstSelectedで選択状態が変わるので、必要な部分だけで使ってください
    /// </summary>
    protected void OnlockInput()
    {
        // Passes false, which marks locking; the unlock helpers above pass true.
        CoreModalControl.Instance.SetLock(false);
    }

    /// <summary>
    /// Inputの制御
    /// Selectのみ、前回のものを使います
    /// </summary>
    protected void OnlockInputAlt()
    {
        CoreModalControl.Instance.SetLockAlt();
    }

    /// <summary>
    /// 再アタッチのために元の親を返す
    /// </summary>
    public Transform SetParentObject(RectTransform tar, Transform obj)
    {
        // Returns tar's parent from before the move, so a caller can pass it back later to
        // reattach. When tar is null nothing moves and null is returned. After SetParent, the
        // anchored position and scale are forced to zero and one, so the element sits at the new
        // parent's anchor at unit scale wherever it came from.
        Transform n = null;

        if (tar != null)
        {
            n = tar.parent;
            tar.SetParent(obj);
            tar.anchoredPosition = Vector2.zero;// 位置リセット
			tar.localScale = Vector3.one;// 解像度リセット
		}
        return n;
    }

    //--IModalControl--

    public bool GetFocusActive()
    {
        return focusActive;
    }

    /// <summary>
    /// Reports no selectable tabs: the count is 0, and GetSelectableTabList returns null for any
    /// index.
    /// </summary>
    public int GetSelectableTabListCount()
    {
        return 0;
    }

    public GameObject GetSelectableTabList(int n)
    {
        return null;
    }

    public bool GetEnabled()
    {
        return enabled;
    }

    /// <summary>
    /// Writes the component's own enabled flag, the same one GetEnabled reads.
    /// </summary>
    public void SetEnabled(bool e)
    {
        enabled = e;
    }

    public GameObject GetGameObject()
    {
        return gameObject;
    }
}


/// <summary>
/// Core - ビュートランジション用の基本狩猟クラス
/// </summary>
public abstract class ViewBase : ComponentsBase
{

    /// <summary>
    /// The is state.
    /// 自分で管理用の状態
    /// </summary>
    protected ViewStatus _isState;

    /// <summary>
    /// Exposed read-only through Token; nothing in this class assigns it, so subclasses set it.
    /// </summary>
    protected string _Token;

    /// <summary>
    /// The state.
    /// </summary>
    public enum ViewStatus
    {
        /// <summary>
        /// StandBy is idle, Processing means commands are being dispatched, and Wait means a wait
        /// command holds the queue; ViewCueBase assigns these through _isState.
        /// </summary>
        StandBy,
        Processing,
        Wait,
    }

    public ViewStatus isState
    {
        get
        {
            return _isState;
        }
    }

    public string Token
    {
        get
        {
            return _Token;
        }
    }

    /// <summary>
    /// Sets the initialize.
    /// </summary>
    /// <param name="obj">Object.</param>
    public abstract void SetInitialize(object obj);

    /// <summary>
    /// Sets the initialize.
    /// </summary>
    public void SetInitialize()
    {
        // The parameterless form forwards null, so every override of SetInitialize(object) must
        // accept null.
        SetInitialize(null);
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void LateUpdate()
    {
    }

    private void FixedUpdate()
    {
    }

    /// <summary>
    /// Every subclass must supply this redraw; nothing in this class calls it.
    /// </summary>
    public abstract void DrawUpdate();

}

/// <summary>
/// Core - ビュートランジション用の基本狩猟クラス(Coroutine)
/// </summary>
public abstract class ViewBaseC : ComponentsBase
{

    /// <summary>
    /// The is state.
    /// 自分で管理用の状態
    /// </summary>
    private ViewStatus m_isState;

    /// <summary>
    /// キュー指示用の配列
    /// </summary>
    private Queue<string> m_cueList;

    /// <summary>
    /// メッセージ処理実行中
    /// </summary>
    private bool m_isCueExec;

    /// <summary>
    /// キュー指示用のWaitカウンター
    /// </summary>
    private float m_waitCounter;

    /// <summary>
    /// キュー指示用のAction制御内部カウンター(Wait中のComanndもカウントする）
    /// Executeが抜けるたびに減る
    /// </summary>
    private int m_callCounter;

    /// <summary>
    /// メッセージ処理完了時に送るCallBackイベント
    /// </summary>
    public UnityEngine.Events.UnityAction callback;

    /// <summary>
    /// メッセージ処理制御用のコルーチン
    /// </summary>
    protected IEnumerator nowCoroutine;

    /// <summary>
    /// Cueの待ちルーチンの制御
    /// </summary>
    private bool m_isWait;

	/// <summary>
    /// UpdateLoopを動かす決定的なフラグ
    /// </summary>
	bool startExecCueUpdateLoop;

    /// <summary>
    /// A nested enum separate from ViewBase.ViewStatus; the two share member names but are distinct
    /// types with no conversion between them.
    /// </summary>
    public enum ViewStatus
    {
        StandBy,
        Processing,
        Wait,
    }

    public ViewStatus isState
    {
        get
        {
            return m_isState;
        }
    }

    /// <summary>
    /// キュー用
    /// </summary>
    public Queue<string> cueList
    {
        // Created on first access, so AddCue and ResetCue work before anything else has touched
        // the queue.
        get
        {
            if (m_cueList == null)
            {
                m_cueList = new Queue<string>();
            }
            return m_cueList;
        }
    }

    public bool isCueExec
    {
        get
        {
            return m_isCueExec;
        }
    }

    /// <summary>
    /// isStandByProperty.
    /// 他からのステータス操作を監視用
    /// </summary>
    private bool m_isStandBy = true;

    /// <summary>
    /// Setting it false pauses the queue: Update stops calling ExecCueUpdate, while pending
    /// commands and counters stay as they are until it is set true again.
    /// </summary>
    public bool isStandBy
    {
        get
        {
            return m_isStandBy;
        }
        set
        {
            m_isStandBy = value;
        }
    }

    /// <summary>
    /// コルーチンのリストを削除の為に保持する
    /// </summary>
    protected List<Coroutine> CoroutineList = new List<Coroutine>();

    /// <summary>
    /// Receives the parsed tokens of every command that ExecTagPrimitive does not handle itself.
    /// Each call raises m_callCounter by one, so the subclass must later call OnSubCounter or
    /// EndSynchronized once per command before the queue can move on.
    /// </summary>
    public abstract void OnExecCue(string[] tag);

    /// <summary>
    /// Sets the initialize.
    /// </summary>
    /// <param name="obj">Object.</param>
    public abstract void SetInitialize(object obj);

    /// <summary>
    /// Sets the initialize.
    /// </summary>
    /// <remarks>/// 初期化は手動
    /// </remarks>
    public void SetInitialize()
    {
        SetInitialize(null);
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// Advances the queue once per frame, but only after ExecCue has set m_isCueExec and while
    /// isStandBy is true.
    /// </summary>
    private void Update()
    {
        //キュー処理更新コール
        if (m_isCueExec && m_isStandBy)
        {
            ExecCueUpdate();
        }
    }

    private void FixedUpdate()
    {
    }


    //Updateを上書きする時は、基本的にキュー機能はオフ
    //→起動時制御はViewCueAnimationなので、オフにするとこが出来なくなる
    [System.Obsolete("Update()を使ってください")]
    protected virtual void UpdateView()
    {

    }

    public abstract void DrawUpdate();

    /* ステートキュー処理用 */

    /// <summary>
    /// 初期化処理
    /// </summary>
    public void ResetCue()
    {
        // Clears pending commands, the running flag and both counters, but leaves the callback,
        // m_isWait and the state value untouched.
        Debug.Log("ViewBase.ResetCue");
        cueList.Clear();
        m_isCueExec = false;
        m_waitCounter = 0;
        m_callCounter = 0;
    }

    /// <summary>
    /// HTMLのように実行内容をコマンドで登録
    /// tag a b→"tag a b"
    /// </summary>
    /// <param name="s">S.</param>
    public void AddCue(string s)
    {
        // Each string is one command whose words are separated by single spaces, for example "wait
        // 0.5"; commands run in the order they were queued.
        Debug.Log("ViewBase.AddCue= " + s);
        cueList.Enqueue(s);
    }

    /// <summary>
    /// HTMLのように実行内容をコマンドで登録(配列指定)
    /// </summary>
    /// <param name="str">String.</param>
    public void AddCue(string[] str)
    {
        foreach (string s in str)
        {
            AddCue(s);
        }
    }

    /// <summary>
    /// キュー処理実行開始
    /// 処理が完了したら、cbを呼ぶ
    /// </summary>
    /// <param name="cb">Cb.</param>
    public void ExecCue(UnityEngine.Events.UnityAction cb)
    {
        Debug.Log("ViewBase.ExecCue= " + cb);
        // Only arms execution, so the first command runs on the next Update. Calling it again
        // before the run ends replaces the stored callback.
        callback = cb;
        m_isCueExec = true;
    }

    /// <summary>
    /// 処理が完了したら、cbを呼ぶ
    /// </summary>
    public void ExecCue()
    {
        ExecCue(null);
    }


    /// <summary>
    /// IEnumerator用のキューを空にするため、コルーチンを登録をリセット
    /// </summary>
    public void ResetCoroutineList()
    {
        // Stops the coroutines started through AddCoroutineList. ExecCueUpdate calls this before
        // each batch, so coroutines from the previous batch do not outlive it.
        foreach (var v in CoroutineList)
        {
            StopCoroutine(v);
        }
        CoroutineList.Clear();
    }

    /// <summary>
    /// IEnumerator Coroutineをタグでキューに登録
    /// </summary>
    public void AddCoroutineList(IEnumerator c)
    {
        // StartCoroutine runs c at once up to its first yield; the handle is kept only so
        // ResetCoroutineList can stop it.
        CoroutineList.Add(StartCoroutine(c));
    }

    /// <summary>
    /// キュー処理実行を強制停止
    /// </summary>
    public void ExecCueStop()
    {
        // A hard stop. It halts every coroutine on this behaviour, completes all DOTween tweens
        // without firing their callbacks, and discards the queue. Unlike ExecCueStopEnd, it does
        // not invoke the callback.
        StopAllCoroutines();
        DG.Tweening.DOTween.CompleteAll(false);
        CoroutineList.Clear();
        ResetCue();
    }

    protected void ExecCueStopEnd()
    {
        Debug.Log("ViewBase." + gameObject.name + ".ExecCueUpdate.End= " + callback);
        // Queue and counters are reset before the callback runs, so the callback may queue new
        // commands and call ExecCue again. The state becomes StandBy only after the callback
        // returns.
        m_isCueExec = false;
        ResetCue();
        if (callback != null)
        {
            callback();
        }
        m_isState = ViewStatus.StandBy;
    }

    public void ExecStop()
    {
        // Stops coroutines only; queued commands, counters and m_isCueExec keep their values, so
        // Update goes on processing the queue.
        StopAllCoroutines();
    }

    protected string[] GetParse(string s)
    {
        // Splits on single spaces and trims each part into a fixed 20-slot array. Unused slots
        // stay null, so for a one-word command such as "stop" index 1 is null. Two spaces in a row
        // produce an empty token.
        string[] str = s.Split(' ');
        string[] outStr = new string[20];
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] != null)
            {
                outStr[i] = str[i].Trim();
            }
        }
        return outStr;
    }

    protected bool TagCheck(string[] s,string d)
    {
        // Compares only the first token, the command word, and is case-sensitive.
        return (s[0].Equals(d));
    }

    /// <summary>
    /// オブジェクトの終了
    /// </summary>
    protected int OnSubCounter()
    {
        // Post-decrement: it returns the count before lowering it, so 2 becomes 1 and 2 is
        // returned. A call at 0 takes the count to -1, which ExecCueUpdate treats like 0.
        return (m_callCounter--);
    }

    protected int EndSynchronized()
    {
        Debug.Log("EndSynchronized= " + m_callCounter);
        // The same post-decrement as OnSubCounter, plus a log line.
        int r = m_callCounter--;
        return r;
    }

    /// <summary>
    /// 外部トリガーによるWait中のコマンドを開放
    /// </summary>
    public void WaitReleaser()
    {
        // Acts only on a waitunlock hold, because it needs both Wait state and m_isWait, and only
        // waitunlock sets that flag. Zeroing both counters lets the next ExecCueUpdate dequeue the
        // following command; this is the only release for "waitunlock pause".
        if (m_isState == ViewStatus.Wait && m_isWait)
        {
            m_isWait = false;
            m_waitCounter = 0.0f;
            m_callCounter = 0;
        }
    }

    /// <summary>
    /// CueExecのLOOP
    /// 先に呼ぶ
    /// </summary>
    IEnumerator ExecCueUpdateLoop()
    {
        //もとのexecの処理で初タグに対応
        if (m_isCueExec && m_isStandBy)
        {
            ExecCueUpdate();
        }

		startExecCueUpdateLoop = true;//上部からのループに入っていいよ命令

		while (startExecCueUpdateLoop) {

			if (Time.timeScale == 0.0f)//タイムスケール停止時
			{
				yield return null;
				continue;
			}

			//キュー処理更新コール
			if (m_isCueExec && m_isStandBy)
			{
				//カウンターがある場合は更新しない
				if (m_callCounter > 0)
				{
					yield return null;
					continue;
				}

				if (m_waitCounter == -1)
				{
					yield return null;
					continue;
				}

				if (m_waitCounter > 0.0f)
				{
					yield return new WaitForSecondsSkip(m_waitCounter);
				}
				else if (cueList.Count == 0)//通常タグ実行処理
				{
					//もう処理がないので、タグの更新を終了。
					ExecCueStopEnd();
					yield return null;
					continue;
				}

				Debug.Log("ViewBase." + gameObject.name + ".ExecCueUpdate= " + cueList.Count);
				m_isState = ViewStatus.Processing;
				ResetCoroutineList();
				m_callCounter = 0;
				m_waitCounter = 0;
				while (cueList.Count > 0)
				{
					//↑のexecで一度判定しているので、falseにはなることはない。

					if (ExecTagPrimitive(cueList))
					{
						yield return null;//Unity5.6
					}
				}
			}

			yield return null;//なんだけど・・・

		}//While ループ

	}//ExecCueUpdateLoop

	/// <summary>
	/// キュー更新(loop対応）
	/// </summary>
	protected void ExecCueUpdate()
    {

        //カウンターがある場合は更新しない
        if (m_callCounter > 0)
        {
            return;
        }

        // -1 comes only from "waitunlock pause" and holds the queue until WaitReleaser zeroes it.
        if (m_waitCounter == -1)
        {
            return;
        }

        if (m_waitCounter > 0.0f)
        {
            // Counts a timed wait down by scaled frame time and returns. The frame on which it
            // reaches zero is clamped and still returns, so the next command runs one frame later.
            // For example, "wait 0.5" at 60 fps holds for about 30 frames.
            m_waitCounter -= Time.deltaTime;
            if (m_waitCounter < 0)
            {
                m_waitCounter = 0;
            }
            return;
        }
        else if (cueList.Count == 0)//通常タグ実行処理
        {
            //もう処理がないので、タグの更新を終了。
            ExecCueStopEnd();
            // An empty queue with nothing holding it means the run is finished, so ExecCueStopEnd
            // fires the callback; ExecCue on an empty queue therefore completes on the next
            // Update.
            return;
        }

        Debug.Log("ViewBase." + gameObject.name + ".ExecCueUpdate= " + cueList.Count);
        m_isState = ViewStatus.Processing;
        // Each batch starts fresh: coroutines from AddCoroutineList are stopped and both counters
        // are cleared before any command is dequeued.
        ResetCoroutineList();
        m_callCounter = 0;
        m_waitCounter = 0;
        // Dequeues commands until one returns true. Subclass commands return false, so several in
        // a row start in the same frame and each adds one to m_callCounter. For example, "fadeA",
        // "fadeB", "wait 1" leaves the counter at 2 and the wait at 1, and the wait starts
        // counting only after both commands have been ended.
        while (cueList.Count > 0)
        {
            //↑のexecで一度判定しているので、falseにはなることはない。

            if (ExecTagPrimitive(cueList))
            {
                return;//Unity5.6
            }
        }

    }//ExcuteCueUpdate

	/// <summary>
	/// 基本的なTagの実行管理
	/// </summary>
	/// <param name="cl"></param>
	protected virtual bool ExecTagPrimitive(Queue<string> cl)
    {

        // Returns true for built-in commands, which end the current batch, and false for subclass
        // commands, so the caller keeps dequeuing.
        string[] str = GetParse(cl.Dequeue());
        Debug.Log("ViewBase." + gameObject.name + ".ExecCueUpdate.tag= " + str[0]);

        switch (str[0])
        {
            case "stop":
                ExecCueStopEnd();
                return true;

            case "wait":
                // Without a number, "wait" keeps the counter ExecCueUpdate has just zeroed, so it
                // only ends the batch and the queue moves on next frame.
                if (!string.IsNullOrEmpty(str[1]))
                {
                    m_waitCounter = float.Parse(str[1]);
                }
                m_isState = ViewStatus.Wait;
                Debug.Log("ViewBase.waitTime= " + m_callCounter + " time= " + m_waitCounter);
                return true;


            case "waitunlock":

                if (!string.IsNullOrEmpty(str[1]))
                {
                    if (str[1] == "pause")
                    {
                        // "waitunlock pause" sets -1, an indefinite hold. A number gives a timed
                        // hold instead, and in both cases m_isWait lets WaitReleaser end it early.
                        m_waitCounter = -1;
                    }
                    else
                    {
                        m_waitCounter = float.Parse(str[1]);
                    }
                }
                m_isWait = true;
                m_isState = ViewStatus.Wait;
                Debug.Log("ViewBase.waitTime= " + m_callCounter + " time= " + m_waitCounter);
                return true;

            case "waitTime":
                // Same effect as "wait n", but it always parses the second token.
                float n = float.Parse(str[1]);
                m_waitCounter = n;
                m_isState = ViewStatus.Wait;
                Debug.Log("ViewBase.waitTime= " + m_callCounter + " time= " + m_waitCounter);

                return true;

            case "Lock":
                // The command words here are case-sensitive. unLock passes the second token, which
                // is null for a one-word command, to CoreModalControl.setLock.
                CoreModalControl.Instance.SetLock(false);
                return true;

            case "unLock":
                CoreModalControl.Instance.setLock(true, str[1]);
                return true;


            default:
                //継承クラスからの実行無限カウンターを用意してある
                OnExecCue(str);
                // Counts the subclass command as outstanding until the subclass ends it; see
                // OnExecCue.
                m_callCounter += 1;

                return false;
        }

    }



}
