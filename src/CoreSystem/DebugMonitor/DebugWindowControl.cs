/*
 * Runs the in-game debug panel: F12 flips the static show flag and activates or hides _mainpanel,
 * and while it is shown the current route node ID is refreshed every frame. Opening copies
 * GameDatas.debugLevel and debugSwitch into the dropdown and toggles and labels up to 32 event
 * buttons with names from the DebugMonitorFunction created in Start. UI callbacks then write
 * straight back into GameDatas, fire a debug event by index, or move the route through
 * RootManager.GoNode and GoNextNode. Start must run before OnShow or SetDebugEvent, because both
 * use _dm.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.RootManager;

namespace CoreSystem.DebugMonitor
{
    public class DebugWindowControl : MonoBehaviour
    {
        [SerializeField]
        GameObject _mainpanel;

        [SerializeField]
        Text _NodeID;

        [SerializeField]
        Text _NodeName;

        [SerializeField]
        InputField _NodeJump;

        [SerializeField]
        Dropdown _debugLevel;

        [SerializeField]
        InputField _difficulty;

        [SerializeField]
        InputField _difficulty2;

        [SerializeField]
        Toggle[] _debugSwitchs;

        [SerializeField]
        Text _text;
        
        /// <summary>
        /// Static, so every instance shares one visibility state; Start applies it, so a newly
        /// loaded panel opens in the last chosen state.
        /// </summary>
        public static bool show = false;

        DebugMonitorFunction _dm;

        void Start()
        {
            // Built here rather than in a field initializer; OnShow or SetDebugEvent before Start
            // would hit a null _dm.
            _dm = new DebugMonitorFunction();
            _mainpanel.SetActive(show);
        }

        void Update()
        {
            // GetKeyUp is true only in the frame the key is released, so holding F12 toggles once.
            if (Input.GetKeyUp(KeyCode.F12))
            {
                OnShow();
            }

            if (show)
            {
                if (GameDatas.Instance != null)
                {
                    // Refreshed every frame while shown, so the label tracks node changes made
                    // elsewhere.
                    _NodeID.text = GameDataSaveSet.Instance.rootManagerSaveSet.currentNode.guid;
                }
            }
        }

        public void OnShow()
        {
            // Flips the flag first so the panel state and the sync below follow the new value.
            show = !show;
            _mainpanel.SetActive(show);
            if (show == true)
            {
                // Setting Dropdown.value and Toggle.isOn raises their change events when the value
                // differs; if those are wired to SetDebugLevel and SetDebugSwitchN they write back
                // the same values.
                _debugLevel.value = GameDatas.debugLevel;

                for (var i = 0; i < _debugSwitchs.Length; i++)
                {
                    string s = string.Format("DebugCanvasPanel/Posision/Toggle{0}/Label", i);
                    GameObject obj = GameObject.Find(s);
                    // _debugSwitchs must not be longer than GameDatas.debugSwitch, or this throws.
                    _debugSwitchs[i].isOn = GameDatas.debugSwitch[i];
                }
                // Thirty-two fixed button slots are probed by path; a missing button is skipped,
                // and a slot past the registered events gets an empty label from
                // GetEventMemo(int).
                for (var i = 0; i < 32; i++)
                {
                    string s = string.Format("DebugCanvasPanel/Posision/Button{0}/Text", i);
                    GameObject obj = GameObject.Find(s);
                    
                    if (obj != null)
                        obj.GetComponent<Text>().text = _dm.GetEventMemo(i);
                }

                if (GameDatas.Instance != null)
                {
                }
            }
        }

        void UpdateDraw()
        {
            _text.text = string.Empty;
            _text.text += string.Format("Screen={0}x{1}\n", Screen.width, Screen.height);
            // Rebuilds the diagnostic text from scratch: screen size, mouse position and touch
            // state.
            _text.text += string.Format("mousePosition={0}x{1}\ntouchSupported={2}\ntouchCount={3}\n", Input.mousePosition.x, Input.mousePosition.y, Input.touchSupported, Input.touchCount);

            // Input.GetAxis throws ArgumentException if an axis name is not defined in the input
            // settings.
            _text.text += string.Format("pad={0}x{1}\npad2={2}x{3}", Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), Input.GetAxis("Horizontal2"), Input.GetAxis("Vertical2"));
        }

        public void OnResets()
        {
            // Zeroes all input axes, for example to clear a stuck axis value.
            Input.ResetInputAxes();
        }

        public void OnNext()
        {
            RootManager.RootManager.GoNode("next");
        }

        public void OnJump()
        {
            RootManager.RootManager.GoNode("jump");
        }

        public void OnJump(String s)
        {
            RootManager.RootManager.GoNode(s);
        }

        public void OnJump(int n)
        {
            RootManager.RootManager.GoNextNode(n);
        }

        public void OnJumpId(string s)
        {
            // int.Parse throws FormatException for text that is not a whole number.
            RootManager.RootManager.GoNextNode(int.Parse(s));
        }

        public void OnJumpNext()
        {
            // Uses the name of the currently selected UI object, normally the button just clicked,
            // as the node name; with nothing selected go is null and this throws.
            var go = EventSystem.current.currentSelectedGameObject;
            RootManager.RootManager.GoNode(go.name);
        }

        public void OnJumpName()
        {
            var go = EventSystem.current.currentSelectedGameObject;
            // The clicked button's name must parse as an integer node number.
            RootManager.RootManager.GoNextNode(int.Parse(go.name));
        }

        public void SetDebugLevel(int n)
        {
            GameDatas.debugLevel = n;
        }

        /// <summary>
        /// One wrapper per switch because a toggle's change event passes only the bool; wrappers
        /// exist for indexes 0 to 23.
        /// </summary>
        public void SetDebugSwitch0(bool b)
        {
            SetDebugSwitch(0, b);
        }
        public void SetDebugSwitch1(bool b)
        {
            SetDebugSwitch(1, b);
        }
        public void SetDebugSwitch2(bool b)
        {
            SetDebugSwitch(2, b);
        }
        public void SetDebugSwitch3(bool b)
        {
            SetDebugSwitch(3, b);
        }
        public void SetDebugSwitch4(bool b)
        {
            SetDebugSwitch(4, b);
        }
        public void SetDebugSwitch5(bool b)
        {
            SetDebugSwitch(5, b);
        }
        public void SetDebugSwitch6(bool b)
        {
            SetDebugSwitch(6, b);
        }
        public void SetDebugSwitch7(bool b)
        {
            SetDebugSwitch(7, b);
        }

        public void SetDebugSwitch8(bool b)
        {
            SetDebugSwitch(8, b);
        }
        public void SetDebugSwitch9(bool b)
        {
            SetDebugSwitch(9, b);
        }
        public void SetDebugSwitch10(bool b)
        {
            SetDebugSwitch(10, b);
        }
        public void SetDebugSwitch11(bool b)
        {
            SetDebugSwitch(11, b);
        }
        public void SetDebugSwitch12(bool b)
        {
            SetDebugSwitch(12, b);
        }
        public void SetDebugSwitch13(bool b)
        {
            SetDebugSwitch(13, b);
        }
        public void SetDebugSwitch14(bool b)
        {
            SetDebugSwitch(14, b);
        }
        public void SetDebugSwitch15(bool b)
        {
            SetDebugSwitch(15, b);
        }
        public void SetDebugSwitch16(bool b)
        {
            SetDebugSwitch(16, b);
        }
        public void SetDebugSwitch17(bool b)
        {
            SetDebugSwitch(17, b);
        }
        public void SetDebugSwitch18(bool b)
        {
            SetDebugSwitch(18, b);
        }
        public void SetDebugSwitch19(bool b)
        {
            SetDebugSwitch(19, b);
        }
        public void SetDebugSwitch20(bool b)
        {
            SetDebugSwitch(20, b);
        }
        public void SetDebugSwitch21(bool b)
        {
            SetDebugSwitch(21, b);
        }
        public void SetDebugSwitch22(bool b)
        {
            SetDebugSwitch(22, b);
        }
        public void SetDebugSwitch23(bool b)
        {
            SetDebugSwitch(23, b);
        }

        public void SetDebugSwitch(int n,bool b)
        {
            // No bounds check; n must be inside GameDatas.debugSwitch.
            GameDatas.debugSwitch[n] = b;
        }

        public void SetDebugEvent(int n)
        {
            // n is a position in DebugMonitorFunction's registration order, matching the button
            // labels set in OnShow.
            _dm.EventCall(n);
        }

        public void SetDifficulty(string str)
        {
            if (GameDatas.Instance != null)
            {

            }
        }

        public void SetDifficulty2(string str)
        {
            if (GameDatas.Instance != null)
            {
            }
        }
    }
}
