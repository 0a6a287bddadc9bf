/*
 * A concrete HUD plate that shows a skill sprite with an optional "xN" count and animates in one
 * of three styles. Init runs the base setup in the order the base needs: unit and view, then
 * camera and parent, then placement over the target. Play starts an offense, defense or field
 * coroutine. Each coroutine waits count x wait real seconds to stagger plates, colours the text,
 * marks itself shown, slides in, yields a wait built on view.isClickSkip, and finally calls
 * OnDelete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using CoreSystem;

namespace BattleSystem
{
    /// <summary>
    /// プレート管理を行います。
    /// </summary>
    public class PlateView : PanelViewBase
    {
        /// <summary>プレートアセット</summary>
        private Sprite plate;
        /// <summary>元眼目標</summary>
        private int _target;
        /// <summary>テキスト</summary>
        public TextMeshProUGUI txt;

        /// <summary>可動状態フラグ</summary>
        private bool isMove;
        /// <summary>コルーチン</summary>
        private Coroutine viewPanel;

        /// <summary>防御倍数</summary>
        [HideInInspector]
        public int multipleDef = (int)DataSetDef.EnumExpand.Multiple.doubling;
        /// <summary>削除倍数</summary>
        public int multipleEnv = (int)DataSetDef.EnumExpand.Multiple.zero;
        /// <summary>
        /// Indexed by multipleDef and multipleEnv, so those enum values must fall between 0 and 2.
        /// </summary>
        private List<Vector3> magni = new List<Vector3>() {
        new Vector3(0.8f, 0.8f, 1),
        new Vector3(0.65f, 0.65f, 65f),
        new Vector3(0.5f, 0.5f, 5),
        };

        /// <summary>
        /// 画像ロード
        /// </summary>
        /// <param name="fn">表示画像ファイル番号</param>
        /// <returns></returns>
        public IEnumerator SpriteLoad(string fn)
        {
            Debug.Log("<b>パネル画像読込</b>");
            // The sprite is loaded synchronously and the coroutine ends without yielding a frame.
            // SetPlate's StartCoroutine therefore finishes within that call.
            GetComponent<Image>().sprite = AssetLoad.Resource<Sprite>("chip_battle_skill:chip_battle_skill_" + fn);
            yield break;
        }

        /// <summary>
        /// プレートパネルの初期化
        /// </summary>
        public void Init(int unit, Camera cam, GameObject parent, Transform target, Vector2 offset,BattleView bv,UnitMotionControl umc)
        {
            Init(unit, bv, umc);
            SetCamera(cam, parent);
            OnConvert(target, offset);
        }
        public void SetPlate(string fn)
        {
            string[] _s = fn.Split(';');
            // Example: "12;3" loads sprite suffix "12" and shows "x3". "12" alone loads the same
            // sprite with an empty label.
            txt.text = _s.Length>1 ? "x" + _s[1] : string.Empty;
            StartCoroutine(SpriteLoad(_s[0]));
        }
        /// <summary>
        /// 攻撃パネルの出現
        /// </summary>
        /// <param name="wait">連続表示秒</param>
        /// <param name="divi">隊番号</param>
        /// <param name="unit">ユニット番号</param>
        /// <param name="count">ユニットカウント</param>
        /// <returns></returns>
        private IEnumerator OffensePlate(float wait, int divi,int unit,int count)
        {
            // Set before the first wait, so OnDelete acts even if it is called while the plate is
            // still waiting to appear.
            isMove = true;

            // Real-time wait ignores Time.timeScale. Example: count 2 and wait 0.3 delay this
            // plate by 0.6 seconds.
            yield return new WaitForSecondsRealtime(count * wait);
            txt.color = new Color(240 / 255f, 220 / 255f, 20 / 255f, 1);
            Debug.Log("　⇨["+divi+"組"+unit +"番]攻撃パネル:" + txt.color);
            OnView();
            gameObject.SetActive(true);

            // Slides 280 units toward the horizontal centre: plates left of the parent's origin
            // move right, and the others move left.
            int dx = -280;
            if(GetComponent<RectTransform>().localPosition.x < 0)
            {
                dx = -dx;
            }
            MoveAttackPanelView(dx);

            yield return new WaitForSecondsSkipFunc(-1, () => { return view.isClickSkip == false; });
            OnDelete();
        }
        /// <summary>
        /// 防御パネルの出現
        /// </summary>
        /// <param name="wait">連続表示秒</param>
        /// <param name="divi">隊番号</param>
        /// <param name="unit">ユニット番号</param>
        /// <param name="count">ユニットカウント</param>
        /// <returns></returns>
        private IEnumerator DefensePlate(float wait, int divi, int unit,int count)
        {
            isMove = true;

            // Scale is set before the delay, so the plate already has its final size when it
            // becomes active.
            GetComponent<RectTransform>().localScale = magni[multipleDef];
            yield return new WaitForSecondsRealtime(count * wait);
            txt.color = new Color(240 / 255f, 220 / 255f, 20 / 255f, 1);
            Debug.Log("　⇨[" + divi + "組" + unit + "番]防御パネル:" + txt.color);
            OnView();
            gameObject.SetActive(true);
            // Example: divi 1 shifts 25 units left, and divi 3 shifts 25 units right.
            int x = divi < 3 ? -25:25 ;
            MoveDefensePanelView(x);

            yield return new WaitForSecondsSkipFunc(-1, () => { return view.isClickSkip == false; });
            OnDelete();
        }
        /// <summary>
        /// 環境パネルの出現
        /// </summary>
        /// <param name="wait">連続表示秒</param>
        /// <param name="divi">隊番号</param>
        /// <param name="unit">ユニット番号</param>
        /// <param name="count">ユニットカウント</param>
        /// <returns></returns>
        private IEnumerator FieldPlate(float wait, int divi, int unit, int count)
        {
            isMove = true;

            GetComponent<RectTransform>().localScale = magni[multipleEnv];
            yield return new WaitForSecondsRealtime(count * wait);
            txt.color = new Color(240 / 255f, 32 / 255f, 32 / 255f, 1);
            Debug.Log("　⇨[" + divi + "組" + unit + "番]環境パネル:" + txt.color);
            OnView();
            gameObject.SetActive(true);

            // With From, the plate starts 5 units away and slides back to where OnConvert placed
            // it.
            int x = divi < 3 ? -5 :5;
            MoveEnvironmentPanelView(x);
            yield return new WaitForSecondsSkipFunc(-1, () => { return view.isClickSkip == false; });
            OnDelete();
        }
        /// <summary>
        /// プレートの具現化
        /// </summary>
        /// <param name="wait">連続表示秒</param>
        /// <param name="divi">隊番号</param>
        /// <param name="unit">ユニット番号</param>
        /// <param name="count">ユニットカウント</param>
        /// <param name="mode">プレートモード</param>
        public void Play(float wait, int divi, int unit, int count, int mode)
        {
            // Any mode other than 0, 1 or 2 starts no coroutine.
            switch (mode)
            {
                case 0:
                    StartCoroutine(OffensePlate(wait, divi, unit, count));
                    break;
                case 1:
                    StartCoroutine(DefensePlate(wait, divi, unit, count));
                    break;
                case 2:
                    StartCoroutine(FieldPlate(wait, divi, unit, count));
                    break;
            }
        }

        /// <summary>
        /// プレートを削除する
        /// </summary>
        public void OnDelete()
        {
            // isMove makes repeat calls do nothing until a Play coroutine sets it again.
            if (isMove)
            {
                Debug.Log("削除開始("+gameObject.name +") UMC=" + UMC);
                if (UMC != null)
                {
                    // Removed from the unit's plate list before destruction, so that list no
                    // longer holds this GameObject.
                    UMC.DelPlateList(gameObject);
                }
                // Destroy takes effect at the end of the frame, so the lines after it still run.
                Destroy(gameObject);
                base.OnClose();
                isMove = false;
            }
        }
    }
}
