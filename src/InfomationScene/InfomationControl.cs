/*
 * Shows the accumulated notices from the active log as newline-joined text. The log is re-read on
 * every open, including when the screen regains focus. Right-click leaves by firing a click on the
 * bottom menu's Command button.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;

namespace InfomationScene
{
	// シーン：インフォメーション（これまでのお知らせの一覧）
	// 下のメニューの「インフォメーション」で開く InfomationScene の本体
	public class InfomationControl : ControlBase, IModalStartDelay
	{
		[SerializeField, SetComponent("BottomCanvas")]
		BottomMenuHandler _BottomCanvas;

		// お知らせの一覧（新しい順）.
		[SerializeField, SetComponent("InfomationCanvas/Log")]
		ValueControl _Log;

		//----------------------------------
		// 初期化処理.
		void Start()
		{
			// The bottom menu is refreshed before the modal is activated.
			_BottomCanvas.UpdateData();
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		//----------------------------------
		// お知らせの一覧を表示.
		void UpdateLog()
		{
			ActiveLogControl log = GameDataSaveSet.Instance.userControlDataSet.activeLogControl;
			_Log.text = string.Join("\n", log.ActiveLog);
		}

		//----------------------------------
		// OnOpen時のコルーチン処理(オーバーライド).
		public override IEnumerator OnOpen()
		{
			if (IsShow)
			{
				// Notices may have been added while the screen was covered, so the text is rebuilt
				// before input is unlocked.
				UpdateLog();
				OnUnlockInput();
				yield break;
			}
			IsShow = true;
			UpdateLog();
			if (_FrontView != null)
			{
				yield return _FrontView.OpenMotion();
			}
			OnUnlockInputFirst();
		}

		//----------------------------------
		// OnClosed時のコルーチン処理(オーバーライド).
		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			if (_FrontView != null)
			{
				yield return _FrontView.CloseMotion(0.2f, 0f);
			}
		}

		//----------------------------------
		public override void OnKeyUpdate()
		{
		}

		//----------------------------------
		// 右クリックでマップに戻る(オーバーライド).
		public override void OnRightClick()
		{
			// Reuses the bottom menu button's handler instead of closing the modal directly.
			CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
		}
	}
}
