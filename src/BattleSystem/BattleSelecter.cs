/*
 * Runs a battle setup screen. Start begins loading the battle scene in the background with
 * activation held back, and Init fills the sliders and labels from the saved game data once it
 * exists. Slider handlers write their values straight back into that saved data. Player and enemy
 * picks are kept as index lists of up to three, toggled by AddDivision and redrawn by
 * ResetTextData from a data set whose file is chosen by difficulty D1. BattleStart turns the picks
 * into saved division data, fills the battle record and clears m_sceneChanged, so Update lets the
 * scene activate once loading reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
	/// <summary>
	/// Becomes the active modal in Init only after field data has loaded; OnOpen and OnClose below
	/// only toggle IsShow and input.
	/// </summary>
	public class BattleSelecter : ControlBase, IModalStartDelay
    {
		//ーーーーーーーーーーーーーー
		//フィールド
		//ーーーーーーーーーーーーーー

		//ーー private
		private AsyncOperation m_AsyncOpe = null;		//バトル開始までの処理(#シーン移行など)にかかる時間をデータとして保有
		//ーーーーーーーーーーーーーーーーーーー
		private bool	debugWindow = false;	//デバッグウィンドウ表示フラグ
		/// <summary>
		/// Set together with selected when scene activation is released; from then on Update stops
		/// rewriting the progress text.
		/// </summary>
		private bool	loadend     = false;	//ロード完了フラグ
		/// <summary>
		/// Once true, Update skips the whole loading branch for good.
		/// </summary>
		private bool	selected    = false;	//部隊変更選択中フラグ

		//ーーーーーーーーーーーーーーーーーーー
		//操作系
		//ーーーーーーーーーーーーーーーーーーー
		//シーン移行処理時に使うテキスト
		public Text txt = null;
		//バトル開始ボタン
		public Button StartButton = null;
		//フィールド背景
		public Image  backs = null;

		public Slider difficulty= null;	//難易段階
		public Text	  diffText  = null;	//難易段階表記
		public Slider	berserk	  = null;	//狂気Lv
		public Text		bersText  = null;	//狂気Lv表記
		public Slider	week	  = null;	//週間カレンダー
		public Text		weekText  = null;	//週間カレンダー表記
		public Slider	time      = null;	//時間帯
		public Text		timeText  = null;	//時間帯表記
		/// <summary>
		/// The toggle is read inverted: on means encounter battle, so mode becomes false.
		/// </summary>
		public Toggle	encount	  = null;	//エンカウント/メインバトル	[mode:false/true 逆転]

		/// <summary>
		/// Read with int.Parse in OnAddEnemyLevel. After each ResetTextData the field is emptied
		/// and its placeholder shows the current value.
		/// </summary>
		public InputField addEnemyLevel = null;		//設定レベル変更入力
		public InputField addPlayerLevel = null;	//設定レベル変更入力

		//ーーーーーーーーーーーーーーーーーーー
		//部隊選択関連
		//・プレーヤー
		public Dropdown player = null;
		/// <summary>
		/// One label per slot. ResetTextData blanks them all, then fills one per picked division,
		/// so it needs at least three entries.
		/// </summary>
		public List<Text> playerData = null;
		public List<Dropdown> playerAssistSelect = null;
		//・エネミー
		public Dropdown enemy = null;
		/// <summary>
		/// Enemy counterpart of playerData, filled by ResetTextData(1).
		/// </summary>
		public List<Text> enemyData = null;
		public List<Dropdown> enemyAssistSelect = null;
		//・フィールド
		public Dropdown field = null;
		public Text fieldData = null;
		//ーーーーーーーーーーーーーーーーーーー
		//生成情報
		public bool fieldTimeFlag = true;
		[SerializeField]
		private List<DivisionSelecter> divisionSelector = null;
		[SerializeField]
		private FieldSelecter fieldSelector = null;
		/// <summary>
		/// Loaded by ResetTextData and BattleStart. CreateDivisionDataTest and SetUnit read it, so
		/// BattleStart loads it before calling them.
		/// </summary>
		private LDDivisionDataSet LDDivision = null;

		/// <summary>
		/// Starts true so Update never releases the scene by itself; only BattleStart sets it to
		/// false.
		/// </summary>
		private bool m_sceneChanged = true;		//シーン遷移フラグ

		//ー選択状態
		[HideInInspector]
		public int    fieldNumber = 0;			//フィールド選択番号
		[HideInInspector]
		public int    weekNumber  = 0;			//週間カレンダー番号
		[HideInInspector]
		public int    times       = 0;			//時間帯番号
		[HideInInspector]
		public bool   mode        = true;		//対戦モード：メイン/エンカウント
		[HideInInspector]
		public List<int> playerNumber = null;	//プレイヤーの使用部隊
		[HideInInspector]
		public List<int> enemyNumber  = null;	//エネミーの使用部隊

		//ーレベル上昇
		public int enemyAddLevel = 0;	//追加させるレベル
		/// <summary>
		/// SetUnit gives player units an experience value of 1 + this; enemyAddLevel is passed to
		/// CreateEnemyUnits instead.
		/// </summary>
		public int playerAddLevel = 0;	//追加させるレベル
		//最後に部隊を削除したフラグ
		public bool diviDelete = false;

		private bool logEnabled = false;	//ログ出力スイッチ

		//初期化完了フラグ
		public bool initializeEnd = false;

		//------------------------------
		//プロパティ
		//------------------------------
		//ー基本難度ＬＶ
		[HideInInspector]
		public int D1 {
			// Reads and writes the saved difficulty directly. The same number is appended to
			// "dataset/LDDivisionDataSet_" to pick which division data set is loaded.
			get{ return UserDataSet.Save.gameData.difficulty; }
			set{ UserDataSet.Save.gameData.difficulty = value; }
		}
		//ー狂気ＬＶＤ
		[HideInInspector]
		public int D2 {
			get{ return UserDataSet.Save.gameData.difficulty2; }
			set{ UserDataSet.Save.gameData.difficulty2 = value; }
		}
		//ーユニットのデータ
		private DataSet.UnitDataControl unitdata {
			get{ return UserDataSet.Save.unitData; }
		}
		//ー部隊のデータ
		private DataSet.DivisionDataControl divisions {
			get{ return UserDataSet.Save.divisions; }
		}
		//ーゲーム設定データ
		private DataSet.GameData gamedata {
			get{ return UserDataSet.Save.gameData; }
			set{ UserDataSet.Save.gameData = value; }
		}


		//============================================================
		//Initialize
		//============================================================
		private void Start(){
			// With allowSceneActivation false, Unity stops the load at 0.9 progress until Update
			// sets it back to true.
			m_AsyncOpe = SceneManager.LoadSceneAsync("BattleScene");
			m_AsyncOpe.allowSceneActivation = false;

			playerNumber = new List<int>();
			enemyNumber  = new List<int>();
			// Syncs mode with the toggle's starting state, inverted as in OnChangeEncount.
			mode = !encount.isOn;
			fieldNumber   = 0;
			fieldTimeFlag = true;

			//デフォルトは２（多難度２，Ｍapファイルの名称統合で１００以上になる）
			UserDataSet.Save.gameData.difficulty = 
				( UserDataSet.Save.gameData.difficulty == 0 )? 2 :UserDataSet.Save.gameData.difficulty;

			// Slider and label setup is deferred to Init because the saved data may not be ready
			// yet.
			StartCoroutine(Init());

			selected = false;
		}
		private IEnumerator Init(){
			// Yields with a predicate that stays true while the saved game data is null. The
			// field-data wait below uses the same pattern with !LoadEnd.
			yield return new WaitForSecondsSkipFunc( -1f, ()=>UserDataSet.Save.gameData.IsNull() );

			D1 = UserDataSet.Save.gameData.difficulty;
			D2 = UserDataSet.Save.gameData.difficulty2;
			weekNumber = UserDataSet.Save.gameData.weekTime.week;
			times      = UserDataSet.Save.gameData.weekTime.time;
			// Sliders are set from the saved values so the screen opens on the stored difficulty,
			// week and time.
			difficulty.value  = (float)D1;
			berserk.value     = (float)D2;
			week.value        = (float)weekNumber;
			time.value        = (float)times;
			enemyAddLevel     = 0;
			playerAddLevel    = 0;
			ChangeDifficultyText();
			bersText.text = "Lv." + D2;
			ChangeWeekText();
			ChangeTimeText();
			//フィールドデータの読み込み完了待ち
			yield return new WaitForSecondsSkipFunc( -1f, ()=>!fieldSelector.LoadEnd );

			Debug.Log("＋＋モーダル化[" + gameObject.name + "]＋＋＋");
			// The screen is made modal only after field data exists, because the next line indexes
			// fieldSelector.fieldData.
			CoreModalControl.Instance.ActiveModal(gameObject);
			// The background is taken from the first image of field 0, which is fieldNumber at
			// this point.
			backs.sprite = CreateSprite(fieldSelector.fieldData[fieldNumber].image[0]);
			initializeEnd = true;

			yield break;
		}


		//アセットからスプライトを作る関数
		public Sprite CreateSprite(string fn) {
			// Reads from the "backimage" asset path and returns null when the texture is missing.
			// The sprite covers the whole texture, with its pivot at the bottom-left corner.
			Texture2D texture = AssetLoad.Load<Texture2D>("backimage/"+fn);
			if( texture.IsNull() ){ return null; }
			Sprite sp = Sprite.Create(
			texture,
			new Rect(0, 0,
					 (float)texture.width,
					 (float)texture.height),
			Vector2.zero);
			return (sp);
		}


		//============================================================
		//field data update
		//============================================================
		private void FieldDatas(){
			//难度
			ChangeDifficultyText();
			//狂氣LV
			diffText.text = "Lv." + D2;
			//スライダー　現在値合わせ
			difficulty.value = (float)D1;
			berserk.value    = (float)D2;
			//スライダー　現在値合わせ
			week.value		 = (float)weekNumber;
		}

		//難度
		public void OnChangeDifficulty(){
			// A new difficulty loads a different data set, so the current picks could point at the
			// wrong divisions. Both lists are cleared, the dropdowns are reset and both
			// DivisionSelecters are restarted.
			D1 = (int)difficulty.value;
			ChangeDifficultyText();

			playerNumber.Clear();			//部隊選択クリア
			enemyNumber.Clear();			//部隊選択クリア
			player.value = 0;				//プレイヤー側最初の項目に
			enemy .value = 0;				//エネミー側最初の項目に
			divisionSelector[0].Start();
			divisionSelector[1].Start();

			Debug.Log("D1="+D1);
		}

		private void ChangeDifficultyText(){
			// Only values 0 to 5 have labels; any other value leaves the text unchanged.
			switch(D1){
				case 0:diffText.text = "超簡単";break;
				case 1:diffText.text = "簡単"	;break;
				case 2:diffText.text = "普通"	;break;
				case 3:diffText.text = "困難"	;break;
				case 4:diffText.text = "超困難";break;
				case 5:diffText.text = "地獄"	;break;
			}
		}

		//狂気LV
		public void OnChangeBerserk(){
			D2 = (int)berserk.value;
			bersText.text = "Lv." + D2;
		}

		//曜日
		public void OnChangeWeek(){
			weekNumber = (int)week.value;
			ChangeWeekText();
		}

		/// <summary>
		/// Updates the label for values 0 to 5, then stores weekNumber in the saved week/time data
		/// whatever its value.
		/// </summary>
		private void ChangeWeekText(){

			//表記
			switch(weekNumber){
				case 0:weekText.text = "火";break;
				case 1:weekText.text = "水";break;
				case 2:weekText.text = "風";break;
				case 3:weekText.text = "土";break;
				case 4:weekText.text = "光";break;
				case 5:weekText.text = "闇";break;
			}

			//ゲームの状態データに登録
			gamedata.weekTime.week = weekNumber;
			Debug.Log("曜日変更スライダー(" + gamedata.weekTime.week + ")：" + weekText.text);

		}

		//時間帯
		public void OnChangTime(){
			// When fieldTimeFlag is false, exactly one slider change is ignored and the flag is
			// then restored. Code that moves the slider while switching fields can clear it first
			// to stop SetTime from running.
			Debug.Log("時間変更スライダー" + ( (fieldTimeFlag)? "実行":"スルー") );
			//フィールド切り替えタイミングの場合はスルー
			if( fieldTimeFlag ){
				//ー値取得＆表記
				times = (int)(time.value);
				ChangeTimeText();

				//フィールドデータの時間データに反映
				fieldSelector.SetTime(times);
			}
			fieldTimeFlag = true;
		}

		private void ChangeTimeText(){
			// Zero shows day; any other value shows night.
			timeText.text = (times==0)?"昼":"夜";
			//ゲームの状態データに登録
			gamedata.weekTime.time = times;
		}

		//通常/エンカウント
		public void OnChangeEncount(){
			mode = !encount.isOn;
		}

		//部隊情報リセット
		public void DataDeletePlayer(int num){
			// An index past the last picked division is ignored.
			if( num > playerNumber.Count-1 ){ return; }

			//編成データ削除
			playerNumber.RemoveAt(num);
			//アシストデータも削除
			player.GetComponent<DivisionSelecter>().assistNumber.RemoveAt(num);
			// Appending -1 after the removal keeps assistNumber at the same length and shifts
			// later slots down. For example, [5,-1,7] with num 0 becomes [-1,7,-1].
			player.GetComponent<DivisionSelecter>().assistNumber.Add(-1);

			//ドロップダウン更新
			ResetTextData(0);
			//ドロップダウンに情報を反映
			player.value = 0;
		}
		/// <summary>
		/// Same steps as DataDeletePlayer for the enemy list, its assist data and dropdown.
		/// </summary>
		public void DataDeleteEnemy(int num){
			if( num > enemyNumber.Count-1 ){ return; }

			//編成データ削除
			enemyNumber.RemoveAt(num);
			//アシストデータも削除
			enemy.GetComponent<DivisionSelecter>().assistNumber.RemoveAt(num);
			enemy.GetComponent<DivisionSelecter>().assistNumber.Add(-1);

			//ドロップダウン更新
			ResetTextData(1);
			//ドロップダウンに情報を反映
			enemy.value = 0;
		}


		/// <summary>
		/// Side 0 is the player and any other value is the enemy. It reloads the data set for the
		/// current D1, hides three assist controls, blanks all labels, then for each picked
		/// division writes its unit list and hands the slot to the side's assist setup.
		/// </summary>
		public void ResetTextData(int side){

			LDDivision = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_" + D1);

			List<int> legion	  = null;
			List<Text> data		  = null;
			List<int> assist = new List<int>();
			List<bool> enemyUse = new List<bool>();
			DivisionSelecter select = null;

			//プレーヤー側であれば
			if(side == 0){
				legion		 = playerNumber;
				data		 = playerData;
				assist = player.GetComponent<DivisionSelecter>().assistNumber;
				select		 = player.GetComponent<DivisionSelecter>();

				//部隊修正値のテキストをリセット
				addPlayerLevel.transform.Find("Placeholder").GetComponent<Text>().text = playerAddLevel.ToString();
				//入力欄リセット
				addPlayerLevel.text = string.Empty;

				//プレーヤー側のアシストは初期状態でオフ
				for( int i = 0; i < 3; i++){
					// Assumes at least three assistSelect entries. They are hidden here, and the
					// loop below then passes each picked slot to AssistSelecter.
					select.assistSelect[i].gameObject.SetActive( false );
				}

			}
			else{

				legion	   	= enemyNumber;
				data		= enemyData;
				enemyUse	= enemy.GetComponent<DivisionSelecter>().enemyUseAssist;
				select		= enemy.GetComponent<DivisionSelecter>();

				//部隊修正値のテキストをリセット
				addEnemyLevel.transform.Find("Placeholder").GetComponent<Text>().text = enemyAddLevel.ToString();
				//入力欄リセット
				addEnemyLevel.text = string.Empty;

				//エネミー側のアシストは初期状態でオフ
				for( int i = 0; i < 3; i++){
					// Enemy counterpart: the first three assistUse entries are hidden before
					// AssistUserLicense is called for each picked slot.
					select.assistUse[i].gameObject.SetActive( false );
				}
			}


			//部隊詳細情報反映
			for(int i = 0; i < data.Count; i++){ data[i].text = string.Empty;	}
			// Slot i of legion lines up with data[i] and, for the player, assist[i].
			for(int i = 0; i < legion.Count; i++){
				data[i].text = divisionSelector[side].GetDivisionUnitList(legion[i]);
				//アシストデータ変更
				if(side == 0){
					select.AssistSelecter( i, LDDivision[legion[i]], assist[i] );
				}
				else{
					select.AssistUserLicense( i, LDDivision[legion[i]] );
				}
			}
		}

		//ＬＤ用部隊情報リストに追加
		public int AddDivision(int side, int num){
			// Toggles a division in the side's pick list and returns the affected slot, or -1 when
			// the list is full. For example, with [4,9] and a division whose index is 9, it
			// returns 1, the list becomes [4], and diviDelete is set.
			List<int> o_int = null;

			LDDivisionDataSet division = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_" + D1);

			int id;	//戻り値
			if(side == 0){
				o_int = playerNumber;
			}
			else{
				o_int = enemyNumber;
			}

			Debug.Log("Side：" + side + " num:" + num +" [number:" + o_int.Count + "]");

			//4つ目が追加されるのを防ぐ
			if(o_int.Count == 3){ return -1; }

			if(o_int.Count==0 || o_int.FindIndex(a => a == division[num].index) == -1) {
				o_int.Add(division[num].index);
				id = o_int.Count - 1;
			}
			else{
				id = o_int.FindIndex(a => a == division[num].index);
				//同一番号削除
				o_int.Remove(division[num].index);
				ResetTextData(side);
				diviDelete = true;
			}

			return id;

		}

		//入力欄 追加レベル変更＋レベル修正表示
		public void OnAddEnemyLevel(){
			// Empty input is ignored; text that is not a number makes int.Parse throw.
			if(addEnemyLevel.text.IsEmpty()){ return; }
			enemyAddLevel = int.Parse(addEnemyLevel.text);

			ResetTextData(1);
		}

		public void OnAddPlayerLevel(){
			if(addPlayerLevel.text.IsEmpty()) { return; }
			playerAddLevel = int.Parse(addPlayerLevel.text);

			ResetTextData(0);
		}


		//バトル開始ボタンを押したら
		public void BattleStart(){
			//マップのＬＤデータを取得
			UserDataSet.enemyDivisions = LDDivision = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_" + D1);

			//部隊情報をプレイヤー情報共通データに登録
			Debug.Log("playerNumber=" + string.Join("/",playerNumber.ConvertAll( a => a.ToString() ).ToArray() ));
			Debug.Log("enemy Number=" + string.Join("/",enemyNumber.ConvertAll( a => a.ToString() ).ToArray() ) );
			// The player side passes int assist slots straight through; the enemy side below
			// passes bools through the overload that maps them to 999 or -1.
			CreateDivisionDataTest( playerNumber, player.GetComponent<DivisionSelecter>().assistNumber );

			CreateDivisionDataTest( enemyNumber,  enemy.GetComponent<DivisionSelecter>().enemyUseAssist );

			//国家資源の初期化(デバッグ用途で予め１万を渡す)
			for(int i = 0; i < 4; i++){
				// Four resource entries are filled, so the saved resource list needs at least
				// four.
				UserDataSet.Save.forceData.resource[i].now = 10000;
			}

			//戦闘情報に各情報を登録
			gamedata.battleData.attacker		  = 0;
			gamedata.battleData.battleField       = fieldNumber;	//選択BS
			Debug.Log("gamedata.battleData.player=" + gamedata.battleData.player.Count);
			// Slots are numbered 0..n-1, matching the index values SetUnit writes.
			// battleData.player and battleData.enemy must already hold that many entries.
			for(int i = 0; i < playerNumber.Count; i++){ gamedata.battleData.player[i] = i; }
			for(int i = 0; i < enemyNumber .Count; i++){ gamedata.battleData.enemy [i] = i; }
			// The base name is looked up in geograph data by the selected field number.
			gamedata.battleData.baseName          = UserDataSet.geographDataSet[gamedata.battleData.battleField].name;
			gamedata.battleData.mode              = mode;	//マップ戦/戦場戦
			gamedata.selecter 					  = true;	//戦闘結果遅延用

			//ロード画面に必要な画面切り替え
			m_sceneChanged = false;

			//バックイメージデータを破棄
			AssetLoad.AssetBundleUnMount("backimage",false);

			//選択した戦闘形態を出力。
			Debug.Log((gamedata.battleData.mode==true?"【メイン":"【エンカウント")+"バトル】 開始");

			//参戦PD-EDを送る
			Debug.Log("gamedata.battleData.player=" + string.Join("/",gamedata.battleData.player.ConvertAll( a => a.ToString() ).ToArray() ));
			Debug.Log("gamedata.battleData.enemy =" + string.Join("/",gamedata.battleData.enemy .ConvertAll( a => a.ToString() ).ToArray() ));
		}

		//============================================================
		//Update Sequence
		//============================================================
		private void Update(){
			//ーーー非ロードフェイズ
			if( !selected ){
				//ーロード進捗確認テキスト
				if( !loadend && !m_AsyncOpe.IsNull()){
					// Shows the raw progress fraction from 0 to 1, not a percentage.
					txt.text = "ロード："+ m_AsyncOpe.progress;
				}
				//ロード完了
				if( !m_sceneChanged && m_AsyncOpe.progress >= 0.9f){
					// Activation is released only after BattleStart has cleared m_sceneChanged and
					// the load has reached 0.9. The three flags then stop this branch from running
					// again.
					m_AsyncOpe.allowSceneActivation = true;
					m_sceneChanged = true;
					loadend  = true;
					selected = true;
				}
			}

			//編成されたの時点（ＰＤＥＤ０以上）でバトル開始ボタン解除
			if(playerNumber.Count>0 && enemyNumber.Count>0){
				// The start button is enabled only while both sides have at least one division
				// picked.
				StartButton.interactable = true;
			}
			else{
				StartButton.interactable = false;
			}

		}

		//ログ表示のオン/オフ設定
		public void SetLogEnabled(bool b){
			logEnabled =(b)?true:false;
			//確認
			Debug.Log("ログスイッチ="+logEnabled);
		}

		//全員HPモリモリ！
		public void HpFullSet(){
			foreach(var a in _userData.unitData.player){
				a.hp.Full();
			}
		}

		//============================================================
		//戦闘部隊の情報を適切な形に付け直す作業(簡単な戦闘ユニットのデータ生成を行う)
		//============================================================
		public void CreateDivisionDataTest(List<int> legion, List<bool> assist){

			// Builds three slots, each 999 for true and -1 for false; assist needs at least three
			// entries. For example, [true,false,false] becomes [999,-1,-1].
			var beg = new List<int>(DataSetDef.SetInitialize(3,-1));
			for(int i = 0; i < beg.Count; i++){
				beg[i] = (assist[i])? 999:-1;
			}

			CreateDivisionDataTest(legion,beg);
		}
		/// <summary>
		/// The side is taken from the dominion of legion[0], so legion must not be empty. Dominion
		/// 0 clears the player list and any other value clears the enemy list. Negative entries are
		/// skipped; every other entry becomes a new DivisionData copied from the LD data.
		/// </summary>
		public void CreateDivisionDataTest(List<int> legion, List<int> assist){

			int opf = 0;

			Debug.Log(
				"LDDivision["+legion[0]+"].dominion="
				+ LDDivision[legion[0]].dominion
			);

			//プレーヤー側であれば
			if(LDDivision[legion[0]].dominion == 0){
				divisions.player.Clear();
			}
			//エネミー側であれば
			else{
				divisions.enemy.Clear();
			}

			//部隊数ループ
			for(int i=0;i < legion.Count;i++){
				Debug.Log("legion["+i+"]="+ legion[i]);
				//フラグ未ＯＮの部隊は処理スルー
				if( legion[i] < 0 ){ continue; }

				//部隊データ格納クラスインスタンス生成
				var unit = new DivisionData();

				//部隊作成用ＬＤ参照マスク
				var dump = LDDivision[legion[i]];
				//部隊作成に必要な情報を転写
				unit.force     = dump.force;		//ー勢力
				unit.leader    = dump.leader;		//ーリーダー
				// opf keeps the dominion of the last division built. If every entry is skipped, it
				// stays 0 and the player path below runs.
				unit.dominion  = opf = dump.dominion;	//ー国家ＤＢのＩＤ
				unit.index     = dump.index;
				unit.unique    = dump.unique;		//ー固有特技番号
				//ーアシスト使用指定の部隊にはアシスト使用フラグを与える
				if( assist[i] == 999 ){
					// 999 marks a division that uses assists; any other value is stored as the
					// first assist unit position.
					unit.enemyDivision.useAssist = 1;
				}
				else{
					unit.assistUnitPosition[0]   = assist[i];
				}

				//ー配置するマップ座標
				unit.position=0;

				//--実際に作成する
				if(dump.dominion == 0/*PlayerDominion*/){
					divisions.player.Add(unit);
				}
				else{
					divisions.enemy.Add(unit);
				}

				if(unit.enemyDivision != null){ Debug.Log("["+ unit.unique +"]アシスト使用フラグ[BS]:" + unit.enemyDivision.useAssist); }
			}

			//レベルまわり設定

			//PD側ならSetUnit,ED側ならCreateEnemyUnits
			if(opf == 0){
				// Player divisions get levels through SetUnit here; enemy divisions are built by
				// the divisions data object.
				SetUnit(divisions.player, legion, playerAddLevel);
			}
			else{
				divisions.CreateEnemyUnits(divisions.enemy, enemyAddLevel);
			}
		}

		/// <summary>
		/// 部隊構築
		/// レベルと添付ユニットセットの指示を行う
		/// </summary>
		/// <param name="div">Div.</param>
		/// <param name="lv">Lv.</param>
		private void SetUnit(List<DivisionData> div, List<int> legon, int lv){
			// Rewrites each division's index to its list position. For every member, it finds the
			// saved player unit whose id matches the LD entry, sets its experience to 1 + lv and
			// recalculates its stats. Then divs[j] is replaced with that unit's position in the
			// saved unit list.
			for(int i = 0; i < div.Count; i++){
				//indexを正しい情報に書き換え
				div[i].index = i;

				Debug.Log("div["+i+"].dominion="+div[i].dominion);
				for(int j = 0; j < div[i].divs.Count; j++){
					//ユニット検索
					var find = unitdata.player.Find(a => a.id == LDDivision[legon[i]].divs[j].id);

					//見つからない場合(空欄扱い)はスルー
					if(find.IsNull()){ continue; }

					//レベルデータ作成
					find.levelData.SetExp( 1 + lv );
					find.CalcStatus();

					//ここで本来divs[j]は配置Legion上の位置より取れた値であるが、
					//これを_userData.unitData.player上の位置に置き換える動作を行う。
					//(Idから自身の位置を再度取り直す動作とも言える)
					div[i].divs[j] = unitdata.player.FindIndex(a => a.id == find.id);
				}

				// Battle values are filled, and filled once more if HP is still 0 afterwards.
				div[i].FullAllBTL();
				if(div[i].HP == 0) {
					div[i].FullAllBTL();
				}
			}
		}

		public override IEnumerator OnOpen()
		{
			Debug.Log("<color=red>BattleSelector.OnOpen() 実行</color>");
			IsShow = true;
			// Input is unlocked each time the screen opens; OnClose only clears IsShow.
			OnUnlockInput();
			yield break;

		}
		public override IEnumerator OnClose()
		{

			Debug.Log("<color=red>BattleSelector.OnClose() 実行</color>");
			IsShow = false;
			yield break;
		}
		public override void OnPreOpen(GameObject robj)
		{
			base.OnPreOpen(robj);
		}
		public override void OnKeyUpdate()
		{
		}
		public override void OnRightClick()
		{
		}
		public override void OnClick()
		{
		}
	}
}
