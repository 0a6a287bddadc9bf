/*
 * Drives the animated battle result screen: CreateResultValue reads master.resultCode, then a
 * coroutine counts each figure up from zero with parallel tweens, reveals the win/lose mark with
 * scale, fade, shake and sound, and finally forces the controller's reward and unit waits to skip.
 * Each count goes through a property whose setter also rewrites its label, so the tween only has
 * to drive the integer. Start must have run first so that all labels read zero and the mark is
 * hidden. Every duration is multiplied by master.waitSkip and most also by _view.xWait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.SoundManager;
using DataSet;

namespace BattleSystem
{
    public class ResultValueControl : MonoBehaviour
    {
        public BattleView _view;
        public ResultControl master;
        public TextMeshProUGUI resultText;
        public TextMeshProUGUI damageText;
        public TextMeshProUGUI expText;
        public TextMeshProUGUI scoreText;
        public TextMeshProUGUI goldText;
        public TextMeshProUGUI lowLoyalty;
        /// <summary>
        /// Holds at least four labels, for reward slots 0 to 3; the re0 to re3 properties index
        /// into it directly.
        /// </summary>
        public List<TextMeshProUGUI> rewardText = new List<TextMeshProUGUI>();
        public Image mark;
        public TextMeshProUGUI markText;
        public GameObject panel;
        public List<Sprite> markImage = new List<Sprite>();

        ResultCode _co;

        int _res;
        /// <summary>
        /// Each of these properties keeps the value in its field and rewrites its label on set, so
        /// a DOTween getter/setter pair animates the visible text frame by frame.
        /// </summary>
        int res
        {
            get { return _res; }
            set { _res = value; resultText.text = _res.ToString(); }
        }
        int _dam;
        int dam
        {
            get { return _dam; }
            set { _dam = value; damageText.text = _dam.ToString(); }
        }
        int _exp;
        int exp
        {
            get { return _exp; }
            // The "+0" format adds a plus sign, so 25 is shown as "+25".
            set { _exp = value; expText.text = _exp.ToString("+0"); }
        }
        int _sco;
        int sco
        {
            get { return _sco; }
            set { _sco = value; scoreText.text = _sco.ToString("+0"); }
        }
        int _gol;
        int gol
        {
            get { return _gol; }
            set { _gol = value; goldText.text = _gol.ToString("+0"); }
        }
        int _reFood;
        int re0
        {
            get { return _reFood; }
            set { _reFood = value; rewardText[0].text = _reFood.ToString(); }
        }
        int _reMagic;
        int re1
        {
            get { return _reMagic; }
            set { _reMagic = value; rewardText[1].text = _reMagic.ToString(); }
        }
        int _reResource;
        int re2
        {
            get { return _reResource; }
            set { _reResource = value; rewardText[2].text = _reResource.ToString(); }
        }
        int _reGold;
        int re3
        {
            get { return _reGold; }
            set { _reGold = value; rewardText[3].text = _reGold.ToString(); }
        }


        void Start()
        {
            resultText.text = "0";
            damageText.text = "0";
            expText.text    = "0";
            scoreText.text  = "0";
            goldText.text   = "0";
            foreach(var t in rewardText)
            {
                t.text = "0";
            }
            mark.enabled        = false;
            markText.enabled    = false;
        }
        public void CreateResultValue()
        {
            // Must run after master.resultCode is set; _co.image selects the sprite, so it has to
            // be a valid index into markImage.
            _co = master.resultCode;
            mark.sprite         = markImage[_co.image];
            markText.text       = _co.text;

            StartCoroutine(ViewResult());
        }


        void PlaySound(int n)
        {
            // The clip path is "effectaudio/" followed by entry n of STR_BATTLE_SOUNDS; ViewResult
            // passes 11 or 12.
            SoundManager5.Instance.PlaySound(
                string.Empty,
                "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n],
                0f
            );
        }


        IEnumerator ViewResult()
        {
            // Nothing below starts until WaitForSecondsSkipFunc finishes with its predicate on
            // master.isViewStart.
            yield return new WaitForSecondsSkipFunc(-1f, () => !master.isViewStart);

            //稼いだ値だけ加算表示
            DOTween.To(() => res, n => res = n, _co.result, 1f * _view.xWait * master.waitSkip)
                .SetDelay(0f * master.waitSkip).SetEase(Ease.Linear);
            // Each tween starts 0.2 × waitSkip after the previous one; with xWait and waitSkip
            // both 1, damage counts from 0.2s to 1.2s and gold from 0.8s to 1.8s.
            DOTween.To(() => dam, n => dam = n, _co.damage, 1f * _view.xWait * master.waitSkip)
                .SetDelay(0.2f * master.waitSkip).SetEase(Ease.Linear);
            DOTween.To(() => exp, n => exp = n, _co.exp,    1f * _view.xWait * master.waitSkip)
                .SetDelay(0.4f * master.waitSkip).SetEase(Ease.Linear);
            DOTween.To(() => sco, n => sco = n, _co.score,  1f * _view.xWait * master.waitSkip)
                .SetDelay(0.6f * master.waitSkip).SetEase(Ease.Linear);
            DOTween.To(() => gol, n => gol = n, _co.gold,   1f * _view.xWait * master.waitSkip)
                .SetDelay(0.8f * master.waitSkip).SetEase(Ease.Linear);

            // All four reward counts start together at 1 × waitSkip.
            DOTween.To(() => re0, n => re0 = n, _co.reward[0], 1f * _view.xWait * master.waitSkip)
                .SetDelay(1f * master.waitSkip).SetEase(Ease.Linear);
            DOTween.To(() => re1, n => re1 = n, _co.reward[1], 1f * _view.xWait * master.waitSkip)
                .SetDelay(1f * master.waitSkip).SetEase(Ease.Linear);
            DOTween.To(() => re2, n => re2 = n, _co.reward[2], 1f * _view.xWait * master.waitSkip)
                .SetDelay(1f * master.waitSkip).SetEase(Ease.Linear);
            DOTween.To(() => re3, n => re3 = n, _co.reward[3], 1f * _view.xWait * master.waitSkip)
                .SetDelay(1f * master.waitSkip).SetEase(Ease.Linear);

            // The mark is revealed after 1 × waitSkip, while the later counts are still running.
            yield return new WaitForSecondsRealtime(1f * master.waitSkip);
            //勝敗表示
            mark.enabled        = true;
            markText.enabled    = true;
            // From() starts the panel at scale 3 and shrinks it to its current scale, while the
            // mark and its text fade in from transparent.
            panel.transform.DOScale(3.00f, 0.33f * master.waitSkip)
                .From().SetEase(Ease.InCubic);
            mark.DOFade(0.00f, 0.33f * master.waitSkip).From()
                .OnStart(() => { PlaySound(_co.text == "勝利" ? 11 : 12); });
            markText.DOFade(0.00f, 0.33f * master.waitSkip).From();
            // Shake arguments are duration, strength 4, vibrato 25 and randomness 90.
            panel.transform.DOShakePosition(0.5f * master.waitSkip,4,25,90).SetDelay(0.30f).SetEase(Ease.Linear);//位置をずらしてみる
            // reward[4] is never counted up on screen; any positive value only turns on the
            // lowLoyalty label.
            if (_co.reward[4]>0) lowLoyalty.enabled = true;
            //ローテーション始める
            yield return new WaitForSecondsRealtime(0.33f * master.waitSkip);
            // Loops forever (-1), swinging the mark text between its current angle and -10
            // degrees, two seconds each way.
            markText.GetComponent<RectTransform>()
                .DOLocalRotate(new Vector3(0f, 0f, -10f), 2f, RotateMode.Fast).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            //rewardEvent(落下判定)を強制oFF
            master.waitEventReward.OnSkip();
            master.waitEventUnit  .OnSkip();

            yield break;
        }
        void Update()
        {
        }
    }
}
