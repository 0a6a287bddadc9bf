/*
 * Runs a modal that holds a battle until a click or an automatic advance. OnOpen marks the modal
 * shown and, unless view.modalMode is set, shows the panel after a delay. It unlocks input, and
 * when view.isClick is false it waits twice before advancing by itself. Clicks, right clicks and
 * the automatic path all go through ClickWait. ClickWait acts only when no actions are pending and
 * the battle is running. It sets the skip flag, hides the versus panel and calls OnNext, which
 * locks input and asks the view to release its wait.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class WaitButtonControl : ControlBase
    {
        [SerializeField]
        BattleView view;
        [SerializeField]
        BattleControl ctrl;
        [SerializeField]
        VersusPanelControl vs;

        [SerializeField]
        GameObject text;

        [SerializeField]
        [SetComponent("Panel")]
        GameObject panel;

        [SerializeField]
        GameObject button;

        bool _type;

        float _wait;

        bool rclick;

        /// <summary>
        /// Hides the panel at startup so it appears only through OnOpen.
        /// </summary>
        new void Start()
        {
            panel.SetActive(false);
            rclick = false;
        }

        public void ClickWait()
        {
            Debug.Log("<color=##c71585>【クリック待機解除判定(" + ctrl.isBattling + ")】</color> 自動戦闘:" + view.isAuto + " /行動数:" + view.isAction + " /待機解除:" + view.isClickSkip);
            // Clicks are ignored while actions are still counted or once the battle has stopped.
            if (view.isAction == 0 && ctrl.isBattling)
            {
                Debug.Log("WaitButtonControl: クリックした！！".Red());
                view.isClickSkip = true;
                vs.HidePanel();
                OnNext();
            }
        }

        new void Update()
        {
        }

        public void OnNext()
        {
            Debug.Log("<color=red><b>WaitButtonControl.OnNext()</b></color>");
            OnlockInput();
            view.WaitReleaser();
        }

        public override System.Collections.IEnumerator OnOpen()
        {
            Debug.Log("★クリック待ちモーダル開始★：" + view.isClick);
            Debug.Log("<color=red><b>WaitButtonControl.OnOpen(" + view.modalMode + ")[view.isAction=" + view.isAction + "]</b></color>");
            IsShow = true;
            if(view.modalMode == false)
            {
                // The delay scales with view.xWait, so an xWait of 2 waits 0.5 seconds; realtime
                // waiting ignores Time.timeScale.
                yield return new WaitForSecondsRealtime(0.25f * view.xWait);

                panel.SetActive(true);
            }
            // When the button image is fully transparent, its text is hidden as well.
            if (button.GetComponent<Image>().color.a == 0f)
            {
                text.SetActive(false);
            }
            OnUnlockInputFirst();
            if (view.isClick == false)
            {
                // The first wait takes view.isAction > 0 as its condition, and the second takes
                // view.zWait and !view.isClickSkip.
                yield return new WaitForSecondsSkipFunc(-1f, () =>
                {
                    return view.isAction > 0;
                });
                yield return new WaitForSecondsSkipFunc(view.zWait, () =>
                {
                    return !view.isClickSkip;
                });

                Debug.Log("ウエイトモーダル：自動進行中");
                // If a click already set isClickSkip during the waits, the automatic call is
                // skipped so ClickWait does not advance twice.
                if (view.isClickSkip == false)
                {
                    ClickWait();
                }
            }
            yield break;
        }
        public override System.Collections.IEnumerator OnClose()
        {
            Debug.Log("<color=red><b>WaitButtonControl.OnClose(" + view.modalMode + ")[view.isAction=" + view.isAction + "]</b></color>");
            IsShow = false;
            panel.SetActive(false);
            yield break;
        }
        public override void OnKeyUpdate(){}
        public override void OnClick()
        {
        }
        /// <summary>
        /// Sends a click event to the wait button path and then runs ClickWait directly.
        /// </summary>
        public override void OnRightClick()
        {
            Debug.Log("ウエイトモーダル：右クリック！");
            CoreModalControl.ExecuteEventClick("Panel/WaitButton");
            ClickWait();
        }
    }
}
