/*
 * Turns a stream of string tag commands into the battle's on-screen presentation: OnExecCue
 * switches on tag[0], decodes the arguments into a code object and passes a coroutine to
 * StartCoroutineSynchronized. The coroutines coordinate through shared counters and flags rather
 * than calling each other: isMake, isAction and isSurprise count work in flight, while isWarfare,
 * startCutin, isStage, isStandbyMove and isCutin mark phases that other coroutines pass to
 * WaitForSecondsSkipFunc. Start and ViewInit prepare state, the regist tag drives BattleInit's
 * asset preloading and opening plates, and later tags play cutins, unit actions, status updates
 * and results.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using CoreSystem.SoundManager;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘を担当するクラス
    /// </summary>
    public class BattleView : ViewCueBase
    {
        /// <summary>エフェクトテストオブジェクト</summary>
        [SerializeField] private EffectTestController _ETC;
        /// <summary>タグテストオブジェクト</summary>
        [SerializeField] private TagTestController _TTC;

        /// <summary>対決パネル親オブジェクト</summary>
        [SerializeField] GameObject VersusPanel;
        /// <summary>戦闘の表示を担当するクラスの参照を格納</summary>
        [SerializeField] private BattleUiHandler uiHandler;
        /// <summary>図柄の制御を行うクラスの参照を格納</summary>
        [SerializeField] private MainPanelControl ctrlMain;
        /// <summary>エンカウントの制御を行うクラスの参照を格納</summary>
        [SerializeField] private EncountPanelControl ctrlEncount;
        /// <summary>障害情報の制御を行うクラスの参照を格納</summary>
        [SerializeField] private FieldPanelControl ctrlField;
        /// <summary>戦術効果アイコンの制御クラス</summary>
        [SerializeField] private TacticsEffectControl ctrlTactics;
        /// <summary>対決パネル表示を担当するクラスの参照を格納</summary>
        [SerializeField] private VersusPanelControl ctrlVersus;
        /// <summary>補助効果カットイン制御クラスの参照を格納</summary>
        [SerializeField] private AssistCutinControl ctrlAssist;
        /// <summary>アクションアシスト制御クラスの参照を格納（陣営ごと）</summary>
        [SerializeField] private List<AssistCutinControl2> ctrlAssist2;
        /// <summary>戦術効果カットインカットイン制御クラスの参照を格納</summary>
        [SerializeField] private CutinControl ctrlCutin;
        /// <summary>編成ウィンドウ制御クラス</summary>
        [SerializeField] private StanceInterfaceControl ctrlStance;
        /// <summary>戦闘結果の制御を行うクラスの参照を格納</summary>
        [SerializeField] private ResultControl ctrlResult;
        /// <summary>ロード中画面ＣＡＮＶＡＳ</summary>
        [SerializeField] GameObject waitCanvas;

        /// <summary>戦局全体制御クラス</summary>
        [SerializeField] BattleControl ctrl;
        /// <summary>バトルコントロールの参照を格納</summary>
        [SerializeField] BattleCalc battleCalc;
        /// <summary>開始する戦闘クラスを指定する</summary>
        [SerializeField] BattleExec battleExec;
        /// <summary>戦闘ユニットの制御</summary>
        [SerializeField] UnitSpriteControl unitSprite;
        /// <summary>フェードパネル</summary>
        [SerializeField] GameObject fadePanel;
        /// <summary>ユニット制御</summary>
        [SerializeField] UnitControl unitCtrl;
        /// <summary>カメラオブジェクト</summary>
        [SerializeField] GameObject mainCamera;
        /// <summary>背景オブジェクト</summary>
        [SerializeField] GameObject Scenery;
        /// <summary>戦闘会話オブジェクト</summary>
        [SerializeField] GameObject battleScript;

        /// <summary>攻撃側サイドボード</summary>
        [SerializeField] GameObject attackerBoardPrefab;
        /// <summary>攻撃側サイドボードオブジェクト</summary>
        GameObject attackerBoard;

        /// <summary>ダメージ専用フォルダー</summary>
        [SerializeField] GameObject damageParent;
        /// <summary>ダメージ専用リスト</summary>
        public List<GameObject> damageObjects;
        /// <summary>対象指定時のオブジェクトフォルダー</summary>
        [SerializeField] GameObject variousParent;
        /// <summary>対象指定時のリスト</summary>
        public List<GameObject> variousObjects;

        /// <summary>奇襲フォルダー</summary>
        [SerializeField] GameObject surpriseParent;
        /// <summary>奇襲プレートデフォルト</summary>
        [SerializeField] List<GameObject> surprisePanlePrefab;

        /// <summary>戦術効果アイコンプレハブオブジェクト</summary>
        [SerializeField] GameObject tacticsEffectIconprefab;
        /// <summary>戦術効果アイコン対象フォルダオブジェクト左右分</summary>
        [SerializeField] List<GameObject> tacticsEffectIconPanel;

        /// <summary>開戦プレートオブジェクト</summary>
        [SerializeField] GameObject WarfarePanle;
        /// <summary>開戦プレート文章</summary>
        [SerializeField] TMPro.TextMeshProUGUI WarfarePanleText;
        /// <summary>開戦プレートイメージ</summary>
        [SerializeField] List<Sprite> warfarePanleImages;

        /// <summary>自爆パーティクル</summary>
        [SerializeField] List<GameObject> selfExplosion;
        /// <summary>エンカウント到達地点パーティクル</summary>
        [SerializeField] GameObject encountExplosion;

        /// <summary>参照：対象</summary>
        int _target;
        /// <summary>ユニットビューコンポーネント本体</summary>
        public UnitSpriteControl unitSpriteCtrl;
        List<Vector3> statusPosion;

        /// <summary>戦局登録タグ格納オブジェクト</summary>
        RegistCode _registTag;
        /// <summary>戦闘行動タグ格納リスト</summary>
        List<ActionCode> _actTag;
        /// <summary>戦闘結果格納タグ</summary>
        ResultCode _resultTag;
        /// <summary>地形タグ格納オブジェクト</summary>
        GeographicCode _geograpTag;
        /// <summary>アシストスキルカットインタグ格納リスト</summary>
        List<CutinCode> _assistCutinTag;
        /// <summary>アシストスキルカットインタグ格納リスト</summary>
        List<AssistCutinCode> _assistCutinTag2;
        /// <summary>ユニットのレギオンごとのタグ格納リスト</summary>
        List<UnitSpriteCode> _unitLegionTags;
        /// <summary>師団プレートのレギオンごとのタグ格納リスト</summary>
        List<DiviPlateCode> _diviLegionTag;

        /// <summary>外部参照：対戦者作成ロック</summary>
        [HideInInspector] public bool makeEnd;
        /// <summary>外部参照：戦局作成終了フラグ</summary>
        [HideInInspector] public bool openEnd;
        /// <summary>外部参照：モーダル状態</summary>
        [HideInInspector] public bool isWaitModal;
        /// <summary>外部参照：演算子</summary>
        [HideInInspector] public bool isBattleExec;
        /// <summary>外部参照：仮処理終了</summary>
        [HideInInspector] public bool isTagExe;
        /// <summary>
        /// These counters are public, so writing them directly skips the negative-value log in the
        /// matching isMake, isMove, isAction and isPanel properties; the move tweens in
        /// UnitMoveFirst change _isAction this way.
        /// </summary>
        public int _isMake;
        private int _isMove;
        public int _isAction;
        public int _isPanels;
        /// <summary>開戦プレート表示有效/無効</summary>
        [HideInInspector] public bool isWarfare = true;
        /// <summary>
        /// Added to every read of xWait so that a zero waitTime still gives a nonzero scale; with
        /// waitTime 0, a 0.75f * xWait tween lasts 0.000075 seconds instead of zero.
        /// </summary>
        [HideInInspector] public float miniWait = 0.0001f;
        /// <summary>参照：演算子</summary>
        [HideInInspector] public int isSurprise;
        /// <summary>ユニット・師団ステータス制御</summary>
        [HideInInspector] public CoreSystem.OptionDataSet optionData;
        [HideInInspector] public List<UnityEngine.UI.Selectable> selPlayer = new List<UnityEngine.UI.Selectable>();
        [HideInInspector] public List<UnityEngine.UI.Selectable> selEnemy = new List<UnityEngine.UI.Selectable>();
        [HideInInspector] public List<Vector3> unitDefaultPositions;
        [HideInInspector] public bool isClickSkip;
        [HideInInspector] public bool modalMode;
        /// <summary>
        /// Set only by the makeStart tag; ViewInit reads it together with isMake in its third wait
        /// before choosing the battle or encounter path.
        /// </summary>
        private bool makeStart;
        /// <summary>
        /// Read by ViewInit on the non-battle-mode path and never assigned in this class, so
        /// ctrlEncount.Init is reached only after something outside this view changes it.
        /// </summary>
        [HideInInspector] public bool InitializeEnd;

        /// <summary>使用パーティクルのネスト済み管理</summary>
        private List<string> particleCache = new List<string>();
        /// <summary>使用サウンドのネスト済み管理</summary>
        private List<string> soundCache = new List<string>();
        /// <summary>カットイン開始フラグ</summary>
        private bool startCutin;
        private static Dictionary<string, int> awc;

        /// <summary>
        /// Read-only pass-throughs to the serialized references, so collaborators such as
        /// UnitMotionControl, which receives this view and calc in CtrlInit, reach the shared
        /// controllers through the view.
        /// </summary>
        public EffectTestController effTest { get { return _ETC; } }
        public TagTestController tagTest { get { return _TTC; } }
        public BattleControl btlCtrl { get { return ctrl; } }
        public BattleCalc calc { get { return battleCalc; } }
        public BattleExec exec { get { return battleExec; } }
        public UnitControl UnitCtrl { get { return unitCtrl; } }
        /// <summary>カットイン中フラグ</summary>
        public bool isCutin { get { return ctrlCutin.isPlay; } }
        /// <summary>参照：ビューユニットオブジェクト(待機側)</summary>
        public List<GameObject> standby { get { return unitSprite.standby; } }
        /// <summary>参照：ビューユニットオブジェクト(戦闘側)</summary>
        public List<GameObject> battles { get { return unitSprite.battles; } }
        /// <summary>
        /// Both lists belong to ctrlMain; statusUnitPanels is indexed by the global unit number
        /// (ActionCode.num, UnitUpdateCode.num) and statusDiviPanels by division number, and the
        /// division list may hold null slots, which UnitMove and the diviUpdate tag skip.
        /// </summary>
        public List<GameObject> statusUnitPanels { get { return ctrlMain.statusUnitPanels; } }
        public List<GameObject> statusDiviPanels { get { return ctrlMain.statusDiviPanels; } }
        /// <summary>
        /// Calls GetComponent on each read, so the Camera must stay on mainCamera; Action reads
        /// this several times per unit.
        /// </summary>
        public Camera viewCamera { get { return mainCamera.GetComponent<Camera>(); } }
        /// <summary>
        /// Points at the static UserDataSet.Save, so Units picks the player or enemy unit list from
        /// the same saved data every other reader uses.
        /// </summary>
        public UserDataSet userdata { get { return UserDataSet.Save; } }
        #region UI有效無効
        /// <summary>レギオン情報</summary>
        [HideInInspector]
        public int isMake
        {
            get { return _isMake; }
            // Negative values are still stored; the setter only logs them. Units raises the count
            // on entry and lowers it on exit, and ViewInit, UnitMove and CreateDivisionStatus test
            // isMake > 0 to see whether unit objects are still being built.
            set
            {
                _isMake = value;
                if (_isMake < 0)
                    Debug.LogError("_isMake がマイナスになってるよ！");
            }
        }
        [HideInInspector]
        public bool isStage
        {
            // Reads the StageData component on Scenery on each access; UnitMove sets it true
            // before StageMove, and the waits on isStage in Action, Cutin, EntryUpdateUnit,
            // EntryUpdateDivi and others tie their timing to the stage movement.
            get { return Scenery.GetComponent<StageData>().isMove; }
            set { Scenery.GetComponent<StageData>().isMove = value; }
        }
        [HideInInspector]
        public bool isStandbyMove
        {
            // Forwards to unitSprite's standby-area movement flag, which
            // unitSprite.StandbyAreaMove at the end of UnitMove drives; Action, Cutin and
            // AssistCutin include it in their waits.
            get { return unitSprite.isStandbyAreaMove; }
            set { unitSprite.isStandbyAreaMove = value; }
        }
        [HideInInspector]
        public int isMove
        {
            get { return _isMove; }
            set
            {
                _isMove = value;
                if (_isMove < 0)
                    Debug.LogError("_isMove がマイナスになってるよ！");
            }
        }
        [HideInInspector]
        public int isAction
        {
            get { return _isAction; }
            // Action raises this on entry and lowers it once its motion, damage and life handling
            // finish, then waits on isAction > 0, so every unit of one exchange releases together;
            // CreateField and BattleScript also wait on it.
            set
            {
                _isAction = value;
                if (_isAction < 0)
                    Debug.LogError("_isAction がマイナスになってるよ！(" + _isAction + ")");
            }
        }
        [HideInInspector]
        public int isPanel
        {
            get { return _isPanels; }
            set
            {
                _isPanels = value;
                if (_isPanels < 0)
                    Debug.LogError("_isPanels がマイナスになってるよ！");
            }
        }
        [HideInInspector]
        public bool isClick
        {
            // isClick and zWait together set the timeout RoundBattlingEnd gives its wait: with
            // isClick true the wait gets -1f, otherwise zWait seconds.
            get { return _optoinData.battleOption.click; }
            set { _optoinData.battleOption.click = value; }
        }
        [HideInInspector]
        public float zWait
        {
            get { return _optoinData.battleOption.clickWait; }
            set { _optoinData.battleOption.clickWait = value; }
        }
        [HideInInspector]
        public bool isAuto
        {
            get { return _optoinData.battleOption.auto; }
            set { _optoinData.battleOption.auto = value; }
        }
        [HideInInspector]
        public float xWait
        {
            // The getter adds miniWait but the setter stores the raw value, so setting xWait to 1
            // and reading it back gives 1.0001. Tween durations and delays scaled by xWait all use
            // the getter; at waitTime 1 the warfare plate slides in over about 0.75 seconds.
            get { return _optoinData.battleOption.waitTime + miniWait; }
            set { _optoinData.battleOption.waitTime = value; }
        }
        [HideInInspector]
        public bool hoarseness { get { return _optoinData.battleOption.hoarseness; } }
        /// <summary>
        /// When particle is false, Units and Action skip ailment effects and hit particles, the
        /// self-explosion is not played, and encuntExplosion neither plays the encounter particle
        /// nor its sound.
        /// </summary>
        [HideInInspector]
        public bool particle { get { return _optoinData.battleOption.particle; } }
        /// <summary>
        /// When false, the cutin, assist, assistView and assist2 tags start nothing, and every wait
        /// guarded by a tag's own cutin flag is skipped because it is nested under this check.
        /// </summary>
        [HideInInspector]
        public bool viewCutin { get { return _optoinData.battleOption.viewCutin; } }
        /// <summary>
        /// Controls whether Action starts the unit's Panel coroutine after the motion for its mode.
        /// </summary>
        [HideInInspector]
        public bool viewPlate { get { return _optoinData.battleOption.viewPlate; } }
        [HideInInspector]
        public bool viewVersus { get { return _optoinData.battleOption.viewVersus; } }
        [HideInInspector]
        public bool collective { get { return _optoinData.battleOption.collective; } }
        [HideInInspector]
        public int scriptEvent
        {
            get
            {
                Debug.Log("_optoinData.battleOption.script=" + _optoinData.battleOption);
                return _optoinData.battleOption.script;
            }
        }
        [HideInInspector]
        public int statusMode
        {
            // BattleInit hides the division parent when this is 0 and shows it otherwise; Action
            // binds the division status panel to the motion control only when it is exactly 1.
            get { return _optoinData.battleOption.statusMode; }
            set { _optoinData.battleOption.statusMode = value; }
        }
        [HideInInspector]
        public float tipWait
        {
            get { return _optoinData.battleOption.tooltip; }
            set { _optoinData.battleOption.tooltip = value; }
        }
        #endregion
        /// <summary>
        /// Reads the static save on each access; battleData.mode chooses between the battle path
        /// (music, surprise plates, result music, status view) and the encounter path in ViewInit.
        /// </summary>
        private DataSet.GameData gamedata { get { return UserDataSet.Save.gameData; } }


        void Update()
        {
            // Marks the view as standing by only while no dialog is open, then defers to the base
            // class through UpdateCall.
            isStandBy = !DialogControl.isDialog;
            UpdateCall();
        }


        /// <summary>
        /// コンポーネントを再設定する
        /// </summary>
        public override void ResetControlComponents()
        {
            // Only re-runs SetControlComponents, which has an empty body here.
            SetControlComponents();
        }
        /// <summary>
        /// 派付属コンポーネント再取得
        /// </summary>
        public override void SetControlComponents()
        {

        }

        //------------------ 戦闘演出処理開始
        void Start()
        {

            // Starts opaque white so the scene stays hidden until BattleInit fades it; the tag
            // containers created below are the lists the make, diviPlate and assist tags append to
            // and that diviStatus and assistView read.
            fadePanel.GetComponent<Image>().color = Color.white;
            _registTag = new RegistCode();
            _resultTag = new ResultCode();
            _geograpTag = new GeographicCode();
            _unitLegionTags = new List<UnitSpriteCode>();
            _diviLegionTag = new List<DiviPlateCode>();
            _assistCutinTag = new List<CutinCode>();
            _assistCutinTag2 = new List<AssistCutinCode>();
            damageObjects = new List<GameObject>();
            StartCoroutine(ViewInit());
        }

        /// <summary>
        /// 各演算
        /// </summary>
        /// <returns></returns>
        IEnumerator ViewInit()
        {
            // Mounts this one particle bundle before any data wait, separately from the per-unit
            // preloading that BattleInit performs.
            yield return AssetLoad.AssetBundleMount("particle@KYME_healCircle");
            // The three waits gate on user data, then option data, then unit building: the first
            // two predicates stay true while the data object is null, and the third is true only
            // while makeStart is unset and a Units coroutine is counted in isMake.
            yield return new WaitForSecondsSkipFunc(() => { return _userData.IsNull(); });
            Debug.Log("各種データ読込完了：" + _userData);
            yield return new WaitForSecondsSkipFunc(() => { return _optoinData.IsNull(); });
            Debug.Log("バトルオプション設定完了：" + _optoinData.battleOption);
            Debug.Log("ユニット情報作成待ち：" + makeStart);
            yield return new WaitForSecondsSkipFunc(() => { return (!makeStart && isMake > 0); });

            // Copies the option reference into the public optionData field only after it has
            // loaded, so readers of optionData see its earlier value before this point.
            optionData = _optoinData;
            Debug.Log("バトルモード：" + gamedata.battleData.mode);
            // In battle mode the status view is shown directly; otherwise the effect test button
            // is turned off and the encounter panel is initialised once the InitializeEnd wait
            // releases.
            if (gamedata.battleData.mode)
            {
                ctrlMain.statusView();
            }
            else
            {

                yield return new WaitForSecondsSkipFunc(() => { return !InitializeEnd; });
                Debug.Log("初期設定完了：" + InitializeEnd);
                tagTest.effectTestButton = false;
                ctrlEncount.Init();
            }
            yield break;
        }
        /// <summary>
        /// ユニットオブジェクト作成
        /// </summary>
        /// <param name="_m"></param>
        /// <returns></returns>
        IEnumerator Units(UnitSpriteCode _m)
        {
            // Builds or rebuilds one standby unit: picks its data by dominion (0 reads the player
            // list, anything else the enemy list) and index, starts the status panel build, sets
            // its sprite and controller, places it by legion, mirrors the other side, then shifts
            // it off its resting spot for a later move tween.
            float exec_time = Time.realtimeSinceStartup;
            isMake++;
            var d = (_m.dominion == 0 ? userdata.unitData.player : userdata.unitData.enemy)[_m.index];
            Debug.Log($"Unit作成開始【{d.unique}】: _m.num={_m.num} _m.dominion={_m.dominion} _m.index={_m.index}");
            StartCoroutine(ctrlMain.CreateUnitStatus(_m, d));
            if (_m.remake)
            {
                // On a remake the previous motion is stopped before the sprite and CtrlInit
                // replace the unit's state.
                standby[_m.num].GetComponent<UnitMotionControl>().Stop();
            }
            standby[_m.num].GetComponent<UnitMotionControl>().sprite.sprite
                = AssetLoad.Load<Sprite>(_m.image);
            // ConvertLocalLocation turns the global slot number into [division, position]; only
            // the division element is passed on to CtrlInit.
            List<int> na = calc.ConvertLocalLocation(_m.num);
            standby[_m.num].GetComponent<UnitMotionControl>().CtrlInit(na[0], d,
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.sprite, unitSprite, this, calc);
            // Slot numbers on the second dominion are offset by 18, so n is the side-local index;
            // for example num 20 on dominion 1 gives n = 2, which picks legion position 2 and
            // layer order 2.
            int n = (_m.dominion == 0 ? _m.num : _m.num - 18);
            Debug.Log($"【配置設定】　_m.legion={_m.legion} _m.num={_m.num} _m.dominion ( l )={n}");
            switch (_m.legion)
            {
                // defaultStandbyPosition is assigned before PositionFlip runs, so it keeps the
                // unmirrored legion coordinate; UnitMoveFirst negates its x for units whose D is 3
                // or more. A legion outside 1 to 3 leaves the position untouched.
                case 1: standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion1[n]; break;
                case 2: standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion2[n]; break;
                case 3: standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion3[n]; break;
            }
            if (_m.dominion == 1)
            {
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.flipX = true;
                standby[_m.num].transform.PositionFlip();
            }
            standby[_m.num].GetComponent<UnitMotionControl>().sprite.sortingOrder = unitSprite.layerOrder[n];
            standby[_m.num].GetComponent<UnitMotionControl>().Normal();
            if (particle)
                standby[_m.num].GetComponent<UnitMotionControl>().SetAilment(_m.ailment);
            // Shifts the unit along x by 20 (15 on a remake), positive for dominion 0 and negative
            // otherwise, so it starts away from defaultStandbyPosition; for a player unit resting
            // at x = -4 the start is 16, and UnitMoveFirst tweens it back.
            var wt = _m.remake ? 15 : 20;
            if (_m.dominion == 0)
            {
                standby[_m.num].transform.position = new Vector3(standby[_m.num].transform.position.x + wt, standby[_m.num].transform.position.y, standby[_m.num].transform.position.z);
            }
            else
            {
                standby[_m.num].transform.position = new Vector3(standby[_m.num].transform.position.x - wt, standby[_m.num].transform.position.y, standby[_m.num].transform.position.z);
            }
            // Sprite visibility comes straight from the tag's enable flag, independent of the
            // placement above.
            if (_m.enable)
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.enabled = true;
            else
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.enabled = false;
            isMake--;
            exec_time = Time.realtimeSinceStartup - exec_time;
            Debug.Log("--[" + _m.num.ToString("00") + " ユニットオブジェクト作成時間(総合)：" + exec_time.ToString("0.00000") + "] ");
            yield break;
        }
        /// <summary>
        /// ユニットオブジェクト移動処理(初回作り直し含む)
        /// </summary>
        /// <returns></returns>
        IEnumerator UnitMoveFirst()
        {

            // Unit entry waits until the warfare plate has gone (HideWarfarePlate clears
            // isWarfare) and the surprise plate count has dropped to zero, so units slide in only
            // after the opening plates.
            yield return new WaitForSecondsSkipFunc(() => { return isWarfare; });
            yield return new WaitForSecondsSkipFunc(() => { return isSurprise > 0; });

            Debug.Log("初回ユニット移動：" + standby.Count);
            // Each standby unit tweens along x over 0.5 seconds with a bounce; units with D below
            // 3 are staggered by 0.02 seconds per index, the rest by 0.01 seconds per index offset
            // by 18. The tween start and complete callbacks move _isAction so waits on isAction
            // include these motions.
            for (int i = 0; i < standby.Count; i++)
            {
                if (standby[i].GetComponent<UnitMotionControl>().D < 3)
                {
                    standby[i].transform.DOMoveX(standby[i].GetComponent<UnitMotionControl>().defaultStandbyPosition.x, 0.5f)
                        .SetDelay(i * 0.02f).SetEase(Ease.OutBounce)
                        .OnStart(() => { _isAction++; })
                        .OnComplete(() => { _isAction--; });
                }
                else
                {
                    standby[i].transform.DOMoveX(-standby[i].GetComponent<UnitMotionControl>().defaultStandbyPosition.x, 0.5f)
                        .SetDelay((i - 18) * 0.01f).SetEase(Ease.OutBounce)
                        .OnStart(() => { _isAction++; })
                        .OnComplete(() => { _isAction--; });
                }
                // Slots 0, 6 and 12 map to BTL_Player 0, 1 and 2; for each of these with units, a
                // leader whose first movement id is T001 or T002 gets battle sound 14 and any
                // other gets sound 0, then the loop pauses 0.1 real seconds, which also delays the
                // start of the later tweens.
                if (i == 0 || i == 6 || i == 12)
                {
                    if (calc.BTL_Player[(i == 0 ? 0 : (i == 6 ? 1 : 2))].CheckUnit() == 0) continue;
                    if (calc.BTL_Player[(i == 0 ? 0 : (i == 6 ? 1 : 2))].LEADER.unitDatas.movement[0].id == "T001"
                    || calc.BTL_Player[(i == 0 ? 0 : (i == 6 ? 1 : 2))].LEADER.unitDatas.movement[0].id == "T002")
                    {
                        SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[14]);
                    }
                    else
                    {
                        SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[0]);
                    }
                    yield return new WaitForSecondsRealtime(0.1f);
                }
            }
            yield break;
        }
        /// <summary>
        /// ユニットオブジェクト移動処理
        /// </summary>
        /// <returns></returns>
        IEnumerator UnitMove(string mode)
        {
            // Flags the stage as moving first so concurrent waits on isStage hold from this frame,
            // turns off the monochrome effect that TheWorld enables, and starts the scenery move
            // only after the unit-building wait.
            isStage = true;
            mainCamera.GetComponent<PostEffectMonoTone>().enabled = false;
            yield return new WaitForSecondsSkipFunc(() => { return isMake > 0; });
            Scenery.GetComponent<StageData>().StageMove(mode);
            // For the in direction, division cursors are hidden and the standby area move waits on
            // the scenery; for any other mode both moves start together.
            if (mode == "in")
            {
                foreach (var d in ctrlMain.statusDiviPanels)
                {
                    if (d.IsNull()) continue;
                    DivisionStatusController ctrl = d.GetComponent<DivisionStatusController>();
                    foreach (Image i in ctrl.cursor) i.enabled = false;
                }
                yield return new WaitForSecondsSkipFunc(() => isStage);
            }
            unitSprite.StandbyAreaMove(mode);
            yield break;
        }

        /// <summary>
        /// Creates the division plate at once; the coroutine wrapper lets the diviPlate tag go
        /// through StartCoroutineSynchronized like the other tags.
        /// </summary>
        IEnumerator CreateDiviOlate(DiviPlateCode dpc)
        {
            ctrlMain.CreateDivisionPanel(dpc);
            yield break;
        }

        /// <summary>
        /// 師団ステータスオブジェクト作成
        /// </summary>
        /// <param name="usc"></param>
        /// <param name="dpc"></param>
        /// <returns></returns>
        IEnumerator CreateDivisionStatus(List<UnitSpriteCode> usc, List<DiviPlateCode> dpc)
        {
            // Starts from six default plate codes and overwrites the slot named by each received
            // plate's legion, so a division with no diviPlate tag keeps its default.
            List<DiviPlateCode> divi = DataSetDef.SetInitialize<DiviPlateCode>(6);
            yield return new WaitForSecondsSkipFunc(() => { return isMake > 0; });
            List<int> legCount = new List<int>() { 0, 0 };
            for (int i = 0; i < dpc.Count; i++)
            {
                legCount[dpc[i].dominion] = dpc[i].legion + 1;
            }
            List<int> legNo = new List<int>() { 5, 11, 17, 23, 29, 35 };
            List<UnitSpriteCode>
             leg0 = new List<UnitSpriteCode>(),
             leg1 = new List<UnitSpriteCode>(),
             leg2 = new List<UnitSpriteCode>(),
             leg3 = new List<UnitSpriteCode>(),
             leg4 = new List<UnitSpriteCode>(),
             leg5 = new List<UnitSpriteCode>();
            // Buckets units into six groups of six global slots: 0 to 5 go to leg0, 6 to 11 to
            // leg1 and so on, with 30 and above all going to leg5; a unit with num 14 lands in
            // leg2.
            for (int i = 0; i < usc.Count; i++)
            {
                if (usc[i].num < 6) leg0.Add(usc[i]); else if (usc[i].num < 12) leg1.Add(usc[i]); else if (usc[i].num < 18) leg2.Add(usc[i]);
                else if (usc[i].num < 24) leg3.Add(usc[i]); else if (usc[i].num < 30) leg4.Add(usc[i]); else leg5.Add(usc[i]);
            }
            for (int i = 0; i < dpc.Count; i++)
            {
                divi[dpc[i].legion] = dpc[i];
            }
            Debug.Log($"leg0({leg0.Count})=" + (leg0.Count == 0 ? "N/A" : string.Join("/", leg0.ConvertAll(a => a.num.ToString()).ToArray())));
            Debug.Log($"leg1({leg1.Count})=" + (leg1.Count == 0 ? "N/A" : string.Join("/", leg1.ConvertAll(a => a.num.ToString()).ToArray())));
            Debug.Log($"leg2({leg2.Count})=" + (leg2.Count == 0 ? "N/A" : string.Join("/", leg2.ConvertAll(a => a.num.ToString()).ToArray())));
            Debug.Log($"leg3({leg3.Count})=" + (leg3.Count == 0 ? "N/A" : string.Join("/", leg3.ConvertAll(a => a.num.ToString()).ToArray())));
            Debug.Log($"leg4({leg4.Count})=" + (leg4.Count == 0 ? "N/A" : string.Join("/", leg4.ConvertAll(a => a.num.ToString()).ToArray())));
            Debug.Log($"leg5({leg5.Count})=" + (leg5.Count == 0 ? "N/A" : string.Join("/", leg5.ConvertAll(a => a.num.ToString()).ToArray())));
            // Divisions 0 and 3 are always built with their units; 1, 4, 2 and 5 are built only
            // when they hold units and otherwise get the placeholder overload, whose first
            // argument is 0 for divisions 1 and 2 and 1 for divisions 4 and 5. Each build is
            // awaited before the next, alternating sides.
            yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg0, divi[0], calc.battleDivision[0]));
            yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg3, divi[3], calc.battleDivision[3]));
            if (leg1.Count > 0)
                yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg1, divi[1], calc.battleDivision[1]));
            else
                ctrlMain.CreateDiviStatus(0, 1);
            if (leg4.Count > 0)
                yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg4, divi[4], calc.battleDivision[4]));
            else
                ctrlMain.CreateDiviStatus(1, 4);
            if (leg2.Count > 0)
                yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg2, divi[2], calc.battleDivision[2]));
            else
                ctrlMain.CreateDiviStatus(0, 2);
            if (leg5.Count > 0)
                yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg5, divi[5], calc.battleDivision[5]));
            else
                ctrlMain.CreateDiviStatus(1, 5);
            // Clearing CreateStatus after the cursor is created is the condition BattleInit waits
            // on before it creates the stance window and removes the fade panel.
            ctrlMain.CreateTargetCursor();
            ctrlMain.CreateStatus = false;
            yield break;
        }

        /// <summary>
        /// 障害情報オブジェクト作成
        /// </summary>
        /// <param name="_f"></param>
        /// <returns></returns>
        IEnumerator CreateField(FieldDatacode _f)
        {
            // The first predicate is true only while a Cutin coroutine is running and the stage is
            // moving; then the tag's cutin flag adds a wait on the cutin when cutins are shown,
            // and the isAction wait keeps field info behind unit actions.
            yield return new WaitForSecondsSkipFunc(() => { return startCutin && isStage; });
            if (_f.cutin)
                if (viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            yield return new WaitForSecondsSkipFunc(() => { return isAction > 0; });
            yield return StartCoroutine(ctrlField.CreateField(_f));
            yield break;
        }
        /// <summary>
        /// 戦術効果アイコンオブジェクト作成
        /// </summary>
        /// <param name="_t"></param>
        /// <returns></returns>
        IEnumerator CreateTacticsEffectIcon(TacticsEffectIconCode _t)
        {
            // Icons are rebuilt from scratch on each tag: all are deleted, then one is created per
            // entry with a non-empty icon name on the side the entry names. An empty effect list
            // therefore just clears the icons.
            if (_t.cutin)
                if (viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            ctrlTactics.DeleteAll();
            if (_t.eff.Count > 0)
            {
                foreach (TacticsEffectIconCode.TacticsEffetInstance item in _t.eff)
                {
                    if (item.icon.IsEmpty()) continue;
                    ctrlTactics.CreateTacticsEffectIcon(item.side, ctrlTactics.GetIcons(item.icon), item.text);
                }
            }
            yield break;
        }

        /// <summary>
        /// 戦局背景などを作成
        /// </summary>
        /// <param name="_reg"></param>
        /// <returns></returns>
        IEnumerator BattleInit(RegistCode _reg)
        {
            // Marks the view shown, loads the background bundle, builds a full-texture sprite with
            // a centred pivot and 1 pixel per unit, and unmounts the bundle once StageData has the
            // sprite.
            IsShow = true;
            yield return AssetLoad.AssetBundleMount("backimage/" + _reg.scenery); //背景
            Texture2D tx = AssetLoad.Load<Texture2D>("backimage/" + _reg.scenery);
            Scenery.GetComponent<StageData>().CreateStage(Sprite.Create(tx, new Rect(0, 0, tx.width, tx.height), new Vector2(0.5f, 0.5f), 1f), _reg.scenery);
            AssetLoad.AssetBundleUnMount("backimage/" + _reg.scenery);
            // Music plays only in battle mode and only when the tag names a track.
            if (!_reg.music.IsEmpty() && gamedata.battleData.mode)
            {
                Debug.Log("音楽ファイル：" + _reg.music);
                yield return AssetLoad.AssetBundleMount("musicaudio/" + _reg.music);
                AudioClip ac = AssetLoad.Load<AudioClip>("musicaudio/" + _reg.music);
                Scenery.GetComponent<StageData>().MusicPlay(ac);
            }
            //画面演出
            if (statusMode == 0) ctrlMain.SetActiveDivisonParent(false); else ctrlMain.SetActiveDivisonParent(true);
            // The fade of the white panel scales with xWait; the panel object stays active until
            // this coroutine reaches its end.
            yield return fadePanel.GetComponent<UnityEngine.UI.Image>().DOFade(0, 0.5f * xWait).WaitForCompletion();
            // Preloads the assets the deployed units may need: each unit's personal particle
            // (effects[0]) and sound (effects[1]), and each tactic's display particles, sounds and
            // voice. particleCache and soundCache record names already mounted so a second unit
            // with the same effect does not mount it again; voices are not recorded and are
            // mounted for each tactic that names one.
            for (int i = 0; i < calc.battleDivision.Count; i++)//部隊数分
            {
                if (calc.battleDivision[i].CheckUnit() == 0)
                    continue;
                for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)//カード数分
                {
                    if (!calc.battleDivision[i].CheckUnit(j))
                        continue;
                    DataSet.UnitData wf_data = calc.battleDivision[i].unit[j];
                    if (!wf_data.unitDatas.effects[0].IsEmpty())
                    {
                        if (particleCache.FindIndex(a => a == wf_data.unitDatas.effects[0]) == -1)
                        {
                            particleCache.Add(wf_data.unitDatas.effects[0]);
                            yield return AssetLoad.AssetBundleMount("Particle@" + wf_data.unitDatas.effects[0]);
                            Debug.Log("パーティクル読み込み[個人]：" + wf_data.unitDatas.effects[0]);
                        }
                    }
                    if (!wf_data.unitDatas.effects[1].IsEmpty())
                    {
                        if (soundCache.FindIndex(a => a == wf_data.unitDatas.effects[1]) == -1)
                        {
                            soundCache.Add(wf_data.unitDatas.effects[1]);
                            yield return AssetLoad.AssetBundleMount("effectaudio/" + wf_data.unitDatas.effects[1]);
                            Debug.Log("効果音読み込み[個人]：" + wf_data.unitDatas.effects[1]);
                        }
                    }
                    foreach (DataSet.TacticsData tac in wf_data.unitDatas.tactics)
                    {
                        // Empty tactic ids are skipped before the tacticsDataSet lookup.
                        if (tac.id.IsEmpty()) continue;
                        DataSet.TacticsDataSet tc = UserDataSet.tacticsDataSet.Find(a => a.id == tac.id);
                        for (int x = 0; x < tc.display.Count; x++)
                        {
                            if (!tc.display[x].IsEmpty())
                            {
                                if (particleCache.FindIndex(a => a == tc.display[x]) == -1)
                                {
                                    particleCache.Add(tc.display[x]);
                                    yield return AssetLoad.AssetBundleMount("Particle@" + tc.display[x]);
                                    Debug.Log("パーティクル読み込み[戦術]：" + tc.display[x]);
                                }
                            }
                        }
                        for (int x = 0; x < tc.sound.Count; x++)
                        {
                            if (!tc.sound[x].IsEmpty())
                            {
                                if (soundCache.FindIndex(a => a == tc.sound[x]) == -1)
                                {
                                    soundCache.Add(tc.sound[x]);
                                    yield return AssetLoad.AssetBundleMount("effectaudio/" + tc.sound[x]);
                                    Debug.Log("効果音読み込み[戦術]：" + tc.sound[x]);
                                }
                            }
                        }
                        if (!tc.voice.IsEmpty())
                        {
                            yield return AssetLoad.AssetBundleMount("voiceaudio/" + tc.voice);
                            Debug.Log("音声読み込み[戦術]：" + tc.voice);
                        }
                    }
                }
            }
            // Every shared battle sound and three fixed effect clips are mounted before the
            // opening plates start.
            for (int i = 0; i < DataSetDef.STR_BATTLE_SOUNDS.Count; i++) yield return AssetLoad.AssetBundleMount("effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[i]);
            yield return AssetLoad.AssetBundleMount("effectaudio/TMA1_click9in2");
            yield return AssetLoad.AssetBundleMount("effectaudio/TN11");
            yield return AssetLoad.AssetBundleMount("effectaudio/TN08");
            // The warfare plate is started without waiting; in battle mode the surprise plates run
            // to completion, and the next wait holds while the warfare plate is still up and
            // surprise plates remain.
            StartCoroutine(ShowWarfarePlate(_reg.time));
            if (gamedata.battleData.mode) yield return StartCoroutine(ShowSurprisePlate(_reg.surprise));
            yield return new WaitForSecondsSkipFunc(() => { return isWarfare && isSurprise > 0; });
            // The opening voice clip is loaded, its bundle unmounted, and the loaded clip is what
            // reaches PlayVoice.
            if (!_reg.voice.IsEmpty())
            {
                yield return AssetLoad.AssetBundleMount("voiceaudio/" + _reg.voice);
                AudioClip audioClip = AssetLoad.Load<AudioClip>("voiceaudio/" + _reg.voice);
                AssetLoad.AssetBundleUnMount("voiceaudio/" + _reg.voice);
                SoundManager5.Instance.PlayVoice(audioClip, _reg.voice, dupe: 0);
            }
            // makeEnd marks the battlefield ready; the stance window and the removal of the fade
            // panel still wait for CreateDivisionStatus to clear ctrlMain.CreateStatus.
            makeEnd = true;
            yield return new WaitForSecondsSkipFunc(() => { return ctrlMain.CreateStatus; });
            ctrlStance.CreateWindow();
            fadePanel.SetActive(false);
            Debug.Log("＋＋戦闘表示準備完了＋＋");
            yield break;
        }

        /// <summary>
        /// 開戦プレート消去
        /// </summary>
        public void HideWarfarePlate()
        {
            // Called from the plate tween's final callback; clearing isWarfare releases the waits
            // in ShowWarfarePlate, ShowResultPlate, ShowSurprisePlate, UnitMoveFirst and
            // BattleInit.
            Debug.Log("開戦プレート消去");
            isWarfare = false;
        }
        /// <summary>
        /// 開戦プレート表示
        /// </summary>
        /// <returns></returns>
        IEnumerator ShowWarfarePlate(int time)
        {
            // time indexes warfarePanleImages directly and picks the caption, 0 giving the first
            // caption and any other value the second, so time must be a valid sprite index.
            Debug.Log("開戦プレート表示");
            WarfarePanle.GetComponent<Image>().sprite = warfarePanleImages[time];
            if (time == 0)
                WarfarePanleText.text = "開戦";
            else
                WarfarePanleText.text = "夜戦";
            WarfarePanle.SetActive(true);
            MoveWarfarePanle();
            yield return new WaitForSecondsSkipFunc(() => { return isWarfare; });
            yield break;
        }

        /// <summary>
        /// リザルトプレート表示
        /// </summary>
        /// <returns></returns>
        IEnumerator ShowResultPlate(int result)
        {
            Debug.Log("戦闘結果プレート表示");
            // Resets the plate to its off-screen start and re-arms isWarfare, which the previous
            // MoveWarfarePanle had cleared, so the final wait holds until this plate has left.
            WarfarePanle.GetComponent<RectTransform>().localPosition = new Vector3(800, 80, 0);
            isWarfare = true;
            // In battle mode a negative result plays one ending track and zero or above plays the
            // other.
            if (gamedata.battleData.mode)
            {
                if (result < 0)
                {
                    yield return AssetLoad.AssetBundleMount("musicaudio/td15_bgm23");
                    AudioClip ac = AssetLoad.Load<AudioClip>("musicaudio/td15_bgm23");
                    SoundManager5.Instance.PlayBgm(ac, false);
                }
                else
                {
                    yield return AssetLoad.AssetBundleMount("musicaudio/td15_bgm24");
                    AudioClip ac = AssetLoad.Load<AudioClip>("musicaudio/td15_bgm24");
                    SoundManager5.Instance.PlayBgm(ac, false);
                }
            }
            // The raw result is rewritten into a sprite index for warfarePanleImages: -3 and -1
            // give 2, 1 gives 5, 2 and 3 give 4, -2 gives 3, anything else 0. Whether attacker is
            // 0 changes only the captions, and for a nonzero attacker 2, 3 and -2 share one
            // caption. For example result 3 with attacker 0 shows sprite 4.
            if (gamedata.battleData.attacker == 0)
            {
                switch (result)
                {
                    case -3:
                    case -1: WarfarePanleText.text = "完勝"; result = 2; break;
                    case 1: WarfarePanleText.text = "全滅"; result = 5; break;
                    case 2:
                    case 3: WarfarePanleText.text = "敗走"; result = 4; break;
                    case -2: WarfarePanleText.text = "優勢"; result = 3; break;
                    default: WarfarePanleText.text = "引分"; result = 0; break;
                }
            }
            else
            {
                switch (result)
                {
                    case -3:
                    case -1: WarfarePanleText.text = "完勝"; result = 2; break;
                    case 1: WarfarePanleText.text = "陥落"; result = 5; break;
                    case 2:
                    case 3: WarfarePanleText.text = "防衛"; result = 4; break;
                    case -2: WarfarePanleText.text = "防衛"; result = 3; break;
                    default: WarfarePanleText.text = "引分"; result = 0; break;
                }
            }
            WarfarePanle.GetComponent<Image>().sprite = warfarePanleImages[result];
            WarfarePanle.SetActive(true);
            MoveWarfarePanle();
            yield return new WaitForSecondsSkipFunc(() => { return isWarfare; });
            yield break;
        }
        /// <summary>
        /// 戦闘開始プレートを動かす
        /// </summary>
        void MoveWarfarePanle()
        {
            // Slides the plate to anchor x 0 in 0.75 * xWait, holds 0.5 seconds unscaled, slides
            // to -830, then calls HideWarfarePlate; the opening and result plates both use this.
            Sequence seq = DOTween.Sequence();
            seq.Append(WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(0, 0.75f * xWait).SetEase(Ease.OutExpo)).AppendInterval(0.5f)
                .Append(WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(-830f, 0.75f * xWait).SetEase(Ease.InExpo))
                .AppendCallback(() => { HideWarfarePlate(); });
        }


        /// <summary>
        /// 奇襲プレート消去
        /// </summary>
        public void HideSurprisePlate(GameObject obj)
        {
            // Each plate's removal lowers the count raised when it was created; ClickSkip can zero
            // the count directly instead.
            isSurprise--;
            Destroy(obj);
        }
        /// <summary>
        /// 奇襲プレートを作成
        /// </summary>
        /// <param name="divi"></param>
        /// <returns></returns>
        IEnumerator ShowSurprisePlate(List<int> divi)
        {
            // Plates appear only after the warfare plate is gone. Each entry of divi is a division
            // number 0 to 5 indexing both pos and magnitude; 0 to 2 start at x = -750 with prefab
            // 1, 3 to 5 at 750 with prefab 0.
            yield return new WaitForSecondsSkipFunc(() => { return isWarfare; });
            int x = 750;
            List<int> magnitude = new List<int>() { 294, 392, 392, 294, 392, 392 };
            List<Vector3> pos = new List<Vector3>()
            {
                new Vector3(-x,  68,0), new Vector3(-x,-128,0), new Vector3(-x, 264,0),
                new Vector3( x,  68,0), new Vector3( x,-128,0), new Vector3( x, 264,0)
            };
            for (int i = 0; i < divi.Count; i++)
            {
                Debug.Log("＋＋＋奇襲プレート作成＋＋＋");
                // Raising isSurprise before the plate exists keeps BattleInit and UnitMoveFirst
                // waiting for it. For divi value 4 the plate starts at (750, -128), slides to
                // anchor x 392, holds 0.25 * xWait, returns to 750 and is destroyed by
                // HideSurprisePlate.
                isSurprise++;
                GameObject obj = Instantiate(surprisePanlePrefab[(divi[i] < 3 ? 1 : 0)], surpriseParent.transform);
                obj.GetComponent<RectTransform>().localPosition = pos[divi[i]];
                obj.name = (string.Format("Surp:{0}", divi[i]));
                // Plates are staggered by 0.1 * xWait real seconds each.
                yield return new WaitForSecondsRealtime(0.1f * xWait);
                Sequence _seq = DOTween.Sequence();
                _seq.Append(obj.GetComponent<RectTransform>().DOAnchorPosX((divi[i] < 3 ? -magnitude[divi[i]] : magnitude[divi[i]]), 1f * xWait).SetEase(Ease.OutExpo))
                    .AppendInterval(0.25f * xWait).Append(obj.GetComponent<RectTransform>().DOAnchorPosX((divi[i] < 3 ? -x : x), 1f * xWait).SetEase(Ease.InExpo))
                    .AppendCallback(() => { HideSurprisePlate(obj); });
            }
            // ClickSkip runs only while plates remain and is stopped once the count wait ends, so
            // a key press after the plates finish is not handled here.
            var col = StartCoroutine(ClickSkip());
            yield return new WaitForSecondsSkipFunc(() => { return isSurprise > 0; });
            if (col != null) StopCoroutine(col);
            yield break;
        }
        /// <summary>
        /// 奇襲開始時のスキップ処理
        /// </summary>
        /// <returns></returns>
        IEnumerator ClickSkip()
        {
            // Polls once per frame; any key sets isSurprise to 0 and completes all running tweens,
            // so the plate waits end at once instead of counting down plate by plate.
            while (isSurprise > 0)
            {
                if (Input.anyKeyDown)
                {
                    isSurprise = 0;
                    Debug.Log("クリック スキップ");
                    DG.Tweening.DOTween.CompleteAll(false);
                    break;
                }
                yield return null;
            }
            yield break;
        }

        /// <summary>
        /// 戦闘演出 
        /// </summary>
        /// <returns></returns>
        IEnumerator ShowMotion(RegistCode _reg)
        {
            Debug.Log("戦闘表示開始");
            IsShow = true;
            yield break;
        }
        /// <summary>
        /// 画面表示終了 たまにスキップ(戦局ウィンドウを開けると終了する)
        /// </summary>
        /// <returns></returns>
        IEnumerator CloseMotion()
        {
            Debug.Log("戦闘表示終了");
            IsShow = false;
            yield break;
        }
        /// <summary>
        /// 全てのオブジェクトを実行する
        /// </summary>
        /// <returns></returns>
        IEnumerator AllComplete()
        {
            Debug.Log("全表示終了");
            DOTween.CompleteAll(false);
            yield break;
        }

        /// <summary>
        /// 画面暗転解除
        /// </summary>
        /// <returns></returns>
        public IEnumerator BlackIn()
        {
            Debug.Log("フェードイン");
            // Unlike the fade in BattleInit, these use a fixed 0.5 seconds not scaled by xWait;
            // BlackIn deactivates the panel when its fade completes and then pauses another 0.5
            // real seconds, while BlackOut reactivates the panel before fading it to opaque.
            yield return fadePanel.GetComponent<UnityEngine.UI.Image>().DOFade(0, 0.5f).OnComplete(() => { fadePanel.SetActive(false); }).WaitForCompletion();
            yield return new WaitForSecondsRealtime(0.5f);
            yield break;
        }
        /// <summary>
        /// 画面暗転
        /// </summary>
        /// <returns></returns>
        public IEnumerator BlackOut()
        {
            Debug.Log("フェードアウト");
            fadePanel.SetActive(true);
            yield return fadePanel.GetComponent<UnityEngine.UI.Image>().DOFade(1, 0.5f).WaitForCompletion();
            yield break;
        }
        public void SetNavigation()
        {
        }

        /// <summary>
        /// オブジェクトを削除する
        /// </summary>
        /// <returns></returns>
        IEnumerator Delete()
        {
            Debug.Log("終了消去処理 Delete()");
            yield return new WaitForSecondsSkipFunc(() => { return isAction == 0; });
            Debug.Log("移動終了+++");
            for (int i = 0; i < 8; i++)
            {
                standby[i].GetComponent<UnitMotionControl>().isMode = 0;
            }
            // Restores the modal and clears isWaitModal, undoing what OnActiveWaitModal set up.
            CoreModalControl.Instance.RestorModal();
            isWaitModal = false;
            yield break;
        }

        /// <summary>
        /// 待機モーダルを有効化する
        /// </summary>
        void OnActiveWaitModal()
        {
            // The isWaitModal flag stops repeated modal tags from activating waitCanvas more than
            // once; SetLock(false) here is paired with SetLock(true) in OnPassiveWaitModal.
            Debug.Log($"<b>isWaitModal=</b>{isWaitModal}");
            if (!isWaitModal)
            {
                Debug.Log($"＋＋モーダル化[{waitCanvas.name}]＋＋＋");
                CoreModalControl.Instance.ActiveModal(waitCanvas);
                CoreModalControl.Instance.SetLock(false);
                isWaitModal = true;
                Debug.Log($"<color=#FF4444>--ウエイトモーダル表示({isWaitModal})--</color>");
            }
        }

        /// <summary>
        /// スキップ可有効化して指定時間（もしくはスキップされる）待って解除する
        /// </summary>
        /// <returns></returns>
        IEnumerator OnPassiveWaitModal()
        {
            // After the skip wait the modal is locked again and restored, and isWaitModal,
            // isTagExe and modalMode are reset together so the next modal tag starts from a clear
            // state.
            yield return new WaitForSecondsSkipFunc(() => { return !isClickSkip; });
            CoreModalControl.Instance.SetLock(true);
            CoreModalControl.Instance.RestorModal();
            isWaitModal = false;
            isTagExe = false;
            modalMode = false;
            Debug.Log($"<color=#FF4444>--ウエイトモーダル解除-実行-({isWaitModal})--</color>");
            yield break;
        }

        /// <summary>
        /// 終了時表示復元
        /// </summary>
        /// <returns></returns>
        IEnumerator RoundBattlingEnd()
        {
            // The timeout is -1 with click mode on and zWait seconds otherwise, with the
            // isClickSkip predicate applied in both cases; only afterwards is roundBattling
            // cleared on BattleControl.
            yield return new WaitForSecondsSkipFunc(isClick ? -1f : zWait, () => { return !isClickSkip; });
            ctrl.roundBattling = false;
            Debug.Log($"<color=#FF4444>--ラウンド戦闘終了処理-実行-({ctrl.roundBattling})--</color>");
            yield break;
        }
        /// <summary>
        /// アシストスキルカットイン
        /// </summary>
        /// <returns></returns>
        IEnumerator AssistCutin()
        {
            // Plays every entry collected by assist tags as one batch once the stage and
            // standby-area wait allows, then empties the list so the next batch starts fresh.
            yield return new WaitForSecondsSkipFunc(() => { return isStage && isStandbyMove; });
            ctrlAssist.SetPlay();
            Debug.Log($"<color=orange>++アシストカットイン開始[{_assistCutinTag.Count}](cutin:{isCutin})++</color>");
            ctrlAssist.CutinUnit(_assistCutinTag);
            yield return new WaitForSecondsSkipFunc(() => isCutin);
            _assistCutinTag.Clear();
            yield break;
        }
        /// <summary>
        /// アシストスキルカットイン新式
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        IEnumerator AssistCutin2(AssistCutinCode cc)
        {
            // side selects the per-side controller, so every AssistCutinCode.side value must index
            // ctrlAssist2.
            ctrlAssist2[cc.side].SetPlay();
            Debug.Log($"<color=#8b4513>++新式アシストカットイン開始[{_assistCutinTag.Count}](cutin:{isCutin})++</color>");
            ctrlAssist2[cc.side].CutinUnit(cc);
            yield return new WaitForSecondsSkipFunc(() => isCutin);
            _assistCutinTag.Clear();
            yield break;
        }

        /// <summary>
        /// 戦術カットイン
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        IEnumerator Cutin(CutinCode cc)
        {
            // startCutin is raised before any wait so CreateField and CreateVersusPanel see the
            // cutin from the moment it is queued, and lowered only after the cutin stops playing.
            // Type 0 uses the unit cutin; any other type loads a full image from the mainimage
            // bundle and unmounts the bundle after building the sprite.
            startCutin = true;
            ctrlCutin.SetPlay();
            yield return new WaitForSecondsSkipFunc(() => { return isStage && isStandbyMove; });
            Debug.Log($"<color=#d2691e>++戦術カットイン開始[{cc.type}](cutin:{isCutin})++</color>");
            if (cc.type == 0)
            {
                ctrlCutin.CutinUnit(cc);
            }
            else
            {
                yield return AssetLoad.AssetBundleMount("mainimage/" + cc.image);
                Texture2D tx = AssetLoad.Load<Texture2D>("mainimage/" + cc.image);
                ctrlCutin.CutinGrap(cc, Sprite.Create(tx, new Rect(0, 0, tx.width, tx.height), new Vector2(0.5f, 0.5f), 1f));
                AssetLoad.AssetBundleUnMount("mainimage/" + cc.image);
            }
            yield return new WaitForSecondsSkipFunc(() => isCutin);
            startCutin = false;
            yield break;
        }

        /// <summary>
        /// 対決パネルを作成
        /// </summary>
        /// <param name="_v"></param>
        /// <returns></returns>
        IEnumerator CreateVersusPanel(VersusPanelCode _v)
        {
            Debug.Log("+++バーサスパネル+++");
            Debug.Log(
                $"_v.cutin={_v.cutin} viewCutin={viewCutin} isCutin={isCutin}/startCutin={startCutin}");
            // Same gating as CreateField: a running cutin with the stage moving, then the tag's
            // own cutin flag when cutins are shown.
            yield return new WaitForSecondsSkipFunc(() => { return startCutin && isStage; });
            if (_v.cutin)
                if (viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            ctrlVersus.CreatePanel(_v);
            yield break;
        }

        /// <summary>
        /// 戦闘行動作成追加
        /// </summary>
        /// <returns></returns>
        IEnumerator Action(ActionCode ac)
        {
            // Plays one unit's part of an exchange: readies the battle object at ac.locate with
            // the data of global unit ac.num, binds status panels, waits for stage, standby area,
            // cutin and its own waiting flag, then shows the motion for ac.mode, damage figures,
            // particles and the life outcome. Attack and defence arrive as separate action tags
            // and run side by side.
            float exec_time = Time.realtimeSinceStartup;
            isAction++;
            // The wait further down reads this same flag, so it holds until the motion control
            // clears it.
            battles[ac.locate].GetComponent<UnitMotionControl>().waiting = true;
            // ac.num is the global unit number; a conversion result of [1, 3] reads unit 3 of
            // battleDivision 1.
            List<int> _n = calc.ConvertLocalLocation(ac.num);
            Debug.Log($"総合番号：{ac.num} => [師団：{_n[0]} 位置：{_n[1]}]");
            DataSet.UnitData ud = calc.battleDivision[_n[0]].unit[_n[1]];
            Debug.Log($"行動処理【{ud.unique}】　行動タイプ：{(ac.type == 0 ? "攻撃" : "防御")}　絶対番号：{ac.num}　戦闘師団：{ac.division}　相対位置：{ac.locate}");
            battles[ac.locate].SetActive(true);
            // The sprite and ailment particles stay hidden until the waits below pass, so the unit
            // does not appear before its stage and cutin timing.
            battles[ac.locate].GetComponent<UnitMotionControl>().sprite.enabled = false;
            battles[ac.locate].GetComponent<UnitMotionControl>().SwitchAilmentParticle(false);
            battles[ac.locate].GetComponent<UnitMotionControl>()
                .ActionInit(ud, ac, AssetLoad.Load<Sprite>(ac.image));
            // The unit status panel is always bound to this motion control; the division panel
            // only when statusMode is 1.
            statusUnitPanels[ac.num].GetComponent<UnitStatusControl>().SetMotionControl(battles[ac.locate].GetComponent<UnitMotionControl>());
            if (statusMode == 1)
                statusDiviPanels[ac.division].GetComponent<DivisionStatusController>().SetMotionControl(battles[ac.locate].GetComponent<UnitMotionControl>());
            string tg;
            if (ac.type == 0)
            {
                tg = $"<color=#FF0000>ATT-No.{ac.num}</color>\n";
                Debug.Log($"<color=red>++攻撃側処理[{ac.num}](cutin:{isCutin})++</color>");
            }
            else
            {
                tg = $"<color=#00FF00>DEF-No.{ac.num}:mode={ac.mode} :value={ac.value}</color>\n";
                Debug.Log($"<color=green>--防御側処理[{ac.num}](cutin:{isCutin})--</color>");
            }
            // The coloured line stays in the tag test builder while this action runs and is
            // removed at the end by Replace on the same string.
            tagTest.builder.Append(tg);
            yield return new WaitForSecondsSkipFunc(() => isStage);
            yield return new WaitForSecondsSkipFunc(() => isStandbyMove);
            if (ac.cutin)
                if (viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            yield return new WaitForSecondsSkipFunc(() => { return battles[ac.locate].GetComponent<UnitMotionControl>().waiting; });
            float wait_time = Time.realtimeSinceStartup - exec_time;
            Debug.Log($"<color=#008844>＋{(ac.type == 0 ? "攻撃" : "防御")}各種待機終了({ac.num})--[待機時間：{wait_time.ToString("0.00000")}]</color>");
            Debug.Log($"＋{(ac.type == 0 ? "攻撃" : "防御")}待機後の処理開始+[{ac.num}]");
            // A unit being resuscitated stays hidden here and goes straight to its Resuscitation
            // motion below.
            if (ac.life != "Resuscitation")
            {
                //フォアグラウンドを表示
                battles[ac.locate].GetComponent<UnitMotionControl>().sprite.enabled = true;
            }
            battles[ac.locate].GetComponent<UnitMotionControl>().SwitchAilmentParticle(true);
            // The speech board is created only for attackers with a script; script[0] names the
            // board and script[1] is logged, so a script list needs at least two entries.
            if (ac.type == 0 && ac.script != null && ac.script.Count > 0)
            {
                Debug.Log($"+攻撃セリフ表示+[{ac.script[0]}]={ac.script[1]}");
                attackerBoard = Instantiate(attackerBoardPrefab, variousParent.transform);
                attackerBoard.SetActive(false);
                attackerBoard.GetComponent<AttackScript>().Init(viewCamera,
                    variousParent, battles[ac.locate].GetComponent<UnitMotionControl>().guideBeacons[4],
                    new Vector2(0, 25), this);
                attackerBoard.GetComponent<AttackScript>().name = string.Format($"AS :{ac.script[0]}");
                attackerBoard.transform.SetSiblingIndex(0);
                attackerBoard.gameObject.SetActive(true);
                StartCoroutine(attackerBoard.GetComponent<AttackScript>().View(ac.script));
            }
            // Staggers the hit by ac.delay * 0.075 real seconds, not scaled by xWait; a delay of 4
            // waits 0.3 seconds.
            yield return new WaitForSecondsRealtime(ac.delay * 0.075f);
            Debug.Log($"ユニットオブジェクト：{battles[ac.locate].name} activ? {battles[ac.locate].activeSelf}");
            // Parry and Block share one motion whose push is +0.5 for divisions 0 to 2 and -0.5
            // otherwise; any other mode plays no motion at this step.
            switch (ac.mode)
            {
                case "Hit":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Hit(0.25f * xWait);
                    break;
                case "Heal":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Heal();
                    break;
                case "Parry":
                case "Block":
                    battles[ac.locate].GetComponent<UnitMotionControl>()
                        .Parrying(0.25f * xWait, (ac.division < 3 ? 0.5f : -0.5f));
                    break;
                case "Evade":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Evade(0.25f * xWait);
                    break;
            }
            if (viewPlate)
                StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Panel(ac, viewCamera, variousParent));
            // Damage figures are awaited only for Hit, Heal, Block and Zero, so Parry and Evade
            // have no damage pass.
            switch (ac.mode)
            {
                case "Hit":
                case "Heal":
                case "Block":
                case "Zero":
                    yield return StartCoroutine(
                        battles[ac.locate].GetComponent<UnitMotionControl>()
                            .Damage(ac, viewCamera, damageParent)
                    );
                    break;
            }
            GameObject _eff = null;
            // en picks the side's self-explosion transform, 0 for divisions below 3 and 1
            // otherwise. The particle needs both a named effect and the particle option, and with
            // typeExplosion it plays at that side transform rather than with a null parent.
            var en = (ac.division < 3 ? 0 : 1);
            if (!ac.particle.IsEmpty() && particle)
            {
                Debug.Log($"効果パーティクル:{ac.particle} / 効果音:{ac.sound}");
                _eff = AssetLoad.Load<GameObject>("particle@" + ac.particle);
                if (ac.typeExplosion)
                    StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(_eff, ac.sound, Beacon.Hit, selfExplosion[(en)].transform));
                else
                    StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(_eff, ac.sound, Beacon.Hit, null));
            }
            Debug.Log($"[{ac.division},{ac.locate}]<{(ac.type == 0 ? "攻撃" : "防御")}>エフェクト={(_eff.IsNull() ? "<Null>" : _eff.name)}");
            if (particle)
                battles[ac.locate].GetComponent<UnitMotionControl>().SetAilment(ac.ailment, false);
            if (ac.selfExp && particle)
            {
                selfExplosion[(ac.division < 3 ? 0 : 1)].GetComponent<ParticleSystem>().Play();
                SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/");
            }
            // Unknown or empty life values fall to default and return to the normal pose; Death,
            // Resuscitation, Recovery and Revive are awaited before the counter drops, so isAction
            // stays raised through them.
            switch (ac.life)
            {
                default:
                    Debug.Log("通常待機モーション");
                    battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
                    break;
                case "Death":
                    Debug.Log("死亡モーション");
                    yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Dead());
                    break;
                case "Resuscitation":
                    Debug.Log("蘇生モーション");
                    yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Resuscitation());
                    battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
                    break;
                case "Recovery":
                case "Revive":
                    Debug.Log("再生モーション");
                    yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>()
                        .Recovery(ac.type, ac.hp[0], viewCamera, damageParent, variousParent, ac.life));
                    battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
                    break;
            }
            // After lowering isAction the coroutine waits on isAction > 0, so setting isClick and
            // removing the tag text happen for all units of the exchange together.
            isAction--;
            exec_time = Time.realtimeSinceStartup - exec_time;
            Debug.Log($"<color=green>＋{(ac.type == 0 ? "攻撃" : "防御")}側処理終了({ac.num})--[処理時間：{exec_time.ToString("0.00000")}]</color>");
            yield return new WaitForSecondsSkipFunc(() => { return isAction > 0; });
            battles[ac.locate].GetComponent<UnitMotionControl>().isClick = true;
            tagTest.builder.Replace(tg, string.Empty);
            yield break;
        }


        /// <summary>
        /// ユニットステータスを更新する行動予約
        /// </summary>
        /// <param name="_c">師団番号・位置・行動タグ</param>
        /// <returns></returns>
        IEnumerator EntryUpdateUnit(UnitUpdateCode _c)
        {
            // Selects the division, applies the status change to the unit panel, and applies
            // recovery values in a second step after a wait on the battle unit's recoveryEvent.
            Debug.Log($"<color=blue>--ステータス更新(ユニット)[{_c.num}]--</color>");
            yield return new WaitForSecondsSkipFunc(() => { return isStage; });
            if (_c.cutin)
                if (viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            ctrlMain.DivisionSelect(_c.division);
            statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().StatusUpdata(_c);
            if (_c.recovery.Count > 0)
            {
                yield return new WaitForSecondsSkipFunc(() => { return (!battles[_c.locate].GetComponent<UnitMotionControl>().recoveryEvent); });
                statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().RecoveryUpdata(_c);
            }
            Debug.Log($"<color=blue>--ステータス(ユニット)更新終了[{_c.num}]--</color>");
            yield break;
        }

        /// <summary>
        /// 師団ステータスを更新する予約
        /// </summary>
        /// <param name="_c">師団番号・位置・行動タグ</param>
        /// <returns></returns>
        IEnumerator EntryUpdateDivi(DiviUpdateCode _c)
        {
            // Waits like the unit update, then hands the whole code to the division panel; the
            // recovery values are only logged here.
            Debug.Log($"<color=blue>--ステータス更新(師団)[{_c.division}](cutin:{isCutin})--</color>");
            yield return new WaitForSecondsSkipFunc(() => { return isStage; });
            if (_c.cutin)
                if (viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            Debug.Log($"<color=#8888FF>--ステータス(師団)更新実行[{_c.division}組][{_c.locate}番][再生HP:" +
                $"{string.Join("/", _c.recovery.ConvertAll(a => a.ToString()).ToArray())}]--</color>");
            statusDiviPanels[_c.division].GetComponent<DivisionStatusController>().StatusUpdata(_c);
            Debug.Log($"<color=blue>--ステータス(師団)更新終了[{_c.division}]--</color>");
            yield break;
        }

        /// <summary>
        /// 戦闘結果表示
        /// </summary>
        /// <returns></returns>
        IEnumerator ViewResult()
        {
            // Pauses 1 * xWait, then applies the encounter explosion particle check, before the
            // result window reads _resultTag, which the result tag decoded just before starting
            // this coroutine.
            yield return new WaitForSecondsSkip(1f * xWait);
            yield return new WaitForSecondsSkip(-1f, () => { return encountExplosion.GetComponent<ParticleSystem>().isPlaying; });
            Debug.Log("戦闘結果表示");
            ctrlResult.View(_resultTag);
            yield break;
        }

        /// <summary>
        /// 戦闘会話進行
        /// </summary>
        /// <param name="_sc"></param>
        /// <returns></returns>
        public IEnumerator BattleScript(ScriptCode _sc)
        {
            // Waits on unit actions, activates the script canvas as modal only if it is not
            // already showing, runs the script, then makes waitCanvas the active modal again.
            yield return new WaitForSecondsSkipFunc(() => { return isAction > 0; });
            Debug.Log($"戦闘会話(.IsShow:{battleScript.GetComponent<ScriptControl>().IsShow}):{_sc.lines}");
            if (!battleScript.GetComponent<ScriptControl>().IsShow)
            {
                Debug.Log($"＋＋モーダル化[{battleScript.name}]＋＋＋");
                CoreModalControl.Instance.ActiveModal(battleScript);
            }
            yield return StartCoroutine(battleScript.GetComponent<ScriptControl>().ViewScript(_sc));
            Debug.Log($"＋＋モーダル化[{waitCanvas.name}]＋＋＋");
            CoreModalControl.Instance.ActiveModal(waitCanvas);
            yield break;
        }
        /// <summary>
        /// 戦闘会話終了
        /// </summary>
        /// <returns></returns>
        public IEnumerator BattleScriptEnd()
        {
            // Restores the modal state before hiding the script panel.
            CoreModalControl.Instance.RestorModal();
            Debug.Log($"<b>IsShow=</b>{battleScript.GetComponent<ScriptControl>().IsShow}");
            battleScript.GetComponent<ScriptControl>().HideScript();
            Debug.Log("戦闘会話終了");
            yield break;
        }

        IEnumerator TheWorld(bool b)
        {
            // The monochrome post effect is switched on after any showing cutin; UnitMove switches
            // it back off.
            if (b)
                if(viewCutin)
                    yield return new WaitForSecondsSkipFunc(() => isCutin);
            mainCamera.GetComponent<PostEffectMonoTone>().enabled = b;
            yield break;
        }

        void encuntExplosion()
        {
            // Only in particle mode: plays the encounter explosion and battle sound 9.
            if (particle)
            {
                encountExplosion.GetComponent<ParticleSystem>().Play();
                SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[9]);
            }
        }

        /// <summary>
        /// 待機ができないユニットオブジェクトの調整
        /// </summary>
        void StandByUpdata()
        {
            // Hides the standby sprite of each dead unit; the standby index is division * 6 +
            // slot, so slot 2 of division 4 is index 26.
            for (int i = 0; i < calc.battleDivision.Count; i++)
            {
                if (calc.battleDivision[i].CheckUnit() == 0) continue;
                for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
                {
                    if (!calc.battleDivision[i].CheckUnit(j)) continue;
                    if (calc.battleDivision[i].unit[j].DEATH)
                        standby[(i * 6) + j].GetComponent<UnitMotionControl>().sprite.enabled = false;
                }
            }
        }

        /// <summary>
        /// 待機ユニットセリフ演出
        /// </summary>
        void EncountScript(EncountScript es)
        {
            // Reuses the attacker board prefab for standby speech, parented under variousParent
            // like attack speech.
            standby[es.num].GetComponent<UnitMotionControl>().StandbyScriptView(
                attackerBoardPrefab, variousParent, viewCamera, es.script);
        }

        /// <summary>
        /// 併用演算
        /// </summary>
        /// <param name="tag"></param>
        public override void OnExecCue(string[] tag)
        {
            // tag[0] is the command and the rest its arguments, decoded by each code type;
            // commands not listed fall through the switch untouched, and tactical is accepted but
            // does nothing.
            Debug.Log($"{tag[0]}.タグ処理：tag[" + string.Join("/", tag) + "]");
            switch (tag[0])
            {
                #region オープニング
                case "open":
                    StartCoroutineSynchronized(ShowMotion(_registTag));
                    break;

                case "close":
                    StartCoroutineSynchronized(CloseMotion());
                    break;
                #endregion

                // make and diviPlate append to the lists that diviStatus hands to
                // CreateDivisionStatus, so all unit and plate tags must arrive before diviStatus.
                case "make":
                    //引数分オブジェクト作成
                    UnitSpriteCode us = new UnitSpriteCode();
                    us.Decode(tag);
                    StartCoroutineSynchronized(Units(us));
                    _unitLegionTags.Add(us);
                    Debug.Log($"<b>[{tag[0]}]ユニット作成</b>");
                    break;

                case "diviPlate":
                    //引数分オブジェクト作成
                    DiviPlateCode dp = new DiviPlateCode();
                    dp.Decode(tag);
                    StartCoroutineSynchronized(CreateDiviOlate(dp));
                    _diviLegionTag.Add(dp);
                    Debug.Log($"<b>[{tag[0]}]師団プレート作成</b>");
                    break;

                case "field":
                    //引数文背景変化
                    FieldDatacode _f = new FieldDatacode();
                    _f.Decode(tag);
                    StartCoroutineSynchronized(CreateField(_f));
                    Debug.Log($"<b>[{tag[0]}]フィールド情報作成</b>");
                    break;

                case "diviStatus":
                    //引数分オブジェクト作成
                    StartCoroutineSynchronized(CreateDivisionStatus(_unitLegionTags, _diviLegionTag));
                    Debug.Log($"<b>[{tag[0]}]師団ステータス作成(レギオン表示)</b>");
                    break;

                case "makeStart":
                    makeStart = true;
                    Debug.Log($"<b>[{tag[0]}]ユニット情報作成終了</b>");
                    break;

                case "tacticsIcons":
                    //引数分オブジェクト作成
                    TacticsEffectIconCode te = new TacticsEffectIconCode();
                    te.Decode(tag);
                    StartCoroutineSynchronized(CreateTacticsEffectIcon(te));
                    Debug.Log($"<b>[{tag[0]}]戦術効果アイコン</b>");
                    break;

                // regist decodes into the shared _registTag, the same object the open tag passes
                // to ShowMotion.
                case "regist":
                    //背景画像生成
                    _registTag.Decode(tag);
                    StartCoroutineSynchronized(BattleInit(_registTag));
                    Debug.Log($"<b>[{tag[0]}]戦場作成</b>");
                    break;

                case "unitUpdate":
                    //レギオンが行動終了後に実行される
                    UnitUpdateCode rs = new UnitUpdateCode();
                    rs.Decode(tag);
                    StartCoroutineSynchronized(EntryUpdateUnit(rs));
                    break;

                // Every division cursor is hidden before the update is queued.
                case "diviUpdate":
                    //レギオンが行動終了後に実行される
                    for (int i = 0; i < statusDiviPanels.Count; i++)
                    {
                        if (statusDiviPanels[i].IsNull()) continue;
                        statusDiviPanels[i].GetComponent<DivisionStatusController>().CursorHideAll();
                    }
                    DiviUpdateCode riv = new DiviUpdateCode();
                    riv.Decode(tag);
                    StartCoroutineSynchronized(EntryUpdateDivi(riv));
                    break;

                case "assist2":
                    if(viewCutin)
                    {
                        AssistCutinCode action = new AssistCutinCode();
                        action.Decode(tag);
                        StartCoroutineSynchronized(AssistCutin2(action));
                    }
                    Debug.Log($"<b>[{tag[0]}]新式アシストスキルカットイン開始</b>");
                    break;

                // assist only collects entries and assistView plays the collected batch; with
                // cutins off, neither collects nor plays.
                case "assist":
                    if (viewCutin)
                    {
                        CutinCode assist = new CutinCode();
                        assist.Decode(tag);
                        _assistCutinTag.Add(assist);
                    }
                    Debug.Log($"<b>[{tag[0]}]アシストスキルカットイン集計</b>");
                    break;

                case "assistView":
                    if (viewCutin)
                    {
                        StartCoroutineSynchronized(AssistCutin());
                    }
                    Debug.Log($"<b>[{tag[0]}]アシストスキルカットイン開始</b>");
                    break;

                case "cutin":
                    if (viewCutin)
                    {
                        CutinCode cc = new CutinCode();
                        cc.Decode(tag);
                        StartCoroutineSynchronized(Cutin(cc));
                    }
                    Debug.Log($"<b>[{tag[0]}]戦術スキルカットイン</b>");
                    break;

                case "vsPanel":
                    VersusPanelCode vP = new VersusPanelCode();
                    vP.Decode(tag);
                    StartCoroutineSynchronized(CreateVersusPanel(vP));
                    break;

                case "action":
                    ActionCode _c = new ActionCode();
                    _c.Decode(tag);
                    StartCoroutineSynchronized(Action(_c));
                    break;

                case "tactical":
                    break;

                case "delete":
                    StartCoroutineSynchronized(Delete());
                    break;

                case "viewResult":
                    // tag[1] must parse as an int; it is the raw result code that ShowResultPlate
                    // maps to a plate.
                    StartCoroutineSynchronized(ShowResultPlate(int.Parse(tag[1])));
                    break;

                case "modal":
                    OnActiveWaitModal();
                    break;

                case "restore":
                    StartCoroutineSynchronized(OnPassiveWaitModal());
                    break;

                case "lastFight":
                case "lastAttack":
                    StartCoroutineSynchronized(RoundBattlingEnd());
                    break;

                #region ラウンド制
                // nextRound runs the same inward move as unitIn.
                case "nextRound":
                    StartCoroutineSynchronized(UnitMove("in"));
                    break;
                #endregion

                case "result":
                    _resultTag.Decode(tag);
                    StartCoroutineSynchronized(ViewResult());
                    break;

                case "script":
                    ScriptCode sc = new ScriptCode();
                    sc.Decode(tag);
                    StartCoroutineSynchronized(BattleScript(sc));
                    break;

                case "scriptEnd":
                    StartCoroutineSynchronized(BattleScriptEnd());
                    break;

                // makeGeographic replaces _geograpTag with a freshly decoded object and starts
                // nothing.
                case "makeGeographic":
                    _geograpTag = new GeographicCode();
                    _geograpTag.Decode(tag);
                    break;

                case "blackin":
                    StartCoroutineSynchronized(BlackIn());
                    break;
                case "blackout":
                    StartCoroutineSynchronized(BlackOut());
                    break;
                case "unitFirst":
                    StartCoroutineSynchronized(UnitMoveFirst());
                    break;

                case "unitIn":
                    StartCoroutineSynchronized(UnitMove("in"));
                    break;

                case "unitOut":
                    StartCoroutineSynchronized(UnitMove("out"));
                    break;

                // explosion, standbyUpdata, LastStatusUpdata, encountScript and modal run
                // immediately inside OnExecCue instead of going through
                // StartCoroutineSynchronized.
                case "explosion":
                    encuntExplosion();
                    break;

                case "theWorld":
                    StartCoroutineSynchronized(TheWorld(true));
                    break;

                case "standbyUpdata":
                    StandByUpdata();
                    break;

                case "LastStatusUpdata":
                    ctrlEncount.EncountUpdata();
                    break;

                case "encountScript":
                    EncountScript es = new EncountScript();
                    es.Decode(tag);
                    EncountScript(es);
                    break;

            }
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="obj"></param>
        public override void SetInitialize(object obj)
        {
        }
        public override void DrawUpdate()
        {
        }
    }
}
