// The Unity player's part, not the game's code: stands in for the prefabs the game loads with Resources.Load,
// which can't be had. Each is built as Scenes builds a scene's objects (the [SetComponent] children and the
// inspector's references), and kept as an asset that doesn't wake until the game instantiates it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class Prefabs
    {
        /// <summary>Resources path → the prefab's objects: a path from its root and the classes on it.</summary>
        public static readonly Dictionary<string, (string path, string[] types)[]> table = new Dictionary<string, (string, string[])[]>
        {
            // the information cut-ins: InformationCutinControl.ShowDialog loads "InformationCutin/" + the queued class name
            // (their text is a ValueControl: the prefab's is one that draws it)
            { "InformationCutin/cut1", new[] { ("cut1", new[] { "InfoCut1View" }), ("cut1/Text", new[] { "ValueTextControl" }) } },
            { "InformationCutin/cut2", new[] { ("cut2", new[] { "InfoCut2View" }), ("cut2/Text", new[] { "ValueTextControl" }) } },
            { "InformationCutin/cut5", new[] { ("cut5", new[] { "InfoCut5View" }), ("cut5/Text", new[] { "ValueTextControl" }) } },
            // the HOW TO cut-in's help button (InformationCutinMode) opens the help pages of its help data
            { "InformationCutin/cutwin", new[] { ("cutwin", new[] { "InfoCutwinView" }), ("cutwin/Text", new[] { "ValueTextControl" }),
                ("cutwin/Help", new[] { "InformationCutinMode", "ButtonExpander" }) } },
            { "InformationCutin/cutwins", new[] { ("cutwins", new[] { "InfoCutwinsView" }), ("cutwins/windowImage/Text", new[] { "ValueTextControl" }) } },
            // a debug build's overlay (GameStarter → LoadScreen.AddLoadScreen): the log, the frame rate, the debug
            // monitor's event buttons, and the debug window (F12) that jumps to a node, sets the debug switches and
            // holds the user flag editor
            { "LoadScreen2Prefab", new[] {
                ("LoadScreen2", new[] { "LoadScreen" }),
                ("LoadScreen2/DebugCanvas", new[] { "DebugWindowControl" }),
                ("LoadScreen2/DebugCanvas/DebugCanvasPanel/UserFlag", new[] { "DebugUserFlagHander" }) } },
        };

        /// <summary>The monitor's event buttons and the debug window's buttons: one for each event of DebugFunctionSet.</summary>
        static readonly int EVENTS = new CoreSystem.DebugMonitor.DebugMonitorFunction().GetEventKeysList().Count;

        /// <summary>What the prefab held besides its objects' references: the arrays of its children (on the asset).</summary>
        static readonly Dictionary<string, Action<GameObject>> setup = new Dictionary<string, Action<GameObject>>
        {
            { "InformationCutin/cutwin", root =>
                {
                    // the help data asset: its pages (images "helpimage@<file>", missing art)
                    var pages = ScriptableObject.CreateInstance<HelpImageData>();
                    pages.helpfile = new[] { "howto01", "howto02", "howto03" };
                    Scenes.SetField(root.transform.Find("Help").GetComponent<CoreSystem.InformationCutinMode>(), "_data", pages);
                }
            },
            { "LoadScreen2Prefab", root =>
                {
                    var screen = root.GetComponent(Scenes.GameType("LoadScreen"));
                    var list = Scenes.Make("enableButtons", root.transform);
                    var buttons = Enumerable.Range(0, EVENTS).Select(i => Scenes.Make("Button" + i, list.transform, typeof(Button))).ToArray();
                    Scenes.SetField(screen, "_enableButtons", list);
                    Scenes.SetField(screen, "_buttons", buttons);
                    Scenes.SetField(screen, "_buttonstxt", buttons.Select(b => Scenes.Make("Text", b.transform, typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>()).ToArray());

                    var window = root.transform.Find("DebugCanvas").GetComponent(Scenes.GameType("DebugWindowControl"));
                    var panel = window.transform.Find("DebugCanvasPanel").gameObject;
                    var at = Scenes.Make("Posision", panel.transform);
                    Scenes.SetField(window, "_mainpanel", panel);
                    Scenes.SetField(window, "_NodeID", Scenes.Make("NodeID", panel.transform, typeof(Text)).GetComponent<Text>());
                    Scenes.SetField(window, "_NodeName", Scenes.Make("NodeName", panel.transform, typeof(Text)).GetComponent<Text>());
                    Scenes.SetField(window, "_NodeJump", TextInput("NodeJump", panel.transform));
                    // the debug levels the game tests (GameDatas.debugLevel > 0, > 1)
                    var level = Scenes.Make("debugLevel", panel.transform, typeof(Dropdown)).GetComponent<Dropdown>();
                    Scenes.SetField(level, "m_CaptionText", Scenes.Make("Label", level.transform, typeof(Text)).GetComponent<Text>());
                    level.options = new[] { "0", "1", "2" }.Select(s => new Dropdown.OptionData(s)).ToList();
                    Scenes.SetField(window, "_debugLevel", level);
                    Scenes.SetField(window, "_difficulty", TextInput("difficulty", panel.transform));
                    Scenes.SetField(window, "_difficulty2", TextInput("difficulty2", panel.transform));
                    TextInput("JumpId", panel.transform);
                    foreach (var name in new[] { "Next", "Jump", "Resets" }) Scenes.Make(name, panel.transform, typeof(Button));
                    Scenes.SetField(window, "_text", Scenes.Make("text", panel.transform, typeof(Text)).GetComponent<Text>());
                    Scenes.SetField(window, "_debugSwitchs", Enumerable.Range(0, CoreSystem.GameDatas.debugSwitch.Length).Select(i =>
                    {
                        var toggle = Scenes.Make("Toggle" + i, at.transform, typeof(Toggle));
                        Scenes.Make("Label", toggle.transform, typeof(Text)).GetComponent<Text>().text = "Switch" + i;
                        return toggle.GetComponent<Toggle>();
                    }).ToArray());
                    for (int i = 0; i < EVENTS; i++) Scenes.Make("Text", Scenes.Make("Button" + i, at.transform, typeof(Button)).transform, typeof(Text));

                    // the user flag editor, its references by these names: the flags' text, the scene log to add or
                    // remove, the text to find
                    var flags = panel.transform.Find("UserFlag");
                    Scenes.Make("text", flags, typeof(Text));
                    TextInput("addInput", flags);
                    TextInput("findInput", flags);
                    foreach (var name in new[] { "AddLog", "RemoveLog" }) Scenes.Make(name, flags, typeof(Button));
                }
            },
        };

        /// <summary>What the prefab's inspector wired to its own objects (button events), done on each instance as it wakes.</summary>
        static readonly Dictionary<string, Action<GameObject>> wiring = new Dictionary<string, Action<GameObject>>
        {
            { "InformationCutin/cutwin", root =>
                {
                    var help = root.transform.Find("Help");
                    Scenes.Wire(help.gameObject, "m_OnClick", help.GetComponent<CoreSystem.InformationCutinMode>().OnHelpScene);
                }
            },
            { "LoadScreen2Prefab", root =>
                {
                    var screen = (CoreSystem.LoadScreen)root.GetComponent(Scenes.GameType("LoadScreen"));
                    var window = (CoreSystem.DebugMonitor.DebugWindowControl)root.GetComponentInChildren(Scenes.GameType("DebugWindowControl"), true);
                    var at = window.transform.Find("DebugCanvasPanel/Posision");
                    for (int i = 0; i < EVENTS; i++)
                    {
                        int n = i;
                        root.transform.Find("enableButtons/Button" + i).GetComponent<Button>().onClick.AddListener(() => screen.OnDebugEvent(n));
                        at.Find("Button" + i).GetComponent<Button>().onClick.AddListener(() => window.SetDebugEvent(n));
                    }
                    for (int i = 0; i < CoreSystem.GameDatas.debugSwitch.Length; i++)
                    {
                        int n = i;
                        at.Find("Toggle" + i).GetComponent<Toggle>().onValueChanged.AddListener(b => window.SetDebugSwitch(n, b));
                    }
                    var panel = window.transform.Find("DebugCanvasPanel");
                    panel.Find("NodeJump").GetComponent<InputField>().onEndEdit.AddListener(s => window.OnJump(s));
                    panel.Find("JumpId").GetComponent<InputField>().onEndEdit.AddListener(window.OnJumpId);
                    panel.Find("debugLevel").GetComponent<Dropdown>().onValueChanged.AddListener(window.SetDebugLevel);
                    panel.Find("difficulty").GetComponent<InputField>().onEndEdit.AddListener(window.SetDifficulty);
                    panel.Find("difficulty2").GetComponent<InputField>().onEndEdit.AddListener(window.SetDifficulty2);
                    panel.Find("Next").GetComponent<Button>().onClick.AddListener(window.OnNext);
                    panel.Find("Jump").GetComponent<Button>().onClick.AddListener(window.OnJump);
                    panel.Find("Resets").GetComponent<Button>().onClick.AddListener(window.OnResets);

                    var flags = panel.Find("UserFlag").GetComponent<DebugUserFlagHander>();
                    flags.transform.Find("addInput").GetComponent<InputField>().onEndEdit.AddListener(s => flags.OnChange());
                    flags.transform.Find("findInput").GetComponent<InputField>().onEndEdit.AddListener(s => flags.OnChange());
                    flags.transform.Find("AddLog").GetComponent<Button>().onClick.AddListener(flags.OnAddLog);
                    flags.transform.Find("RemoveLog").GetComponent<Button>().onClick.AddListener(flags.OnRemoveLog);
                }
            },
        };

        /// <summary>An input field with the text that shows what is typed.</summary>
        static InputField TextInput(string name, Transform parent)
        {
            var input = Scenes.Make(name, parent, typeof(InputField)).GetComponent<InputField>();
            input.textComponent = Scenes.Make("Text", input.transform, typeof(Text)).GetComponent<Text>();
            return input;
        }

        /// <summary>Registers a builder for every prefab of the table.</summary>
        public static void Register()
        {
            foreach (var key in table.Keys.ToArray()) Resources.prefabs[key] = () => Build(key);
        }

        /// <summary>
        /// The prefab asset: its objects under an inactive holder, so that they wake only as instances (the game
        /// instantiates what it loads at once; the holder goes with the scene).
        /// </summary>
        static GameObject Build(string key)
        {
            var holder = Scenes.Make("Prefab " + key, null);
            GameObject root = null;
            foreach (var (path, types) in table[key])
            {
                string[] names = path.Split('/');
                GameObject go = root ??= Scenes.Make(names[0], holder.transform, typeof(Wiring));
                foreach (var n in names.Skip(1)) go = go.transform.Find(n)?.gameObject ?? Scenes.Make(n, go.transform);
                foreach (var t in types.Select(Scenes.GameType)) if (t != null && go.GetComponent(t) == null) go.AddComponent(t);
            }
            root.GetComponent<Wiring>().prefab = key;
            if (setup.TryGetValue(key, out var s)) s(root);
            Scenes.Wake(root);
            return root;
        }

        /// <summary>Does the prefab's wiring on an instance as it wakes (before the prefab's own behaviours).</summary>
        public class Wiring : MonoBehaviour
        {
            public string prefab;

            void Awake()
            {
                if (prefab != null && wiring.TryGetValue(prefab, out var w)) w(gameObject);
            }
        }
    }
}
