/*
 * A queued modal dialog found at "CoreSystem/Dialog". The static QueueDialog calls add entries to
 * the instance's queue and raise isDialog. Update then shows the dim background and, whenever no
 * dialog is showing, dequeues one entry. ShowDialog sets the buttons and text by Mode, routes the
 * entry's callback through the UnityEvent and asks CoreModalControl to activate this object.
 * Button handlers invoke the callback with true or false and call Hide, which restores the modal;
 * OnClose clears the current entry and drops isDialog once the queue is empty. Info entries invoke
 * the callback with true and hide themselves after an optional delay.
 */
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A concrete serializable subclass, so a bool-argument event can be shown and wired in the Unity
/// inspector.
/// </summary>
[System.Serializable()]
public class UnityEventDialog : UnityEvent<bool>
{

}


public class DialogControl : ControlBase, IDialogControl
{
	public class DialogQueueData
	{
		public string title;
	    public string text;
	    public UnityAction<bool> callback;
		public Mode mode;
	    public float time;
	    /// <summary>
	    /// When true, confirming locks input and keeps the dialog instead of hiding it.
	    /// </summary>
	    public bool freez;
	    /// <summary>
	    /// When true, the frame is moved to the origin instead of its position from the layout.
	    /// </summary>
	    public bool center;

	    /// <summary>
	    /// center is not set here and keeps the bool default of false.
	    /// </summary>
	    public DialogQueueData()
	    {
            title = string.Empty;
            text = string.Empty;
            callback = null;
            mode = Mode.YesNo;
            time = 0f;
            freez = false;
        }

	    public DialogQueueData(string l,string t,UnityAction<bool> c,Mode m,float o,bool k)
	    {
	        title = l;
	        text = t;
	        callback = c;
	        mode = m;
	        time = o;
	        freez = k;
	    }
	}
    
    /// <summary>
    /// Holds only the current entry's listener; it is cleared and refilled for each dialog.
    /// </summary>
    public UnityEventDialog callback = new UnityEventDialog();

	public enum Mode
	{
		YesNo,
		Check,
		Quit,
		Info,
        Yes,
        YesNoLock
	}

	[SerializeField]
	[SetComponent("Panel")]
	GameObject _Panel;
	[SerializeField]
	[SetComponent("Panel/Back")]
	GameObject _Back;
	[SerializeField]
	[SetComponent("Panel/Frame")]
	GameObject _Frame;
	[SerializeField]
	[SetComponent("Panel/Frame/Title")]
	TextMeshProUGUI _Title;
	[SerializeField]
	[SetComponent("Panel/Frame/Text")]
	TextMeshProUGUI _Text;
	[SerializeField]
	[SetComponent("Panel/Frame/yesButton")]
	ButtonExpander _yesButton;
	[SerializeField]
	[SetComponent("Panel/Frame/noButton")]
	ButtonExpander _noButton;
    
    /// <summary>
    /// The frame's layout position, captured in Awake so non-centred dialogs can return to it.
    /// </summary>
    Vector2 _framePosition;

    Queue<DialogQueueData> DialogQueue = new Queue<DialogQueueData>();

    /// <summary>
    /// The entry now on screen, null after OnClose; ShowEnd, Hide and OnApply read it, so they need
    /// a dialog to be showing.
    /// </summary>
    public DialogQueueData execQueue = null;

    /// <summary>
    /// Looks the object up by path on every access; a missing object gives null, and QueueDialog
    /// then throws NullReferenceException.
    /// </summary>
    public static DialogControl Instance
	{
		get
		{
			DialogControl dialog = null;
			GameObject obj = GameObject.Find("CoreSystem/Dialog");
            if (obj != null) dialog = obj.GetComponent<DialogControl>();
			return dialog;
		}
	}
    /// <summary>
    /// Static flag that makes Update poll the queue; it stays true until the queue is drained.
    /// </summary>
    public static bool isDialog = false;

    void Awake()
    {
        _Back.SetActive(false);
        _Panel.SetActive(false);
        _Panel.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        _Back.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        _framePosition = _Frame.GetComponent<RectTransform>().anchoredPosition;
        IsShow = false;
        isDialog = false;
    }

