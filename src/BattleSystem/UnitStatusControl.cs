/*
 * Runs one unit's status plate in the battle UI. SetProperty supplies unitdata, calc, main, view
 * and info, which most methods read, and SetMotionControl links the UnitMotionControl that
 * RecoveryUpdata uses. The hp, pow, def, spd and wis properties write their backing field and
 * refresh their text together, so DOTween can tween them step by step to animate the numbers.
 * StatusUpdata applies HP, stats, the death material and the cursor colour from a UnitUpdateCode.
 * The pointer handlers show or hide the cursor, info card and tooltip, and OnPushEnemyPanel
 * records the clicked enemy as the target through calc and main.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using BattleSystem;
using DataSet;
using CoreSystem;
//==================================================
// 画面左下のユニット情報表示枠を操作
//==================================================

namespace BattleSystem{
    public class UnitStatusControl : MonoBehaviour
    {
                /// <summary>
                /// Filled by SetProperty; the logging and pointer handlers read it.
                /// </summary>
                UnitData   unitdata;		    // ユニットのデータ

                    int    divi;		        // 師団番号
                    int    unit;		        // ユニット番号

        [SerializeField]    BattleCalc		 calc;    // BattleCaluc参照
        [SerializeField]    MainPanelControl main;	  // MainPanelControl参照
        [SerializeField]    BattleView        view;    // BattleView参照

        public				UnitInformationCardControl info;	// ユニットインフォメーション参照（情報カード）
        public				UnitMotionControl          motion;	// モーションのスクリプト参照
        public		List<	Sprite	>				 jobImage;	// 兵科アイコン　画像一覧
        public		List<	Sprite	>			  divineImage;	// 指導者　画像一覧

		        public	Image					backPlate;	// プレートの背景
		        public	Image					 unitImage;	// ユニット画像
		        public	Image					   hpGauge;	// ＨＰゲージ
		        public	TextMeshProUGUI			    hpText;	// ＨＰテキスト
		        public	Image					       job;	// 兵科アイコン
		        public	Image					    leader;	// 代表ユニットのアイコン
		public	List<	Image	>                    divine;    // 指導者系マーク
		public	List<	TextMeshProUGUI	>		    status;    // ステータステキスト（平：攻力守武知魔の順）
		        public	TextMeshProUGUI			    unique;    // ユニーク名テキスト
                public  GameObject					  button;    // マウス入力反応

        //==================================================
        // ステータスGetSet
        //==================================================
        public int  hp  { get {return _hp; }        set { _hp = value; hpText.text   = string.Format("{0,4}/{1,4}"  ,_hp,_maxhp); } }
		/// <summary>
		/// Each setter updates its text at once, so status needs at least four entries, indices 0
		/// to 3.
		/// </summary>
		public int pow	{ get {return _pow; } 	    set { _pow = value; status[0].text = _pow.ToString(); } }
		public int def	{ get {return _def; } 	    set { _def = value; status[1].text = _def.ToString();  } }
		public int spd	{ get {return _spd; } 	    set { _spd = value; status[2].text = _spd.ToString();  } }
		public int wis	{ get {return _wis; } 	    set { _wis = value; status[3].text = _wis.ToString();  } }
        /// <summary>
        /// Used only as the denominator in hp's text. Changing it alone does not refresh hpText
        /// until hp is set again.
        /// </summary>
        public int _maxhp = 0;
        /// <summary>
        /// Writing these public fields directly skips the text refresh done by the properties.
        /// </summary>
        public int _hp	  = 0;
        public int _pow	  = 0;
        public int _def	  = 0;
        public int _spd	  = 0;
        public int _wis	  = 0;

        // 指定の色を読み込み
        List<string> cursorColor = new List<string>{
                          "#EFF2007E","#F200007e"
                      };

        //==================================================
        // 選択カーソル
        //==================================================
            public	Image	cursor;	// 赤黄カーソル

        //==================================================
        // ターゲット設定時のカーソルに使用
        //==================================================
        public List<Image>	 target;	// ターゲット用のマーカー

        void Start(){
            // The cursor starts hidden; StatusUpdata and OnEnterPanel turn it on later.
            cursor.enabled = false;
        }

        void Update(){}

        public void SetMotionControl(UnitMotionControl _m){
            // This log reads unitdata as set by SetProperty.
            UnityEngine.Debug.Log("ステータスにモーションを紐付け：" + unitdata.unique);
            motion = _m;
        }
        
        /// <summary>
        /// Overwrites any references assigned in the Inspector.
        /// </summary>
        public void SetProperty(UnitData ud,BattleCalc bc, BattleView bv, MainPanelControl mp, UnitInformationCardControl info){
            unitdata= ud;
            calc    = bc;
            main    = mp;
            view    = bv;
            this.info = info;
        }

        //==================================================
        // ＨＰゲージを更新
        //==================================================
                public	void	UpdataHpText(List<int> hps){
                    // hps[0] is the current HP and hps[1] the maximum. An empty list leaves the
                    // plate unchanged. For 30/120 the gauge fills to 0.25.
                    if(hps.Count > 0){
                         hpGauge.DOFillAmount((float)hps[0]/(float)hps[1],0.5f*view.xWait).SetEase(Ease.OutExpo);   //ＨＰゲージ変化
                        // Set before the text tween starts, so the first tween step already shows
                        // the new maximum.
                        _maxhp = hps[1];
                        // Tweens from the shown HP to hps[0]; each step calls the hp setter. The
                        // format pads both numbers to width 4, so 30 of 120 reads "  30/ 120".
                        DOTween.To(()=>hp,(int n) => hp = n,hps[0],0.5f*view.xWait).SetEase(Ease.Linear);   //ＨＰテキスト変化
                    }
                }

        //==================================================
        // 各パラメータを反映。
        //==================================================
                public	void	UpdataStatus(List<int> status){
		            // Each value is capped at 999 but has no lower bound; 1200 shows as 999. The
		            // incoming list needs four entries.
		            DOTween.To(()=>pow, (int n) => pow=n, (status[0] > 999) ? 999:status[0], 0.25f*view.xWait ).SetEase(Ease.Linear);   //攻力
		            DOTween.To(()=>def, (int n) => def=n, (status[1] > 999) ? 999:status[1], 0.25f*view.xWait ).SetEase(Ease.Linear);   //守力
		            DOTween.To(()=>spd, (int n) => spd=n, (status[2] > 999) ? 999:status[2], 0.25f*view.xWait ).SetEase(Ease.Linear);   //武力
		            DOTween.To(()=>wis, (int n) => wis=n, (status[3] > 999) ? 999:status[3], 0.25f*view.xWait ).SetEase(Ease.Linear);   //知力
                }

        //==================================================
        // ステータスUIの変更をまとめて行う
        //==================================================
                public	void	StatusUpdata(UnitUpdateCode up){
                    UnityEngine.Debug.Log("DivisionStatusController:ステータスの更新 +" + unitdata.unique);

                    UpdataHpText(up.hp);		        // ： HPテキストの更新
                    UpdataStatus(up.status);	        // ： ステータステキストの更新
                    // Only the string "Death" applies main.materials[0]; any other value resets
                    // the image to no material.
                    unitImage.material = (up.life=="Death")? main.materials[0]:null;// ： 瀕死エフェクトの適用

                    // Colour index 1 (re) goes with cursor value 0; index 0 (cs) goes with value 1
                    // and with the hidden state.
                    Color cs;UnityEngine.ColorUtility.TryParseHtmlString(cursorColor[0], out cs);
                    Color re;UnityEngine.ColorUtility.TryParseHtmlString(cursorColor[1], out re);
                    if(up.cursor == 0){         // ： メインカーソルをON（赤）
                        cursor.color   = re;
                        cursor.enabled = true;
                    }else if(up.cursor == 1){   // ： メインカーソルをON（黄）
                        cursor.color   = cs;
                        cursor.enabled = true;
                    }else{                      // ： メインカーソルをOFF
                        // Any value other than 0 or 1, including negatives, hides the cursor and
                        // resets its colour to cs.
                        cursor.color   = cs;
                        cursor.enabled = false;
                    }
                }

        //==================================================
        // 対象ユニットＩＤにターゲットカーソルねＯＮ／ＯＦＦを渡す
        //==================================================
                    public	void	SetTargetCursor(int i,bool b){	// ： 出たり消えたり
                        // Throws if i is outside target.
                        target[i].enabled = b;
                    }

        //==================================================
        // ＨＰゲージを回復量にあわせて変化させる
        //==================================================
                    public	void	RecoveryUpdata(UnitUpdateCode up){
                        // motion must already be set through SetMotionControl, or this dereference
                        // throws NullReferenceException.
                        motion.recoveryEvent = false;			      // --回復停止解除

                        // recovery[0] is the new HP and recovery[1] the maximum, used in the same
                        // way as hps in UpdataHpText.
                        hpGauge.DOFillAmount((float)up.recovery[0]/(float)up.recovery[1],0.5f*view.xWait).SetEase(Ease.OutExpo);   //ＨＰゲージ変化
                        _maxhp = up.recovery[1];
                        // HpSetter goes through the hp property, so the text refreshes on every
                        // step, just as the lambda does in UpdataHpText.
                        DOTween.To(()=>hp,HpSetter,up.recovery[0],0.5f*view.xWait).SetEase(Ease.Linear);   //ＨＰテキスト変化

                        // The log looks up the unit in calc.battleDivision using motion.D and
                        // motion.U.
                        UnityEngine.Debug.Log("<color=blue>" + calc.battleDivision[motion.D].unit[motion.U].unique +" ＋＋＋再生：[Now:" + up.recovery[0] +"/Max" + up.recovery[1]+"]</color>");
                    }

        //==================================================
        // マウスが自身のプレファブに侵入したら、発火
        //==================================================

                public	void	OnPushEnemyPanel(){
                    // The log runs before the death check, so clicks on dead units are still
                    // logged.
                    UnityEngine.Debug.Log("！！敵ユニット選択！！　　【"+ unitdata.unique +"】　"+ unitdata.location +"番");	// ： ！！敵ユニット選択！！　　【キュレネ士官】　1番
                    // A dead unit's click changes no target.
                    if(unitdata.DEATH){return;}
                          // 背後に表示しているターゲット選択師団情報を更新する
                    calc.SetEnemyTarget(calc.currentDivision[0],calc.BTL_Position(unitdata),unitdata.location);//： ターゲット記録
                    int getPow = calc.BTL_Position(unitdata);
                        getPow = (getPow>2)? getPow-3:getPow;
                        // Runs after the enemy target has been recorded. The player-side target is
                        // then set, and main.TargetSetter is called last.
                        calc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側,calc.currentDivision[0]);    // # 代行側ターゲット設定
                           main.TargetSetter();
                }

                public	void	OnEnterPanel(){// ： ユニットIN
                    // While the info card is already shown, entering the panel does nothing, not
                    // even showing the cursor.
                    if(info.isView){return;}

                    cursor.enabled = true;      // ： メインカーソル表示
                    info.Init(unitdata);        // ： 情報表示を更新
                    info.Show();                // ： 情報カード表示

                    // Any tooltip coroutine stored in main.tipCoroutine is stopped through this
                    // component before a new one can start.
                    if(!main.tipCoroutine.IsNull()){StopCoroutine(main.tipCoroutine);}// URの表示系を紐づけた物を非表示にするコルーチンを停止する
                    // The new coroutine runs on this component and starts only when main.tipView
                    // is false.
                    if(!main.tipView){main.tipCoroutine= StartCoroutine(main.CreateToolTip(unitdata));}    // URの表示系を紐づけたプレファブを表示
                }

                public	void	OnExitPanel(){//： ユニットOUT
                    // Leaving always hides the cursor, the card and the tooltip, with no isView
                    // check.
                    cursor.enabled = false;   // ： メインカーソル消去
                    info.Hide();            // ： 情報カード非表示
                    main.DeleteToolTip();           // ：ユニークリーダー表示を削除
                }

        //==================================================
        // ロック解除の設定
        //==================================================
                public void OnLock(){   // ： ロック
                    // Expects a Button component on button; without one, GetComponent returns null
                    // and this line throws.
                    button.GetComponent<Button>().interactable = false;
                }

                public void OnUnLock(){ // ： ロック解除
                    button.GetComponent<Button>().interactable = true;
                }

        //==================================================
        // デリゲートを代入
        //==================================================
                void	HpSetter(int n){hp     = n;}
                /// <summary>
                /// These method-group setters match DOTween's int setter signature and route
                /// through the properties, so the texts refresh.
                /// </summary>
                void	PowSetter(int n){pow    = n;}
                void	DefSetter(int n){def    = n;}
                void	SpdSetter(int n){spd    = n;}
                void	WisSetter(int n){wis    = n;}
                void	RecoveryHpSetter(int n){hp     = n;}
    }
}
