/*
 * Builds one battle's result block. Init sizes the block by the larger side's division count (1, 2
 * or 3 gives heights 100, 160 or 220), then creates one row per index at y -64, -128 or -192. Each
 * row pairs a player division with an enemy division, passing null where one side has fewer. It
 * then sets the headline texts, the result label and the result image. A count of zero or more
 * than three falls outside these tables.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;

//==================================================
// 師団ごとの出力結果をまとめてスクロールで表示する
//==================================================
namespace BattleSystem
{
    public class VsDivisionDataControl : MonoBehaviour
    {
        public TextMeshProUGUI 			     battleField;       // 戦場名
        public TextMeshProUGUI 				 battleCount;       // 初期出現ラウンド数
        public TextMeshProUGUI 					   winlose;      // 戦績（何もしないで去るなど）
        public Image 							     image;		// 戦場リザルト画像
        public GameObject 							 vsDivisionPlafab;		// プレハブ
        public GameObject 							 panel;      // 師団サイズ配置する座標
        public GameObject 							 side;       // 攻守チェンジ
        public List<Sprite> 						 resultImage;
    List<GameObject> 							 vsDivisionObj;
    FinalResultControl ctrl;
    FinalResultBattleCode code;

    List<int> vsDataSize; // each division form
    List<int> vsDataPos;  // start position

        void Start(){}

        public void Init(FinalResultControl ctrl , FinalResultBattleCode code){
            this.ctrl = ctrl;
            this.code = code;

            vsDivisionObj = new List<GameObject>();

            vsDataSize    = new List<int>{100,160,220};
            vsDataPos     = new List<int>{ -64,-128,-192};
            int max = Math.Max(code.players.Count,code.enemys.Count);
            // Uses the larger side's count, so two player divisions against one enemy division
            // gives height 160.
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(this.GetComponent<RectTransform>().sizeDelta.x,vsDataSize[max-1]);
            panel.GetComponent<RectTransform>().sizeDelta= this.GetComponent<RectTransform>().sizeDelta;
            // Only side 1 sets this scale; otherwise the scale keeps whatever it already had.
            if(code.side == 1){side.GetComponent<RectTransform>().localScale = new Vector3(1.0f,1.0f,1.0f);}
            for(int i = 0; i < max; i ++ ){
                Debug.Log("--師団作成："+ i + "番");

                GameObject obj = Instantiate(vsDivisionPlafab,this.transform);
                var pos = (Vector3)obj.GetComponent<RectTransform>().anchoredPosition;
                        pos.y = vsDataPos[i];
                obj.GetComponent<RectTransform>().anchoredPosition = pos;

                // The same headline is written on every pass; the full-width ＝ is replaced with =
                // for display.
                battleCount.text = string.Format("第{0}戦",code.index);
                battleField.text = string.Format("【{0}】に『{1}』が侵攻！",code.field.Replace("＝","="),code.invader.Replace("＝","="));
                List<FinalResultBattleCode.Divisions> divi = new List<FinalResultBattleCode.Divisions>();
                var p =(code.players.Count > i)?  code.players[i]:null;
                var e = (code.enemys.Count  > i)? code.enemys[i]:null;
                    divi.Add(p);
                    divi.Add(e);
                StartCoroutine(obj.GetComponent<VsDivisionPrefabControl>().Init(divi[0],divi[1]));// ： 師団エリア表示
            }

            winlose.text = GetResult();
            // Results -1 and -3 pick image 1, other negatives pick 0, and 0 or positive results
            // pick 2.
            image.sprite = resultImage[(code.result < 0)? ((code.result == -1 || code.result == -3)? 1:0):2];
        }

        /// <summary>
        /// Side decides the label for -2, 1 and 2. Any result not listed, including 0, gives 引分.
        /// </summary>
        string GetResult(){
            if(code.side == 0){
                switch(code.result){
                    case -1:return "完勝";
                    case -2:return "優勢";
                    case -3:return "勝利s";
                    case  1:return "全滅";
                    case  2:return "敗走";
                    case  3:return "撤退";
                    default:return "引分";
                }
            }else{
                switch(code.result){
                    case -1:return "完勝";
                    case -2:return "防衛";
                    case -3:return "勝利s";
                    case  1:return "陥落";
                    case  2:return "防衛";
                    case  3:return "撤退";
                    default:return "引分";
                }
            }
        }

        void Update(){}
    }
}
