/*
 * A persistent singleton overlay that captures Unity log messages, shows the frame rate and
 * exposes debug event buttons. Awake keeps the first instance, marks it DontDestroyOnLoad and
 * subscribes to logMessageReceived; any later copy destroys itself. OnLogMessage sends messages
 * containing "@Monitor$" into a key/value table and other non-warning messages into a bounded
 * list. DrawLogs renders them according to _showlog. F12 toggles the frame counter, the button
 * panel and Unity's logger together.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace CoreSystem
{
    ///<summary>ロード時にログとフレームレートを表示</summary>
    public class LoadScreen : MonoBehaviour
    {
        [SerializeField] private GameObject _enableButtons;
        private static bool EnableLoadScreen = true;
        private static LoadScreen _instance = null;
        /// <summary>
        /// Static, so entries are shared by every instance; AddLog caps the list at _lines.
        /// </summary>
        private static List<string> _logs = new List<string>();
        /// <summary>
        /// 0 hides the panel, 1 shows the monitor values, 2 shows the log list.
        /// </summary>
        private int _showlog = 0;
        [SerializeField] private TextMeshProUGUI _logtext;
        [SerializeField] private TextMeshProUGUI _logtextv;
        [SerializeField] private GameObject _panel;
        private bool _enableButton = true;
        private int frameCount = 0;
        private float elapsedTime = 0;
        private double frameRate = 0;
        [SerializeField] private int _lines = 40;
        [SerializeField] private TextMeshProUGUI _fpstext;
        [SerializeField] private GameObject _backbutton;
        [SerializeField] private GameObject[] _buttons;
        [SerializeField] private TextMeshProUGUI[] _buttonstxt;
        Dictionary<string,string> _fieldlog = new Dictionary<string, string>();

        void Awake()
        {
            if(_instance != null)
            {
                Destroy(this.gameObject);
            }
            else if(this.gameObject.activeSelf)
            {
                _instance = this;
                DontDestroyOnLoad(this.gameObject);

                // コールバックに登録
                Application.logMessageReceived += OnLogMessage;
                DrawLogs();
                // Must exist before Start calls SetDebugEvent, which reads from it.
                _dm = new CoreSystem.DebugMonitor.DebugMonitorFunction(); 
                Debug.Log("LoadScreen.Standby".Green());
            }
        }

        private void OnDestroy()
        {
            // コールバックから削除
            Application.logMessageReceived -= OnLogMessage;
        }
        void Start()
        {
            SetDebugEvent();
        }

        void Update()
        {
            if ( _enableButton )
            {
                frameCount++;
                elapsedTime += Time.deltaTime;

                // Averages over windows of at least half a second; for example, 31 frames in 0.52
                // s gives 59.6.
                if ( 0.5f < elapsedTime )
                {
                    frameRate = System.Math.Round(frameCount / elapsedTime,1, System.MidpointRounding.AwayFromZero );
                    frameCount = 0;
                    elapsedTime = 0f;
                    _fpstext.text = frameRate.ToString();
                }
            }
            if ( Input.GetKeyUp(KeyCode.F12))
            {
                SetEnableButton();
            }
        }
        public void SetEnableButton()
        {
            _enableButton = !_enableButton;
            _enableButtons.SetActive(_enableButton);
            // Hiding the buttons also switches Unity's default logger off, and showing them
            // switches it back on.
            Debug.logger.logEnabled = _enableButton;
        }
        public static bool IsLoaded{get=>_instance!=null;}
        ///<summary>ロード画面を追加する</summary>
        public static void AddLoadScreen()
        {
            {
                // Creates the prefab only when there is no instance; the copy's own Awake then
                // registers it as the singleton.
                if ( _instance == null && EnableLoadScreen )
                {
                    var obj = Resources.Load<GameObject>("LoadScreen2Prefab");
                    var screen = Instantiate( obj);
                    screen.name = "LoadScreen2";
                }
            }
        }
        public void SetScreen(bool b)
        {
        }
        CoreSystem.DebugMonitor.DebugMonitorFunction _dm;
        public void SetDebugEvent()
        {
            var debugs = _dm.GetEventMemo();
            // Buttons and labels are paired by index: with 3 events and 5 labels, the first 3
            // buttons show and the rest are hidden.
            for ( int ii = 0; ii < _buttonstxt.Length; ii++ )
            {
                if(ii < debugs.Count )
                {
                    _buttons[ii].SetActive(true);
                    _buttonstxt[ii].text = debugs[ii];
                }
                else
                {
                    _buttons[ii].SetActive(false);
                }
            }
        }
        public void OnDebugEvent(int n)
        {
            _dm.EventCall(n);
            // Labels are re-read after the call so any change to the event list is shown.
            SetDebugEvent();
        }
        public void LogOut(string s)
        {
        }
        public void LogOutShow()
        {
            _showlog ++;
            // Cycles 0 → 1 → 2 → 0.
            if(2 < _showlog) _showlog = 0;
            DrawLogs();
        }
        /// <summary>
        /// ログメッセージを受け取った時に発火するコールバック
        /// </summary>
        /// <param name="i_logText">ログメッセージ</param>
        /// <param name="i_stackTrace">スタックトレース</param>
        /// <param name="i_type">ログタイプ</param>
        private void OnLogMessage(string i_logText, string i_stackTrace, LogType i_type)
        {
            // Warnings are not stored but still cause a redraw.
            if ( i_type != LogType.Warning)
            {
                if(i_logText.Contains("@Monitor$") )
                {
                    // "@Monitor$ hp = 12" gives key "hp" and value "12"; with no '=' the value is
                    // empty, and text after a second '=' is dropped.
                    var ss = i_logText.Split('=');
                    var key = ss[0].Replace("@Monitor$",string.Empty).Trim();
                    var ss1 = ss.Length > 1 ? ss[1].Trim() : string.Empty;
                    _fieldlog[key] = ss1;
                }
                else
                {
                    AddLog( i_logText );
                }
            }
            DrawLogs();
        }

        public void DrawLogs()
        {
            _panel.SetActive(_showlog > 0);
            DrawLog();
        }
        public void AddLog(string txt)
        {
            // When full, the oldest entry is dropped first: with _lines 40 and 40 entries, index 0
            // is removed before the add.
            if(_lines <= _logs.Count) _logs.RemoveAt(0);
            _logs.Add(txt);
        }
        public void DrawLog()
        {
            if(_showlog > 0)
            {
                if(_logtextv != null)
                {
                    _logtextv.text = string.Empty;
                    foreach(var key in _fieldlog.Keys)
                    {
                        // Rebuilt from empty on every draw, one "key = value" line per monitored
                        // field.
                        _logtextv.text += $"{key} = {_fieldlog[key]}"+System.Environment.NewLine;
                    }
                    _backbutton.SetActive(true);
                }
                if(1 < _showlog)
                {
                    if(_logtext != null)
                    {
                        _logtext.text = string.Empty;
                        // Walks backwards so the newest message appears at the top.
                        for(int ii = _logs.Count - 1 ; 0 <= ii ; ii -- )
                        {
                            _logtext.text += _logs[ii]+System.Environment.NewLine;
                        }
                    }
                    // The back button is shown in mode 1 and hidden in mode 2.
                    _backbutton.SetActive(false);
                }
                else
                    _logtext.text = string.Empty;
            }
        }
    }
}
