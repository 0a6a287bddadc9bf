/*
 * Plays two kinds of battle cut-in. The unit cut-in slides a unit sprite and its line of dialogue
 * across a scrolling background under an animated title. The graphic cut-in fades and zooms a full
 * picture with animated text. Each public entry point first runs a synchronous Init step that sets
 * isPlay, starts the voice and places the objects, then starts a coroutine that builds DOTween
 * sequences and a click-skip watcher. The sequence's last step and the watcher both start Close,
 * which resets every animated object to its resting state and clears isPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
namespace BattleSystem
{
    public class CutinControl : MonoBehaviour
    {
        /// <summary>
        /// Used only to find the unit's sprite through battleDivision, indexed by the cut-in's
        /// division and unit.
        /// </summary>
        public BattleCalc calc;
        public GameObject cutinGrp;
        public GameObject cutinUnit;
        public GameObject cutinBG;
        public GameObject line;
        public GameObject image;
        public GameObject title;
        public GameObject text;
        public GameObject text2;
        public GameObject particle;
        /// <summary>
        /// Supplies xWait, which scales most tween durations, and zWait, the hold time of the
        /// graphic cut-in.
        /// </summary>
        public BattleView view;

        /// <summary>
        /// Only the first element is touched: its material's _X_speed is set by side in InitUnit
        /// and set back to -3 in Close.
        /// </summary>
        public List<RawImage> laser;

        /// <summary>
        /// Close destroys every object in this list and in scripts that still exists; skipped when
        /// the list is null.
        /// </summary>
        [HideInInspector]
        public List<GameObject> images;
        [HideInInspector]
        public List<GameObject> scripts;

        /// <summary>
        /// Holds the dialogue text and the three x positions it tweens through. The y value stays
        /// at -88.
        /// </summary>
        private class CutinScriptData
        {
            public string script;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;

            /// <summary>
            /// 台詞の設定データ
            /// </summary>
            public CutinScriptData(string s, int d)
            {
                this.script = s;
                // Divisions below 3 come in from the right and leave to the left; the rest are
                // mirrored. For example, d = 1 gives start 960, an xoffset of -200 and end -2560,
                // and d = 4 gives -960, 200 and 2560.
                if (d < 3)
                {
                    this.start = new Vector2(960f, -88f);
                    this.middle = new Vector2(0f, -88f);
                    this.end = new Vector2(-2560f, -88f);
                    this.xoffset = -200;
                }
                else
                {
                    this.start = new Vector2(-960f, -88f);
                    this.middle = new Vector2(0f, -88f);
                    this.end = new Vector2(2560f, -88f);
                    this.xoffset = 200;
                }
            }
        }

        /// <summary>
        /// Same layout data as CutinScriptData, for the unit sprite, with the y position given by
        /// the caller.
        /// </summary>
        private class CutinUnitData
        {
            public int flip;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;

            public CutinUnitData(int d, int y)
            {
                SetPosition(d, y);
            }

            private void SetPosition(int d, int yo)
            {
                if (d < 3)
                {
                    // flip becomes the sprite's x scale in InitUnit, so -1 mirrors the sprite for
                    // divisions 3 and up.
                    this.flip = 1;
                    this.start = new Vector2(640f, yo);
                    this.middle = new Vector2(0f, yo);
                    this.end = new Vector2(-1792f, yo);
                    this.xoffset = -200;
                }
                else
                {
                    this.flip = -1;
                    this.start = new Vector2(-640f, yo);
                    this.middle = new Vector2(0f, yo);
                    this.end = new Vector2(1792f, yo);
                    this.xoffset = 200;
                }
            }
        }

        /// <summary>
        /// True from either Init until Close or a click. ClickSkip keeps polling only while it is
        /// true.
        /// </summary>
        public bool isPlay = false;

        /// <summary>
        /// Set by InitUnit from CutinOffset and passed as the unit sprite's y position.
        /// </summary>
        private int yoffset = 0;
        /// <summary>
        /// Written by both Init methods just before PlayVoice reads it.
        /// </summary>
        private string voice;
        private CutinScriptData script;
        private CutinUnitData unit;
        /// <summary>
        /// Handle of the running ClickSkip coroutine, kept so a new cut-in or Close can stop the
        /// previous watcher.
        /// </summary>
        private Coroutine clickSkip;

        /// <summary>
        /// Set only at the start of playGraphic. Close subtracts it from the current real time for
        /// its log line.
        /// </summary>
        float exec_time;

        public void SetPlay()
        {
            this.isPlay = true;
        }

        public void CutinUnit(CutinCode cc)
        {
            // InitUnit must run first: PlayUnit reads the unit and script layout objects that it
            // creates.
            InitUnit(cc);
            StartCoroutine(PlayUnit(cc));
        }

        private void InitUnit(CutinCode cc)
        {
            Debug.Log("カットイン(Unit)準備：" + cc.unit);
            this.isPlay = true;

            // Takes the second entry, which is the unit's y offset minus 150.
            this.yoffset = CutinOffset.GetOffset(cc.id)[1];
            string script = cc.text;
            this.voice = cc.voice;
            Debug.Log("Yoffset=" + yoffset);
            // PlayVoice has no yield before it plays, so the voice starts here, synchronously.
            StartCoroutine(PlayVoice());
            // Restores full background scale, because the intro tween scales its Y from 0 to the
            // current value.
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            this.unit = new CutinUnitData(cc.divi, yoffset);
            this.image.transform.localScale = new Vector3(unit.flip, 1f, 1f);
            this.image.GetComponent<RectTransform>().anchoredPosition = unit.start;
            this.image.GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(""+BattleCalc.GetUnitImage(calc.battleDivision[cc.divi].unit[cc.unit].unitDatas.image1[0], "bf"));
            this.image.GetComponent<Image>().SetNativeSize();
            // Converts the sprite's pixel pivot to a normalized pivot. For example, a pivot of
            // (128, 64) in a 256×256 rect gives (0.5, 0.25), so the anchored positions refer to
            // the sprite's own pivot point.
            this.image.GetComponent<RectTransform>().pivot = new Vector2(
                    this.image.GetComponent<Image>().sprite.pivot.x / this.image.GetComponent<Image>().sprite.rect.width,
                    this.image.GetComponent<Image>().sprite.pivot.y / this.image.GetComponent<Image>().sprite.rect.height);
            this.script = new CutinScriptData(script, cc.divi);
            text.GetComponent<TextMeshProUGUI>().text = this.script.script;
            text.GetComponent<RectTransform>().anchoredPosition = this.script.start;
            // Sets the laser scroll direction by side: -3 for divisions below 3, +3 otherwise.
            if (cc.divi < 3)
            {
                laser[0].material.SetFloat("_X_speed", -3f);
            }
            else
            {
                laser[0].material.SetFloat("_X_speed", 3f);
            }
        }

        /// <summary>
        /// ます星カットイン
        /// </summary>
        IEnumerator PlayUnit(CutinCode cc)
        {
            Debug.Log("カットイン(Unit)開始：" + cc.unit);
            // Fixed half-second wait in scaled game time, not multiplied by xWait.
            yield return new WaitForSeconds(0.5f);
            //背景
            cutinBG.GetComponent<UVScroll>().Play(cc.divi);
            title.SetActive(true);
            cutinUnit.SetActive(true);
            // Title typing timing scales with xWait. At xWait 2, the duration is 3 s and the delay
            // is 1 s.
            title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].Play();
            //カットイン発動音
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[2], 0f);
            // The tilt sign and the title's drift target (-500 or 500 on x, 260 on z) follow the
            // same side rule as the layout data.
            int flip = cc.divi < 3 ? 25 : -25;
            cutinBG.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, flip, 0f), 0.25f * view.xWait);
            title.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, flip, 0f), 0.25f * view.xWait);
            int xpos = cc.divi < 3 ? -500 : 500;
            title.GetComponent<RectTransform>().DOAnchorPos3D(new Vector3(xpos, 220f, 260f), 3.75f * view.xWait).SetEase(Ease.OutCubic);
            Sequence _img = DOTween.Sequence();
            // The background first grows from zero Y scale. The sprite then moves to the middle,
            // and a joined tween moves it toward xoffset. It then accelerates out to end with
            // InExpo. After 0.1 s, TitleEnd plays the title's exit animation.
            _img.Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait).From()).Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.middle.x, 0.5f * view.xWait)).Join(image.GetComponent<RectTransform>().DOAnchorPosX((float)unit.xoffset, 2.0f * view.xWait).SetDelay(0.4f)).Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.end.x, 1.0f * view.xWait).SetEase(Ease.InExpo)).AppendInterval(0.1f).AppendCallback(() =>
            {
                TitleEnd(title);
            });
            Sequence _tex = DOTween.Sequence();
            // The dialogue follows the same middle, xoffset and end pattern, starting 1×xWait
            // later. After a 0.5 s pause it squashes the background to zero Y. Its completion
            // callback, not the image sequence, starts Close.
            _tex.Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.middle.x, 0.5f * view.xWait).SetDelay(1.0f * view.xWait)).Join(text.GetComponent<RectTransform>().DOAnchorPosX((float)script.xoffset, 2.0f * view.xWait).SetDelay(0.4f * view.xWait)).Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.end.x, 1.0f * view.xWait).SetEase(Ease.InExpo)).AppendInterval(0.5f).Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0f, 0.5f*view.xWait).OnComplete(() =>
            {
                Debug.Log("<color=red>###終了実行###</color>");
                StartCoroutine(Close());
            }));
            //***スキップ***
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            if (clickSkip == null)
            {
                clickSkip = StartCoroutine(ClickSkip());
            }
        }

        /// <summary>
        /// 立ち絵カットイン始動
        /// </summary>
        public void CutinGrap(CutinCode cc, Sprite sp)
        {
            InitGraphic(cc, sp);
            StartCoroutine(playGraphic(cc));
        }

        private void InitGraphic(CutinCode cc, Sprite sp)
        {
            Debug.Log("カットイン(Grap)準備：" + cc.unit + " 画像:" + cc.image + " 音声:"+cc.voice);
            this.isPlay = true;

            this.voice = cc.voice;
            // This text is a legacy UI Text, unlike the TextMeshPro dialogue of the unit cut-in.
            text2.GetComponent<Text>().text = cc.text;
            StartCoroutine(PlayVoice());
            // Resets scale and position, because the sequence below scales from 3× and slides the
            // picture.
            cutinGrp.transform.localScale = new Vector3(1f, 1f, 1f);
            this.cutinGrp.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            cutinGrp.GetComponent<Image>().sprite = sp;
        }

        IEnumerator playGraphic(CutinCode cc)
        {
            Debug.Log("<color=#008844>＋カットイン処理時間計速開始--</color>");
            this.exec_time = Time.realtimeSinceStartup;
            cutinGrp.SetActive(true);
            text2.GetComponents<TypefaceAnimator>()[0].duration = 2.5f * view.xWait;
            text2.GetComponents<TypefaceAnimator>()[0].Play();
            //カットイン発動音
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[2], 0f);
            Sequence _seq = DOTween.Sequence();
            // The picture fades in over 0.5×xWait. At the same time it slides to x 25 and shrinks
            // from 3× over 2.5×xWait. The slide's start plays the particles, and its end starts
            // text2's second animator. The sequence then holds for zWait, fades out over 1×xWait
            // and starts Close.
            _seq.Append(cutinGrp.GetComponent<Image>().DOFade(0f, 0.5f * view.xWait).From().SetEase(Ease.InExpo)).Join(cutinGrp.GetComponent<RectTransform>().DOAnchorPosX(25f, 2.5f * view.xWait).SetEase(Ease.OutExpo).OnStart(
                () =>
                {
                    particle.GetComponent<ParticleSystem>().Play();
                })
            .OnComplete(() =>
            {
                text2.GetComponents<TypefaceAnimator>()[1].Play();
            })).Join(cutinGrp.GetComponent<RectTransform>().DOScale(new Vector3(3.0f, 3.0f, 1f), 2.5f * view.xWait).From().SetEase(Ease.OutExpo)).AppendInterval(view.zWait).Append(cutinGrp.GetComponent<Image>().DOFade(0f, 1f * view.xWait).SetEase(Ease.OutExpo)).AppendCallback(() =>
            {
                StartCoroutine(Close());
            });
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            if (clickSkip == null)
            {
                clickSkip = StartCoroutine(ClickSkip());
            }
            yield break;
        }

        IEnumerator PlayVoice()
        {
            // Plays only when a voice name is set; the clip is loaded from voiceaudio/ plus that
            // name.
            if (!this.voice.IsEmpty())
            {
                Debug.Log("カットイン音声再生：" + this.voice);
                AudioClip _clip = AssetLoad.Load<AudioClip>("voiceaudio/" + this.voice);
                CoreSystem.SoundManager.SoundManager5.Instance.PlayVoice(_clip, this.voice, false);
            }
            yield break;
        }

        /// <summary>
        /// Starts the title's second (exit) animator, but only if the title still exists and is
        /// active.
        /// </summary>
        private void TitleEnd(GameObject obj)
        {
            Debug.Log("タイトルエンド処理:=" + obj);
            if (obj != null && obj.activeSelf)
            {
                obj.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
                obj.GetComponents<TypefaceAnimator>()[1].Play();
            }
        }

        public IEnumerator Close()
        {
            // Waits on a predicate that reports whether the title's exit animator is still
            // playing, so the reset below does not cut it off.
            yield return new WaitForSecondsSkipFunc(-1f, ()=>
            {
                return this.title.GetComponents<TypefaceAnimator>()[1].isPlaying;
            });
            particle.GetComponent<ParticleSystem>().Stop();
            cutinBG.GetComponent<UVScroll>().Stop();

            // Puts the title back to the colour, progress and position it starts from, ready for
            // the next cut-in.
            title.GetComponent<Text>().color = Color.white;
            title.GetComponents<TypefaceAnimator>()[0].progress = 0f;
            title.GetComponents<TypefaceAnimator>()[1].progress = 0f;
            title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 220f, 0f);

            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            cutinBG.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
            cutinGrp.GetComponent<Image>().color = Color.white;
            // The graphic is returned to z 50, while its Init step sets the anchored position to
            // zero.
            cutinGrp.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0f, 50f);
            text2.GetComponents<TypefaceAnimator>()[0].progress = 0f;
            text2.GetComponents<TypefaceAnimator>()[1].progress = 0f;
            // Returns the laser to the speed used for divisions below 3.
            laser[0].material.SetFloat("_X_speed", -3f);
            if (images != null)
            {
                //自キャラ
                foreach (GameObject image in images)
                {
                    if (image)
                    {
                        Destroy(image);
                    }
                }
            }
            if (scripts != null)
            {
                //台詞
                foreach (GameObject script in scripts)
                {
                    if (script)
                    {
                        Destroy(script);
                    }
                }
            }
            // Stops the watcher so it does not outlive this cut-in.
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            cutinUnit.SetActive(false);
            cutinGrp.SetActive(false);
            title.SetActive(false);
            // Clearing this ends any ClickSkip loop still polling and tells callers the cut-in is
            // over.
            isPlay = false;
            float wait_time = Time.realtimeSinceStartup - this.exec_time;
            Debug.Log("<color=#008844>＋カットイン終了--[処理時間：" + wait_time.ToString("0.00000") + "]</color>");
            yield break;
        }

        /// <summary>
        /// Checks once per frame for a left mouse button release while a cut-in plays. On release
        /// it completes every active DOTween tween, not only this cut-in's, and forces whichever
        /// text animators are active to full progress. It then starts Close and exits.
        /// </summary>
        IEnumerator ClickSkip()
        {
            while (isPlay)
            {
                if(Input.GetMouseButtonUp(0))
                {
                    // Cleared at once so this loop and later checks of isPlay see the cut-in as
                    // finished.
                    isPlay = false;
                    Debug.Log("カットイン クリック スキップ");
                    DOTween.CompleteAll();
                    if (this.title.activeSelf)
                    {
                        this.title.GetComponents<TypefaceAnimator>()[0].progress = 1f;
                        this.title.GetComponents<TypefaceAnimator>()[1].progress = 1f;
                    }
                    if (this.text2.activeSelf)
                    {
                        this.text2.GetComponents<TypefaceAnimator>()[0].progress = 1f;
                        this.text2.GetComponents<TypefaceAnimator>()[1].progress = 1f;
                    }
                    StartCoroutine(Close());
                    break;
                }
                yield return null;
            }
            yield break;
        }

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
