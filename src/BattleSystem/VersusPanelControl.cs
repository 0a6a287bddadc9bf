/*
 * Builds the versus card shown between two units. CreatePanel either hides the card or picks the
 * frame sprite by side, fills both units' job, HP and four stats, then moves the card to
 * setpos[0]. HidePanel moves it to setpos[1]. setpos is built in Start, so these calls need Start
 * to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using BattleSystem;
using DataSet;
using CoreSystem;
namespace BattleSystem
{
    //===========================================
    // バトル中央にある対戦カードを成型する
    //===========================================
    public class VersusPanelControl : MonoBehaviour
    {
        public List<Sprite> 		  vsPanelSprite;		// 背景用画像（自軍・敵軍）
        public List<Sprite> 			  jobSprite;		// 職業アイコン
        public Image  vsPanel;	// 背景
        public List<Image> 						job;		// 職業アイコン
        public List<Image> 								    hpGauge;		// ＨＰゲージ
        public List<TextMeshProUGUI> 												hpText;		// ＨＰテキスト
        public List<TextMeshProUGUI> 															status;		// 能力値の文字列
        public List<TextMeshProUGUI> 															unique;		// ユニーク名
        /// <summary>
        /// Holds the shown position (index 0, y 315) and the hidden position (index 1, y 415).
        /// </summary>
        List<Vector3> setpos;

        void Start(){
            setpos = new List<Vector3>(){
                        new Vector3( 0,315,0),	
                        new Vector3( 0,415,0)
                };
        }
            
        void Update(){}

        //===========================================
        // パネルのビジュアル作成
        //===========================================
        public void CreatePanel(VersusPanelCode _v){
            if(_v.delete){
                HidePanel();
                Debug.Log("VSパネル消去");
                return;
            }
            SetPanelFlame( _v.side);        // ： どちらが攻撃側か選択
            SetParams(     _v.units);       // ： 主要4パラメータを整理して画面反映
            SetPanelPosition(0);            // ： 画面内に移動
        }

        public void HidePanel(){    // ： 消去
            SetPanelPosition(1);
        }

        private void SetPanelPosition(int n){
            this.GetComponent<RectTransform>().localPosition = setpos[n];
        }

        private void SetPanelFlame( int d){
            vsPanel.sprite = vsPanelSprite[d];
        }

        private void SetParams(List<VersusPanelCode.VsUnitInfo> info){
            // Exactly two units are read, so info needs at least two entries.
            for(int i = 0; i < 2;i++){
                job[i].sprite    	 = jobSprite[info[i].job];
                // With 45 of 90 HP the gauge fills to 0.5.
                hpGauge[i].fillAmount= (float)info[i].hp[0]/(float)info[i].hp[1];
                // The "####" format prints nothing for 0, so a unit with 0 HP shows an empty HP
                // text.
                hpText[i].text	     = info[i].hp[0].ToString("####");
                for(int n = 0; n < 4;n ++){
                    // Unit 0 fills status texts 0 to 3 and unit 1 fills 4 to 7.
                    status[i*4+n].text   = info[i].status[n].ToString("###");
                }
                unique[i].text   = info[i].unique;
            }
        }
    }

}