    void Start()
    {
    }

	void OnDestroy()
	{
	}

	public bool CheckDialog()
    {
        // True while anything is queued or shown, so callers can wait for every dialog to finish.
        return (DialogQueue.Count > 0) || (IsShow);
    }

    public static void QueueDialog(string title, string text, UnityAction<bool> callback, DialogControl.Mode mode,bool freez = false, bool ShowCenter = false)
    {
        isDialog = true;

        var dq = new DialogControl.DialogQueueData(title, text, callback, mode, 0f, freez);
        // Set after construction because the constructor has no centring parameter.
        dq.center = ShowCenter;
        Instance.DialogQueue.Enqueue(dq);
        Debug.Log("QueueDialog({0}) title= {1} text= {2} callback= {3} mode= {4}".Params(Instance.DialogQueue.Count, title, text, callback, mode));
    }

    public static void QueueDialog(string title, string text, UnityAction<bool> callback, float time)
	{
		isDialog = true;
        // Timed entries are always Info mode: no buttons, and they close after time seconds.
        Instance.DialogQueue.Enqueue(new DialogControl.DialogQueueData(title, text, callback, DialogControl.Mode.Info, time,false));
        Debug.Log("QueueDialog({0}) title= {1} text= {2} callback= {3} time= {4}".Params(Instance.DialogQueue.Count, title, text, callback,time));
    }

    void ShowDialog(DialogQueueData eq)
	{
        _Panel.SetActive(true);
        execQueue = eq;
		IsShow = true;
        _Frame.GetComponent<RectTransform>().anchoredPosition = execQueue.center ? Vector2.zero : _framePosition;
        // Both buttons are hidden first, and each mode re-enables only the ones it uses.
        _yesButton.gameObject.SetActive(false);
        _noButton.gameObject.SetActive(false);
        // Mode.Yes and Mode.YesNoLock have no case, so both buttons stay hidden and the title and
        // text keep their previous contents.
        switch (execQueue.mode)
        {
            case Mode.YesNo:
                _yesButton.MLabelTarget.text = "はい";
                _noButton.MLabelTarget.text = "いいえ";
                _yesButton.gameObject.SetActive(true);
                _noButton.gameObject.SetActive(true);
                ShowTextSetter(execQueue.title, execQueue.text);
                break;
            case Mode.Check:
                _noButton.MLabelTarget.text = "確認";
                _noButton.gameObject.SetActive(true);
                ShowTextSetter(execQueue.title, execQueue.text);
                break;
            case Mode.Info:
                ShowTextSetter(execQueue.title, execQueue.text);
                break;
            case Mode.Quit:
                _yesButton.gameObject.SetActive(true);
                _noButton.gameObject.SetActive(true);
                // Quit mode replaces the caller's callback with one that quits on true.
                execQueue.callback = b =>
                {
                    if (b)
                    {
                        Quiting = true;
                        Application.Quit();
                    } else
                    {
                        Quiting = false;
                    }
                };
                _Title.text = string.Empty;
                _Text.text = "ゲームを終了しますか？\n保存されてないデータは破棄されます";
                break;
        }
        // Listeners are removed before adding so only this entry's callback fires on the next
        // button press.
        this.callback.RemoveAllListeners();
		if (execQueue.callback != null)	this.callback.AddListener(execQueue.callback);
		Debug.Log("showDialog( " + execQueue.text + "," + execQueue.callback + "," + execQueue.mode + " )");
		CoreModalControl.Instance.ActiveModal(gameObject);
	}

    public void Show()
    {
        CoreModalControl.Instance.ActiveModal(gameObject);
    }

    public static bool Quiting = false;
    
    protected void ShowEnd()
    {
        if (execQueue.mode == Mode.Info)
        {
            // Info dialogs close by themselves, so the timer starts here rather than from a
            // button.
            StartCoroutine(infoCallback());
        }
    }

    IEnumerator infoCallback()
    {
        // Waits one frame before invoking the callback.
        yield return null;
        callback.Invoke(true);

        if (execQueue.time > 0f)
        {
            // Realtime wait, so the delay still runs when Time.timeScale is zero.
            yield return new WaitForSecondsRealtime(execQueue.time);
        }

        Hide(true);
        yield return null;
    }

