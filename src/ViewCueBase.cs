/*
 * Runs the same kind of text command queue as ViewBaseC, on top of ViewBase, but it advances only
 * when a subclass calls UpdateCall and tracks outstanding work differently. AddCue queues commands
 * and ExecCue arms the run. Each UpdateCall then either holds on a counter or a wait, or dequeues
 * built-in commands and hands the rest to OnExecCue. Subclass commands do not raise the call
 * counter themselves: coroutines started with StartCoroutineSynchronized raise it on start and
 * lower it on finish, and a separate tag counter, changed by callers, releases waitTag. When the
 * queue empties or stop runs, the callback fires and the state returns to StandBy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

/// <summary>
/// Core - ビュートランジション用の基本処理クラス(Coroutine)
/// 継承クラスは UpdateCall() でキューを更新する.
/// </summary>
public abstract class ViewCueBase : ViewBase
{

	/// <summary>
	/// The _cue list.
	/// キュー指示用の配列
	/// </summary>
	private Queue<string> _cueList;

	/// <summary>
	/// キュー処理実行中
	/// </summary>
	private bool _isCueExec;

	/// <summary>
	/// キュー指示用のWaitカウンター
	/// </summary>
	private float _waitCounter;

	/// <summary>
	/// キュー指示用のAction制御内部カウンター(Wait中のComanndもカウントする）
	/// Executeが抜けるたびに減る
	/// </summary>
	private int _callCounter;

	/// <summary>
	/// キュー処理タグカウンター
	/// </summary>
	private int _tagCounter;

	/// <summary>
	/// キュー処理完了時に送るCallBackイベント
	/// </summary>
	public UnityEngine.Events.UnityAction callback;

	/// <summary>
	/// Cueの待ちルーチンの制御
	/// </summary>
	private bool _isWait;

	/// <summary>
	/// The default ignores unknown commands. Nothing is counted for them, so the queue moves
	/// straight on unless the override starts synchronized work.
	/// </summary>
	public virtual void OnExecCue(string[] tag){
	}

	#region property

	/// <summary>
	/// キュー用
	/// </summary>
	public Queue<string> cueList
	{
		get
		{
			if (_cueList == null)
			{
				_cueList = new Queue<string>();
			}
			return _cueList;
		}
	}

	public bool isCueExec
	{
		get
		{
			return _isCueExec;
		}
	}

	/// <summary>
	/// isStandByProperty.
	/// 他からのステータス操作を監視用
	/// </summary>
	private bool _isStandBy = true;

	/// <summary>
	/// False stops UpdateCall from advancing the queue without clearing anything.
	/// </summary>
	public bool isStandBy
	{
		get
		{
			return _isStandBy;
		}
		set
		{
			_isStandBy = value;
		}
	}
	#endregion property


	private void Awake()
	{
	}

	private void Start()
	{
	}

	#region Executeが複数あって制御がめんどくさい・・・
	/// <summary>
	/// Subclasses must call this themselves, because this class's Update is empty. Timed waits
	/// subtract Time.deltaTime on each call, so it should be called once per frame.
	/// </summary>
	protected void UpdateCall()
	{
        //キュー処理更新コール
        if (_isCueExec && _isStandBy)
		{
			ExecCueUpdate();
		}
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

	#endregion


	#region Cueの入口関数
	/* ステートキュー処理用 */

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void ResetCue()
	{
        Debug.Log("ViewBase.ResetCue");
        // Leaves _tagCounter, _isWait, the callback and the state untouched.
        cueList.Clear();
		_isCueExec = false;
		_waitCounter = 0;
		_callCounter = 0;
	}

	/// <summary>
	/// HTMLのように実行内容をコマンドで登録
	/// tag a b→"tag a b"
	/// </summary>
	/// <param name="s">S.</param>
	public void AddCue(string s)
	{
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
		callback = cb;
		// Only arms the run; nothing is dispatched until the next UpdateCall.
		_isCueExec = true;
			Debug.Log(StringExtensions.Magenta(StringExtensions.Params("ViewBase.ExecCue({0}) = {1} _isCueExec = {2} _isStandBy = {3}", cueList.Count, cb, _isCueExec, _isStandBy)));

	}

	/// <summary>
	/// コールバック呼び出しが必要ないのでNull
	/// 処理が完了したら、cbを呼ぶ
	/// </summary>
	public void ExecCue()
	{
		ExecCue(null);
	}

	/// <summary>
	/// キュー処理が終わった時に処理する
	/// </summary>
	protected void ExecCueStopEnd()
	{
		Debug.Log("ViewBase." + gameObject.name + ".ExecCueUpdate.End= " + callback);
		_isCueExec = false;
		// The reset comes before the callback so the callback can start a new run; StandBy is set
		// only after the callback returns.
		ResetCue();

                           //外部で再び走らすことが出来る
		if (callback != null)
		{
			callback();
		}
		_isState = ViewStatus.StandBy;

	}
	#endregion Cueの入口



    #region TAGの内部処理

    protected string[] GetParse(string s)
	{
		// Splits on SplitToken into a 20-slot array, leaving null in slots with no token.
		string[] str = s.Split(SplitToken);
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

	/// <summary>
	/// An instance field read by GetParse; assigning another character lets a subclass use a
	/// different separator.
	/// </summary>
	protected char SplitToken = ' ';

	#endregion TAGの内部処理

	#region Cueの同期

	private static Dictionary<string, int> synchronizedTable;


	protected UnityEngine.Coroutine StartCoroutineSynchronized(IEnumerator e)
	{
		Debug.Log("StartCoroutineSynchronized= " + e);

		//かぶせて、終了検知
		return StartCoroutine(CoroutineSynchronized(e));

	}

	private IEnumerator CoroutineSynchronized(IEnumerator e)
	{

		//開始の告知 
		StartSynchronized();

		// yield return e runs the inner enumerator to completion before EndSynchronized. If the
		// coroutine is stopped first, the count stays raised until ResetSynchronized, WaitReleaser
		// or ResetCue clears it.
		yield return e;

		EndSynchronized();

		yield break;//外部から呼ばれると、yield break せざるを得ないので、こっちで終了
	}

	/// <summary>
	/// Resets the synchronized.
	/// 総リセット
	/// </summary>
	public void ResetSynchronized()
	{
		_callCounter = 0;

		Debug.Log("ResetSynchronized= " + _callCounter);
	}

	/// <summary>
	/// 複数タグ中の同期処理を外部で制御できるように命令が必要
	/// 同期数を出てくる最初にカウント
	/// </summary>
	/// <returns>The synchronized.</returns>
	/// 
	public int StartSynchronized()
	{

		Debug.Log("StartSynchronized= " + _callCounter);
		// Returns the new count, so going from 0 to 1 returns 1.
		return _callCounter += 1;
	}

	/// <summary>
	/// Ends the synchronized.
	/// 同期の終了
	/// </summary>
	/// <returns>The synchronized.</returns>
	public int EndSynchronized()
	{
		Debug.Log("EndSynchronized= " + _callCounter);
		int counter;
		// Floored at zero. It returns the count before lowering it, or returns 0 and changes
		// nothing when the count is already 0, so a late end after a reset cannot go negative.
		if (_callCounter > 0)
		{
			counter = _callCounter--;
		}
		else
		{
			counter = 0;
		}
		return counter;
	}

	/// <summary>
	/// Resets the synchronized.
	/// 総リセット
	/// </summary>
	public void ResetTagSynchronized()
	{
		_tagCounter = 0;

		Debug.Log("ResetTagSynchronized= " + _tagCounter);
	}
 
	/// <summary>
	/// The tag counter changes only through these methods and waitTagReset, and waitTag holds the
	/// queue until it is back at 0. For example, two StartTagSynchronized calls followed by
	/// "waitTag" hold until two EndTagSynchronized calls.
	/// </summary>
	public int StartTagSynchronized()
	{
		Debug.Log("StartTagSynchronized= " + _tagCounter);
		return _tagCounter += 1;
	}

	/// <summary>
	/// Ends the synchronized.
	/// 同期の終了
	/// </summary>
	/// <returns>The synchronized.</returns>
	public int EndTagSynchronized()
	{
		Debug.Log("EndTagSynchronized= " + _tagCounter);
		int counter;
		if (_tagCounter > 0)
		{
			counter = _tagCounter--;
		}
		else
		{
			counter = 0;
		}
		return counter;
	}



	#endregion Cueの同期

	/// <summary>
	/// 外部トリガーによるWait中のコマンドを開放
	/// </summary>
	public void WaitReleaser()
	{
		// Does not check _isWait, so it ends any wait, whether timed, paused or waitTag. It also
		// drops outstanding synchronized coroutines from the count.
		if (_isState == ViewStatus.Wait )
		{
			_isWait = false;
			_waitCounter = 0.0f;
			_callCounter = 0;//残存スレッドがあると良くない（かも)

		}
	}


	#region Cue更新及びタグ処理

	/// <summary>
	/// cue処理
	/// キュー更新(loop対応）
	/// </summary>
	protected void ExecCueUpdate()
    {
		//カウンターがある場合は更新しない
		if (_callCounter > 0)
		{
			//↓直後に(monoが再開してから）コマンド実行
			return;
		}

		// -2 marks a waitTag hold. It becomes 0, releasing the queue, once the tag counter is back
		// at 0; until then the negative check below returns.
		if (_waitCounter == -2//waitTag専用
			&& _tagCounter == 0)
		{
			_waitCounter = 0;
		}

		// Any negative value still here, -2 before release or -1 from "waitunlock pause", holds
		// the queue.
		if (_waitCounter < 0.0f)
		{
            //↓直後に(monoが再開してから）コマンド実行
            return;
		}

		if (_waitCounter > 0.0f)
		{
			_waitCounter -= Time.deltaTime;

			if (_waitCounter < 0)
			{
				_waitCounter = 0;
			}
			return;
		}

		else if (cueList.Count == 0)//通常タグ実行処理
		{
				//もう処理がないので、タグの更新を終了。
				ExecCueStopEnd();
			return;
		}

            Debug.Log(StringExtensions.Magenta(StringExtensions.Params("ViewBase.{0}.ExecCueUpdate = {1}", gameObject.name, cueList.Count)));

		_isState = ViewStatus.Processing;

		_callCounter = 0;
		_waitCounter = 0;
		// Also clears _isWait, so a finished pause leaves no flag behind.
		_isWait = false;
		while (cueList.Count > 0)
		{
					//↑のexecで一度判定しているので、falseにはなることはない。
					if (ExecTagPrimitive(cueList))
			{
				return;//Unity5.6
			}

		}

	}


	/// <summary>
	/// タグを直接,ディスパッチする関数
	/// ViewCueAnimation側で上書きする
	/// </summary>
	/// <param name="cl"></param>
	protected virtual bool ExecTagPrimitive(Queue<string> cl)
	{

		string[] str = GetParse(cl.Dequeue());

        Debug.Log(StringExtensions.Magenta(StringExtensions.Params("ViewBase.{0}.ExecCueUpdate.tag = {1}", gameObject.name, str[0]) ) );

		switch (str[0])
		{
			case "stop":
				ExecCueStopEnd();
				return true;

			case "wait":
				// Without a number "wait" only ends the batch. "pause" below is the same timed
				// hold, but it also sets _isWait.
				if (!string.IsNullOrEmpty(str[1]))
				{
					_waitCounter = float.Parse(str[1]);
					_isWait = false;
					_isState = ViewStatus.Wait;
					Debug.Log("ViewBase.wait= " + _callCounter + " time= " + _waitCounter);
				}
				return true;

			case "pause":
				if (!string.IsNullOrEmpty(str[1]))
				{
					_waitCounter = float.Parse(str[1]);
					_isWait = true;
					_isState = ViewStatus.Wait;

					Debug.Log("ViewBase.pause= " + _callCounter + " time= " + _waitCounter);

				}
				return true;

			case "waitTagReset":

				// Clears the tag counter and returns true, so the commands after it run on the
				// next call.
				ResetTagSynchronized();
				//↓直後からそのままコマンド実行(指定時間は除く）
				Debug.Log("ViewBase.waitTagReset= " + _tagCounter + " time= " + _waitCounter);
				return true;
		
			case "waitTag":
				//直接WaitTagコールされた時は、WaitにTagCounterが登録されているか確認する
				//実行中のTagが無くなった時に、再開する
				_waitCounter = -2;
				//↓直後に(monoが再開してから）コマンド実行
				_isState = ViewStatus.Wait;
				Debug.Log("ViewBase.waitTag= " + _tagCounter + " time= " + _waitCounter);
				return true;

			case "waitunlock":

				if (!string.IsNullOrEmpty(str[1]))
				{
					if (str[1]=="pause")
					{
						_waitCounter = -1;
					}
					else
					{
						_waitCounter = float.Parse(str[1]);
					}
				}
				_isWait = true;
				_isState = ViewStatus.Wait;
				Debug.Log("ViewBase.waitTime= " + _callCounter + " time= " + _waitCounter);
				return true;

			case "waitTime":
				float n = float.Parse(str[1]);
				_waitCounter = n;
				_isState = ViewStatus.Wait;
				Debug.Log("ViewBase.waitTime= " + _callCounter + " time= " + _waitCounter);

				return true;

			case "lock":
			case "Lock":

				CoreModalControl.Instance.SetLock(false);

				return true;

			case "unlock":
			case "unLock":
				CoreModalControl.Instance.setLock(true, str[1]);

				return true;

			default:

			//継承クラス(Player側)で実行
				OnExecCue(str);

				// Returning false keeps the caller dequeuing, so consecutive subclass commands all
				// start within the same call.
				return false;
		}
	}

    #endregion
}
