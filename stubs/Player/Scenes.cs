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
    public static class Scenes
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
                ("TitleScene/TitleCanvas/Title_Panel/Panel", new[] { "CanvasGroup" }) } },
            { "HandoverScene", new[] {
                ("MainCamera", new[] { "Camera", "BloomOptimized" }),
                ("HandoverScene", new[] { "HandoverControl" }),
                ("HandoverScene/TitleCanvas/Title_Panel/Panel", new[] { "CanvasGroup" }),
                ("SettingCanvas", new[] { "GameSettingControl" }) } },
            { "AdvViews", new[] { ("AdvMain", new[] { "AdventureControl" }) } },
            { "MissionScene", new[] { ("MissionScene", new[] { "MissionControl" }) } },
            { "MapScene", new[] { ("MapScene", new[] { "MapSceneControl" }) } },
            { "MoviePlay", new[] { ("MoviePlay", new[] { "MoviePlayControl" }) } },
            { "moviePlay", new[] { ("MoviePlay", new[] { "MoviePlayControl" }) } },
            { "ExtraScene", new[] { ("ExtraScene", new[] { "ExtraControl" }) } },
            { "BattleScene", new[] { ("BattleScene", new[] { "BattleControl" }) } },
            { "FinalResultView", new[] { ("FinalResultView", new[] { "FinalResultControl" }) } },
            { "OperationScene", new[] { ("OperationScene", new[] { "OperationControl" }) } },
            { "DivisionScene", new[] { ("DivisionScene", new[] { "DivisionControl" }), ("TacSkill", new[] { "OperationTacSkillControl" }) } },
            { "EquipScene", new[] { ("EquipScene", new[] { "EquipControl" }) } },
            { "EmployScene", new[] { ("EmployScene", new[] { "EmpolyControl" }) } },
            { "InfomationScene", new[] { ("InfomationScene", new[] { "InfomationControl" }) } },
            { "SaveloadScene", new[] { ("SaveloadScene", new[] { "SaveLoadMode" }) } },
            { "OptionScene", new[] { ("OptionScene", new[] { "OptionControl" }) } },
            { "HelpScene", new[] { ("HelpScene", new[] { "HelpControl" }) } },
            { "BattleSelector", new[] { ("BattleSelector", new[] { "BattleSelecter" }) } },
            { "BattleSelecter", new[] { ("BattleSelector", new[] { "BattleSelecter" }) } },
        };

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
        /// that is still empty gets a child object made for it; an asset gets a blank one. References to the game's
        /// own components stay as [SetComponent] left them; sounds and pictures stay empty (missing art).
        /// </summary>
        static void SceneReferences(MonoBehaviour mb)
        {
            for (Type t = mb.GetType(); t != null && t.Assembly == game; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    Type ft = f.FieldType;
                    if (f.GetValue(mb) as UnityEngine.Object != null || ft.IsAbstract) continue;
                    if (ft == typeof(GameObject))
                        f.SetValue(mb, Make(f.Name.TrimStart('_', 'm'), mb.transform));
                    else if (typeof(ScriptableObject).IsAssignableFrom(ft))
                        f.SetValue(mb, ScriptableObject.CreateInstance(ft));
                    else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly != game)
                        f.SetValue(mb, Make(f.Name.TrimStart('_'), mb.transform, ft).GetComponent(ft));
                }
            }
        }


        /// <summary>
        /// The buttons the scene file wired to a controller: each public handler of a ButtonEventData gets a button
        /// "Buttons/<name>" (the handler's name less "On") whose click calls it.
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
                ev.GetType().GetMethod("AddListener").Invoke(ev, new object[] { Delegate.CreateDelegate(action, controller, m) });
            }
        }

        /// <summary>
        /// The "CoreSystem" object every scene holds: the modal control with its event system, fade, dialog
        /// and cut-in children, and a GameStarter; the boot scene's starter loads the data and starts the node graph.
        /// </summary>
        public static GameObject CoreSystemObject(bool boot)
        {
            var core = Make("CoreSystem", null, typeof(EventSystem), GameType("CoreModalControl"), GameType("GameStarter"));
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
                    foreach (var go in made) Wake(go);
                };
            }
        }

        /// <summary>The boot scene: what the first Unity scene holds.</summary>
        public static void Boot()
        {
            Register();
            CoreSystemObject(true);
        }
    }
}
