/*
 * Base behaviour for HUD plates that sit over battle units on a UI canvas. A subclass first calls
 * Init to store the unit number, BattleView and UnitMotionControl. It then calls SetCamera to
 * store the camera and HUD parent, which OnConvert needs to place the plate over a world-space
 * Transform. The move, hide and fade helpers build DOTween tweens whose durations are multiplied
 * by view.xWait, so Init must have run first. OnClose raises a flag that Update polls every frame,
 * and the GameObject is destroyed once the flag is seen.
 */
using CoreSystem;
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// プレートパネルのベースクラスです。
    /// </summary>
    public abstract class PanelViewBase : MonoBehaviour
    {
        /// <summary>対象描画カメラ</summary>
        private Camera _viweCamera;
        /// <summary>プレートの親オブジェクト</summary>
        private GameObject _HUD;
        /// <summary>パネル破棄トリガー</summary>
        protected bool isDestroy
        {
            private set
            {
                _isDestroy = value;
            }
            get
            {
                return _isDestroy;
            }
        }
        private bool _isDestroy;
        /// <summary>パネル表示トリガー</summary>
        protected bool isShow
        {
            private set
            {
                _isShow = value;
            }
            get
            {
                return _isShow;
            }
        }
        private bool _isShow;

        /// <summary>戦闘ビュー</summary>
        protected BattleView view;
        /// <summary>表示ユニット</summary>
        protected UnitMotionControl UMC;
        /// <summary>表示ユニット</summary>
        protected int unit;

        /// <summary>
        /// Both flags start false whenever the component wakes, before a subclass can call OnView
        /// or OnClose.
        /// </summary>
        private void Awake()
        {
            isDestroy = false;
            isShow = false;
        }
        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        /// <param name="u">対象ユニット番号</param>
        /// <param name="bv">戦闘ビュー</param>
        protected void Init(int u,BattleView bv,UnitMotionControl umc)
        {
            unit = u;
            view = bv;
            UMC = umc;
        }
        /// <summary>
        /// 表示カメラと親オブジェクトを設定する。
        /// </summary>
        /// <param name="c">対象描画カメラ</param>
        /// <param name="obj">プレートの親オブジェクト</param>
        protected void SetCamera(Camera c, GameObject obj)
        {
            _viweCamera = c;
            _HUD = obj;
            // Scale is reset here so that later relative scale tweens and subclass scale settings
            // start from one.
            transform.localScale = Vector3.one;
        }
        /// <summary>
        /// 3D座標を確認し2Dに引き写して表示を調整する。
        /// </summary>
        protected void OnConvert(Transform target,Vector2 offset)
        {
            Debug.Log(target.gameObject.name + ".座標変換前：" + target.position);
            // Viewport coordinates run from 0 to 1 across the camera; the depth component is
            // dropped by the Vector2 conversion.
            Vector2 pos = _viweCamera.WorldToViewportPoint(target.position);
            RectTransform canvasRectTransform = _HUD.GetComponent<RectTransform>();
            // Scales viewport coordinates to the HUD size and shifts by half, giving a position
            // measured from the HUD centre, then adds the offset. Example: viewport (0.75, 0.5) on
            // a 1920x1080 HUD with offset (0, 20) gives (480, 20). The plate lands on the target
            // when its anchors are at the HUD centre.
            Vector2 canvasPos = new Vector2(
                pos.x * canvasRectTransform.sizeDelta.x - canvasRectTransform.sizeDelta.x * 0.5f + offset.x,
                pos.y * canvasRectTransform.sizeDelta.y - canvasRectTransform.sizeDelta.y * 0.5f + offset.y);
            Debug.Log("　　└─>" + target.gameObject.name+ ".座標変換後：" + canvasPos);
            GetComponent<RectTransform>().anchoredPosition = canvasPos;
        }
        /// <summary>
        /// ダメージパネルを移動させる
        /// </summary>
        protected void MoveDamagePanel(float X)
        {
            Debug.Log("ダメージパネル移動：" +gameObject.name + " /X=" + X);
            Vector3 _movePos = new Vector3(X, GetComponent<RectTransform>().position.y, 0f);
            // The sequence plays the rise and then the shake, one after the other. The shake's
            // 0.25 seconds is not scaled by xWait.
            Sequence sequence = DOTween.Sequence();
            // Rises 30 units above the current position over 0.25 x xWait, overshooting slightly
            // because of OutBack.
            sequence.Append(
                GetComponent<RectTransform>().DOMoveY(30f, (0.25f) * view.xWait)
                .SetRelative()
                .SetEase(Ease.OutBack)
            );
            // 振動を与える
            sequence.Append(
                GetComponent<RectTransform>().DOShakePosition(0.25f, 5f, 20, 90, false, false)
            );
        }
        /// <summary>
        /// ダメージパネルを隠す
        /// </summary>
        protected void MoveDamagePanelHide(Action callback)
        {
            // SetRelative adds the vector to the current scale, so x grows by 2.5 and y is
            // unchanged. The fade starts at the same moment and is what runs the callback.
            GetComponent<RectTransform>().DOScale(new Vector3(2.5f, 0f, 1f), (0.25f) * view.xWait)
            .SetRelative()
                .SetEase(Ease.OutCubic);
            FadePlate(0f, 0.5f, 0f, callback);
        }
        /// <summary>
        /// 攻撃パネルを出現移動を行う
        /// </summary>
        protected void MoveAttackPanelView(float X)
        {
            Debug.Log("攻撃パネル移動出現：" +gameObject.name + " /X=" + X);
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f * view.xWait)
                .SetRelative()
                .SetEase(Ease.OutCubic);
        }
        /// <summary>
        /// 攻撃パネルを隠す
        /// </summary>
        protected void MoveAttackPanelHide(Action callback)
        {
            // Drops 80 units after a fixed 0.5-second delay that is not scaled by xWait. The fade
            // below starts at once and runs over 1 x xWait.
            GetComponent<RectTransform>().DOAnchorPosY(-80f, 0.5f * view.xWait).SetDelay(0.5f)
                .SetRelative()
                .SetEase(Ease.OutCubic);
            FadePlate(0f, 1f, 0f, callback);
        }
        /// <summary>
        /// 防御パネルを出現移動を行う
        /// </summary>
        protected void MoveDefensePanelView(float X)
        {
            Debug.Log("防御パネル移動出現：" + gameObject.name + " /X=" + X);
            // Relative, so X is an offset from the current anchored position, not a target
            // position.
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f * view.xWait)
                .SetRelative()
                .SetEase(Ease.OutCubic);
        }
        /// <summary>
        /// 防御パネルを隠す
        /// </summary>
        protected void MoveDefensePanelHide(Action callback)
        {
            GetComponent<RectTransform>().DOAnchorPosY(-50, 0.5f * view.xWait).SetDelay(0.5f)
                .SetRelative()
                .SetEase(Ease.OutCubic);
            FadePlate(0f, 0.5f, 0f, callback);
        }
        /// <summary>
        /// 環境パネルを出現移動を行う
        /// </summary>
        protected void MoveEnvironmentPanelView(float X)
        {
            Debug.Log("環境パネル移動出現：" + gameObject.name + " /X=" + X);
            // From combined with SetRelative starts the plate X units away from its current
            // position and slides it back, so the plate appears to arrive rather than leave.
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f * view.xWait)
                .From()
                .SetRelative()
                .SetEase(Ease.OutCubic);
        }
        /// <summary>
        /// 環境パネルを隠す
        /// </summary>
        protected void MoveEnvironmentPanelHide(Action callback)
        {
            // Slides 50 units right after the unscaled 0.5-second delay while the fade runs.
            GetComponent<RectTransform>().DOAnchorPosX(50f, 0.5f * view.xWait).SetDelay(0.5f)
                .SetRelative()
                .SetEase(Ease.OutCubic);
            FadePlate(0f, 0.5f, 0f, callback);
        }
        /// <summary>
        /// 画像のフェードアウト及び子のフェードアウトもする
        /// </summary>
        /// <param name="fade">フェード値</param>
        /// <param name="time">フェード時本数</param>
        /// <param name="delay">フェード遅延秒</param>
        /// <param name="callback">処理後コールバック</param>
        protected void FadePlate(float fade,float time,float delay,Action callback)
        {
            // The callback is attached only to the tweens on this object's own Image and
            // TextMeshProUGUI. It therefore runs once for each of those that is present: twice if
            // both are, and never if neither is.
            if(GetComponent<Image>()){
                GetComponent<Image>().DOFade(fade, time * view.xWait)
                    .SetDelay(delay * view.xWait)
                    .SetEase(Ease.Linear)
                    .OnComplete(() => {
                        callback();
                    });
            }
            // GetComponentInChildren also searches this GameObject itself first. When the object
            // has its own Image, this starts a second fade on that same Image rather than on a
            // child.
            if (GetComponentInChildren<Image>())
            {
                GetComponentInChildren<Image>().DOFade(fade, time * view.xWait)
                    .SetDelay(delay * view.xWait)
                    .SetEase(Ease.Linear);
            }
            if (GetComponent<TextMeshProUGUI>())
            {
                GetComponent<TextMeshProUGUI>().DOFade(fade, time * view.xWait)
                    .SetDelay(delay * view.xWait)
                    .SetEase(Ease.Linear)
                    .OnComplete(()=> {
                        callback();
                    });
            }
            if (GetComponentInChildren<TextMeshProUGUI>())
            {
                GetComponentInChildren<TextMeshProUGUI>().DOFade(fade, time * view.xWait)
                    .SetDelay(delay * view.xWait)
                    .SetEase(Ease.Linear);
            }
        }
        protected void OnView()
        {
            isShow = true;
        }
        protected void OnDelete(int count)
        {
        }
        /// <summary>
        /// Destruction is left to the next Update through isDestroy instead of happening here.
        /// </summary>
        protected void OnClose()
        {
            isShow = false;
            isDestroy = true;
        }
        /// <summary>
        /// The flag is cleared before Destroy, so the request is handled once even though Update
        /// keeps calling this until the object is gone.
        /// </summary>
        private void IsDestroy()
        {
            if (isDestroy)
            {
                isDestroy = false;
                Destroy(gameObject);
            }
        }
        private void Update()
        {
            IsDestroy();
        }
    }
}
