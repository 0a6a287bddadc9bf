/*
 * Holds the title scene's visuals and plays each motion as a coroutine, using DOTween on the main
 * camera, the logo images, the panels and the UI text block, plus the _FrontView fade. ShowMotion
 * is the intro: it starts three endless 80-second loops and fades the title parts in.
 * StartSettingMotion and StartSettingBackMotion move the view to and from the setting screen.
 * StartMotion, DirectStartMotion and CloseMotion are exits. Each motion waits in real time, so it
 * still completes when time scale is zero. SetInitialize fills in the version and system text.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.RootManager;
using UnityStandardAssets.ImageEffects;

	namespace TitleScene
	{	 
    // シーン：タイトルシーン
	public class TitleView : ViewBase
	{
		#region Private変数:

		#endregion

		#region SerializeField変数:
        
		[SerializeField, SetComponent("TitleCanvas/Title_Panel/Logo")]
		private Image				_Logo;							// Logo (画像)
		[SerializeField, SetComponent("TitleCanvas/Title_Panel/Logob")]
		private Image				_Logob;							// Logob (画像)
		/// <summary>
		/// Swayed sideways by the floor loop in ShowMotion.
		/// </summary>
		[SerializeField, SetComponent("TitleObject/Bg_titleAg")]
		private Transform			_floor;


		[SerializeField, SetComponent("TitleCanvas/Title_Panel")]
		private CanvasGroup			_Title_Panel;					// Title_Panel.

		[SerializeField, SetComponent("TitleCanvas/Title_Panel/Panel")]
		private RectTransform			_Panel;					// Panel.

		/// <summary>
		/// Moves between anchored y 0 and y 60. The intro and the return from settings bring it to
		/// 60; the setting motion and DirectStartMotion take it back to 0.
		/// </summary>
		[SerializeField, SetComponent("UiCanvas/UiPanel")]
		private RectTransform		_UiPanel;						// UiPanel　(テキスト)		
		[SerializeField, SetComponent("UiCanvas/UiPanel/GameText")]
		private TextMeshProUGUI		_GameText;						// GameText　(テキスト)		
		[SerializeField, SetComponent("UiCanvas/UiPanel/SystemText")]
		private TextMeshProUGUI		_SystemText;					// SystemText	(テキスト)		
		/// <summary>
		/// Each motion starts from wherever the previous one left the camera. Only Awake and
		/// ShowHandoverMotion set its position directly.
		/// </summary>
		[SerializeField, SetComponent("./MainCamera")]
		private GameObject			_MainCamera;					// MainCamera

		[SerializeField]
		private SpriteRenderer		_Bg_titleA;

		[SerializeField]
		private AudioClip			_opneSound;						// 開いた時のSE

		[SerializeField]
		private AudioClip			_startSound;					// Startを押した時のSE

		/// <summary>
		/// Tinted by the 80-second color loop in ShowMotion.
		/// </summary>
		[SerializeField]
		private RawImage		_colors;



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
			// This is the pose before the intro. ShowMotion then moves the camera from y -1500 to
			// y -1200 and tilts it from -13 to -20 degrees.
			_MainCamera.transform.localPosition = new Vector3(0,-1500,0);
			_MainCamera.transform.localEulerAngles = new Vector3(-13,0,0);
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
		// フェードアウト.
		public IEnumerator CloseMotion()
		{
			// The BGM fade and the front fade both last 0.5 seconds, and the coroutine waits on
			// the front fade.
			SoundManager5.Instance.StopBgm( 0.5f );
			yield return _FrontView.CloseMotion(0.5f,this);
		}
        
		//----------------------------------
		// スタートのタイトル.
		public IEnumerator StartMotion()
		{
			SoundManager5.Instance.StopBgm( 1.0f );
			if (_startSound != null)
			{
				SoundManager5.Instance.PlaySystem( _startSound );
			}		

			// The camera moves to z 1000 over the same 2 seconds the coroutine waits. The front
			// fade below is started but not waited on.
			_MainCamera.transform.DOLocalMove(new Vector3(0,0,1000),2f).SetEase(Ease.InQuint);

			// フロントをFade
			_FrontView.CloseMotion(1f,1f,this);

			yield return new WaitForSecondsRealtime(2f);
		}

		//----------------------------------
		// スタートのタイトル.
		public IEnumerator DirectStartMotion()
		{
			if (_opneSound != null)
			{
				SoundManager5.Instance.PlaySystem( _opneSound );
			}		

			// Moves to z 500, half the StartMotion distance, over 2 seconds.
			_MainCamera.transform.DOLocalMove(new Vector3(0,0,500),2f).SetEase(Ease.InQuint);

			// Every part is null-checked here, so a missing part is simply skipped.
			if( _Logo != null )
			{
				_Logo.DOFade(0f,0.5f).SetEase(Ease.Linear);
			}
			if( _Logob != null )
			{
				_Logob.DOFade(0f,0.5f).SetEase(Ease.Linear);
			}
			if( _Panel != null )
			{
				_Panel.GetComponent<CanvasGroup>().DOFade(0f,0.5f).SetEase(Ease.Linear);
			}
			if( _UiPanel != null )
			{
				_UiPanel.DOAnchorPosY(0,0.5f).SetEase(Ease.InQuart);
			}

			// フロントをFade
			_FrontView.CloseMotion(1f,1f,this);

			// The 2 second wait covers the camera move; the 0.5 second fades finished well before
			// it.
			yield return new WaitForSecondsRealtime(2f);
		}

		//----------------------------------
		// 設定ボタンからのタイトル.
		public IEnumerator StartSettingMotion()
		{
			// Reaches z 100 in 1 second. StartSettingBackMotion later takes it back to z 0.
			_MainCamera.transform.DOLocalMove(new Vector3(0,0,100),1f).SetEase(Ease.InOutCubic);

			if( _Logo != null )
			{
				_Logo.DOFade(0f,0.5f).SetEase(Ease.Linear);
			}
			if( _Logob != null )
			{
				_Logob.DOFade(0f,0.5f).SetEase(Ease.Linear);
			}
			if( _Panel != null )
			{
				_Panel.GetComponent<CanvasGroup>().DOFade(0f,0.5f).SetEase(Ease.Linear);
			}
			if( _UiPanel != null )
			{
				_UiPanel.DOAnchorPosY(0,0.5f).SetEase(Ease.InQuart);
			}

			yield return new WaitForSecondsRealtime(1f);
		}
		//----------------------------------
		// 設定画面から戻って来た時.
		public Coroutine OnStartSettingBackMotion( object[] arg = null )
		{
			// Returns a Coroutine, so TitleControl.OnOpen can yield on it directly.
			return StartCoroutine( StartSettingBackMotion() );
		}

		public IEnumerator StartSettingBackMotion()
		{
			_MainCamera.transform.DOLocalMove(new Vector3(0,0,0),1f).SetEase(Ease.InOutCubic);

			// The title parts return after a 0.5 second delay, when the camera is halfway back.
			// Logob fades back to 0.25 alpha, not to full.
			_Logo.DOFade(1f,0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
			_Logob.DOFade(0.25f,0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
			_UiPanel.DOAnchorPosY(60,0.5f).SetEase(Ease.OutQuart).SetDelay(0.5f);

			// The 1 second wait equals delay plus fade, so every tween is done when the coroutine
			// resumes.
			yield return new WaitForSecondsRealtime(1f);

		}
		//----------------------------------
		// 入ってきた時の処理
		public Coroutine OnOpenMotion( object[] arg = null )
		{
			return StartCoroutine( ShowMotion() );
		}
		//----------------------------------
		// 入ってきた時の処理
		public IEnumerator ShowMotion()
		{
			// IsShow is set before the first wait, so the view already counts as shown during the
			// intro.
			IsShow = true;

			if (_opneSound != null)
			{
				SoundManager5.Instance.PlaySystem(_opneSound);
			}

			// タイトル用のフロントをFade
			_FrontView.OpenMotion(1.5f,this);

			_MainCamera.transform.DOLocalMove(new Vector3(0,-1200,0),3f).SetEase(Ease.OutQuint);
			_MainCamera.transform.DOLocalRotate(new Vector3(-20,0,0),3f,RotateMode.Fast).SetEase(Ease.OutQuint);

			// The six color steps last 20+10+10+20+10+10 = 80 seconds. The fourth step keeps the
			// same color, so it is held for 20 seconds.
			var seq = DOTween.Sequence();
			seq.Append(_colors.DOColor(new Color32(255,255,255,255),20f).SetEase(Ease.Linear));
			seq.Append(_colors.DOColor(new Color32(255,153,106,255),10f).SetEase(Ease.Linear));
			seq.Append(_colors.DOColor(new Color32(58,58,113,255),10f).SetEase(Ease.Linear));
			seq.Append(_colors.DOColor(new Color32(58,58,113,255),20f).SetEase(Ease.Linear));
			seq.Append(_colors.DOColor(new Color32(222,186,255,255),10f).SetEase(Ease.Linear));
			seq.Append(_colors.DOColor(new Color32(255,255,255,255),10f).SetEase(Ease.Linear));
			// SetLoops(-1) repeats forever, so these sequences keep running after the coroutine
			// ends.
			seq.SetLoops(-1);
			seq.Play();

			var seq2 = DOTween.Sequence();
			// The floor sways to x 100, 0, -100 and 0 at 20 seconds per step, which is also an 80
			// second cycle.
			seq2.Append(_floor.DOLocalMove(new Vector3(100,-800,3800),20f).SetEase(Ease.OutCubic));
			seq2.Append(_floor.DOLocalMove(new Vector3(0,-800,3800),20f).SetEase(Ease.InCubic));
			seq2.Append(_floor.DOLocalMove(new Vector3(-100,-800,3800),20f).SetEase(Ease.OutCubic));
			seq2.Append(_floor.DOLocalMove(new Vector3(0,-800,3800),20f).SetEase(Ease.InCubic));
			seq2.SetLoops(-1);
			seq2.Play();

			var bm = _MainCamera.GetComponent<BloomOptimized>();

			var bseq = DOTween.Sequence();
			// Bloom intensity falls to 0 over 40 seconds and rises to 0.6 over 40, so all three
			// loops share an 80 second period.
			bseq.Append(DOTween.To(()=>{ return bm.intensity; },(x)=> bm.intensity = x, 0f, 40f).SetEase(Ease.Linear));
			bseq.Append(DOTween.To(()=>{ return bm.intensity; },(x)=> bm.intensity = x, 0.6f, 40f).SetEase(Ease.Linear));
			bseq.SetLoops(-1);
			bseq.Play();

			// Logob starts clear and fades only to 0.25 alpha, from the 1 second mark to the 3
			// second mark.
			_Logob.color = new Color(1,1,1,0);
			_Logob.DOFade(0.25f,2f).SetEase(Ease.Linear).SetDelay(1f);

			_Title_Panel.alpha = 0f;
			_Title_Panel.DOFade(1f,2f).SetEase(Ease.Linear).SetDelay(1f);
			// The Panel's CanvasGroup starts its fade one second after the title panel's, and both
			// end at 3 seconds.
			_Panel.GetComponent<CanvasGroup>().alpha = 0f;
			_Panel.GetComponent<CanvasGroup>().DOFade(1f,1).SetDelay(2).SetEase(Ease.Linear);

			_UiPanel.anchoredPosition = new Vector2(0,0);
			_UiPanel.DOAnchorPos(new Vector2(0,60),1f,false).SetDelay(2f).SetEase(Ease.OutCubic);

			// Every intro tween ends by 3 seconds. The 3.5 second wait leaves a margin before
			// completion is forced.
			yield return new WaitForSecondsRealtime(3.5f);

			// DOComplete jumps any unfinished tween on these targets to its end value. _Panel and
			// its CanvasGroup are separate targets, so each needs its own call.
			_MainCamera.transform.DOComplete();
			_Logo.DOComplete();
			_Logob.DOComplete();
			_Title_Panel.DOComplete();
			_Panel.DOComplete();
			_Panel.GetComponent<CanvasGroup>().DOComplete();
			_UiPanel.DOComplete();
		}
		//----------------------------------
		// ユーザ引きつぎ入ってきた時の処理
		public IEnumerator ShowHandoverMotion()
		{
			IsShow = true;

			// タイトル用のフロントをFade
			_FrontView.OpenMotion(1.5f,0f,this);

			// The handover starts the camera at z -100 and pushes it to z 100, the same spot
			// StartSettingMotion uses.
			_MainCamera.transform.localPosition = new Vector3(0,0,-100);
			_MainCamera.transform.DOLocalMove(new Vector3(0,0,100),2f,false).SetEase(Ease.OutQuint);

			yield return new WaitForSecondsRealtime(2f);

		}

		
		//----------------------------------
		// モーション停止
		void StopMotion()
		{
			// KillAll stops every DOTween tween without completing it, including the endless loops
			// from ShowMotion. UiPanel is then snapped to y 60.
			DOTween.KillAll();

			if( _UiPanel != null )
			{
				_UiPanel.anchoredPosition = new Vector2(0,60);
			}
		}

		//----------------------------------
		// 初期化.
		public override void SetInitialize(System.Object obj)
		{
			var grade = SystemInfo.graphicsDeviceType;

			// Joins gameVersion and AppendVersion with single spaces.
			_GameText.text = "Game Version " + GameDatas.Instance.gameVersion + " " + GameDatas.Instance.AppendVersion;

			var res = Screen.currentResolution;
			// Produces text such as System Version, then the OS, the graphics API, the GPU name,
			// memory in MB, and a resolution like 1920x1080@60Hz.
			_SystemText.text = string.Format("System Version {0} {1} {2} {3}/{4}MB {5}x{6}@{7}Hz" , GameDatas.Instance.systemVersion, SystemInfo.operatingSystem , SystemInfo.graphicsDeviceType , SystemInfo.graphicsDeviceName , SystemInfo.graphicsMemorySize , res.width , res.height , res.refreshRate );

			soundManager.StopAllwoBgm();
            
		}

		//----------------------------------
		// 更新処理.
		public override void DrawUpdate()
		{
		}

		#endregion
	}

}
