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
        /// <summary>scene name → (root object name, controller classes)</summary>
        public static readonly Dictionary<string, (string obj, string[] types)[]> table = new Dictionary<string, (string, string[])[]>
        {
            { "SplashScene", new[] { ("SplashScene", new[] { "SplashSceneControl" }) } },
            { "TitleScene", new[] { ("TitleScene", new[] { "TitleControl" }), ("SettingCanvas", new[] { "GameSettingControl" }) } },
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
            { "InfomationScene", new[] { ("InfomationScene", new[] { "InformationLogControl" }) } },
            { "SaveloadScene", new[] { ("SaveloadScene", new[] { "SaveLoadMode" }) } },
            { "OptionScene", new[] { ("OptionScene", new[] { "OptionControl" }) } },
            { "HelpScene", new[] { ("HelpScene", new[] { "HelpControl" }) } },
            { "BattleSelector", new[] { ("BattleSelector", new[] { "BattleSelecter" }) } },
            { "BattleSelecter", new[] { ("BattleSelector", new[] { "BattleSelecter" }) } },
        };

        static readonly Assembly game = typeof(CoreMonoBehaviour).Assembly;

        /// <summary>A class of the game by its simple name (null when it is left out of the build).</summary>
        public static Type GameType(string name)
        {
            return game.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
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

        /// <summary>Makes an inactive object with the given components; activate it with Wake.</summary>
        public static GameObject Make(string name, Transform parent, params Type[] types)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var t in types) if (t != null) go.AddComponent(t);
            return go;
        }

        /// <summary>Resolves the [SetComponent] fields, then wakes the objects (Awake, OnEnable).</summary>
        public static void Wake(GameObject go)
        {
            CoreMonoBehaviour.SetComponentAttributes(go);
            go.SetActive(true);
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
                Wake(root);
                SetField(starter, "_start", true);
                SetField(starter, "_root", root.GetComponent(GameType("RootManager")));
            }
            foreach (Transform child in core.transform) CoreMonoBehaviour.SetComponentAttributes(child.gameObject);
            Wake(core);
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
                    foreach (var (obj, types) in objects)
                    {
                        var ts = types.Select(n => GameType(n)).ToArray();
                        if (ts.Any(t => t == null)) Debug.LogWarning("Player: {0} is not in the build; scene {1} lacks it".Params(string.Join(",", types), entry.Key));
                        made.Add(Make(obj, null, ts));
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
