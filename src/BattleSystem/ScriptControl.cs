/*
 * Shows one line of battle dialogue at a time: ViewScript clears both portraits, aligns the name
 * plate by speaker side, slides in that side's portrait, plays an optional voice and types the
 * text with a TypefaceAnimator, then waits for typing to end. OnClick can finish typing early.
 * OnOpen and OnClose show and hide the panel and lock or release input. The end flag taken from
 * the entry in ViewScript decides whether HideScript later restores the modal state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem
{
	/// <summary> 会話ダイアログ制御クラス </summary>
	public class ScriptControl : ControlBase
	{
		[SerializeField]
		BattleView     view;
		[SerializeField]
		BattleCalc     calc;

		bool           end;
		bool           isClick;
		Coroutine      clickWait;

        public GameObject panel;
        public System.Collections.Generic.List<GameObject> image;    //0=left,1=right
        public Text  namePlate;
        public GameObject lines;

        /// <summary>
        /// Reads the game data from the global save on every access; nothing caches it.
        /// </summary>
        DataSet.GameData gamedata { get { return UserDataSet.Save.gameData; } }


        public override void ResetControlComponents()
        {
            SetControlComponents();
        }
        public override void SetControlComponents()
        {
        }
        void Awake()
        {
        }
        public void Init()
        {
            // Both portraits get no sprite and zero alpha, so only the speaker's side becomes
            // visible again in ViewScript.
            Debug.Log("戦闘会話開始");
            //リセット
            image[0].GetComponent<Image>().sprite = null;
            image[1].GetComponent<Image>().sprite = null;
            image[0].GetComponent<Image>().color = new Color(1,1,1,0);
            image[1].GetComponent<Image>().color = new Color(1,1,1,0);
            namePlate.text = string.Empty;
            lines.GetComponent<Text>().text = string.Empty;

            //クリック判定
            gameObject.SetActive(true);
            isClick = false;
        }

        public IEnumerator ViewScript(ScriptCode SC)
        {
            // Stored so that HideScript, which runs later, knows whether this was the final entry.
            end = SC.end;
            Init();

            //名前揃え設定
            switch (SC.side)
            {
                // Side 0 aligns the name right and side 1 left; any other side centres the name
                // and shows no portrait.
                case 0: namePlate.alignment = TextAnchor.MiddleRight; break;
                case 1: namePlate.alignment = TextAnchor.MiddleLeft; break;
                default: namePlate.alignment = TextAnchor.MiddleCenter; break;
            }
            namePlate.text = SC.name;

            //画像設定
            if (SC.side == 0 || SC.side == 1)
            {
                //画像
                image[SC.side].GetComponent<Image>().sprite = CoreSystem.AssetLoad.Load<Sprite>(string.Empty + SC.image);
                image[SC.side].GetComponent<Image>().SetNativeSize();               //リサイズ
                image[SC.side].GetComponent<Image>().color = new Color(1,1,1,1);    //透明度

                //画像を動かす
                image[SC.side].GetComponent<RectTransform>()
                    .DOAnchorPosX(SC.side == 0 ? 560 : -560, 0.75f * view.xWait).From()
                    .SetEase(Ease.OutCubic);
            }
            yield return new WaitForSecondsRealtime(0.25f * view.xWait);

            //ボイス（汎用）
            if (SC.voice != "none" && !string.IsNullOrEmpty(SC.voice))
            {
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySound(
                    string.Empty,
                    SC.voice,
                    0f
                );
            }

            //テキスト
            var time = SC.lines.Length * 0.075f * view.xWait;
            // Typing time grows with text length: 40 characters at xWait 1 gives 40 × 0.075 = 3
            // seconds. Length is measured before semicolons become line breaks, so semicolons
            // count too.
            lines.GetComponent<TypefaceAnimator>().duration    = time;//再生時間
            lines.GetComponent<Text>().text = SC.lines.Replace(";", "\n");
            lines.GetComponent<TypefaceAnimator>().Play();//再生（遅滞）

            //テキスト再生完了
            yield return new WaitForSecondsSkipFunc(-1f, () => lines.GetComponent<TypefaceAnimator>().isPlaying);
			isClick = false;

            yield break;
        }

        /// <summary> クリック待ちハンドラ </summary>
        void WaitClick()
        {
			isClick = true;
			Debug.Log("※ScriptControl:クリック待ち通過：");
		}

        /// <summary> ダイアログ終了 </summary>
        public void HideScript()
        {
            Debug.Log("戦闘会話終了");

            //終了時にモーダル解除
			if (end) CoreModalControl.Instance.RestorModal(gameObject, false);
			gameObject.SetActive(false);

        }

        /// <summary> 次へ </summary>
        public void OnNext()
        {
            Debug.Log("<color=red><b>ScriptDialog.OnNext()</b></color>");
            OnlockInput();
        }
        /// <summary> ボタンが押されたタイミングで呼ばれる振る舞い </summary>
        public override IEnumerator OnOpen()
        {
            Debug.Log("<color=red><b>ScriptDialog.OnOpen(" + this.IsShow + ")</b></color>");
            // Only the first open sets IsShow, shows the panel and unlocks input; a repeat call
            // while already shown changes nothing.
            if (!IsShow)
            {
                IsShow = true;
                panel.SetActive(true);
                OnUnlockInputFirst();
                yield break;
            }

            yield break;
        }

        /// <summary> ボタンが閉じたタイミングで呼ばれる振る舞い </summary>
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red><b>ScriptDialog.OnClose()</b></color>");

            IsShow = false;
            panel.SetActive(false);

            // Closing also calls WaitReleaser on the view.
            view.WaitReleaser();

            yield break;
        }

        /// <summary> 入力待ち中に更新し続ける処理 </summary>
        public override void OnKeyUpdate()
        {
        }

        /// <summary> 右クリックが押されたタイミングで呼ばれる振る舞い </summary>
        public override void OnRightClick()
        {
        }
        public override void OnClick()
        {
            if (lines.GetComponent<TypefaceAnimator>().isPlaying)
            {
                Debug.Log("おんくりっく！");
                // Progress is set to 1 before Stop so the whole line is shown at once instead of
                // being cut off mid-typing.
                lines.GetComponent<TypefaceAnimator>().progress = 1f;
                lines.GetComponent<TypefaceAnimator>().Stop();
            }
        }
    }
}
