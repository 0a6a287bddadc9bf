using UnityEngine;
using CoreSystem.Expander;

namespace CoreSystem
{
	public class HelpSceneMode : MonoBehaviour {
		[SerializeField]
		HelpImageData _data;

		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		public void OnShow()
		{
			if(_data.helpfile.Length > 0)
			{
				HelpControl.OnShow();
			}
		}

		/// <summary>
		/// Data must be set before OnShow, which ignores an empty list.
		/// </summary>
		public void OnHelpScene(ButtonEventData ev)
		{   
			HelpControl.SetData(_data);
			OnShow();
		}
	}
}
