/*
 * Plays a combined assist cut-in for one side: up to three portraits and text lines slide side by
 * side into a single shared strip under a shared title. SetPlay clears the per-play lists,
 * CutinUnit stores the AssistCutinCode, InitUnit lays out each image entry and PlayUnit runs the
 * tweens. Once isMove drains, PlayUnit collapses the strip and sets allComplete, which Close waits
 * for before resetting and hiding everything. A left mouse release skips to the end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.SoundManager;

namespace BattleSystem
{
    public class AssistCutinControl2 : MonoBehaviour
    {
        /// <summary>
        /// 構造
        /// </summary>
        public BattleCalc calc;
        public BattleView view;
        public GameObject title;
        public GameObject cutin;
        public GameObject cutinBG;
        public List<GameObject> images;
        public List<GameObject> texts;
        public List<RawImage> laser;

        /// <summary>
        /// True from SetPlay until Close; ClickSkip polls only while it holds.
        /// </summary>
        public bool isPlay;
        //動作判断用ステータス---------
        private int isMove;
        private bool allComplete;
        private bool endTitle;
        //-------------------------------

        private AssistCutinCode code;
        private List<int> yoffset; //キャラ Y軸オフセット

        private List<CutinScriptData> script;
        private List<CutinUnitData> unit;
        //---------------------------//
        Coroutine clickSkip;

        /// <summary>
        /// Must run before every CutinUnit: InitUnit appends to these lists and then reads them
        /// from index 0, so leftovers from a previous play would be read instead.
        /// </summary>
        public void SetPlay()
        {
            isPlay = true;
            yoffset = new List<int>();
            unit = new List<CutinUnitData>();
            script = new List<CutinScriptData>();
        }

        public void CutinUnit(AssistCutinCode cc)
        {
            code = cc;
            InitUnit();
            StartCoroutine(PlayUnit());
        }

        private void InitUnit()
        {
            Debug.Log("アシストカットイン[" + code.side + "]の準備：");
            for (int i = 0; i < code.id.Count; i++)
            {
                Debug.Log("code.id[" + i + "]=" + code.id[i]);
                yoffset.Add(CutinOffset.GetOffset(code.id[i])[1]);
            }
            // Hides all three slots first, so slots beyond the number of images stay hidden.
            for (int i = 0; i < 3; i++)
            {
                images[i].GetComponent<Image>().enabled = false;
                texts[i].GetComponent<TextMeshProUGUI>().enabled = false;
            }

            // code.image decides how many slots are filled. code.text and code.id need at least as
            // many entries, and images and texts need a slot for each.
            for (int i = 0; i < code.image.Count; i++)
            {
                isMove++;

                unit.Add(new CutinUnitData(i,code.side, yoffset[i]));//ユニットの移動位置
                images[i].transform.localScale = new Vector3(unit[i].flip, 1f, 1f);//左右反転
                images[i].GetComponent<RectTransform>().anchoredPosition = unit[i].start;
                images[i].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>("bf/" + code.image[i]);
                images[i].GetComponent<Image>().SetNativeSize();
                images[i].GetComponent<Image>().enabled = true;
                images[i].GetComponent<RectTransform>().pivot = new Vector2(
                    images[i].GetComponent<Image>().sprite.pivot.x / images[i].GetComponent<Image>().sprite.rect.width,
                    images[i].GetComponent<Image>().sprite.pivot.y / images[i].GetComponent<Image>().sprite.rect.height);

                script.Add(new CutinScriptData(i,code.text[i], code.side));
                texts[i].GetComponent<TextMeshProUGUI>().text = script[i].script;
                texts[i].GetComponent<RectTransform>().anchoredPosition = script[i].start;
                texts[i].GetComponent<TextMeshProUGUI>().enabled = true;

                // Only the first laser's scroll direction is set, by side: -3 for side 0, 3
                // otherwise. It repeats on each pass with the same value.
                if (code.side == 0)
                {
                    laser[0].material.SetFloat("_X_speed", -3.0f);
                }
                else
                {
                    laser[0].material.SetFloat("_X_speed", 3.0f);
                }
            }
            // The strip starts at zero height before the cut-in is shown, and PlayUnit grows it
            // back to full.
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1, 0f, 1f);
            cutin.SetActive(true);
        }

        /// <summary>
        /// Plays the battle sound at index n of STR_BATTLE_SOUNDS from the effectaudio folder;
        /// index 1 marks each portrait's entry.
        /// </summary>
        private void PlaySound(int n)
        {
            SoundManager5.Instance.PlaySound("",
                "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0);
        }

        IEnumerator PlayUnit()
        {
            //タイトルの演出
            title.SetActive(true);
            // The first title animator runs 1.5 xWait after a 0.5 xWait delay, so view.xWait
            // scales the whole cut-in's speed.
            title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].Play();

            Debug.Log("カットイン(Unit[" + code.unit.Count + "])開始");
            cutinBG.GetComponent<UVScroll>().Play((code.side==1)?3:0);

            //アシストカットイン開始
            float angY = code.side == 0 ? 25 : -25;
            // The strip and title tilt 25 degrees about Y, positive for side 0 and negative
            // otherwise, while the strip grows to full height.
            cutinBG.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, angY, 0), 0.25f 
                * view.xWait);
            title.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, angY, 0), 0.25f 
                * view.xWait);
            cutinBG.GetComponent<RectTransform>().DOScaleY(1, 0.5f * view.xWait);
            //ラインと顔画像の演出
            List<DG.Tweening.Sequence> _img = new List<Sequence>();
            List<DG.Tweening.Sequence> _tex = new List<Sequence>();
            // Iterates code.unit, while isMove was counted per code.image entry, so the close wait
            // depends on both lists having the same length.
            for (int i = 0; i < code.unit.Count; i++)
            {
                _img.Add(DG.Tweening.DOTween.Sequence());
                _tex.Add(DG.Tweening.DOTween.Sequence());
                // The portrait waits 0.25 s per index, plays sound 1, slides to middle and drifts
                // toward xoffset, then calls TitleEnd. The text waits 0.3 s per index and does the
                // same slide and drift. Neither exits, since the strip collapse ends the scene.
                _img[i]
                    .AppendInterval(0.25f * i)
                    .Append(images[i].GetComponent<RectTransform>()
                        .DOAnchorPosX(unit[i].middle.x,
                        0.5f * view.xWait).OnStart(() => { PlaySound(1);}))
                    .Join(images[i].GetComponent<RectTransform>()
                        .DOAnchorPosX(unit[i].xoffset,
                        2.0f * view.xWait).SetDelay(0.4f * view.xWait))
                    .AppendInterval(0.1f)
                    .AppendCallback(() => { TitleEnd(title); });

                //台詞ぶん回り演出
                _tex[i]
                    .AppendInterval(0.3f * i)
                    .Append(texts[i].GetComponent<RectTransform>()
                        .DOAnchorPosX(script[i].middle.x,
                        0.5f * view.xWait))
                    .Join(texts[i].GetComponent<RectTransform>()
                        .DOAnchorPosX(script[i].xoffset,
                        2.0f * view.xWait).SetDelay(0.4f * view.xWait)
                        .OnComplete(() => {
                            // Runs when an entry's text drift finishes, bringing the close wait
                            // one entry nearer its end.
                            Debug.Log("<color=red>###アシスト実行終了###</color>");
                            isMove--;//演出終了
                        }));
        }
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            if (clickSkip == null)
            {
                clickSkip = StartCoroutine(ClickSkip());
            }

            // Holds on the condition isMove > 0, then waits a further 0.5 view.zWait in real time,
            // which Time.timeScale does not affect, before collapsing the strip.
            yield return new WaitForSecondsSkipFunc(-1, () => isMove > 0);
            yield return new WaitForSecondsRealtime(0.5f * view.zWait);
            cutinBG.GetComponent<RectTransform>().DOScaleY(0, 0.5f * view.xWait)
                .OnComplete(() => { allComplete = true; });

            StartCoroutine(Close());

            yield break;
        }

        private void PlayVoice()
        {
        }

        /// <summary>
        /// Only the first call does anything. If the title is shown, it sets the first animator's
        /// duration to 1.5 xWait and plays the second.
        /// </summary>
        private void TitleEnd(GameObject obj)
        {
            if (!endTitle)
            {
                endTitle = true;
                Debug.Log("タイトルエンド処理:=" + obj);
                if (obj != null)
                {
                    if (obj.activeSelf)
                    {
                        obj.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
                        obj.GetComponents<TypefaceAnimator>()[1].Play();
                    }
                }
            }
        }

        /// <summary>
        /// After the wait on !allComplete, this restores the strip, the title and the first laser's
        /// speed and stops the skip watcher. It then hides the cut-in and title and clears isPlay
        /// with no further pause.
        /// </summary>
        public IEnumerator Close()
        {
            Debug.Log("終了処理待機：" + allComplete);
            yield return new WaitForSecondsSkipFunc(-1,()=>!allComplete);
            Debug.Log("<color=red>！終了処理開始！</color>：" + allComplete);

            cutinBG.GetComponent<UVScroll>().Stop();
            title.GetComponent<Text>().color = Color.white;
            title.GetComponents<TypefaceAnimator>()[0].progress = 0f;
            title.GetComponents<TypefaceAnimator>()[1].progress = 0f;
            title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 220, 0);
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            cutinBG.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
            laser[0].material.SetFloat("_X_speed", -3.0f);

            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }

            cutin.SetActive(false);

            title.SetActive(false);

            isPlay = false;

            Debug.Log("アシストカットイン終了");

            yield break;
        }

        /// <summary>
        /// Each frame while isPlay holds, a left mouse button release ends the loop. It completes
        /// every running DOTween tween, not only these, fills both title animators and starts
        /// Close.
        /// </summary>
        IEnumerator ClickSkip()
        {
            while (isPlay)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    isPlay = false;
                    Debug.Log("アシストカットイン クリック スキップ");
                    DG.Tweening.DOTween.CompleteAll();
                    if (title.activeSelf)
                    {
                        title.GetComponents<TypefaceAnimator>()[0].progress = 1f;
                        title.GetComponents<TypefaceAnimator>()[1].progress = 1f;
                    }
                    StartCoroutine(Close());
                    break;
                }

                yield return null;
            }

            yield break;
        }

        void Start()
        {

        }
        void Update()
        {

        }

        /// <summary>
        /// Text layout for slot n at y = -78. On side 0 a line enters at x 1600, settles at -240 +
        /// 480n and drifts toward -450 + 512n, so slot 1 settles at 240 and drifts to 62; any other
        /// side mirrors every x.
        /// </summary>
        private class CutinScriptData
        {
            public string script;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;
            public CutinScriptData(int n, string s, int d)
            {
                script = s;

                int i = -78;

                if (d == 0)
                {
                    start = new Vector2(1600f, i);
                    middle = new Vector2(-240f + 480 * n, i);
                    end = new Vector2(-1600f, i);
                    xoffset = -450 + 512 * n;
                }
                else
                {
                    start = new Vector2(-1600f, i);
                    middle = new Vector2(240f - 480 * n, i);
                    end = new Vector2(1600f, i);
                    xoffset = 450 - 512 * n;
                }
            }
        }

        /// <summary>
        /// Portrait layout for slot n. On side 0 it enters at x 1600, settles at -480 + 480n and
        /// drifts toward -600 + 512n, so slots sit at -480, 0 and 480 and then spread to -600, -88
        /// and 424. Any other side sets flip to -1 and mirrors every x.
        /// </summary>
        private class CutinUnitData
        {
            public int flip;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;
            public CutinUnitData(int n, int d, int y)
            {
                SetPosition(n, d, y);
            }

            private void SetPosition(int n, int d, int yo)
            {
                if (d == 0)
                {
                    flip = 1;
                    start = new Vector2(1600f, yo);
                    middle = new Vector2(-480 + 480 * n, yo);
                    end = new Vector2(-1600, yo);
                    xoffset = -600 + 512 * n;
                }
                else
                {
                    flip = -1;
                    start = new Vector2(-1600f, yo);
                    middle = new Vector2(480 - 480 * n, yo);
                    end = new Vector2(1600f, yo);
                    xoffset = 600 - 512 * n;
                }
            }
        }
    }
}
