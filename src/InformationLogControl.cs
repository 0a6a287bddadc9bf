/*
 * Shows short log lines that stack in a container and scroll off one at a time. QueueDialog adds
 * text to a local queue, and Update dequeues one entry per frame into a new InformationLogHandler
 * line while no removal is running. When nothing is waiting and the static moveLogs is 0, the
 * oldest line is checked for timeout. LogTimeOutMotion then hides that line, slides the container
 * up, destroys the line and tells the remaining lines to step down.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CoreSystem;
using System.Collections;
using CoreSystem.Expander;
using DG.Tweening;

public class InformationLogControl : ComponentsBase
{
	[SerializeField]
	private GameObject m_LogLine;

	[SerializeField]
	private GameObject m_LogLines;

	public bool isRight = false;

	private IEnumerator coroutine = null;
	private List<GameObject> Logs = new List<GameObject>();

	public static int moveLogs = 0;

	public float TimeOut = 5f;

	private Queue<DialogQueueData> DialogQueue = new Queue<DialogQueueData>();

	public bool startCue = true;

	public override void ResetControlComponents()
	{
		SetControlComponents();
	}

	public override void SetControlComponents()
	{
	}

	private void Awake()
	{
		IsShow = true;
		coroutine = null;
	}

	private void OnDestroy()
	{
	}

	private void Start()
	{
	}

	public void ClearLog()
	{
		if (coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		coroutine = null;
		for (int i = 0; i < Logs.Count; ++i)
		{
			Destroy(Logs[i]);
		}
		Logs.Clear();
		// moveLogs is static, so resetting it here affects every InformationLogControl.
		moveLogs = 0;
	}

	public void ClearCue()
	{
		if (coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		coroutine = null;
		DialogQueue.Clear();
	}

	public void QueueDialog(string t)
	{
		DialogQueue.Enqueue(new DialogQueueData(t));
		Debug.Log("QueueDialog( " + IsShow + "," + t + ")= " + DialogQueue.Count);
	}

	public void ShowDialog(DialogQueueData eq)
	{
		GameObject logLine = GameObject.Instantiate(m_LogLine);
		logLine.transform.SetParent(m_LogLines.transform);
		logLine.name = "log" + Logs.Count;
		Logs.Add(logLine);
		var h = logLine.GetComponent<InformationLogHandler>();
		h.isRight = isRight;
		h.TimeOut = TimeOut;
		// The count is taken after the add, so the first line receives 1.
		h.Show(eq,Logs.Count);
	}

	public void LogTimeOut()
	{
		if (coroutine == null && Logs[0].GetComponent<InformationLogHandler>().isTimeOut)
		{
			coroutine = LogTimeOutMotion();
			StartCoroutine(LogTimeOutMotion());
		}
	}

	private IEnumerator LogTimeOutMotion()
	{
		if( isMotion)
		{
			yield break;
		}
		isMotion = true;
		if (Logs.Count>0) Logs[0].GetComponent<InformationLogHandler>().Hide();
		// The container tweens up 24 units over 0.3 s, then snaps back to zero after the oldest
		// line is removed, and SideDown is called on each remaining line.
		m_LogLines.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 24), 0.3f).SetEase(Ease.Linear);
		yield return new WaitForSecondsSkip(0.3f);
		if (Logs.Count > 0)
		{
			Destroy(Logs[0]);
			Logs.RemoveAt(0);
		}
		m_LogLines.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

		for (int i = 0; i < Logs.Count; ++i)
		{
			Logs[i].GetComponent<InformationLogHandler>().SideDown();
		}
		coroutine = null;
		isMotion = false;
		yield break;
	}

	public class DialogQueueData
	{
		public string text;

		public DialogQueueData(string t)
		{
			text = t;
		}
	}

	private void Update()
	{
		// startCue lets a caller hold queued lines back, and no new line is added while a removal
		// motion is running.
		if (DialogQueue.Count > 0 && startCue && coroutine == null)
		{
			var eq = DialogQueue.Dequeue();
			ShowDialog(eq);
		}
		else if (Logs.Count > 0 && moveLogs == 0 && coroutine == null)
		{
			LogTimeOut();
		}
	}
}
