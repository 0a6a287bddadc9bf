/*
 * Plays an assist cut-in where each CutinCode entry, up to three, gets its own strip with a
 * sliding portrait and text line under a shared title. SetPlay must run first to group the laser
 * images; CutinUnit then stores the list, InitUnit lays out every entry and PlayUnit starts
 * staggered DOTween sequences. isMove rises once per entry and falls as each entry's sequence
 * ends. Close waits on it before resetting and hiding everything, and ClickSkip can complete all
 * tweens early on any key.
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
    public class AssistCutinControl : MonoBehaviour
    {
        /// <summary>
        /// 構造
        /// </summary>
        public BattleCalc calc;
        public BattleView view;
        public GameObject title;
        /// <summary>
        /// cutins, cutinBG, image and text are indexed by entry position in code, so each needs an
        /// element for every entry.
        /// </summary>
        public List<GameObject> cutins;
        public List<GameObject> cutinBG;
        public List<GameObject> line;
        public List<GameObject> image;
        public List<GameObject> text;
        public List<RawImage> laserObject;

        /// <summary>
        /// Three groups of two RawImages built from laserObject by SetPlay; only the first of each
        /// group has its scroll speed set here.
        /// </summary>
        public List<List<RawImage>> laser;

        [HideInInspector]
        public List<GameObject> images;

        [HideInInspector]
        public List<GameObject> scripts;

        /// <summary>
        /// True from SetPlay until Close ends or a skip is taken; ClickSkip keeps polling only
        /// while it stays true.
        /// </summary>
        public bool isPlay;
        //動作判断用ステータス---------
        private int isMove;
        private bool endTitle;
        //-------------------------------

        private List<CutinCode> code;
        private int yoffset; //キャラ Y軸オフセット
        private string voice; //キャラ ボイスファイル

        private CutinScriptData script;
        private CutinUnitData unit;
        //---------------------------//
        Coroutine clickSkip;

        /// <summary>
        /// Must run before CutinUnit, since InitUnit indexes laser by entry. laserObject needs at
        /// least six elements, paired so that group 1 takes elements 2 and 3.
        /// </summary>
        public void SetPlay()
        {
            laser = new List<List<RawImage>>();
            isPlay = true;
            for (int i = 0; i < 3; i++)
            {
                laser.Add(new List<RawImage>());
                for (int j = 0; j < 2; j++)
                {
                    laser[i].Add(laserObject[i * 2 + j]);
                }
            }
        }

        public void CutinUnit(List<CutinCode> cc)
        {
            code = cc;
            InitUnit();
            StartCoroutine(PlayUnit());
        }

        private void InitUnit()
        {
            for (int i = 0; i < code.Count; i++)
            {
                isMove++;
                Debug.Log("アシストカットイン[" + i + "]の準備：" + code[i].unit);

                // The second element of this id's offset becomes the portrait's vertical position.
                yoffset = CutinOffset.GetOffset(code[i].id)[1];
                string stxt = code[i].text;
                voice = code[i].voice;
                Debug.Log("Text=" + code[i].text);
                PlayVoice();

                cutinBG[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

                unit = new CutinUnitData(code[i].divi, yoffset);
                image[i].transform.localScale = new Vector3(unit.flip, 1f, 1f);//左右反転
                image[i].GetComponent<RectTransform>().anchoredPosition = unit.start;
                // The portrait sprite is the first image1 name of the matching unit in
                // calc.battleDivision, loaded under the bf/ prefix.
                image[i].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>("bf/" + calc.battleDivision[code[i].divi].unit[code[i].unit].unitDatas.image1[0]);
                image[i].GetComponent<Image>().SetNativeSize();
                // Copies the sprite's own pivot as a normalized RectTransform pivot: a pivot at
                // (64, 32) in a 128 by 128 sprite gives (0.5, 0.25).
                image[i].GetComponent<RectTransform>().pivot = new Vector2(
                    image[i].GetComponent<Image>().sprite.pivot.x / image[i].GetComponent<Image>().sprite.rect.width,
                    image[i].GetComponent<Image>().sprite.pivot.y / image[i].GetComponent<Image>().sprite.rect.height);

                script = new CutinScriptData(stxt, code[i].divi);
                text[i].GetComponent<TextMeshProUGUI>().text = script.script;
                text[i].GetComponent<RectTransform>().anchoredPosition = script.start;

                // Sets the scroll direction of the entry's first laser image by side: -3 for divi
                // 0 to 2, 3 otherwise.
                if (code[i].divi < 3)
                {
                    laser[i][0].material.SetFloat("_X_speed", -3.0f);
                }
                else
                {
                    laser[i][0].material.SetFloat("_X_speed", 3.0f);
                }
            }
        }

        IEnumerator PlayUnit()
        {
            //タイトルの演出
            title.SetActive(true);
            // The first title animator reveals the title over 1.5 xWait after a 0.5 xWait delay,
            // so a larger view.xWait slows the whole cut-in.
            title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].Play();

            //カットイン開始
            for (int i = 0; i < code.Count; i++)
            {
                Debug.Log("カットイン(Unit[" + code[i].unit + "]code[" + i + "].divi=" + code[i].divi + ")開始");
                cutinBG[i].GetComponent<UVScroll>().Play(code[i].divi);

                cutins[i].SetActive(true);
                // After InitUnit, the unit and script fields hold only the last entry, so they are
                // rebuilt here for this entry before the tweens read them.
                unit = new CutinUnitData(code[i].divi, CutinOffset.GetOffset(code[i].id)[1]);
                // Both sequences start 0.25 s later per entry. The portrait opens the strip from
                // zero height, slides to middle while drifting toward xoffset, exits to end, then
                // calls TitleEnd. The text waits one xWait, does the same, then collapses the
                // strip and lowers isMove.
                script = new CutinScriptData(code[i].text, code[i].divi);

                //ラインと顔画像の演出
                DG.Tweening.Sequence _img = DG.Tweening.DOTween.Sequence()
                    .AppendInterval(0.25f * i)
                    .Append(cutinBG[i].GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait).From())
                    .Append(image[i].GetComponent<RectTransform>().DOAnchorPosX(unit.middle.x, 0.5f * view.xWait))
                    .Join(image[i].GetComponent<RectTransform>().DOAnchorPosX(unit.xoffset, 2.0f * view.xWait).SetDelay(0.4f))
                    .Append(image[i].GetComponent<RectTransform>().DOAnchorPosX(unit.end.x, 1f * view.xWait).SetEase(Ease.InExpo))
                    .AppendInterval(0.1f)
                    .AppendCallback(() => { TitleEnd(title); });

                //台詞ぶん回り演出
                DG.Tweening.Sequence _tex = DG.Tweening.DOTween.Sequence()
                    .AppendInterval(0.25f * i)
                    .Append(text[i].GetComponent<RectTransform>().DOAnchorPosX(script.middle.x, 0.5f * view.xWait).SetDelay(1f * view.xWait))
                    .Join(text[i].GetComponent<RectTransform>().DOAnchorPosX(script.xoffset, 2.0f * view.xWait).SetDelay(0.4f * view.xWait))
                    .Append(text[i].GetComponent<RectTransform>().DOAnchorPosX(script.end.x, 1f * view.xWait).SetEase(Ease.InExpo))
                    .AppendInterval(0.5f)
                    .Append(cutinBG[i].GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait)
                        .OnComplete(() =>
                        {
                            Debug.Log("<color=red>###アシスト実行終了###</color>");
                            isMove--;//演出終了
                        }));
            }

            // Replaces any previous skip watcher with a fresh one; after the stop above, the null
            // check always passes.
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            if (clickSkip == null)
            {
                clickSkip = StartCoroutine(ClickSkip());
            }

            // Close starts at once but holds on its own wait, tied to isMove, before tearing
            // anything down.
            StartCoroutine(Close());

            yield break;
        }

        private void PlayVoice()
        {
            if (!string.IsNullOrEmpty(voice))
            {
            }
        }

        /// <summary>
        /// Only the first call acts. If the title is still shown, it sets the first animator's
        /// duration to 1.5 xWait and plays the second animator.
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
        /// After the wait on isMove &gt; 0, this stops each strip's scroll and restores the strip's
        /// scale and rotation. It also resets the title, sets laser speeds back to -3, stops the
        /// skip watcher and hides the cut-ins and title.
        /// </summary>
        public IEnumerator Close()
        {
            Debug.Log("終了処理待機：" + isMove);
            yield return new WaitForSecondsSkipFunc(-1, () => isMove > 0);
            Debug.Log("<color=red>！終了処理開始！</color>：" + isMove);

            // The title resets sit inside the per-entry loop, so they repeat once per entry with
            // the same values.
            for (int i = 0; i < code.Count; i++)
            {
                cutinBG[i].GetComponent<UVScroll>().Stop();
                title.GetComponent<Text>().color = Color.white;
                title.GetComponents<TypefaceAnimator>()[0].progress = 0f;
                title.GetComponents<TypefaceAnimator>()[1].progress = 0f;
                title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 220, 0);
                cutinBG[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                cutinBG[i].GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
            }
            for (int i = 0; i < code.Count; i++)
            {
                laser[i][0].material.SetFloat("_X_speed", -3.0f);
            }

            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }

            for (int i = 0; i < code.Count; i++)
            {
                cutins[i].SetActive(false);
            }

            title.SetActive(false);

            // isPlay stays true through this final 0.5 xWait pause, so anything checking it sees
            // the cut-in as running until the very end.
            yield return new WaitForSeconds(0.5f * view.xWait);

            isPlay = false;

            Debug.Log("カットイン終了");

            yield break;
        }

        /// <summary>
        /// Polls each frame while isPlay is true. The first key or button press completes every
        /// running DOTween tween, not only these, fills both title animators and starts Close.
        /// </summary>
        IEnumerator ClickSkip()
        {
            while (isPlay)
            {
                if (Input.anyKeyDown)
                {
                    isPlay = false;
                    Debug.Log("カットイン クリック スキップ");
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

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Text positions for one entry, all at y = -48. For divi below 3 the text enters at x 720,
        /// settles at 240, drifts toward -200 and exits at -1600; otherwise the same values are
        /// mirrored.
        /// </summary>
        private class CutinScriptData
        {
            public string script;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;
            public CutinScriptData(string s,int d)
            {
                script = s;
                if (d < 3)
                {
                    start = new Vector2(720f,-48f);
                    middle = new Vector2(240f,-48f);
                    end = new Vector2(-1600f,-48f);
                    xoffset = -200;
                }
                else
                {
                    start = new Vector2(-720f, -48f);
                    middle = new Vector2(-240f, -48f);
                    end = new Vector2(1600f, -48f);
                    xoffset = 200;
                }
            }
        }

        /// <summary>
        /// Portrait layout for one entry. For divi below 3 it is unmirrored, enters at x 640,
        /// settles at 0, drifts toward -200 and exits at -1792. Otherwise flip is -1 and every x is
        /// mirrored; y is the offset passed in.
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

            private void SetPosition(int d,int yo)
            {
                if (d < 3)
                {
                    flip = 1;
                    start = new Vector2(640f, yo);
                    middle = new Vector2(0f, yo);
                    end = new Vector2(-1792, yo);
                    xoffset = -200;
                }
                else
                {
                    flip = -1;
                    start = new Vector2(-640f, yo);
                    middle = new Vector2(0f, yo);
                    end = new Vector2(1792f, yo);
                    xoffset = 200;
                }
            }
        }
    }
}
