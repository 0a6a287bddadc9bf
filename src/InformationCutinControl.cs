/*
 * Queues cut-in messages and shows them one at a time by instantiating a view prefab under a stage
 * and playing its motion. Entries are added to a list held in GameDataSaveSet's user data.
 * DrawUpdate runs every frame from Update and, when isDialog is set and nothing is showing, takes
 * the first entry whose index is 0 or matches the current index. ShowDialog loads the prefab named
 * by the entry's className and activates the modal. OnOpen plays the view's OnOpenMotion, and
 * OnClose destroys the prefab and clears IsShow so the next entry can start. Callback types marked
 * with an attribute are collected once by reflection and invoked by method name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using Ionic.Zlib;
using System.Linq;
using CoreSystem.Expander;
using System.Reflection;
using System.Runtime.Serialization;

[DataContract]
public class InformationCutinQueueData
{
	[DataMember]
	public string text;

	[DataMember]
	public string log;

	[DataMember]
	public string className;

	[DataMember]
	public int index;

	[DataMember]
	public string callback;

	public InformationCutinQueueData()
	{
		index = 0;
		text = string.Empty;
		log = string.Empty;
		className = string.Empty;
		callback = string.Empty;
	}

	public InformationCutinQueueData(string t, string l, string c, string d)
	{
		Set(0, t, l, c, d);
	}

	public InformationCutinQueueData(int i, string t, string c, string d)
	{
		Set(i, t, string.Empty, c, d);
	}

	public InformationCutinQueueData(int i, string t, string l, string c, string d)
	{
		Set(i, t, l, c, d);
	}

	public void Set(int i, string t, string l, string c, string d)
	{
		index = i;
		text = t;
		log = l;
		className = c;
		callback = d;
	}
}

[DataContract]
public class InformationCutinQueueDataQueue : List<InformationCutinQueueData>
{
}

//メソッドに使えるように
[AttributeUsage(AttributeTargets.Method)]
public class InformationCutinCallbackAttribute : Attribute
{ }

public partial class InformationCutinControl : ControlBase
{
	public static bool Quiting = false;

	[SerializeField, SetComponent("Stage")]
	private RectTransform _Stage;

	private ViewBase _ViewBase;

	private GameObject _infomationObject;

	public InformationCutinQueueData execQueue = null;

	public bool isDialog = false;

	public int index = 0;

	public int dialogCount = 0;

	/// <summary>
	/// Shared by all instances and filled once by SetClassData; InvorkClassFindType reads it
	/// without a null check, so SetClassData must run first.
	/// </summary>
	private static HashSet<object> _callback;

	private static InformationCutinQueueDataQueue DialogQueue
	{
		get { return GameDataSaveSet.Instance.userControlDataSet.DialogQueue; }
	}

	public static InformationCutinControl Instance
	{
		get
		{
			InformationCutinControl id = null;
			// The object is looked up by path on every access, so the result is null whenever that
			// object is absent or inactive.
			GameObject go = GameObject.Find("CoreSystem/InformationCutin");
			if (go != null)
			{
				id = go.GetComponent<InformationCutinControl>();
			}
			return id;
		}
	}

	public void SetClassData()
	{
		if (_callback == null)
		{
			_callback = new HashSet<object>();
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (var t in asm.GetTypes())
				{
					//InformationCutinCallbackAttributeを持つメソッドがなければContinue
					if (!t.GetMethods().Any(m => m.GetCustomAttributes(typeof(InformationCutinCallbackAttribute), true).Length > 0))
					{
						continue;
					}
					// Each type with at least one public method carrying the attribute is
					// instantiated once. Activator.CreateInstance throws for a type that has no
					// public parameterless constructor.
					_callback.Add(Activator.CreateInstance(t));
				}
			}
			Debug.Log("Create InformationCutinControl.callback= " + _callback.Count);
		}
	}

	public void InvorkClassFindType( string s)
	{
		foreach (var _c in _callback)
		{
			// Every collected instance whose type has a public method named s has that method
			// called with no arguments; a method that takes parameters makes Invoke throw.
			var mi = _c.GetType().GetMethod(s);
			if (mi != null)
			{
				mi.Invoke(_c, null);
			}
		}
	}

	public override void ResetControlComponents()
	{
	}

	public override void SetControlComponents()
	{
	}

	private void Awake()
	{
		IsShow = false;
		isDialog = false;
		execQueue = null;
		isDialog = false;

	}

	private void Start()
	{
	}

	/// <summary>
	/// Sets the dialog id that DrawUpdate, IsDialoging and IsDialogingCount match against, and sets
	/// isDialog on the object found by Instance.
	/// </summary>
	public void SetDialogId(int n)
	{
		Debug.Log("SetDialogId({0}) = {1}".Params(n, DialogQueue.Count));
		index = n;
		Instance.isDialog = true;
	}

	public bool CheckDialog()
	{
		return DialogQueue.Count > 0 || IsShow;
	}

	public static void QueueInfo(string t, string l, string c)
	{
		DialogQueue.Add(new InformationCutinQueueData(t, l, c, string.Empty));
		Debug.Log("QueueDialog( " + t + "," + l + "," + c + " )= " + DialogQueue.Count);
	}

	/// <summary>
	/// Unlike QueueInfo, the Now variants also set isDialog, so DrawUpdate starts showing on the
	/// next frame; after QueueInfo alone, nothing shows until something else sets isDialog.
	/// </summary>
	public static void QueueInfoNow(string t, string l, string c)
	{
		DialogQueue.Add(new InformationCutinQueueData(t, l, c, string.Empty));
		Debug.Log("QueueDialog( " + t+","+ l + "," + c + " )= " + DialogQueue.Count);
		if (Instance != null)
		{
			Instance.isDialog = true;
		}
	}

	public static void QueueInfo(int i, string t, string c)
	{
		DialogQueue.Add(new InformationCutinQueueData(i, t, c, string.Empty));
		Debug.Log("QueueDialog( " + i + "," + t + "," + c + " )= " + DialogQueue.Count);
	}

	public static void QueueInfoNow(int i, string t, string c)
	{
		DialogQueue.Add(new InformationCutinQueueData(i, t, c, string.Empty));
		Debug.Log("QueueDialog( " + i + "," + t + "," + c + " )= " + DialogQueue.Count);
		if (Instance != null)
		{
			Instance.isDialog = true;
		}
	}

	public static void QueueInfo(int i, string t, string c,string d)
	{
		DialogQueue.Add(new InformationCutinQueueData(i, t, c,d));
		Debug.Log("QueueDialog( " + i + "," + t + "," + c + " )= " + DialogQueue.Count);
	}

	public static void QueueInfoNow(int i, string t, string c,string d)
	{
		DialogQueue.Add(new InformationCutinQueueData(i, t, c,d));
		Debug.Log("QueueDialog( " + i + "," + t + "," + c + " )= " + DialogQueue.Count);
		if (Instance != null)
		{
			Instance.isDialog = true;
		}
	}

	public static void ClearQueue()
	{
		DialogQueue.Clear();
		if (Instance != null)
		{
			Instance.isDialog = false;
		}

	}

	public void ShowDialog(InformationCutinQueueData eq)
	{
		execQueue = eq;
		Debug.Log("ShowDialog= "+execQueue.text);
		GameObject prefab = (GameObject)Resources.Load("InformationCutin/"+execQueue.className);
		if (prefab != null)
		{
			Debug.Log("ShowDialog.prefab= " + prefab);
			_infomationObject = (GameObject)GameObject.Instantiate(prefab);
			_infomationObject.name = execQueue.className;
			_infomationObject.transform.SetParent(_Stage);
			_infomationObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			_infomationObject.GetComponent<RectTransform>().localScale = Vector3.one;
			_infomationObject.SetActive(true);
			_ViewBase = _infomationObject.GetComponent<ViewBase>();
			CoreModalControl.Instance.ActiveModal(gameObject);
		}
	}

	private void Update()
	{
		dialogCount = DialogQueue.Count;
		DrawUpdate();
	}

	private void LateUpdate()
	{
	}

	public int IsDialoging(int nx)
	{
		if (DialogQueue.Count > 0)
		{
			// Returns the queue position of the first entry that may show for id nx, or -1 if
			// there is none; index-0 entries count as showable for every id.
			return DialogQueue.FindIndex(a => a.index == 0 || a.index==nx);
		}
		return -1;
	}

	public int IsDialogingCount(int nx)
	{
		int i = 0;
		if (DialogQueue.Count > 0)
		{
			var list = DialogQueue.FindAll(a => a.index == 0 || a.index == nx);
			i = list.Count;
		}
		return i;
	}


	public void DrawUpdate()
	{
		if (DialogQueue.Count > 0 && isDialog)
		{
			if (!IsShow)
			{
				// Example: with queued indexes [2, 0, 3] and index 3, FindIndex returns 1, the
				// id-0 entry, because the first match ends the search. When no entry matches,
				// isDialog is cleared so polling stops until it is set again.
				int w = DialogQueue.FindIndex(a => a.index == 0 || a.index == index);
				if (w != -1)
				{
					// IsShow is set before ShowDialog so later frames skip this branch until
					// OnClose clears it.
					IsShow = true;
					var eq = DialogQueue[w];
					DialogQueue.RemoveAt(w);
					ShowDialog(eq);
				}
				else
				{
					isDialog = false;
				}
			}
		}
		else
		{
			isDialog = false;
		}
	}

	public override IEnumerator OnOpen()
	{
		IsShow = true;
		if (!string.IsNullOrEmpty(execQueue.log))
		{
			GameDataSaveSet.Instance.userControlDataSet.activeLogControl.AddActiveLog(execQueue.log);
		}
		_Stage.anchoredPosition = Vector2.zero;
		_infomationObject.SetActive(true);
		yield return ((ITnfoCutView)_ViewBase).OnOpenMotion(execQueue.text);
		execQueue = null;
		// After the motion ends, the stage is moved down by 1000 units, and RestorModal is told
		// whether more entries for the current id remain queued.
		_Stage.anchoredPosition = new Vector2(0,-1000);
		var q = DialogQueue.FindAll(a => a.index == 0 || a.index == index);
		CoreModalControl.Instance.RestorModal(this.gameObject,(q.Count>0));
		yield break;
	}

	public override IEnumerator OnClose()
	{
		// Destroying the view and clearing IsShow lets the next DrawUpdate pick the following
		// entry.
		Destroy(_infomationObject);
		_infomationObject = null;
		IsShow = false;
		yield break;
	}

	public override void OnKeyUpdate()
	{
	}

	public override void OnRightClick()
	{

	}

	public override void OnClick()
	{
	}
}

namespace CoreSystem
{
	public class InformationCutinMode : MonoBehaviour
	{
		[SerializeField]
		private HelpImageData _data;

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void OnShow()
		{
			// Help is shown only when the data lists at least one help file.
			if (_data.helpfile.Length > 0)
			{
				HelpControl.OnShow();
			}
		}

		public void OnHelpScene(ButtonEventData ev)
		{
			HelpControl.SetData(_data);
			OnShow();
		}
	}
}
