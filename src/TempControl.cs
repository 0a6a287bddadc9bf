/*
 * A minimal test control that makes itself the active modal on Start. In its open and close
 * coroutines it tracks IsShow and unlocks or locks input, with no animation.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;

// テスト用コントロールクラス
public class TempControl : ControlBase
{
	#region メソッド:

	//----------------------------------
	// 初期化処理.
	void Start()
	{
		// Modalを有効にする.
		CoreModalControl.Instance.ActiveModal( gameObject );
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
		// If the control is already shown, it uses the plain unlock. OnUnlockInputFirst is used
		// only on the opening that sets IsShow.
		if (IsShow)
		{
			// 処理の途中でロードから戻ってきた場合.
			OnUnlockInput();
		}
		else
		{
			IsShow = true;
			OnUnlockInputFirst();
		}

		yield break;
	}

	//----------------------------------
	// OnClosed時のコルーチン処理(オーバーライド).
	public override IEnumerator OnClose()
	{
		// Clearing IsShow makes the next OnOpen count as a first opening again.
		IsShow = false;

		// ロック.
		OnlockInput();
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
