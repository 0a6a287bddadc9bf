/*
 * Manages how battle units are drawn: serialized links to view and ctrl, lists of sprites,
 * effects, materials and particles, the standby and battle draw areas, and fixed placement tables.
 * Awake fills the three coordinate tables when the component loads, and layerOrder exposes a fixed
 * sort-order table. StandbyAreaMove slides both standby areas with DOTween; it raises
 * isStandbyAreaMove until a tween finishes and sets ctrl.stageStatus at once. SetMaterial and
 * BattlesClear act on the UnitMotionControl of standby or battle objects, and SetUnitSprite
 * appends loaded sprites. AilmentObject groups one unit's ailment particles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using BattleSystem;
using CoreSystem;


namespace BattleSystem
{
    //==================================================
	// ユニットの表示全般を取り仕切る
    //==================================================
    public class UnitSpriteControl : MonoBehaviour
    {
        [SerializeField]private BattleCalc	 calc;  // BattleCalc参照
        /// <summary>
        /// Its xWait scales the duration of the outgoing standby tween.
        /// </summary>
        [SerializeField]private BattleView	  view;	// BattleView参照
        /// <summary>
        /// Receives stageStatus from StandbyAreaMove: true when the areas go out, false when they
        /// come in.
        /// </summary>
        [SerializeField]private BattleControl ctrl;	// BattleControl参照
                /// <summary>
                /// SetUnitSprite only appends to this list and nothing here clears it, so repeated
                /// calls accumulate sprites after earlier ones.
                /// </summary>
                public List<Sprite>		unitSpriteList;		// ユニット画像格納リスト
                public List<GameObject> fxPrefabList;       // ユニットごとに表示するFXリスト
                /// <summary>
                /// Indexed directly by SetMaterial's n, so n must lie within the list.
                /// </summary>
                public List<Material>	shederMaterialList;	// シェーダー設定

                public List<GameObject> ailmentPrefab;		// ユニットごとに表示する状態異常パーティクル
                public List<GameObject> commonPrefab;		// ユニットごとに表示する共通パーティクル（回復・被ダメ時）

                public List<GameObject> StandbyDrawArea;	// 待機エリア
                public List<GameObject> BattleDrawArea;		// 戦闘エリア

                public GameObject UnitStandbyPrefab;        // 待機ユニットモーション用オブジェクト
                public GameObject UnitNormalPrefab;			// 戦闘ユニットモーション用オブジェクト
                public GameObject UnitLargePrefab;			// 指導者ユニットモーション用オブジェクト

                public List<GameObject> standby;			// 待機リスト
                public List<GameObject> battles;            // 戦闘リスト
                        List<int>       unitSpriteListPos;	// ユニット画像格納リストの検索用

                [HideInInspector]public List<int> legionCount;      // ブロック数カウント用
                [HideInInspector]public List<Vector3> legionE;      // 敵レギオンの座標
                [HideInInspector]public List<Vector3> legionP;      // 自軍レギオンの座標
                    /// <summary>
                    /// Eighteen entries in three groups of six. Within each group the second row of
                    /// three sits 10 below the first (70/60, 90/80, 110/100). The alliance group
                    /// spans 120 to 170 and the unit group 0 to 50.
                    /// </summary>
                    List<int>  _layerOrder = new List<int>(){	        // レイヤー順
                        70, 90, 110,60, 80, 100,	// レギオンベースレイヤー
                        130,150,170,120,140,160,	// 同盟ベースレイヤー
                         10, 30, 50,  0, 20, 40};	// ユニットレイヤー

                [HideInInspector]public bool				isStandbyAreaMove;	// 待機エリアの移動可能性
                /// <summary>
                /// Seeded through DataSetDef.SetInitialize with a count of 36 and a new
                /// AilmentObject.
                /// </summary>
                [HideInInspector]public List<AilmentObject> ailment = DataSetDef.SetInitialize<AilmentObject>(36, new AilmentObject());		    // ユニット全員の状態異常FX格納用
                    /// <summary>
                    /// Maps ailment codes to slots 0 to 11. H013 has no entry, so H014 takes slot
                    /// 10 and H015 slot 11. Reading an unlisted code through the indexer throws
                    /// KeyNotFoundException.
                    /// </summary>
                    Dictionary<string,int>	enumAilment = new Dictionary<string,int>(){     // 状態異常配列検索用
                                                                                            {"H003",0},// 毒
                                                                                            {"H004",1},// 魅了
                                                                                            {"H005",2},// 暗闇
                                                                                            {"H006",3},// 劣化
                                                                                            {"H007",4},// 感電
                                                                                            {"H008",5},// 火炎
                                                                                            {"H009",6},// 迷い
                                                                                            {"H010",7},// 凍結
                                                                                            {"H011",8},// 気絶
                                                                                            {"H012",9},// 服従
                                                                                            {"H014",10},// 挑発
                                                                                            {"H015",11}};// 激怒
        //========================================
        // レギオン待機中のユニット配置座標
        //========================================
        [HideInInspector]public List<Vector3> legion1;	    // 一列目のユニット座標(1,4,7列目)
        /// <summary>
        /// Twelve entries at z 2.5, in four columns at x 3, 6, 8.5 and 11.5, each holding three
        /// rows.
        /// </summary>
        [HideInInspector]public List<Vector3> legion2;	    // 二列目のユニット座標(2,5,8列目)
        /// <summary>
        /// Eighteen entries at z 5, in three blocks of six. The last two blocks share x 10 and 13
        /// but sit at different heights.
        /// </summary>
        [HideInInspector]public List<Vector3> legion3;	    // 三列目のユニット座標(3,6,9・10・11・12列目)

        /// <summary>
        /// The tables are built here rather than at declaration, so they exist once the component
        /// has loaded. Each table uses its own z (0, 2.5 or 5) to separate its depth.
        /// </summary>
        void Awake(){
            // The first three entries step x by +1.0 and y by -2.5. The last three repeat that
            // pattern shifted 3.5 to the right.
            legion1 = new List<Vector3>(){
                        new Vector3( 3.0f, 3.5f, 0.0f),// ユニット座標 1
                        new Vector3( 4.0f, 1.0f, 0.0f),// ユニット座標 4
                        new Vector3( 5.0f,-1.5f, 0.0f),// ユニット座標 7
                        new Vector3( 6.5f, 3.5f, 0.0f),// ユニット座標 2
                        new Vector3( 7.5f, 1.0f, 0.0f),// ユニット座標 5
                        new Vector3( 8.5f,-1.5f, 0.0f)};// ユニット座標 8

            legion2 = new List<Vector3>(){
                        new Vector3( 3.0f, 5.5f, 2.5f),// ブロック座標 1【ブロック4,7,10,13nでは未使用】
                        new Vector3( 3.0f, 3.0f, 2.5f),// ブロック座標 2【ブロック4,7  ,13nでは未使用】
                        new Vector3( 3.0f, 0.0f, 2.5f),// ブロック座標 3【ブロック4,7,10,13nでは未使用】
                        new Vector3( 6.0f, 5.5f, 2.5f),// ブロック座標 4【ブロック    7,10,13nでは未使用】
                        new Vector3( 6.0f, 3.0f, 2.5f),// ブロック座標 5【ブロック    7,10,13nでは未使用】
                        new Vector3( 6.0f, 0.0f, 2.5f),// ブロック座標 6【ブロック    7,10,13nでは未使用】
                        new Vector3( 8.5f, 4.0f, 2.5f),// ブロック座標 7
                        new Vector3( 8.5f, 1.0f, 2.5f),// ブロック座標 8
                        new Vector3( 8.5f,-2.0f, 2.5f),// ブロック座標 9
                        new Vector3(11.5f, 4.0f, 2.5f),// ブロック座標10
                        new Vector3(11.5f, 1.0f, 2.5f),// ブロック座標11
                        new Vector3(11.5f,-2.0f, 2.5f)};	// ブロック座標12

            legion3 = new List<Vector3>(){
                        new Vector3( 4.0f, 3.5f, 5.0f),// ユニット座標 1
                        new Vector3( 4.0f, 1.5f, 5.0f),// ユニット座標 2
                        new Vector3( 4.0f,-0.5f, 5.0f),// ユニット座標 3
                        new Vector3( 7.0f, 3.5f, 5.0f),// ユニット座標 4
                        new Vector3( 7.0f, 1.5f, 5.0f),// ユニット座標 5
                        new Vector3( 7.0f,-0.5f, 5.0f),// ユニット座標 6

                        new Vector3(10.0f, 1.0f,  5.0f),// ユニット座標 7
                        new Vector3(10.0f,-1.0f,  5.0f),// ユニット座標 8
                        new Vector3(10.0f,-3.0f,  5.0f),// ユニット座標 9
                        new Vector3(13.0f, 1.0f,  5.0f),// ユニット座標10
                        new Vector3(13.0f,-1.0f,  5.0f),// ユニット座標11
                        new Vector3(13.0f,-3.0f,  5.0f),// ユニット座標12

                        new Vector3(10.0f, 7.0f,  5.0f),// ユニット座標13
                        new Vector3(10.0f, 5.0f,  5.0f),// ユニット座標14
                        new Vector3(10.0f, 3.0f,  5.0f),// ユニット座標15
                        new Vector3(13.0f, 7.0f,  5.0f),// ユニット座標16
                        new Vector3(13.0f, 5.0f,  5.0f),// ユニット座標17
                        new Vector3(13.0f, 3.0f,  5.0f)};// ユニット座標18
        }

        /// <summary>
        /// Returns the same list instance, not a copy, so any caller that edits it changes the
        /// order for every other reader.
        /// </summary>
        [HideInInspector]public List<int> layerOrder {
            get{
                return _layerOrder;
            }
        }

        void Start(){}

		// （※　アセットバンドル確認用の　※）
        IEnumerator TestAsettBundle(){
            // The path is passed unchanged; string.Empty + image yields the same text.
            string image    = "unit/bf_0000.png";
            string rec      = string.Empty +image;
            // The mount is awaited before Load, and the bundle is unmounted only after the sprite
            // has been fetched.
            yield return AssetLoad.AssetBundleMount(rec);
            Sprite spriteData = AssetLoad.Load<Sprite>(rec);
            AssetLoad.AssetBundleUnMount(rec, false);
        }
        
		/// <summary>
		// 指定した待機ユニットにマテリアルを設定
		/// </summary>
		///	<param name="i">待機リストの番号</param>
		///	<param name="n">マテリアル番号</param>
        public void SetMaterial(int i, int n){
            // Throws if i or n is out of range, or if standby[i] has no UnitMotionControl, because
            // GetComponent then returns null.
            standby[i].GetComponent<UnitMotionControl>().SetMaterial(shederMaterialList[n]);
        }

		/// <summary>
		// 与えられた画像リストのファイルIDを検索し、ユニット画像格納リストに登録
		/// </summary>
		///	<param name="fn">ファイルID列</param>
        public void SetUnitSprite(List<string> fn){
            // Sprites are appended in the order of fn, so each one's index is its position in fn
            // plus the earlier count. With 3 sprites already loaded and 2 ids given, they land at
            // indices 3 and 4.
            foreach(string str in fn){
                unitSpriteList.Add(AssetLoad.Load<Sprite>(string.Empty + str));
            }
        }

		/// <summary>
		// 待機エリアを移動
		/// </summary>
		///	<param name="mode">inかout</param>
        public void StandbyAreaMove(string mode){
            // Set before the tweens start. Each tween's OnComplete clears it, so the first tween
            // to finish releases it.
            isStandbyAreaMove = true;

            // Any mode other than "out", including null, takes the inward branch.
            if(mode=="out"){
                // Area 0 goes to x 15 and area 1 to x -15, pushing the two areas apart. With xWait
                // 2 the move lasts 0.25 × 2 = 0.5 s.
                int[] pow = new int[2] { 15,-15 };
                for(int i = 0; i < 2 ; i++){
                    StandbyDrawArea[i].transform.DOMoveX(pow[i],0.25f * view.xWait).SetEase(Ease.InBack).OnComplete(() =>{ isStandbyAreaMove = false; });   //待機をイン　アウト
                }
                // Set immediately, not when the tween ends.
                ctrl.stageStatus = true;
            }
            else{
                // The sound plays only on the inward move.
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySound(  string.Empty,"effectaudio/" +DataSetDef.STR_BATTLE_SOUNDS[0],0.0f);
                for(int i = 0; i < 2 ; i++){
                    // The inward duration is a fixed 0.25 s and is not scaled by view.xWait.
                    StandbyDrawArea[i].transform.DOMoveX(0,0.25f).SetEase(Ease.OutBack).OnComplete(() =>{ isStandbyAreaMove = false; });   //待機をイン　アウト
                }
                ctrl.stageStatus = false;
            }
        }

		/// <summary>
		// 戦闘中のユニットモーションを非表示
		/// </summary>
        public void BattlesClear(){
            // Only the sprite renderer is disabled; the objects stay active and remain in battles.
            for(int i = 0; i < battles.Count; i ++){
                battles[i].GetComponent<UnitMotionControl>().sprite.enabled = false;
            }
        }

        void Update(){}
        
        //==================================================
        // 状態異常の見た目に関する設定
        //==================================================
        public class AilmentObject
        {
            /// <summary>
            /// Kept separately from particle; Add, Del and AllDel change only the list.
            /// </summary>
            public int num;		// 状態異常の数
            public List<GameObject> particle;	// エフェクトプレファブのリスト

            public AilmentObject()
            {
                particle = new List<GameObject>();
            }
            public void Add(GameObject obj)
            {
                particle.Add(obj);
            }
            public void Del(GameObject obj)
            {
                // Removes only the first matching entry; an object not in the list leaves it
                // unchanged.
                particle.Remove(obj);
            }
            public void AllDel()
            {
                // Empties the list without destroying the GameObjects it held.
                particle.Clear();
            }
        }
    }
}
