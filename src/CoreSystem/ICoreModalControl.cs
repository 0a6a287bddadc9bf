using System.Collections;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// コア:CoreModalControlが操作するモーダル(ControlBase)
    /// </summary>
    public interface ICoreModalControl
    {
        /// <summary>
        /// オープン
        /// </summary>
        IEnumerator OnOpen();

        /// <summary>
        /// クローズ
        /// </summary>
        IEnumerator OnClose();

        /// <summary>
        /// robjが閉じて、これが再オープンされる前
        /// </summary>
        void OnPreOpen(GameObject robj);

        void OnKeyUpdate();

        void OnClick();

        void OnRightClick();

        /// <summary>
        /// This toggles raycast hits on the modal's UI, for example while it is animating.
        /// </summary>
        void SetRaycastEnabled(bool b);

        /// <summary>
        /// 強制Updateイベント
        /// </summary>
        void CallUpdateDrawEvent();
    }

    /// <summary>
    /// コア:モーダルの強制Updateイベントを受ける
    /// </summary>
    public interface ICallUpdareDraw
    {
        /// <summary>
        /// Implementers receive the forced update that CallUpdateDrawEvent triggers.
        /// </summary>
        void OnCallUpdareDraw();
    }

    /// <summary>
    /// コア:モーダルのオープンクローズ開始まで無効にしておくコンポーネント (CoreModalControl.EnabledDelayList)
    /// </summary>
    public interface IModalStartDelay
    {
    }
}
