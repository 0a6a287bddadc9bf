// The Unity player's part, not the game's code: mission select and the strategic map as the objects that hold
// their controllers, and the inspector's values and wiring their scene files held.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>Mission select: the list rows, the mission info texts, the law/chaos/action point values, the start button.</summary>
        static (string, string[])[] MissionScene()
        {
            return new[] {
                ("MissionScene", new[] { "MissionControl" }),
                ("MissionScene/EventCanvas/infomission", new[] { "MissionInfoHandler" }),
                ("MissionScene/EventCanvas/info/platetop/Button", new[] { "ButtonExpander" }) }
                .Concat(new[] { "platetop/nameback/name", "platetop/back/comments", "plate/winConditions", "plate/loseConditions" }
                    .Select(p => ("MissionScene/EventCanvas/infomission/" + p, new[] { "ValueTextControl" })))
                .Concat(Enumerable.Range(0, 3).Select(i => ("MissionScene/EventCanvas/force/plate/value" + i, new[] { "ValueSetControl" })))
                .Concat(Enumerable.Range(0, 5).Select(i => ("MissionScene/EventCanvas/eventlist/plate_list/List/Button" + i, new[] { "ListButtonHandler" })))
                .Concat(Enumerable.Range(0, 14).SelectMany(i => new[] { "name", "values0", "values1", "lp" }.Select(v => // the lovers list's rows
                    ("MissionScene/LoveCanvas/lovers/List/block" + i + "/panel/" + v, new[] { v == "name" ? "ValueTextControl" : "ValueSetControl" }))))
                .Concat(BottomStatus("MissionScene/BottomCanvas")).ToArray();
        }

        /// <summary>Mission select: a list row's click picks the mission (hover shows it), the start button goes, the lovers' tabs switch; the category icons.</summary>
        static void MissionInspector(Func<string, GameObject> at)
        {
            var control = at("MissionScene").GetComponent<MissionScene.MissionControl>();
            SetField(at("MissionScene/EventCanvas/infomission").GetComponent<MissionScene.MissionInfoHandler>(), "_cates", new Sprite[4]);
            Wire(at("MissionScene/EventCanvas/info/platetop/Button"), "m_OnClick", control.OnDone);
            for (int i = 0; i < 3; i++) // chaos, law, action points
                SetField(at("MissionScene/EventCanvas/force/plate/value" + i).GetComponent<CoreSystem.Expander.ValueSetControl>(), "m_max1", (double)DataSetDef.MAX_CHAOS);
            for (int i = 0; i < 5; i++)
            {
                var row = at("MissionScene/EventCanvas/eventlist/plate_list/List/Button" + i);
                SetField(row.GetComponent<MissionScene.ListButtonHandler>(), "_cates", new Sprite[4]);
                // the row is seen and hit through its panel: its button's label and icon are the panel's
                var button = Need<CoreSystem.Expander.ButtonExpander>(row);
                SetField(button, "m_LabelTarget", Need<TMPro.TextMeshProUGUI>(Child(row, "Panel/name")));
                SetField(button, "m_IconTarget", Need<UnityEngine.UI.Image>(Child(row, "Panel/cate")));
                CoreMonoBehaviour.SetComponentAttributes(row);
                Wire(row, "m_OnClick", control.OnSelectSet);
                Wire(row, "m_OnEnter", control.OnInfoView);
                Wire(row, "m_OnExit", control.OnSelectView);
            }
            CoreMonoBehaviour.SetComponentAttributes(at("MissionScene"));
            for (int i = 0; i < 2; i++) // the lovers' tabs: the story so far, the list
                Numbered(at("MissionScene/LoveCanvas/lovers/bottom/Button" + i), i, control.OnLoverSwicth);
            foreach (var v in at("MissionScene/LoveCanvas/lovers/List").GetComponentsInChildren<CoreSystem.Expander.ValueSetControl>(true)) // the list's LP now/max, counts
                if (v.name == "lp") SetField(v, "m_fix", "{0}/{1}"); else SetField(v, "m_max1", 99999999.0);
            var bottom = at("MissionScene/BottomCanvas");
            SetField(bottom.GetComponent<BottomMenuHandler>(), "_menuMode", BottomMenuHandler.MenuMode.mission);
            BottomMenu(bottom, null, null);
        }

        /// <summary>
        /// The strategic map: the camera, the map controller (with its drawers, motion cue and division placement on
        /// the same object), the town and line prefabs the drawers copy, and the division placement window.
        /// </summary>
        static (string, string[])[] MapScene()
        {
            return new[] {
                ("Main Camera", new[] { "Camera" }),
                ("MapScene", new[] { "MapSceneControl" }),
                ("MapScene/Towns", new string[0]), ("MapScene/TargetCanvas", new string[0]), ("MapScene/lines", new string[0]),
                ("MapScene/StatusCanvas/playerstatus", new[] { "MapDivisionsListHandler", "MapDivisionsHandler", "CanvasGroup" }),
                ("MapScene/StatusCanvas/enemystatus", new[] { "MapDivisionsListHandler", "MapDivisionsHandler", "CanvasGroup" }),
                ("MapScene/playerstatus", new[] { "MapDivisionsListHandler", "MapDivisionsHandler" }),
                ("MapScene/enemystatus", new[] { "MapDivisionsListHandler", "MapDivisionsHandler" }),
                ("DivStatusCanvas", new[] { "DivStatusControl" }) }
                .Concat(new[] { "StatusCanvas/playerstatus", "StatusCanvas/enemystatus", "playerstatus", "enemystatus" }.SelectMany(h =>
                    Enumerable.Range(0, 3).Select(i => ("MapScene/" + h + "/paneldiv/divmapblock" + i + "/panel/divspanel/stor", new[] { "ButtonExpander", "DrugExpander" }))))
                .Concat(BottomStatus("MapScene/BottomCanvas")).ToArray();
        }

        /// <summary>A prefab the scene's inspector pointed at: its objects under an inactive holder, so that they wake only as copies.</summary>
        static GameObject ScenePrefab(params (string path, string[] types)[] objects)
        {
            var holder = Make("Prefab " + objects[0].path, null);
            GameObject root = null;
            foreach (var (path, types) in objects)
            {
                string[] names = path.Split('/');
                GameObject go = root ??= Make(names[0], holder.transform);
                foreach (var n in names.Skip(1)) go = go.transform.Find(n)?.gameObject ?? Make(n, go.transform);
                foreach (var t in types.Select(GameType)) if (go.GetComponent(t) == null) go.AddComponent(t);
            }
            return root;
        }

        /// <summary>
        /// The map's inspector: the camera, the prefabs (a town with its three division spots, a division's
        /// info, a route line), the lists they go under, and the bottom menu's buttons.
        /// </summary>
        static void MapInspector(Func<string, GameObject> at)
        {
            var map = at("MapScene").GetComponent<MapScene.MapSceneControl>();
            var camera = at("Main Camera");
            camera.tag = "MainCamera";
            SetField(map, "_maincamera", camera.GetComponent<Camera>());
            var town = ScenePrefab(new[] {
                ("target", new[] { "MapTargetHandler" }),
                ("target/town", new[] { "SpriteRenderer", "BoxCollider", "TargetTownHandler" }) }
                .Concat(Enumerable.Range(0, 3).SelectMany(i => new[] {
                    ("target/units_" + i, new[] { "TargetMotionHandler" }),
                    ("target/units_" + i + "/unit", new[] { "SpriteRenderer", "BoxCollider" }) })).ToArray());
            var townHandler = town.transform.Find("town").GetComponent<MapScene.TargetTownHandler>();
            townHandler._townImageObject = Resources.Load<TownImageObject>("TownImageObject");
            SetField(townHandler, "_MapTargetHandler", town.GetComponent<MapScene.MapTargetHandler>());
            SetField(townHandler, "_selectcolor", new[] { Color.white, Color.blue, Color.red });
            SetField(townHandler, "_parti", new[] { Make("parti0", town.transform), Make("parti1", town.transform) });
            for (int i = 0; i < 3; i++)
            {
                var spot = town.transform.Find("units_" + i).GetComponent<MapScene.TargetMotionHandler>();
                SetField(spot, "_index", i);
                SetField(spot, "_MapTargetHandler", town.GetComponent<MapScene.MapTargetHandler>());
            }
            Wake(town);
            var info = ScenePrefab(("info", new[] { "TargetInfoHandler" }), ("info/life", new[] { "ValueSetControl" }));
            Wake(info);
            var line = ScenePrefab(("line", new[] { "SpriteLine" }));
            SetField(line.GetComponent<SpriteLine>(), "_sprite", new Sprite[4]);
            Wake(line);

            var drawer = at("MapScene").GetComponent<MapScene.TargetDrawer>() ?? at("MapScene").AddComponent<MapScene.TargetDrawer>();
            SetField(drawer, "_prefab", town);
            SetField(drawer, "_info", info);
            SetField(drawer, "_list", at("MapScene/Towns").transform);
            SetField(drawer, "_targetCanvas", at("MapScene/TargetCanvas").transform);
            SetField(drawer, "_maincamera", camera.GetComponent<Camera>());
            var lines = at("MapScene").GetComponent<LineDrawer>() ?? at("MapScene").AddComponent<LineDrawer>();
            SetField(lines, "_prefab", line);
            SetField(lines, "_list", at("MapScene/lines").transform); // the list of drawn lines starts as its (no) children
            var cue = at("MapScene").GetComponent<MapScene.MapMotionCueControl>() ?? at("MapScene").AddComponent<MapScene.MapMotionCueControl>();
            SetField(cue, "_FrontView", GameObject.Find("CoreSystem/FrontView").GetComponent<FrontView>());

            // the division placement window's list: a free division's button adds it, a placed one's removes it, apply
            CoreMonoBehaviour.SetComponentAttributes(at("MapScene"));
            var place = at("DivStatusCanvas").GetComponent<MapScene.DivStatusControl>();
            var list = at("MapScene/playerstatus/paneldivs");
            for (int i = 0; i < 6; i++) Wire(list.transform.Find("dpdivs" + i).gameObject, "m_OnClick", place.OnAddDivision);
            for (int i = 0; i < 3; i++) Numbered(list.transform.Find("bdivs" + i).gameObject, i, place.OnRemoveDivision);
            for (int i = 0; i < 2; i++) Wire(list.transform.Find("buttom/mode" + i + "/apply").gameObject, "m_OnClick", place.OnApply);
            BottomMenu(at("MapScene/BottomCanvas"), map.OnWin, map.OnTurn);
        }

        /// <summary>
        /// The bottom menu both scenes hold: its buttons call its handlers (win and end turn the map's, through its events;
        /// help opens the screen's help pages), and its status shows the towns held (player/enemy), the chapter and the turn.
        /// </summary>
        static void BottomMenu(GameObject canvas, UnityEngine.Events.UnityAction win, UnityEngine.Events.UnityAction turn)
        {
            var bottom = canvas.GetComponent<BottomMenuHandler>();
            var menu = canvas.transform.Find("menu");
            foreach (var (button, handler) in new (string, UnityEngine.Events.UnityAction<CoreSystem.Expander.ButtonEventData>)[] {
                ("Command", bottom.ToCommand), ("Opration", bottom.ToOperation), ("Division", bottom.ToDivision),
                ("Equipment", bottom.ToEquipment), ("Employment", bottom.ToEmployment), ("Infomation", bottom.ToInfomation),
                ("Win", bottom.OnWin), ("Turn", bottom.OnTurn), ("Save", bottom.OnSaveShow), ("Load", bottom.OnLoadShow),
                ("Qsave", bottom.OnQuickSave), ("Qload", bottom.OnQuickLoad), ("System", bottom.OnOptionShow), ("Help", bottom.OnHelpManuScene) })
                Wire(menu.Find(button).gameObject, "m_OnClick", handler);
            HelpButton(menu.Find("Help").gameObject, canvas.transform.root.name);
            foreach (var resource in new[] { "food", "magic", "material", "gold" }) // the four resources, above any the game holds
                SetField(menu.Find("status/" + resource).GetComponent<CoreSystem.Expander.ValueControl>(), "m_max1", 99999999.0);
            var onWin = new UnityEngine.Events.UnityEvent();
            var onTurn = new UnityEngine.Events.UnityEvent();
            if (win != null) onWin.AddListener(win);
            if (turn != null) onTurn.AddListener(turn);
            SetField(bottom, "_OnWin", onWin);
            SetField(bottom, "_OnTrun", onTurn);
        }

        /// <summary>The bottom menu's status values the scene drew as text: the towns held, the chapter, the turn, the four resources.</summary>
        static (string, string[])[] BottomStatus(string canvas)
        {
            return new[] {
                (canvas + "/menu/status/Value", new[] { "ValueTextControl" }),
                (canvas + "/menu/status/chapter", new[] { "ValueTextControl" }),
                (canvas + "/menu/status/turn", new[] { "ValueSetControl" }),
                (canvas + "/menu/status/food", new[] { "ValueSetControl" }), (canvas + "/menu/status/magic", new[] { "ValueSetControl" }),
                (canvas + "/menu/status/material", new[] { "ValueSetControl" }), (canvas + "/menu/status/gold", new[] { "ValueSetControl" }) };
        }
    }
}
