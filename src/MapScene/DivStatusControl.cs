/*
 * Hosts the modal for assigning divisions to a base, routing each call to DivStatusFunction. Adds
 * and removes stay temporary until OnApply commits them. Cancel and right-click both close through
 * RestorModal.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;

namespace MapScene
{
	/// <summary>
	/// 拠点の師団配置 (DivStatusCanvas)
	/// 自軍拠点を選ぶと MapSceneControl から開かれる。処理は DivStatusFunction
	/// </summary>
	public class DivStatusControl : ControlBase, IModalStartDelay
	{
		[SerializeField] DivStatusFunction _function;

		void Awake()
		{
		}

		void Start()
		{
		}

		void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			IsShow = true;
			// 拠点の師団と配置できる師団
			_function.SetButtomMode(0);
			_function.SetTemp();
			_function.SwitchDivision();
			_function.SetButtomMode(_function.ButtomModeCheck());
			OnUnlockInputFirst();
		}

		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			yield return _function.OnClose();
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnRightClick()
		{
			CoreModalControl.Instance.RestorModal(gameObject, false);
		}

		/// <summary> 師団を拠点へ (一時) </summary>
		public void OnAddDivision(ButtonEventData e)
		{
			_function.AddDivision(e.buttonIndex);
		}

		/// <summary> 師団を拠点から外す (一時) </summary>
		public void OnRemoveDivision(ButtonEventData e)
		{
			_function.RemoveDivision(e.buttonIndex);
		}

		/// <summary> 配置を確定 </summary>
		public void OnApply(ButtonEventData e)
		{
			StartCoroutine(ApplyExec());
		}

		IEnumerator ApplyExec()
		{
			// Input stays locked for the whole apply coroutine, and the button mode is recomputed
			// afterwards from the committed placement.
			OnlockInput();
			yield return _function.ApplyDivision();
			_function.SetButtomMode(_function.ButtomModeCheck());
			OnUnlockInput();
		}

		public void OnCancel(ButtonEventData e)
		{
			CoreModalControl.Instance.RestorModal(gameObject, false);
		}
	}
}
