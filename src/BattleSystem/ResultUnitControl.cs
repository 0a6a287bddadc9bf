/*
 * Shows the winning side's representative unit in the result window: its sprite, unique name,
 * title and victory comment. All four come from master.resultCode, which must already be decoded.
 */
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘結果の代表ユニットウィンドウ
    /// </summary>
    public class ResultUnitControl : MonoBehaviour
    {
        public ResultControl master;
        public Image unitImage;
        public TextMeshProUGUI uniqueText;
        public TextMeshProUGUI titleText;
        public TextMeshProUGUI commentText;

        /// <summary>
        /// 勝利側の代表ユニットと勝利コメントを表示する
        /// </summary>
        public void CreateResultUnit()
        {
            ResultCode res = master.resultCode;
            // The sprite path is built by BattleCalc.GetUnitImage from res.unit.
            unitImage.sprite = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(res.unit, "bf"));
            uniqueText.text = res.unique;
            titleText.text = res.title;
            commentText.text = res.comment;
        }
    }
}
