/*
 * Handles the battle menu buttons. Each command handler records its choice in the public
 * commandMode field, and most of them play the click clip through SoundManager5. Commands that end
 * the player's turn (retreat, win skip, battle start) also lock the menu through
 * ButtonsFullSwitch, so a second command cannot be issued. commandMode goes back to NULL in Start,
 * Show and CloseTactical. Tactical, status and option display are handed off to
 * TacticalInterfaceControl, MainPanelControl and OptionControl.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using CoreSystem;

namespace BattleSystem
{
    /// <summary>
    /// バトル時のＵＩ操作系
    /// </summary>
    public class BattleUiHandler : ComponentsBase
    {

        /// <summary>
        /// Clip played by every handler here that makes a sound.
        /// </summary>
        [SerializeField] AudioClip click = null;
        [SerializeField] AudioClip cancel = null;
        [SerializeField] AudioClip others = null;

        [SerializeField] TacticalInterfaceControl ctrlTactical = null;
        [SerializeField] BattleCalc calc = null;
        [SerializeField] FieldPanelControl field = null;
        [SerializeField] MainPanelControl main = null;

        /// <summary>
        /// Starts at -1; nothing in this class changes it.
        /// </summary>
        public int target = -1;     // 効果対象の有効敵含めた戦場の配置番号

        public List<GameObject> MENUs { get { return menuButtons; } }
        public List<GameObject> DIVISIONs { get { return divisionArea; } }
        public List<GameObject> DIVIs { get { return diviButtons; } }
        public List<GameObject> STANCEs { get { return stanceButtons; } }
        [SerializeField] GameObject membrane = null;             // ホバー防止膜
        [SerializeField] List<GameObject> menuButtons;
        [SerializeField] List<GameObject> divisionArea;
        [SerializeField] List<GameObject> diviButtons;
        [SerializeField] List<GameObject> stanceButtons;
        [SerializeField] GameObject encountArea = null; // 選択スキルの概要表示！
        [SerializeField] List<GameObject> statusButtons;
        /// <summary>
        /// Reading this property reassigns statusButtons to the main panel's list each time, so the
        /// serialized list is replaced on first access.
        /// </summary>
        public List<GameObject> UNITS { get { return statusButtons = main.statusUnitPanels; } }
        public GameObject ENCOUNT { get { return encountArea; } }

        [SerializeField] GameObject fieldPanel = null;  // 敵味方の情報パネル
        public GameObject FIELD { get { return fieldPanel; } }

        public bool buttonEnable; // メンバ表示ボタン押下可能状態
        /// <summary>
        /// Set true by Show, false by Hide, and to the given flag by ButtonsFullSwitch.
        /// </summary>
        public bool ButtonStatus;

        [HideInInspector] public CommandMode commandMode;
        /// <summary>
        /// NULL (-1) means no command is pending; the other values are what the handlers store.
        /// </summary>
        public enum CommandMode
        {
            NULL = -1,
            撤退 = 1000,
            勝利Skip = 2000,
            戦闘開始 = 3000,
            戦術スキル = 10000, スキル一覧 = 11000, ステータス = 12000, スタンス = 13000
        }


        void Start()
        {
            InitMenu();
        }


        void InitMenu()
        {
            commandMode = CommandMode.NULL;
        }


        // Update is called once per frame
        void Update()
        {

        }





        /// <summary>
        /// メニュー表示
        /// </summary>
        public void Show()
        {
            for (int i = 0; i < menuButtons.Count; i++)
            {
                menuButtons[i].SetActive(true);
                // Assigned inside the loop, so an empty menuButtons list leaves ButtonStatus
                // unchanged.
                ButtonStatus = true;
            }
            // Showing the menu also discards any command chosen earlier.
            InitMenu();
        }

        /// <summary>
        /// メニュー消去
        /// </summary>
        public void Hide()
        {
            for (int i = 0; i < menuButtons.Count; i++)
            {
                menuButtons[i].SetActive(false);
                ButtonStatus = false;
            }
        }

        /// <summary>
        /// 選択ボタンの膜処理有無
        /// </summary>
        public void ButtonsFullSwitch(bool b)
        {
            // The membrane is active exactly when the buttons are not interactable, covering them
            // while they are locked.
            membrane.SetActive(!b);
            for (int i = 0; i < MENUs.Count; i++)
                MENUs[i].GetComponent<Button>().interactable = b;
            ButtonStatus = b;
        }






        /// <summary>
        /// 敵のポジション表示を行うかどうかの判定
        /// </summary>
        public bool ViewEnemyTarget()
        {
            // Always returns true.
            bool flag = true;
            return flag;
        }


        public void WinSkip(ButtonEventData b)
        {
            // Win skip is accepted only when difficulty is below 2 or debug switch 2 is on;
            // otherwise the press does nothing, with no sound and the buttons left enabled.
            if (_userData.gameData.difficulty < 2 || GameDatas.debugSwitch[2])
            {
                Debug.Log("勝利スキップ");
                ButtonsFullSwitch(false);
                commandMode = CommandMode.勝利Skip;
                SoundManager5 m = SoundManager5.Instance;
                m.PlaySystem(string.Empty, click, 0f);
            }
        }
        /// <summary>
        /// 撤退指示
        /// </summary>
        public void Escape(ButtonEventData b)
        {
            Debug.Log("撤退");
            ButtonsFullSwitch(false);
            commandMode = CommandMode.撤退;
            SoundManager5 m = SoundManager5.Instance;
            m.PlaySystem(string.Empty, click, 0f);
        }
        /// <summary>
        /// 戦術モード移行
        /// </summary>
        public void OpenTactical()
        {
            Debug.Log("戦術選択パネル表示");
            SoundManager5 m = SoundManager5.Instance;
            m.PlaySystem(string.Empty, click, 0f);
            commandMode = CommandMode.戦術スキル;
            // The parameterless overload passes -1; the int overload forwards its argument
            // unchanged.
            ctrlTactical.View(-1);
        }
        public void OpenTactical(int n)
        {
            Debug.Log("戦術選択パネル表示");
            SoundManager5 m = SoundManager5.Instance;
            m.PlaySystem(string.Empty, click, 0f);
            commandMode = CommandMode.戦術スキル;
            ctrlTactical.View(n);
        }
        /// <summary>
        /// 戦術モード終了
        /// </summary>
        public void CloseTactical()
        {
            Debug.Log("戦術選択パネル消去");
            // Only clears the mode; hiding the panel is not done here.
            commandMode = CommandMode.NULL;
        }

        /// <summary>
        /// 戦闘開始指示
        /// </summary>
        public void BattleStart()
        {
            Debug.Log("戦闘開始");
            // unLockFlag on BattleCalc is cleared before the menu is locked. Unlike the other
            // commands, no click sound is played.
            calc.unLockFlag = false;
            ButtonsFullSwitch(false);
            commandMode = CommandMode.戦闘開始;
        }

        public void CloseInformation()
        {
            Debug.Log("師団効果情報消去");
        }

        public void Option()
        {
            Debug.Log("設定");
            SoundManager5 m = SoundManager5.Instance;
            m.PlaySystem(string.Empty, click, 0f);
            // Opening options does not change commandMode or lock the menu.
            OptionControl.OnShow();
        }
        /// <summary>
        /// ステータス表示切替
        /// </summary>
        public void Status()
        {
            Debug.Log("ステータス切替");
            SoundManager5 m = SoundManager5.Instance;
            m.PlaySystem(string.Empty, click, 0f);
            // Toggling is done by MainPanelControl; commandMode is left as it is.
            main.statusViewSelect();
        }
        /// <summary>
        /// HELP表示切替
        /// </summary>
        public void Help()
        {

        }

        /// <summary>
        /// Both overrides of the base class hooks are empty.
        /// </summary>
        public override void ResetControlComponents()
        {

        }


        /// <summary>
        /// 継承先クラスの初期設定
        /// </summary>
        public override void SetControlComponents()
        {
        }
    }

}
