// The Unity player's part, not the game's code: the map menu's screens (divisions, operation, equip, employ)
// as the objects that hold their controllers, and what their scene files held in the inspector: the list
// blocks, the drag and drop parts on them, the values drawn as text, the references between the game's
// components and the events wired to their handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.Events;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>The division screen: its controller, the values drawn as text.</summary>
        static (string, string[])[] DivisionScene()
        {
            return new[] { ("DivisionScene", new[] { "DivisionControl" }) }
                .Concat(DivisionTexts("DivisionScene")).Concat(UnitInfoTexts("DivisionScene"))
                .Concat(UnitListTexts("DivisionScene")).Concat(MenuStatus("DivisionScene/BottomCanvas")).ToArray();
        }

        /// <summary>The division screen: drag a unit from the list onto a division's place (or back), click a unit to see it.</summary>
        static void DivisionInspector(Func<string, GameObject> at)
        {
            var root = at("DivisionScene");
            var control = root.GetComponent<DivisionControl>();
            HpTexts(root);
            var info = Need<UnitInfoHandler>(Child(root, "UnitInfoCanvas"));
            var list = UnitList<UnitListDivisionHandler>(root, info);
            On(list, "_OnDrop", control.OnStor);
            var divisions = Divisions(root, info, true);
            On(divisions, "_OnDrop", control.OnExchangeDivision);
            On(divisions, "_OnStor", control.OnStor);
            On(divisions, "_OnSetLeader", control.OnSetLeader);
            On(divisions, "_OnClearDivision", control.OnClearDivision);
            On(divisions, "_OnSetSkill", control.OnSetSkill);
            Menu(root, BottomMenuHandler.MenuMode.division);
        }

        /// <summary>
        /// The unit list of a screen: its IUnitListHandler, 36 unit blocks (six rows of six), each a drag source,
        /// a drop place and a click that shows the unit in the info panel; the six division rows' drag buttons.
        /// </summary>
        static UnitListHandler UnitList<T>(GameObject root, UnitInfoHandler info) where T : Component
        {
            var canvas = Child(root, "UnitListCanvas");
            var list = Need<UnitListHandler>(canvas);
            Need<T>(canvas);
            var blocks = new UnitBlockHandler[36];
            for (int i = 0; i < blocks.Length; i++)
            {
                var go = Child(canvas, "unitlist/unit" + i);
                blocks[i] = Need<UnitBlockHandler>(go);
                var data = DragDrop(go, blocks[i].OnDrop);
                Need<DrugExpander>(go).AddEndDrag(blocks[i].OnEndDrug);
                Receiver<UnitInfoReceiver>(go, data, info, Child(go, "panel"));
            }
            SetField(list, "_block", blocks);
            for (int i = 0; i < 6; i++) Drag(Child(canvas, "unitlist/divbutton/stor" + i));
            return list;
        }

        /// <summary>
        /// The six division blocks of a screen, each with six unit places: a drop place (and a drag source
        /// when drag is on) whose drop goes to the block, a click that shows the unit in the info panel.
        /// </summary>
        static DivisionsListHandler Divisions(GameObject root, UnitInfoHandler info, bool drag)
        {
            var canvas = Child(root, "DivisionCanvas");
            var divisions = Need<DivisionsListHandler>(canvas);
            SetField(divisions, "drugEnable", drag);
            for (int d = 0; d < 6; d++)
            {
                var block = Need<DivisionsHandler>(Child(canvas, "divinfo/divblock" + d));
                Drag(Child(block.gameObject, "panel/divspanel/stor"), Need<ExpanderData>(block.gameObject));
                for (int u = 0; u < 6; u++)
                {
                    var go = Child(block.gameObject, "panel/units/unit" + u);
                    Need<DivisionUnitHandler>(go);
                    var data = DragDrop(go, block.OnDrop);
                    Receiver<UnitInfoReceiver>(go, data, info, Child(go, "panel"));
                }
            }
            return divisions;
        }

        /// <summary>The bottom menu of a screen in its mode, its buttons wired.</summary>
        static void Menu(GameObject root, BottomMenuHandler.MenuMode mode)
        {
            var canvas = Child(root, "BottomCanvas");
            SetField(Need<BottomMenuHandler>(canvas), "_menuMode", mode);
            CoreMonoBehaviour.SetComponentAttributes(root);
            BottomMenu(canvas, null, null);
        }

        /// <summary>The division blocks' texts: the division's name, HP and recovery cost, each place's HP and cost.</summary>
        static IEnumerable<(string, string[])> DivisionTexts(string root)
        {
            for (int d = 0; d < 6; d++)
            {
                string block = root + "/DivisionCanvas/divinfo/divblock" + d + "/panel";
                yield return (block + "/unique", new[] { "ValueTextControl" });
                yield return (block + "/status/hp", new[] { "ValueSetControl" });
                yield return (block + "/status/cost", new[] { "ValueSetControl" });
                for (int u = 0; u < 6; u++)
                {
                    yield return (block + "/units/unit" + u + "/panel/hp", new[] { "ValueSetControl" });
                    yield return (block + "/units/unit" + u + "/panel/cost", new[] { "ValueSetControl" });
                }
            }
        }

        /// <summary>The unit info panel's texts: name, division, level, HP, status, equipment.</summary>
        static IEnumerable<(string, string[])> UnitInfoTexts(string root)
        {
            string status = root + "/UnitInfoCanvas/info/panel/unitstatus/";
            foreach (var t in new[] { "unique", "division", "equips0", "equips1" })
                yield return (status + t, new[] { "ValueTextControl" });
            foreach (var v in new[] { "level", "hp", "pow", "def", "spd", "wis" })
                yield return (status + v, new[] { "ValueSetControl" });
        }

        /// <summary>The unit list blocks' HP.</summary>
        static IEnumerable<(string, string[])> UnitListTexts(string root)
        {
            for (int i = 0; i < 36; i++) yield return (root + "/UnitListCanvas/unitlist/unit" + i + "/panel/hp", new[] { "ValueSetControl" });
        }

        /// <summary>The bottom menu's status: the towns, chapter and turn, and the four resources (food, magic, material, gold).</summary>
        static IEnumerable<(string, string[])> MenuStatus(string canvas)
        {
            return BottomStatus(canvas).Concat(new[] { "food", "magic", "material", "gold" }
                .Select(r => (canvas + "/menu/status/" + r, new[] { "ValueSetControl" })));
        }

        /// <summary>"now/max" for the HP values the scene drew so (made by the table before this).</summary>
        static void HpTexts(GameObject root)
        {
            foreach (var v in root.GetComponentsInChildren<ValueSetControl>(true))
                if (v.name == "hp") SetField(v, "m_fix", "{0}/{1}");
        }

        /// <summary>A drag source carrying the ExpanderData given, else its own.</summary>
        static void Drag(GameObject go, ExpanderData data = null)
        {
            SetField(Need<DrugExpander>(go), "_expanderData", data ?? Need<ExpanderData>(go));
        }

        /// <summary>A drag source and drop place on an object, both carrying its ExpanderData; a drop calls onDrop.</summary>
        static ExpanderData DragDrop(GameObject go, UnityAction<ButtonEventData> onDrop)
        {
            var data = Need<ExpanderData>(go);
            SetField(Need<DrugExpander>(go), "_expanderData", data);
            var drop = Need<DropReciever>(go);
            SetField(drop, "_expanderData", data);
            On(drop, "m_OnDrop", onDrop);
            return data;
        }

        /// <summary>An info receiver on an object: pointing at it or clicking it shows its data in the info panel.</summary>
        static void Receiver<T>(GameObject go, ExpanderData data, InfoHandlerBase info, GameObject enable) where T : InfoReceiverBase
        {
            var r = Need<T>(go);
            SetField(r, "_ExpanderData", data);
            SetField(r, "_infoHandlerBase", info);
            SetField(r, "_enableTarget", enable);
        }

        /// <summary>Adds a listener to a component's ExpanderButtonEvent field (made if still empty).</summary>
        static void On(Component owner, string field, UnityAction<ButtonEventData> call)
        {
            System.Reflection.FieldInfo f = null;
            for (Type t = owner.GetType(); f == null; t = t.BaseType)
                f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
            var ev = (ExpanderButtonEvent)f.GetValue(owner);
            if (ev == null) f.SetValue(owner, ev = new ExpanderButtonEvent());
            ev.AddListener(call);
        }

        static T Need<T>(GameObject go) where T : Component
        {
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>The object at a path under another (made if missing).</summary>
        static GameObject Child(GameObject go, string path)
        {
            foreach (var n in path.Split('/'))
                go = go.transform.Find(n)?.gameObject ?? Make(n, go.transform);
            return go;
        }
    }
}
