/*
 * Runs the user handover scene. On Start it becomes the active modal. On its first opening it
 * starts the TitleView handover camera motion and activates the SettingCanvas modal. On closing it
 * locks input, waits for the view's StartMotion and only then moves to the next node through
 * RootManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace TitleScene
{
	// シーン：ユーザ引継ぎシーン
	public class HandoverControl : ControlBase
	{

		#region Private変数:

		#endregion

		#region SerializeField変数:

		// Viewのオブジェクト.
		[SerializeField, SetComponent("this")]
		TitleScene.TitleView _ViewBase;

		#endregion

		#region プロパティ:


		#endregion

		//=============================================================
		// カスタマイズメソッド.

		#region メソッド:

		//----------------------------------
		// 起動処理.
		void Awake()
		{
		}

		//----------------------------------
		// 初期化処理.
		void Start()
		{
			// Modalを有効にする.
			CoreModalControl.Instance.ActiveModal(gameObject);
		}


		//----------------------------------
		// 更新処理.
		void Update()
		{
		}

		#endregion

		#region コルーチン:

		//----------------------------------
		// OnOpen時のコルーチン処理(オーバーライド).
		public override IEnumerator OnOpen()
		{
			// A repeated open does nothing, so the motion and the SettingCanvas activation happen
			// once per showing, until OnClose clears IsShow.
			if (IsShow)
			{
				yield break;
			}
			else
			{
				IsShow = true;

				// ViewのOnOpenを一緒に実行.
				StartCoroutine(_ViewBase.ShowHandoverMotion());

				// メニュー用のGameSettingControl取得.
				var gsc = CoreModalControl.Instance.GetModal<GameSettingControl>("SettingCanvas");
				if (gsc != null)
				{
				}

				// The view motion above was started without being waited on, so SettingCanvas is
				// activated while the camera is still moving.
				CoreModalControl.Instance.ActiveModal("SettingCanvas");
			}
		}

		//----------------------------------
		// OnClosed時のコルーチン処理(オーバーライド).
		public override IEnumerator OnClose()
		{
			// GoNode runs only after the StartMotion coroutine has fully finished, so the scene
			// changes after the exit fade.
			IsShow = false;

			// ロック.
			OnlockInput();

			// フロントをFade.
			yield return _ViewBase.StartMotion();

			// シーン終了.
			CoreSystem.RootManager.RootManager.GoNode();

			// 終了.
			yield break;
		}

		#endregion

		//----------------------------------
		// キー更新.
		public override void OnKeyUpdate()
		{
		}

		//----------------------------------
		// 右クリックでバックログ表示(オーバーライド).
		public override void OnRightClick()
		{
		}

		//----------------------------------
		// ゲーム中操作ボタン無効化(オーバーライド).
		public override void OnClick()
		{
		}
	}
}
