// The Unity player's part, not the game's code: stands in for the project's Unity scenes, which can't be had.
// Each scene is the objects that hold its controllers; the children a controller declares with
// [SetComponent] are made by CoreMonoBehaviour.SetComponentAttributes before the objects wake.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// scene name → its objects: a path from the scene's root and the classes on it (the game's or the engine's).
        /// Roots come first; the controllers' own [SetComponent] children are made when the scene wakes.
        /// </summary>
        public static readonly Dictionary<string, (string path, string[] types)[]> table = new Dictionary<string, (string, string[])[]>
        {
            { "SplashScene", new[] { ("SplashScene", new[] { "SplashSceneControl" }) } },
            { "TitleScene", new[] {
                ("MainCamera", new[] { "Camera", "BloomOptimized" }),
                ("TitleScene", new[] { "TitleControl" }),
                ("TitleScene/TitleCanvas/Title_Panel/Panel", new[] { "CanvasGroup" }),
                ("SettingControl", new[] { "GameSettingControl" }) } },   // the settings modal InitStart opens
            { "HandoverScene", new[] {
                ("MainCamera", new[] { "Camera", "BloomOptimized" }),
                ("HandoverScene", new[] { "HandoverControl" }),
                ("HandoverScene/TitleCanvas/Title_Panel/Panel", new[] { "CanvasGroup" }),
                ("SettingCanvas", new[] { "GameSettingControl" }) } },
            { "AdvViews", new[] {
                ("AdvMain", new[] { "AdventureControl" }),
                ("AdvMain/SelectHandler/BackPanel", new[] { "Image" }),
                ("AdvMain/CanvasLogControl3/logObject/ListPanel/Prefab", new[] { "LogPanelHandler" }) }
                .Concat(Enumerable.Range(0, 7).Select(i => ("AdvMain/SelectHandler/BackPanel/Panel/selectButton" + i, new[] { "CanvasGroup" }))).ToArray() },
            { "MissionScene", MissionScene() },
            { "MapScene", MapScene() },
            // the maps' terrain scenes MapSceneControl adds (art only: nothing of the game's runs in them)
            { "map101_day", new (string, string[])[0] }, { "map101_night", new (string, string[])[0] },
            { "map102_day", new (string, string[])[0] }, { "map102_night", new (string, string[])[0] },
            { "MoviePlay", new[] { ("MoviePlay", new[] { "MoviePlayControl" }) } },
            { "moviePlay", new[] { ("MoviePlay", new[] { "MoviePlayControl" }) } },
            { "ExtraScene", ExtraScene() },
            { "BattleScene", BattleScene() },
            { "FinalResultView", new[] { ("FinalResultView", new[] { "FinalResultControl" }) } },   // its parts: BattleScenes.FinalInspector
            { "OperationScene", OperationScene() },
            { "DivisionScene", DivisionScene() },
            { "EquipScene", EquipScene() },
            { "EmployScene", EmployScene() },
            { "InfomationScene", InfomationScene() },
            { "SaveloadScene", SaveloadScene() },
            { "OptionScene", new[] { ("OptionScene", new[] { "OptionControl" }) } },
            { "HelpScene", HelpScene() },
            { "BattleSelector", BattleSelector() },
            { "BattleSelecter", BattleSelector() },
        };

        /// <summary>
        /// scene name → the inspector's values and event wiring that the scene file held, set on the objects made
        /// (roots by name) before they wake.
        /// </summary>
        public static readonly Dictionary<string, Action<Func<string, GameObject>>> inspector = new Dictionary<string, Action<Func<string, GameObject>>>
        {
            { "BattleScene", BattleInspector },
            { "FinalResultView", FinalInspector },
            { "BattleSelector", SelectorInspector },
            { "BattleSelecter", SelectorInspector },
            { "DivisionScene", DivisionInspector },
            { "OperationScene", OperationInspector },
            { "EquipScene", EquipInspector },
            { "EmployScene", EmployInspector },
            { "AdvViews", AdvInspector },
            { "MissionScene", MissionInspector },
            { "MapScene", MapInspector },
            { "SaveloadScene", SaveloadInspector },
            { "HandoverScene", at => SettingInspector(at("SettingCanvas")) },
            { "TitleScene", at => SettingInspector(at("SettingControl")) },
            { "InfomationScene", InfomationInspector },
            { "HelpScene", HelpInspector },
            { "ExtraScene", ExtraInspector },
            { "OptionScene", OptionInspector },
        };

        /// <summary>New-game settings: each choice button (its number in its row) calls its row's handler.</summary>
        static void SettingInspector(GameObject canvas)
        {
            var setting = canvas.GetComponent<TitleScene.GameSettingControl>();
            CoreMonoBehaviour.SetComponentAttributes(setting.gameObject);
            var rows = new (string, int, UnityEngine.Events.UnityAction<CoreSystem.Expander.ButtonEventData>)[] {
                ("Difficulty", 6, setting.OnDifficulty), ("Berserk", 10, setting.OnBerserk), ("Mode", 2, setting.OnMode),
                ("Week", 6, setting.OnWeek), ("Day", 2, setting.OnDay), ("Over", 2, setting.OnOver), ("Bonus", 5, setting.OnBonus) };
            foreach (var (row, count, handler) in rows)
                for (int i = 0; i < count; i++) Numbered(canvas.transform.Find("Panel/" + row + "/Button" + i).gameObject, i, handler);
        }

        /// <summary>Save/load: the controller, the info panel's and each slot row's values drawn as text, the rows' and Return's buttons.</summary>
        static (string, string[])[] SaveloadScene()
        {
            return new[] {
                ("SaveloadScene", new[] { "SaveLoadControl" }),
                ("SaveloadScene/Panel/InfoBack/Return", new[] { "ButtonExpander" }),
                ("SaveloadScene/Panel/InfoBack/Info/TextIndex", new[] { "ValueTextControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/TextTitle", new[] { "ValueTextControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/Def", new[] { "ValueTextControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/resource0", new[] { "ValueSetControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/resource1", new[] { "ValueSetControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/resource2", new[] { "ValueSetControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/resource3", new[] { "ValueSetControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/law", new[] { "ValueSetControl" }),
                ("SaveloadScene/Panel/InfoBack/Info/panel/chaos", new[] { "ValueSetControl" }),
                ("SaveloadScene/Panel/InfoBack/Info", new[] { "SaveloadInfoHandler" }) }
                .Concat(Enumerable.Range(0, 11).SelectMany(i => new[] {
                    ("SaveloadScene/Panel/ListPanel/saveload_" + i, new[] { "SaveloadButtonHandler", "ButtonExpander" }),
                    ("SaveloadScene/Panel/ListPanel/saveload_" + i + "/DeleteButton", new[] { "ButtonExpander" }) }
                    .Concat(new[] { "TextIndex", "TextTitle", "TextDate", "TextTime", "panel/Def" }
                        .Select(n => ("SaveloadScene/Panel/ListPanel/saveload_" + i + "/" + n, new[] { "ValueTextControl" })))
                    .Concat(new[] { "panel/Stage", "panel/Turn", "panel/Clear" }
                        .Select(n => ("SaveloadScene/Panel/ListPanel/saveload_" + i + "/" + n, new[] { "ValueSetControl" }))))).ToArray();
        }

        /// <summary>
        /// Save/load: the slots' and the info panel's day and week pictures (missing art: blank). A row's click saves or
        /// loads its slot (its number on the page), hovering it shows the slot in the info panel, its DeleteButton deletes
        /// it; the tabs ButtonP0..10 open their page; Return closes the screen.
        /// </summary>
        static void SaveloadInspector(Func<string, GameObject> at)
        {
            var control = at("SaveloadScene").GetComponent<SaveLoadControl>();
            CoreMonoBehaviour.SetComponentAttributes(control.gameObject);
            Wire(at("SaveloadScene/Panel/InfoBack/Return"), "m_OnClick", control.OnCloseWindow);
            for (int i = 0; i < 11; i++)
            {
                var row = Numbered(at("SaveloadScene/Panel/ListPanel/saveload_" + i), i, control.OnSaveLoad);
                Wire(row, "m_OnEnter", control.OnEnter);
                Numbered(row.transform.Find("DeleteButton").gameObject, i, control.OnDeletSaveLoad);
                foreach (var n in new[] { "panel/Stage", "panel/Turn", "panel/Clear" })
                    SetField(row.transform.Find(n).GetComponent<CoreSystem.Expander.ValueControl>(), "m_max1", 9999999d);
                Numbered(at("SaveloadScene/Panel/ListPanel/Tab/ButtonP" + i), i, control.OnPageMove);
            }
            var dayweeks = ScriptableObject.CreateInstance<DayWeekImageObject>();
            dayweeks.day = new Sprite[DataSetDef.STR_TIME.Count];
            dayweeks.week = new Sprite[DataSetDef.STR_WEEK.Count];
            SetField(at("SaveloadScene/Panel/InfoBack/Info").GetComponent<SaveloadInfoHandler>(), "_dayweeks", dayweeks);
            for (int i = 0; i < 11; i++)
                SetField(at("SaveloadScene/Panel/ListPanel/saveload_" + i).GetComponent<SaveloadButtonHandler>(), "_dayweeks", dayweeks);
            foreach (var n in new[] { "resource0", "resource1", "resource2", "resource3", "law", "chaos" })
                SetField(at("SaveloadScene/Panel/InfoBack/Info/panel/" + n).GetComponent<CoreSystem.Expander.ValueControl>(), "m_max1", 9999999d);
        }

        /// <summary>The handlers that the controls of the scene being made carry data to (a number, a list's data): no generic button stands for them.</summary>
        static readonly List<Delegate> wired = new List<Delegate>();

        /// <summary>The generic buttons made for the scene being made, each with the handler it calls.</summary>
        static readonly List<(GameObject button, Delegate handler)> generic = new List<(GameObject, Delegate)>();

        /// <summary>An expander's event (m_OnClick, m_OnEnter, m_OnExit) wired to a handler, as the inspector held it.</summary>
        internal static void Wire(GameObject go, string ev, UnityEngine.Events.UnityAction<CoreSystem.Expander.ButtonEventData> handler)
        {
            var expander = (CoreSystem.Expander.ExpanderEventBase)go.GetComponent<CoreSystem.Expander.ButtonExpander>() ?? go.GetComponent<CoreSystem.Expander.ExpanderEventBase>();
            ((CoreSystem.Expander.ExpanderButtonEvent)typeof(CoreSystem.Expander.ExpanderEventBase)
                .GetField(ev, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(expander)).AddListener(handler);
        }

        /// <summary>A button numbered as the inspector held it (its ButtonEventData.buttonIndex), its click wired to a handler.</summary>
        static GameObject Numbered(GameObject go, int index, UnityEngine.Events.UnityAction<CoreSystem.Expander.ButtonEventData> handler)
        {
            Need<CoreSystem.Expander.ButtonExpander>(go).buttonIndex = index;
            wired.Add(handler);
            Wire(go, "m_OnClick", handler);
            return go;
        }

        static readonly Assembly game = typeof(CoreMonoBehaviour).Assembly;

        /// <summary>A component class of the game, else of the engine, by its simple name (null when it isn't built).</summary>
        public static Type GameType(string name)
        {
            return game.GetTypes().Concat(typeof(Component).Assembly.GetTypes())
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        /// <summary>Sets a private serialized field, as the scene file would.</summary>
        public static void SetField(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Makes a UI object with the given components, inactive at the root (activate it with Wake).</summary>
        public static GameObject Make(string name, Transform parent, params Type[] types)
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent == null) go.SetActive(false);
            else go.transform.SetParent(parent, false);
            foreach (var t in types) if (t != null) go.AddComponent(t);
            return go;
        }

        /// <summary>Resolves the [SetComponent] fields, gives the other references a scene would hold, then wakes the objects.</summary>
        public static void Wake(GameObject go, bool references = true)
        {
            CoreMonoBehaviour.SetComponentAttributes(go);
            if (references) foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true)) SceneReferences(mb);
            go.SetActive(true);
        }

        /// <summary>
        /// What the scene file would have set in the inspector: a serialized reference to an engine component or object
        /// that is still empty gets a child object made for it (or the child of that name the table made); an asset gets
        /// a blank one. An empty reference to the game's own component gets that child's, else the one the scene holds
        /// when it holds just one (of several, the scene's inspector named the one); an empty list of components, those
        /// of that child's children. Sounds and pictures stay empty (missing art).
        /// </summary>
        static void SceneReferences(MonoBehaviour mb)
        {
            for (Type t = mb.GetType(); t != null && t.Assembly == game; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    Type ft = f.FieldType;
                    // a child the table made under the field's name holds what the inspector pointed at
                    Transform named = mb.transform.Find(f.Name.TrimStart('_'));
                    // a serialized list is never null in Unity
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(mb) == null) f.SetValue(mb, Activator.CreateInstance(ft));
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && (typeof(Component).IsAssignableFrom(ft.GetGenericArguments()[0]) || ft.GetGenericArguments()[0] == typeof(GameObject)))
                    {
                        // a list of objects or components: the children of that child, else (the game's) all the scene holds
                        var list = (System.Collections.IList)f.GetValue(mb);
                        Type et = ft.GetGenericArguments()[0];
                        if (list.Count > 0) continue;
                        if (named != null) foreach (Transform c in named) { object e = et == typeof(GameObject) ? c.gameObject : c.GetComponent(et); if (e as UnityEngine.Object != null) list.Add(e); }
                        else if (et.Assembly == game) foreach (var e in InScene(mb, et)) list.Add(e);
                        continue;
                    }
                    if (f.GetValue(mb) as UnityEngine.Object != null || ft.IsAbstract) continue;
                    if (ft == typeof(GameObject))
                        f.SetValue(mb, named != null ? named.gameObject : Make(f.Name.TrimStart('_', 'm'), mb.transform));
                    else if (typeof(ScriptableObject).IsAssignableFrom(ft))
                        f.SetValue(mb, ScriptableObject.CreateInstance(ft));
                    else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly != game)
                        f.SetValue(mb, named != null ? named.GetComponent(ft) ?? named.gameObject.AddComponent(ft) : Make(f.Name.TrimStart('_'), mb.transform, ft).GetComponent(ft));
                    else if (typeof(Component).IsAssignableFrom(ft))
                        f.SetValue(mb, named != null && named.GetComponent(ft) != null ? named.GetComponent(ft) : InScene(mb, ft).Take(2).ToArray() is var held && held.Length == 1 ? held[0] : null);
                }
            }
        }

        /// <summary>The components of a type that the table made in the scene of a behaviour (its roots, active or not).</summary>
        static IEnumerable<Component> InScene(MonoBehaviour mb, Type type)
        {
            return mb.gameObject.scene.GetRootGameObjects().SelectMany(r => r.GetComponentsInChildren(type, true));
        }

        /// <summary>
        /// The buttons the scene file wired to a controller: each public handler of a ButtonEventData gets a button
        /// "Buttons/<name>" (the handler's name less "On") whose click calls it, unless a control of the scene carries data to it.
        /// </summary>
        static void Buttons(Component controller)
        {
            Type expander = GameType("ButtonExpander"), data = game.GetType("CoreSystem.Expander.ButtonEventData");
            foreach (MethodInfo m in controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                var ps = m.GetParameters();
                if (m.DeclaringType.Assembly != game || ps.Length != 1 || ps[0].ParameterType != data) continue;
                string name = m.Name.StartsWith("On") ? m.Name.Substring(2) : m.Name;
                var list = controller.transform.Find("Buttons")?.gameObject ?? Make("Buttons", controller.transform);
                var button = Make(name, list.transform, expander).GetComponent(expander);
                object ev = expander.GetField("m_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);
                Type action = typeof(UnityEngine.Events.UnityAction<>).MakeGenericType(data);
                var handler = Delegate.CreateDelegate(action, controller, m);
                ev.GetType().GetMethod("AddListener").Invoke(ev, new object[] { handler });
                generic.Add((button.gameObject, handler));
            }
        }

        /// <summary>
        /// The "CoreSystem" object every scene holds: the modal control with its event system, fade, dialog
        /// and cut-in children, and a GameStarter; the boot scene's starter loads the data and starts the node graph.
        /// </summary>
        public static GameObject CoreSystemObject(bool boot)
        {
            var core = Make("CoreSystem", null, typeof(EventSystem), GameType("CoreModalControl"), GameType("GameStarter"), GameType("SaveLoadMode"));
            Make("FrontView", core.transform, typeof(CanvasGroup), GameType("FrontView"));
            Make("Dialog", core.transform, GameType("DialogControl"));
            Make("InformationCutin", core.transform, GameType("InformationCutinControl"));
            SetField(core.GetComponent(GameType("CoreModalControl")), "_EventSystemTarget", core.GetComponent<EventSystem>());
            var starter = core.GetComponent(GameType("GameStarter"));
            if (boot)
            {
                var root = Make("RootManager", null, GameType("RootManager"));
                Wake(root, false);
                SetField(starter, "_start", true);
                SetField(starter, "_root", root.GetComponent(GameType("RootManager")));
            }
            CoreMonoBehaviour.SetComponentAttributes(core);
            foreach (Transform child in core.transform)
                foreach (var mb in child.GetComponentsInChildren<MonoBehaviour>(true)) SceneReferences(mb);
            DialogButtons(core.transform.Find("Dialog").GetComponent<DialogControl>());
            Wake(core, false);
            return core;
        }

        /// <summary>Registers a builder for every scene of the table.</summary>
        public static void Register()
        {
            foreach (var entry in table)
            {
                var objects = entry.Value;
                SceneManager.builders[entry.Key] = scene =>
                {
                    if (GameObject.Find("CoreSystem") == null) CoreSystemObject(false);
                    var made = new List<GameObject>();
                    generic.Clear();
                    wired.Clear();
                    foreach (var (path, types) in objects)
                    {
                        var ts = types.Select(n => GameType(n)).ToArray();
                        if (ts.Any(t => t == null)) Debug.LogWarning("Player: {0} is not in the build; scene {1} lacks it".Params(string.Join(",", types), entry.Key));
                        string[] names = path.Split('/');
                        GameObject go = made.FirstOrDefault(g => g.name == names[0]);
                        if (go == null) made.Add(go = Make(names[0], null));
                        foreach (var n in names.Skip(1))
                            go = go.transform.Find(n)?.gameObject ?? Make(n, go.transform);
                        foreach (var t in ts) if (t != null && go.GetComponent(t) == null) Buttons(go.AddComponent(t));
                    }
                    if (inspector.TryGetValue(entry.Key, out var values))
                        values(path => { string[] n = path.Split(new[] { '/' }, 2); var r = made.First(g => g.name == n[0]); return n.Length > 1 ? r.transform.Find(n[1]).gameObject : r; });
                    foreach (var (button, handler) in generic) if (wired.Contains(handler)) UnityEngine.Object.DestroyImmediate(button);
                    foreach (var go in made) Wake(go);
                    // each controller's canvas has its raycaster, which the game turns off while a modal covers it (the map is 3D: its own PhysicsRaycaster)
                    foreach (var c in made.SelectMany(g => g.GetComponentsInChildren<ControlBase>(true)).Where(c => !(c is MapScene.MapSceneControl)))
                        Need<UnityEngine.UI.GraphicRaycaster>(c.gameObject);
                };
            }
        }

        /// <summary>The boot scene: what the first Unity scene holds.</summary>
        public static void Boot()
        {
            Register();
            Prefabs.Register();
            CoreSystemObject(true);
        }
    }
}
