/*
 * Controls a black Image named Front that covers the menu screen as a fade curtain. Awake shows it
 * fully opaque at its anchored origin. OpenMotion fades it to clear over 0.5 seconds and then
 * hides it. CloseMotion fades it back to opaque over 0.3 seconds and leaves it shown.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;


	// シーン：メニュー画面
	public class MenuView : ViewBase
	{
		#region Private変数:

		#endregion

		#region SerializeField変数:

		[SerializeField, SetComponent("Front")]
		private Image _Front;					// 背面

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
			// The screen starts covered, so nothing is visible until OpenMotion runs.
			_Front.gameObject.SetActive(true);
			_Front.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			_Front.color = new Color( 0, 0, 0, 1 );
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
		}

		//=================================
		// 汎用モーション関数

		//----------------------------------
		// フェードイン.
		public IEnumerator OpenMotion()
		{
			_Front.color = new Color( 0, 0, 0, 1 );
			_Front.gameObject.SetActive( true );
			_Front.DOFade(0f,0.5f).SetEase(Ease.Linear);

			// The wait uses real time and matches the 0.5 second tween, so the object is turned
			// off only once the fade has ended, even when time scale is zero.
			yield return new WaitForSecondsRealtime(0.5f);

			_Front.gameObject.SetActive( false );
		}

		//----------------------------------
		// フェードアウト.
		public IEnumerator CloseMotion()
		{
			_Front.color = new Color( 0, 0, 0, 0 );
			_Front.gameObject.SetActive( true );
			_Front.DOFade(1f,0.3f).SetEase(Ease.Linear);

			// The curtain stays active and opaque after this, so the screen remains covered.
			yield return new WaitForSecondsRealtime(0.3f);
		}

		//----------------------------------
		// 初期化.
		public override void SetInitialize(System.Object obj)
		{
		}

		//----------------------------------
		// 更新処理.
		public override void DrawUpdate()
		{
		}

		#endregion
	}
