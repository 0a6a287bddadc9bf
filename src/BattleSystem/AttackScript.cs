/*
 * Shows a speaker name and one line above a unit. The board stays up for a time scaled by the
 * line's length, then fades and is destroyed. Init must run first to attach the board to its
 * camera and anchor; View and EncountView differ only in the base wait.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// ユニットの頭上に出すセリフボード（攻撃時・エンカウント時）
    /// </summary>
    public class AttackScript : PanelViewBase
    {
        /// <summary>話者名</summary>
        public TextMeshProUGUI unique;
        /// <summary>セリフ</summary>
        public TextMeshProUGUI lines;

        /// <summary>
        /// 表示位置を決める
        /// </summary>
        /// <param name="cam">対象描画カメラ</param>
        /// <param name="parent">ボードの親オブジェクト</param>
        /// <param name="target">表示位置の目印</param>
        /// <param name="offset">目印からのずれ</param>
        /// <param name="bv">戦闘ビュー</param>
        public void Init(Camera cam, GameObject parent, Transform target, Vector2 offset, BattleView bv)
        {
            Init(DataSetDef.NONINDEX, bv, null);
            SetCamera(cam, parent);
            OnConvert(target, offset);
        }

        /// <summary>
        /// 攻撃セリフを表示する（script = ユニーク名, セリフ…）
        /// </summary>
        public IEnumerator View(List<string> script)
        {
            yield return Show(script, 1f);
        }

        /// <summary>
        /// エンカウント時の待機セリフを表示する（script = ユニーク名, セリフ）
        /// </summary>
        public IEnumerator EncountView(List<string> script)
        {
            yield return Show(script, 2f);
        }

        /// <summary>
        /// セリフの長さに合わせて表示し、消えたら破棄する
        /// </summary>
        private IEnumerator Show(List<string> script, float wait)
        {
            // script[0] is read only when a second entry exists. An empty list, a lone name or an
            // empty line destroys the board without showing it.
            string text = script.Count > 1 ? script[1] : string.Empty;
            if (string.IsNullOrEmpty(text))
            {
                Destroy(gameObject);
                yield break;
            }
            unique.text = script[0];
            lines.text = text;
            // Uses real time, so the time scale does not stretch the wait. A 20-character attack
            // line waits (1 + 20 × 0.075) = 2.5 s, multiplied by view.xWait.
            yield return new WaitForSecondsRealtime((wait + text.Length * 0.075f) * view.xWait);
            // Starts the fade and passes a callback that destroys the board. The coroutine does
            // not wait for the fade.
            FadePlate(0f, 0.5f, 0f, () => Destroy(gameObject));
        }
    }
}
