/*
 * Shows a paged help viewer whose image names sit in a static list shared by every instance.
 * SetData fills that list, and the static OnShow loads the help scene only while isLoad is false.
 * OnOpen mounts the image bundle before drawing the first page, and the next and previous handlers
 * step a page index and redraw the panel texture and the page counter. OnDestroy resets isLoad so
 * the scene can be loaded again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CoreSystem.Expander;
using System.Collections.Generic;

namespace CoreSystem
{
	public class HelpControl : ControlBase , IHelpControl {

		[SerializeField]
		[SetComponent("Stage")]
		RawImage _Panel;
		[SerializeField]
		[SetComponent("Stage")]
		GameObject _Target;

		[SerializeField]
		[SetComponent("Stage/panel/HelpCancelButton/Text")]
		ValueControl _Text;

		int _counts;
		/// <summary>
		/// SetData(string) replaces this list object, while SetData(HelpImageData) clears and
		/// refills the same one.
		/// </summary>
		static List<string> _files = new List<string>();
		public static bool isLoad = false;
		
		void Awake()
		{
			_Target.SetActive(false);

		}
		// Use this for initialization
		void Start () {
	
		}

		void OnDestroy()
		{
			isLoad = false;
		}

		public static void OnShow()
		{
			// No scene is loaded when no pages are set or while a load is already marked.
			if(!isLoad && _files.Count > 0)
			{
				isLoad = true;
				Debug.Log("OnShow = " + isLoad);
				CoreModalControl.Instance.LoadScene("HelpScene");
			}
		}
		public static void OnHide(GameObject o)
		{
			if(isLoad)
			{
				Debug.Log("OnShow = " + isLoad);
				CoreModalControl.Instance.RestorModalUnloadScene(o , "HelpScene");
			}
		}

		public void OnCloseDone(ButtonEventData b)
		{
			OnHide(gameObject);
		}
		
		public void OnNextDone(ButtonEventData b)
		{
			// The index stops at the last page: with 3 files and _counts at 2, the press does
			// nothing.
			if(_counts < (_files.Count -1))
			{
				_counts++;
				UpdateDraw();
			}
		}
		
		public void OnRevDone(ButtonEventData b)
		{
			if(_counts > 0)
			{
				_counts--;
				UpdateDraw();
			}
		}
		void UpdateDraw()
		{
			if(_files.Count > 0 && _counts < _files.Count)
			{
				// Pages come from the helpimage bundle, which OnOpen mounts before its first call
				// here.
				var s = string.Format("helpimage@{0}" , _files[_counts]);
				_Panel.texture = AssetLoad.Load<Texture2D>(s);
				// The counter is one-based, so index 0 of 3 files shows 1 of 3.
				_Text.value1 = _counts + 1;
				_Text.max1 = _files.Count;
			}
		}
		
		// Update is called once per frame
		void Update () {
		}
	
		public override IEnumerator  OnOpen ()
		{
			IsShow = true;
			// The mount must finish before UpdateDraw loads a texture from the bundle.
			yield return (AssetLoad.AssetBundleMount("helpimage"));
			_counts = 0;
			UpdateDraw();
			_Target.SetActive(true);
			OnUnlockInputFirst();
		}

		public override IEnumerator  OnClose ()
		{
			OnlockInput();
			IsShow = false;
			_Target.SetActive(false);

			yield break;
		}

		public override void OnKeyUpdate ()
		{
			if(Input.GetKeyDown(KeyCode.F1))
			{
				CoreModalControl.ExecuteEventClick("HelpCancelButton");
			}
		}
		public static void SetData(string s)
		{
			// The trailing comma is trimmed so "a,b," gives two entries, not an empty third; an
			// empty string still yields one empty entry.
			_files = new List<string>(s.TrimEnd(',').Split(','));
		}

		public static void SetData(HelpImageData s)
		{
			_files.Clear();
			for(int i = 0 ; i < s.helpfile.Length; i++)
			{
				_files.Add(s.helpfile[i]);
			}
		}
	}
}
