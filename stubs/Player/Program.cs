// The Unity player's part, not the game's code: boots the first scene, runs the frame loop at 60 frames a
// second and takes typed input (commands on standard input, one a line; "help" lists them).
// --debug runs it as a development build (the game then keeps its log on); --userdata <dir> puts saves elsewhere;
// --seed <n> makes the game's random numbers repeat from run to run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Player
{
    public static class Program
    {
        public const float FRAME = 1f / 60f;

        const string HELP = @"commands:
  show                  the active objects of the scenes, with their texts and buttons
  click <name|path>     clicks the active object (e.g. click Start, click TitleScene/Buttons/Start)
  point <name|path>     moves the mouse over an active object (it leaves the one it was over)
  drag <from> <to>      drags an active object with the mouse and drops it on another
  slide <name|path> <value>   drags the slider on (or under) an active object to a value
  call <path> <handler> [n]   calls a controller's button handler as button number n would
  key <KeyCode>         presses a key for one frame (e.g. key Return, key Escape)
  wait [seconds]        lets the game run (default 2 seconds)
  scene [name]          the loaded scenes; with a name, loads that Unity scene (as a debug build may)
  decode <script.xml> <out>   runs the scenario decoder (XmlDecoder, an editor tool in Unity) and writes the JSON
  quit";

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Debug.isDebugBuild = args.Contains("--debug");
            int r = Array.IndexOf(args, "--seed");
            if (r >= 0 && r + 1 < args.Length) UnityEngine.Random.InitState(int.Parse(args[r + 1]));
            int u = Array.IndexOf(args, "--userdata");
            Boot(u >= 0 && u + 1 < args.Length ? args[u + 1] : "UserData");
            Run(2f);
            Console.WriteLine(HELP);
            Console.WriteLine(Describe());
            string line;
            while (!Application.isQuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                if (line == "quit") break;
                Console.WriteLine(Command(line));
            }
        }

        /// <summary>Starts the game as the first Unity scene does.</summary>
        public static void Boot(string userData)
        {
            // the game keeps its saves under My Documents: here that is ./UserData/Documents
            Application.persistentDataPath = System.IO.Path.GetFullPath(userData);
            Environment.SetEnvironmentVariable("HOME", Application.persistentDataPath);
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.persistentDataPath, "Documents"));
            Application.streamingAssetsPath = Resources.root;
            Scenes.Boot();
            UnityEngine.SceneManagement.SceneManager.ProcessPending();
        }

        /// <summary>Runs the frame loop for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)(seconds / FRAME); i < n && !Application.isQuitRequested; i++) EngineLoop.Tick(FRAME);
        }

        /// <summary>The object the mouse is over (the point command).</summary>
        static GameObject pointed;

        /// <summary>Moves the mouse over an object: the one it was over gets the exit, this one the enter.</summary>
        static void Point(GameObject over)
        {
            if (over == pointed) return;
            if (pointed != null && pointed.activeInHierarchy) ExecuteEvents.Execute(pointed, CoreModalControl.GetPointerEventData(0), ExecuteEvents.pointerExitHandler);
            ExecuteEvents.Execute(pointed = over, CoreModalControl.GetPointerEventData(0), ExecuteEvents.pointerEnterHandler);
        }

        /// <summary>Does one typed command and returns what it shows.</summary>
        public static string Command(string line)
        {
            string[] w = line.Split(new[] { ' ' }, 2);
            string arg = w.Length > 1 ? w[1].Trim() : string.Empty;
            switch (w[0])
            {
                case "show":
                    return Describe();
                case "scene":
                    if (arg.Length > 0)
                    {
                        UnityEngine.SceneManagement.SceneManager.LoadScene(arg);
                        Run(2f);
                        return "loaded " + arg + "\n" + Describe();
                    }
                    return string.Join(", ", Enumerable.Range(0, UnityEngine.SceneManagement.SceneManager.sceneCount)
                        .Select(i => UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name));
                case "click":
                    GameObject go = Find(arg);
                    if (go == null) return "no active object " + arg;
                    if (!Reached(go)) return "covered " + Path(go.transform);
                    Point(go); // the mouse is over what it clicks
                    PointerEventData click = CoreModalControl.GetPointerEventData(0);
                    click.clickCount = 1; // as the input module counts a mouse click
                    string clicked = Path(go.transform); // before the click may unload its scene
                    ExecuteEvents.Execute(go, click, ExecuteEvents.pointerClickHandler);
                    Run(2f);
                    return "clicked " + clicked + "\n" + Describe();
                case "point":
                    GameObject over = Find(arg);
                    if (over == null) return "no active object " + arg;
                    if (!Reached(over)) return "covered " + Path(over.transform);
                    Point(over);
                    Run(2f);
                    return "pointed at " + Path(over.transform) + "\n" + Describe();
                case "drag":
                    string[] ft = arg.Split(' ');
                    GameObject dragged = ft.Length > 1 ? Find(ft[0]) : null, dropOn = dragged != null ? Find(ft[1]) : null;
                    if (dropOn == null) return "no active object " + arg;
                    if (!Reached(dragged)) return "covered " + Path(dragged.transform);
                    // as the engine: the drag goes to the nearest object up from the pressed one whose drag handler is on, if any
                    GameObject source = dragged;
                    while (source != null && !source.GetComponents<Component>().Any(c => c is IDragHandler && (!(c is Behaviour b) || b.isActiveAndEnabled)))
                        source = source.transform.parent?.gameObject;
                    if (source == null) return "can't drag " + Path(dragged.transform);
                    Point(dragged);
                    dragged = source;
                    var pointer = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerDrag = dragged, dragging = true };
                    ExecuteEvents.Execute(dragged, pointer, ExecuteEvents.beginDragHandler);
                    ExecuteEvents.Execute(dragged, pointer, ExecuteEvents.dragHandler);
                    Point(dropOn);
                    pointer.pointerEnter = dropOn;
                    ExecuteEvents.ExecuteHierarchy(dropOn, pointer, ExecuteEvents.dropHandler);
                    ExecuteEvents.Execute(dragged, pointer, ExecuteEvents.endDragHandler);
                    Run(2f);
                    return "dragged " + Path(dragged.transform) + " to " + Path(dropOn.transform) + "\n" + Describe();
                case "slide":
                    string[] sv = arg.Split(' ');
                    GameObject held = sv.Length > 1 ? Find(sv[0]) : null;
                    var moved = held != null ? held.GetComponentInChildren<UnityEngine.UI.Slider>() : null;
                    float to;
                    if (moved == null || !float.TryParse(sv[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out to)) return "no slider " + arg;
                    if (!Reached(moved.gameObject)) return "covered " + Path(moved.transform);
                    if (!moved.IsInteractable()) return "slider off " + Path(moved.transform);
                    moved.value = to;
                    Run(2f);
                    return "slid " + Path(moved.transform) + " to " + moved.value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n" + Describe();
                case "call":
                    string[] a = arg.Split(' ');
                    GameObject target = a.Length > 1 ? Find(a[0]) : null;
                    Component owner = null;
                    System.Reflection.MethodInfo m = null;
                    foreach (var c in target == null ? new Component[0] : target.GetComponents<Component>())
                        if ((m = c.GetType().GetMethod(a[1], new[] { typeof(CoreSystem.Expander.ButtonEventData) })) != null) { owner = c; break; }
                    if (owner == null) return "no handler " + arg;
                    int n = a.Length > 2 ? int.Parse(a[2]) : 0;
                    m.Invoke(owner, new object[] { new CoreSystem.Expander.ButtonEventData(target, null, null, n, null) });
                    Run(2f);
                    return "called " + a[1] + "\n" + Describe();
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(arg, true, out key)) return "no key " + arg;
                    Input.SetKey(key, true);
                    EngineLoop.Tick(FRAME);
                    Input.SetKey(key, false);
                    Run(2f);
                    return Describe();
                case "wait":
                    float s;
                    Run(float.TryParse(arg, out s) ? s : 2f);
                    return Describe();
                case "decode":
                    string[] d = arg.Split(' ');
                    if (d.Length < 2) return HELP;
                    var root = new CoreSystem.AdvSystem.XmlDecoder().GetDecodeExec(d[0], 1, 1);
                    File.WriteAllText(d[1], CoreSystem.BinaryLoad.ObjectToJson(root, true));
                    return "decoded " + d[0] + " to " + d[1] + ": " + root.cuts.Count + " cuts";
                default:
                    return HELP;
            }
        }

        /// <summary>An active object by path, or else by name.</summary>
        public static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go != null && go.activeInHierarchy) return go;
            return Actives().FirstOrDefault(g => g.name == name || Path(g.transform).EndsWith("/" + name));
        }

        /// <summary>
        /// Whether the mouse reaches an object: Unity's event system hits it only through its canvas's GraphicRaycaster
        /// (the nearest above it), which the game turns off under an open modal, and through its graphics (its own or
        /// its children's: one with none made stands for missing art); a scene the game loads over another (help,
        /// save/load, options) covers the scenes beneath it while it is the active modal.
        /// </summary>
        static bool Reached(GameObject go)
        {
            var top = CoreModalControl.Instance != null ? CoreModalControl.Instance.avtiveGameObject : null;
            if (top != null && go.scene.handle >= 0 && go.scene.handle < top.scene.handle) return false;
            var graphics = go.GetComponentsInChildren<UnityEngine.UI.Graphic>(true);
            if (graphics.Length > 0 && !graphics.Any(g => g.isActiveAndEnabled)) return false;
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.GetComponent<UnityEngine.UI.GraphicRaycaster>() is UnityEngine.UI.GraphicRaycaster r) return r.enabled;
            return true;
        }

        static IEnumerable<GameObject> Actives()
        {
            return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.activeInHierarchy);
        }

        static string Path(Transform t)
        {
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }

        /// <summary>Under a modal that is not open (CoreMonoBehaviour.IsShow off).</summary>
        static bool Hidden(Transform t)
        {
            for (; t != null; t = t.parent)
                foreach (var m in t.GetComponents<CoreSystem.CoreMonoBehaviour>())
                    if (m is CoreSystem.ICoreModalControl && !m.IsShow) return true;
            return false;
        }

        /// <summary>The scene as a person sees it: the texts shown and the buttons that can be clicked.</summary>
        public static string Describe()
        {
            var sb = new StringBuilder();
            foreach (var go in Actives().OrderBy(g => Path(g.transform), StringComparer.Ordinal))
            {
                var text = go.GetComponent<UnityEngine.UI.Text>();
                var tmp = go.GetComponent<TMPro.TextMeshProUGUI>();
                var slider = go.GetComponent<UnityEngine.UI.Slider>();
                string s = text != null ? text.text : tmp != null ? tmp.text : slider != null ? slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                var sel = go.GetComponent<UnityEngine.UI.Selectable>();
                bool clickable = go.GetComponents<Component>().Any(c => c is IPointerClickHandler);
                if (string.IsNullOrEmpty(s) && !clickable || Hidden(go.transform)) continue;
                sb.Append(Path(go.transform));
                if (clickable) sb.Append(sel != null && !sel.IsInteractable() ? " [button, off]" : " [button]");
                if (!string.IsNullOrEmpty(s)) sb.Append(" \"").Append(s.Replace("\n", " / ")).Append('"');
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
