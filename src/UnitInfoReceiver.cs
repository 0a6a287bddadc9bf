/*
 * Shows unit information on hover. Update runs the base UpdateCheck every frame. CheckEqualsStack
 * treats two entries as equal only when both are units with the same index. OnPointerEnter passes
 * the stored data to the info handler only when it holds a unit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CoreSystem;

// モーダル：ユニット情報用のInfoReceiver
public class UnitInfoReceiver : CoreSystem.InfoReceiverBase
{
	//=============================================================
	// カスタマイズメソッド.

	//----------------------------------
	// 起動処理.
	void Awake()
	{
	}

	//----------------------------------
	// 初期化処理.
	void Start()
	{
	}

	//----------------------------------
	// 更新処理.
	void Update()
	{
		UpdateCheck();
	}

	//----------------------------------
	// スタックデータチェック処理.
	public override bool CheckEqualsStack(System.Object stack, System.Object data)
	{
		// A non-null object of another type makes these casts throw. A null value stays null, and
		// the method then returns false.
		var s = (FunctionSets.DivUnitData)stack;
		var d = (FunctionSets.DivUnitData)data;

		// ユニットかチェック.
		var b = false;
		if (s != null && d != null && s.IsUnit && d.IsUnit)
		{
			b = s.unit.index == d.unit.index;
		}


		return b;
	}

	//----------------------------------
	// 押下イベント処理(オーバーライド).
	public override void OnPointerEnter( PointerEventData ev )
	{
		// Both the data and its unit must be non-null; otherwise hovering shows nothing.
		if (_ExpanderData.Data != null && _ExpanderData.Get<FunctionSets.DivUnitData>().unit != null)
		{
			infoHandlerBase.SetData( _ExpanderData.Data );
			infoHandlerBase.OnShow();
		}
	}
}