    public void Hide(bool b)
    {
        // Calls SetUnLockInputCancel when a YesNoLock dialog is confirmed, or when more dialogs
        // are queued (for example a second QueueDialog before the first is answered).
        bool isSave = (b && execQueue.mode == Mode.YesNoLock) || DialogQueue.Count > 0;
        if (isSave)
        {
            CoreModalControl.Instance.SetUnLockInputCancel();
        }
        CoreModalControl.Instance.RestorModal(gameObject, false);
    }

	void ShowTextSetter(string t, string v)
	{
        // ';' acts as a line break and trailing ones are trimmed: "a;b;" becomes "a\nb".
        _Title.text = t.TrimEnd(';').Replace(';', '\n');
        _Text.text = v.TrimEnd(';').Replace(';', '\n');
	}

	public void OnApply(ButtonEventData e)
	{
		callback.Invoke(true);
        Debug.Log("execQueue.freez = " + execQueue.freez);
        // A freez dialog stays on screen after Yes and calls OnlockInput instead of Hide.
        if (execQueue.freez)
        {
            OnlockInput();
        } else
        {
            Hide(false);
        }
	}

	public void OnCancel(ButtonEventData e)
	{
        callback.Invoke(false);
        Hide(false);
	}

	void Update()
	{
		if (isDialog)
		{
            if (DialogQueue.Count > 0)
			{
				// The dim background is shown as soon as anything is queued, before the frame
				// appears.
				if (!_Back.activeSelf)
				{
					_Back.SetActive(true);
				}
				// Only one entry is dequeued per frame, and only when nothing is showing, so
				// dialogs appear strictly one after another.
				if (!IsShow)
				{
                    IsShow = true;
					DialogQueueData eq = DialogQueue.Dequeue();
					ShowDialog(eq);
				}
			}
			else
			{
				isDialog = false;
			}
		}
		else if (!IsShow && _Back.activeSelf)
		{
			_Back.SetActive(false);
		}
	}

    public override IEnumerator OnOpen()
    {
        IsShow = true;
        _Panel.gameObject.SetActive(true);
        if (execQueue.mode == Mode.Info)
        {
            // For Info dialogs the whole timed close runs inline here, before SetLock is called.
            yield return infoCallback();
        }
        CoreModalControl.Instance.SetLock(true);
        yield break;
    }

    IEnumerator ShowMotionNone()
    {
        IsShow = true;
        _Panel.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        _Back.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
        GetComponent<CanvasGroup>().alpha = 1f;
        yield return null;
        if (execQueue.mode == Mode.Info)
        {
            yield return infoCallback();
        }
        yield break;
    }

    public override IEnumerator OnClose()
    {
        IsShow = false;
        callback.RemoveAllListeners();
        execQueue = null;

        _Panel.SetActive(false);
        // isDialog is kept true while entries remain, so Update goes on to show the next one.
        if(DialogQueue.Count == 0)isDialog = false;
        yield break;
    }

    public override void OnKeyUpdate()
    {
    }

    public override void OnRightClick()
    {
        // Right-click acts like pressing the No button.
        CoreModalControl.ExecuteEventClick("Panel/Frame/noButton");
    }

    void OnApplicationQuit()
    {
        // System data is saved as the application quits.
        GameDatas.Instance.SaveSystemDatas();
        Application.Quit();
    }

    public static void QuitDialog()
    {
        // Queues only when no dialog is shown and CoreModalControl reports input locked.
        if (!Instance.IsShow && CoreModalControl.Instance != null && CoreModalControl.Instance.isLockInput)
        {
            // This lambda is replaced in ShowDialog's Quit case, and freez true keeps the dialog
            // open after Yes while the quit proceeds.
            QueueDialog(string.Empty, string.Empty, b =>
            {
                if (b)
                {
                    Application.Quit();
                }
            }, DialogControl.Mode.Quit, true);
        }
    }

    public void OnQuitDialogDone()
    {
        Quiting = true;
        Application.Quit();
    }
}
