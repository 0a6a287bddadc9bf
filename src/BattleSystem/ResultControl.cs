/*
 * Drives the battle result screen as a modal window. View makes the screen modal, stores the
 * ResultCode, shows the skip button and starts ShowMove. ShowMove fills in the treasure count and
 * slides the master, item and unit windows in with a sound each. Once the last slide finishes, it
 * sets isViewStart, schedules UnLockSkip a second later and asks each window's control to build
 * its content. Skip shortens later tweens and completes running ones. A click or right click
 * closes the screen only after UnLockSkip has set onSkip, and Close runs HideMove to fade out,
 * restore the modal state and stop the music.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static DataSetDef;
using static UnityEngine.RectTransform;

namespace BattleSystem
{
    /// <summary>
    /// リザルトを管理する
    /// </summary>
    public class ResultControl : ControlBase
    {

        /// <summary>マスター画面</summary>
        [SerializeField] GameObject masterWindow;
        /// <summary>リザルトウィンドウ</summary>
        [SerializeField] GameObject resultWindow;
        /// <summary>トレフンウィンドウ</summary>
        [SerializeField] GameObject itmeWindow;
        /// <summary>キャラクターウィンドウ</summary>
        [SerializeField] GameObject unitWindow;
        /// <summary>終了ボタン</summary>
        [SerializeField] GameObject close;
        /// <summary>フェードパネル</summary>
        [SerializeField] GameObject FadePanel;

        /// <summary>リザルトのコード</summary>
        private ResultCode _res;

        /// <summary>スキップボタン</summary>
        [SerializeField] GameObject skipButton;
        /// <summary>ウィンドウ位置情報</summary>
        private List<int> windowPositonX = new List<int>() { -430, -103, 383 };
        /// <summary>ビュースタート</summary>
        public bool isViewStart = false;
        /// <summary>有効中</summary>
        public bool isShow = false;
        /// <summary>スキップ機構</summary>
        public float waitSkip = 1;
        /// <summary>
        /// Set by CreateResult and read by the first wait in ShowMove.
        /// </summary>
        private bool isCreate = false;
        /// <summary>
        /// Becomes true one second after the windows finish sliding in and is consumed by the first
        /// click, so Close runs once per unlock.
        /// </summary>
        private bool onSkip = false;
        /// <summary>報酬待機</summary>
        public WaitForSecondsSkipEvent waitEventReward;
        /// <summary>ユニット待機</summary>
        public WaitForSecondsSkipEvent waitEventUnit;

        /// <summary>
        /// リザルトのコードを取得する
        /// </summary>
        public ResultCode resultCode
        {
            get
            {
                return _res;
            }
        }

        private void Start()
        {
            // Both buttons start hidden: CreateResult shows the skip button, and UnLockSkip shows
            // the close button.
            close.SetActive(false);
            skipButton.SetActive(false);
        }

        /// <summary>
        /// リザルト生成
        /// </summary>
        /// <param name="_code">リザルトのコード</param>
        private void CreateResult(ResultCode _code)
        {
            _res = _code;
            isCreate = true;
            skipButton.SetActive(true);
        }
        private void UnLockSkip()
        {
            close.SetActive(true);
            onSkip = true;
        }
        private void PlaySound(int n)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + STR_BATTLE_SOUNDS[n],0);
        }
        /// <summary>
        /// 展開アニメーション
        /// </summary>
        /// <returns></returns>
        private IEnumerator ShowMove()
        {
            // The treasure count is written before the wait, so it is already set when the item
            // window slides in.
            itmeWindow.GetComponent<ResultRewardControl>().trehun.text = _res.trehun.ToString();

            yield return new WaitForSecondsSkipFunc(-1, () => { return isCreate == false; });
            // The master window moves to X 0 at once, and the item and unit windows follow after
            // 0.25 and 0.5 times waitSkip, so the three arrive staggered.
            masterWindow.GetComponent<RectTransform>().DOAnchorPosX(0f, 0.1f * waitSkip)
                .SetEase(Ease.OutExpo)
                .OnStart(() =>
                {
                    PlaySound(10);
                });
            itmeWindow.GetComponent<RectTransform>().DOAnchorPosX(windowPositonX[1], 0.5f*waitSkip).SetDelay(0.25f*waitSkip)
                .SetEase(Ease.OutExpo)
                .OnStart(() =>
                {
                    PlaySound(10);
                });

            // Only this last tween is awaited. Its completion sets isViewStart and schedules
            // UnLockSkip one second later, so the close button cannot appear before the windows
            // are in place.
            yield return unitWindow.GetComponent<RectTransform>().DOAnchorPosX(windowPositonX[2], 0.5f * waitSkip).SetDelay(0.5f*waitSkip)
                .SetEase(Ease.OutExpo)
                .OnStart(() =>
                {
                    PlaySound(10);
                })
                .OnComplete(() =>
                {
                    isViewStart = true;
                    Invoke(nameof(UnLockSkip), 1f);
                }).WaitForCompletion();
            // Content is built only after the slide-in completes, in result, reward, unit order.
            resultWindow.GetComponent<ResultValueControl>().CreateResultValue();
            itmeWindow.GetComponent<ResultRewardControl>().CreateResultReward();
            unitWindow.GetComponent<ResultUnitControl>().CreateResultUnit();
        }
        /// <summary>
        /// 投影アニメーション
        /// </summary>
        /// <returns></returns>
        private IEnumerator HideMove()
        {
            // Real time, so the pause ignores Time.timeScale; neither the pause nor the fade is
            // scaled by waitSkip.
            yield return new WaitForSecondsRealtime(1f);
            yield return FadePanel.GetComponent<Image>().DOFade(1f, 1f)
                .SetEase(Ease.OutExpo).WaitForCompletion();
            // The modal state is restored only after the fade panel is fully opaque.
            CoreModalControl.Instance.RestorModal();
            isShow = false;
            CoreSystem.SoundManager.SoundManager5.Instance.StopBgm();
        }
        /// <summary>
        /// ビュー
        /// </summary>
        /// <param name="r">リザルトコード</param>
        public void View(ResultCode r)
        {
            isShow = true;
            Debug.Log("＋＋モーダル化[" + gameObject.name + "]＋＋＋");
            // Made modal before the animation starts; this pairs with RestorModal at the end of
            // HideMove.
            CoreModalControl.Instance.ActiveModal(gameObject);
            CreateResult(r);
            StartCoroutine(ShowMove());
        }
        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
            // The close button is hidden first, so it cannot trigger a second Close while HideMove
            // runs.
            close.SetActive(false);
            StartCoroutine(HideMove());
        }
        /// <summary>
        /// スキップ
        /// </summary>
        public void Skip()
        {
            // waitSkip only affects tweens created after this point. CompleteAll jumps every
            // active DOTween tween to its end, not just this screen's.
            waitSkip = 0.001f;
            DOTween.CompleteAll(false);
            skipButton.SetActive(false);
        }

        /// <summary>
        /// リザルトウィンドウを開く処理
        /// </summary>
        public override IEnumerator OnOpen()
        {
            // IsShow is the inherited member, separate from this class's isShow field, which View
            // and HideMove set.
            IsShow = true;
            Debug.Log("<color=red>ResultControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }
        /// <summary>
        /// リザルトウィンドウを閉じる処理
        /// </summary>
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>ResultControl.OnClose() 実行</color>");
            IsShow =false;
            yield break;
        }

        /// <summary>
        /// コルーチンではないオープン時の事前処理
        /// </summary>
        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }
        /// <summary>
        /// アップデート毎に実行する処理
        /// </summary>
        public override void OnKeyUpdate()
        {
        }

        /// <summary>
        /// 右クリック時の処理を登録
        /// </summary>
        public override void OnRightClick()
        {
            OnClick();
        }
        /// <summary>
        /// クリック時の処理を登録
        /// </summary>
        public override void OnClick()
        {
            // onSkip is cleared before Close, so further clicks or right clicks do nothing.
            if (onSkip)
            {
                onSkip = false;
                Close();
            }
        }
    }
}
