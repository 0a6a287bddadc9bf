/*
 * Drives an in-battle debug overlay. Each frame while the info flag is on, it copies state from
 * the BattleView, BattleCalc and BattleControl references into text labels, and keyboard keys
 * toggle the canvas, the debug panel, the initiative view and that refresh itself. UI buttons call
 * the public handlers to dump saved unit and division data to the log, switch Unity logging, set
 * the panel opacity, and enter or leave an effect-test mode. Entering that mode hides the standby
 * objects and moves the battle controller to テスト終了; returning restores them and sends it to 戦闘前会話,
 * both with procWaitSwitch set to 4. The object deactivates itself at Start when RootManager
 * reports isStart.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using DataSet;
using static DataSet.PlayerDataExtensions;
using CoreSystem;


namespace BattleSystem
{
    /// <summary>
    /// デバッグメニュー操作
    /// </summary>
    public class TagTestController : MonoBehaviour
    {
        [HeaderAttribute("UI Information")]
        /// <summary>キャンバス設定</summary>
        public Canvas canvas;
        /// <summary>デバックパネル</summary>
        public GameObject debugPanel;
        /// <summary>エフェクトテストパネル</summary>
        public GameObject effectTestPanel;
        /// <summary>テストログ出力</summary>
        public Toggle consoleLog;
        /// <summary>デバッグSurprise</summary>
        public TextMeshProUGUI isSurprise;
        /// <summary>デバッグAction</summary>
        public TextMeshProUGUI isAction;
        /// <summary>デバックProc</summary>
        public TextMeshProUGUI isProc;
        /// <summary>デバックWaitSwitch</summary>
        public TextMeshProUGUI isWaitSwitch;
        /// <summary>デバックSkip</summary>
        public TextMeshProUGUI isSkip;
        /// <summary>デバッグCutIn</summary>
        public TextMeshProUGUI isCutin;
        /// <summary>DebugAuto</summary>
        public TextMeshProUGUI isAuto;
        /// <summary>デバッグP2E</summary>
        public TextMeshProUGUI isP2E;
        /// <summary>デバックE2P</summary>
        public TextMeshProUGUI isE2P;
        /// <summary>システム情報</summary>
        public TextMeshProUGUI initiativeView;
        /// <summary>エフェクトテストボタン</summary>
        public Button effTest;

        /// <summary>エフェクトテストコントローラー</summary>
        public EffectTestController ETC;

        /// <summary>エフェクトテストを使用可能にするか</summary>
        [HideInInspector]
        public bool effectTestButton = true;
        /// <summary>表示＆非表示フラグ</summary>
        bool display = true;
        /// <summary>情報含めて 表示＆非表示フラグ</summary>
        bool panel = true;
        /// <summary>情報 表示＆非表示フラグ</summary>
        bool info = true;
        /// <summary>情報 表示＆非表示フラグ</summary>
        [HideInInspector]
        public bool initiative = true;

        /// <summary>スキル範囲</summary>
        [HideInInspector]
        public int range = 0;
        /// <summary>スキル対象</summary>
        [HideInInspector]
        public int side = 0;
        /// <summary>範囲補正</summary>
        [HideInInspector]
        public int multi = 0;
        /// <summary>
        /// Set by Setwindow to match whether the debug panel was last shown or hidden through that
        /// method.
        /// </summary>
        bool isView = false;
        /// <summary>テストログ格納用messbox</summary>
        [HideInInspector]
        public System.Text.StringBuilder builder = new System.Text.StringBuilder();

        [HideInInspector]
        public int type;
        bool isPlay = false;
        /// <summary>
        /// True between OnEffectTestButton and OnEffectTestReturn; while it is set, Keypad7 cannot
        /// toggle the debug panel.
        /// </summary>
        bool effectTestMode = false;

        // BattleViewから取得する変数
        public BattleView _view;
        // BattleCalcから取得する変数
        public BattleCalc _calc;
        // BattleControlから取得する変数
        public BattleControl _ctrl;

        /// <summary>
        /// Reads UserDataSet.Save on each access instead of caching it, so the dump reflects
        /// whatever save object is current.
        /// </summary>
        protected UserDataSet _userData => UserDataSet.Save;


        void Start()
        {
            // The effect-test panel and its button start disabled; Update enables the button only
            // during command input.
            effectTestPanel.SetActive(false);
            this.effTest.interactable = false;

            // Deactivating the object here also stops Update, so none of the labels or key toggles
            // run in that case.
            if (CoreSystem.RootManager.RootManager.isStart)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Logs the saved player and enemy unit lists and division lists, each section headed by
        /// its count; nothing appears if ConsoleLog has switched logging off.
        /// </summary>
        public void ViewUnitData()
        {
            Debug.Log($"--- unitdata.player:{_userData.unitData.player.Count} -----------------------------------");
            foreach (var item in _userData.unitData.player)
            {
                Debug.Log($"・UnitData[{item.unique}(Lv:{item.levelData.level}/Rank:{item.levelData.rank})] type={item.unitDatas.type}  HP={item.hp.now}/{item.hp.max}");
            }
            Debug.Log($"--- unitdata.enemy:{_userData.unitData.enemy.Count} -----------------------------------");
            foreach (var item in _userData.unitData.enemy)
            {
                Debug.Log($"・UnitData[{item.unique}(Lv:{item.levelData.level}/Rank:{item.levelData.rank})] type={item.unitDatas.type}  HP={item.hp.now}/{item.hp.max}");
            }
            Debug.Log($"--- divisions.player:{_userData.divisions.player.Count} -----------------------------------");
            foreach (var item in _userData.divisions.player)
            {
                // Empty division slots print as <None>, so a division holding unit A followed by
                // an empty slot logs as unit=A/<None>.
                Debug.Log($"[{item.unique}] unit=" + string.Join("/", item.unit.ConvertAll(a => a == null ? "<None>" : a.unique).ToArray()));
            }
            Debug.Log($"--- divisions.enemy:{_userData.divisions.enemy.Count} -----------------------------------");
            foreach (var item in _userData.divisions.enemy)
            {
                Debug.Log($"[{item.unique}] unit=" + string.Join("/", item.unit.ConvertAll(a => a == null ? "<None>" : a.unique).ToArray()));
            }
        }

        public void SetOpactiy(float val)
        {
            // Only the alpha follows val while the RGB stays fixed, so 0 makes the panel image
            // fully transparent and 1 fully opaque.
            debugPanel.GetComponent<Image>().color = new Color(1f, 0.39215687f, 0.9411765f, val);
        }

        public void Setwindow(bool b)
        {
            isView = b;
            debugPanel.SetActive(b);
        }

        public void ConsoleLog()
        {
            // This flag belongs to Unity's default logger, so it silences every Debug.Log call in
            // the program, not just this overlay's.
            Debug.logger.logEnabled = consoleLog.isOn;
        }

        public void OnEffectTestButton()
        {
            effectTestMode = true;
            effectTestPanel.SetActive(true);
            debugPanel.SetActive(false);
            for (int i = 0; i < _view.standby.Count; i++)
            {
                _view.standby[i].SetActive(false);
            }
            // The coroutine runs on the EffectTestController found on the panel object itself, not
            // on the ETC field.
            StartCoroutine(effectTestPanel.GetComponent<EffectTestController>().Init());
            // Moves the battle controller to the テスト終了 phase with procWaitSwitch 4, the same wait
            // value OnEffectTestReturn uses.
            _ctrl.battleProc = BattleControl.BattleProc.テスト終了;
            _ctrl.procWaitSwitch = 4;
        }


        public void OnEffectTestReturn()
        {
            effectTestMode = false;
            effectTestPanel.SetActive(false);
            debugPanel.SetActive(true);
            for (int i = 0; i < _view.standby.Count; i++)
            {
                _view.standby[i].SetActive(true);
            }
            // Battle objects are hidden on return so the scene goes back to its standby layout
            // before the 戦闘前会話 phase.
            for (int i = 0; i < _view.battles.Count; i++)
            {
                _view.battles[i].SetActive(false);
            }
            _ctrl.battleProc = BattleControl.BattleProc.戦闘前会話;
            _ctrl.procWaitSwitch = 4;
        }

        void Update()
        {
            // While info is false, the labels and the effect-test button stay frozen at their last
            // state.
            if (info)
            {
                // エフェクトテストボタン
                if (effectTestButton && _ctrl.battleProc == BattleControl.BattleProc.コマンド入力)
                {
                    // The button is usable only when effectTestButton allows it and the controller
                    // is in the コマンド入力 phase.
                    this.effTest.interactable = true;
                }
                else
                {
                    this.effTest.interactable = false;
                }

                // When optionData is null, isSurprise keeps its previous text.
                if (!CoreExtensions.IsNull(_view.optionData))
                {
                    isSurprise.text = "StatusMode： " + _view.statusMode;
                }
                isAction.text = "行動数： " + _view.isAction;
                isProc.text = "行動序列：" + _ctrl.battleProc;
                isWaitSwitch.text = "実行制御：" + _ctrl.procWaitSwitch;
                isSkip.text = "クリック(実行待機)：" + _view.isClickSkip + "(" + _ctrl.tagExec + ")";
                isCutin.text = "カットイン：" + _view.isCutin;
                isAuto.text = "自動戦闘：" + _view.isAuto;
                isP2E.text = string.Empty;
                isE2P.text = string.Empty;
                // Each target index is printed zero-padded on its own line, so a list [3, 12]
                // yields P2E[0]=03 and P2E[1]=12.
                for (int i = 0; i < _calc.Player2EnemyTargetList.Count; i++)
                {
                    isP2E.text += "P2E[" + i + "]=" + _calc.Player2EnemyTargetList[i].ToString("00") + "\n";
                }
                for (int i = 0; i < _calc.Enemy2PlayerTargetList.Count; i++)
                {
                    isE2P.text += "E2P[" + i + "]=" + _calc.Enemy2PlayerTargetList[i].ToString("00") + "\n";
                }
            }
            
            // Backspace appears in all four key checks, so one press flips display, panel,
            // initiative and info together, while Delete, Keypad7 and Keypad9 each flip a single
            // flag.
            if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace))
            {
                display = !display;
                canvas.enabled = display;
            }
            // Keypad7 is ignored in effect-test mode so the debug panel cannot be toggled over the
            // test panel; Backspace still toggles it.
            if ((Input.GetKeyDown(KeyCode.Keypad7) && effectTestMode == false) || Input.GetKeyDown(KeyCode.Backspace))
            {
                panel = !panel;
                debugPanel.SetActive(panel);
            }
            if (Input.GetKeyDown(KeyCode.Keypad9) || Input.GetKeyDown(KeyCode.Backspace))
            {
                initiative = !initiative;
                initiativeView.gameObject.SetActive(initiative);
            }
            if (Input.GetKeyDown(KeyCode.Backspace))
            {
                info = !info;
            }
        }
    }
}
