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
        /// <summary>The division screen: its controller, its tactics window (with the leader's policy and alignment marks), the values drawn as text.</summary>
        static (string, string[])[] DivisionScene()
        {
            return new[] { ("DivisionScene", new[] { "DivisionControl" }), ("DivisionScene/TacticsSelectCanvas", new[] { "OperationTacSkillControl" }) }
                .Concat(Enumerable.Range(0, 2).Select(i => ("DivisionScene/TacticsSelectCanvas/panel/Menu/Leader/reg" + i, new[] { "Image", "InfoEventHandler" })))
                .Concat(DivisionTexts("DivisionScene")).Concat(UnitInfoTexts("DivisionScene"))
                .Concat(UnitListTexts("DivisionScene")).Concat(BottomStatus("DivisionScene/BottomCanvas")).ToArray();
        }

        /// <summary>
        /// The division screen: drag a unit from the list onto a division's place (or back), click a unit to see it;
        /// a division's delete button clears it, its info button opens its tactics window.
        /// </summary>
        static void DivisionInspector(Func<string, GameObject> at)
        {
            var root = at("DivisionScene");
            var control = root.GetComponent<DivisionControl>();
            ValueTexts(root);
            var info = UnitInfo(root);
            var list = UnitList<UnitListDivisionHandler, UnitInfoReceiver>(root, info);
            On(list, "_OnDrop", control.OnStor);
            var divisions = Divisions(root, info, true);
            On(divisions, "_OnDrop", control.OnExchangeDivision);
            On(divisions, "_OnDrop", control.OnUpdateDivision);
            On(divisions, "_OnStor", control.OnStor);
            On(divisions, "_OnSetLeader", control.OnSetLeader);
            On(divisions, "_OnClearDivision", control.OnClearDivision);
            On(divisions, "_OnSetSkill", control.OnSetSkill);
            for (int d = 0; d < 6; d++)
            {
                var block = Child(root, "DivisionCanvas/divinfo/divblock" + d).GetComponent<DivisionsHandler>();
                Wire(Button(Child(block.gameObject, "panel/divspanel/delete")), "m_OnClick", block.OnClearDivision);
                var skill = Button(Child(block.gameObject, "panel/info"));
                SetField(block, "_skillselect", skill.GetComponent<ButtonExpander>()); // shows the chosen skill, numbered by the game
                Wire(skill, "m_OnClick", block.OnSetSkill);
                for (int u = 0; u < 6; u++) // a unit place's click makes its unit the leader
                    Wire(Button(Child(block.gameObject, "panel/units/unit" + u)), "m_OnClick", block.OnSetLeader);
            }
            TacticsSelect(root.transform.Find("TacticsSelectCanvas").GetComponent<OperationScene.OperationTacSkillControl>());
            Menu(root, BottomMenuHandler.MenuMode.division);
        }

        /// <summary>
        /// A division's tactics window: the frequency, timing, assist and leader buttons (numbered), each unit's
        /// tactics skills (a click picks one); its Apply and Cancel buttons are the controller's.
        /// </summary>
        static void TacticsSelect(OperationScene.OperationTacSkillControl tactics)
        {
            var rows = new (string, int, UnityAction<ButtonEventData>)[] {
                ("panel/Menu/Permanency", 2, tactics.OnPermanency), ("panel/Menu/Timing", 3, tactics.OnTiming),
                ("panel/Menu/UnitIcon/face", 6, tactics.OnAssiste), ("panel/Menu/LeaderIcon/face", 6, tactics.OnLeaderSet) };
            foreach (var (row, count, handler) in rows)
                for (int i = 0; i < count; i++) Numbered(Child(tactics.gameObject, row + i), i, handler);
            for (int u = 0; u < 6; u++)
            {
                var block = Need<OperationScene.OperationTacSkillBlockHandler>(Child(tactics.gameObject, "panel/SkillSelecter/UnitList" + u));
                SetField(block, "_parent", tactics);
                for (int i = 0; i < 5; i++) Numbered(Child(block.gameObject, "panel/skill" + i), i, block.OnSetSkill);
            }
        }

        /// <summary>The operation screen: its controller, the values drawn as text (each city's production and its count, its investment's next cost and rank).</summary>
        static (string, string[])[] OperationScene()
        {
            return new[] {
                ("OperationScene", new[] { "OperationControl" }),
                ("OperationScene/OperationCanvas/button/divscost", new[] { "ValueSetControl" }),
                ("OperationScene/OperationCanvas/button/unitscost", new[] { "ValueSetControl" }) }
                .Concat(new[] { "infoplate", "controlplate" }.SelectMany(p => Enumerable.Range(0, 6).SelectMany(i => new[] { "value", "count" }
                    .Select(v => ("OperationScene/OperationCanvas/panel/" + p + "/resource" + i + "/" + v, new[] { "ValueSetControl" })))))
                .Concat(DivisionTexts("OperationScene")).Concat(UnitInfoTexts("OperationScene"))
                .Concat(BottomStatus("OperationScene/BottomCanvas")).ToArray();
        }

        /// <summary>
        /// The operation screen: each division block's recovery button heals the division for its cost, each place's
        /// the unit; the health button switches the share healed (100/50/25%); each city's investment button (numbered) invests in it.
        /// </summary>
        static void OperationInspector(Func<string, GameObject> at)
        {
            var root = at("OperationScene");
            var control = root.GetComponent<OperationScene.OperationControl>();
            ValueTexts(root);
            var info = UnitInfo(root);
            Divisions(root, info, false);
            for (int d = 0; d < 6; d++)
            {
                var block = Child(root, "DivisionCanvas/divinfo/divblock" + d).GetComponent<DivisionsHandler>();
                Listen<DivisionsHandler.OnDivisionRecoveryEvent>(block, "_OnDivisionRecovery").AddListener(control.OnDivisionRecovery);
                Listen<DivisionsHandler.OnUnitRecoveryEvent>(block, "_OnUnitRecovery").AddListener(control.OnUnitRecovery);
                Wire(Button(Child(block.gameObject, "panel/recover")), "m_OnClick", block.OnDivisionRecovery);
                for (int u = 0; u < 6; u++)
                {
                    var place = Child(block.gameObject, "panel/units/unit" + u);
                    var recover = Button(Child(place, "recover"));
                    SetField(recover.GetComponent<ButtonExpander>(), "m_expanderData", place.GetComponent<ExpanderData>());
                    Wire(recover, "m_OnClick", block.OnUnitRecovery);
                }
            }
            Wire(Button(Child(root, "OperationCanvas/button/health")), "m_OnClick", control.SetSwitchPar);
            for (int i = 0; i < 6; i++) Numbered(Child(root, "OperationCanvas/panel/controlplate/resource" + i + "/investment"), i, control.OnInvestment);
            Menu(root, BottomMenuHandler.MenuMode.opration);
        }

        /// <summary>The equip screen: its controller, the values drawn as text.</summary>
        static (string, string[])[] EquipScene()
        {
            return new[] { ("EquipScene", new[] { "EquipControl" }) }
                .Concat(ItemListTexts("EquipScene/EquipCanvas")).Concat(ItemInfoTexts("EquipScene/ItemInfoCanvas"))
                .Concat(UnitInfoTexts("EquipScene")).Concat(UnitListTexts("EquipScene"))
                .Concat(BottomStatus("EquipScene/BottomCanvas")).ToArray();
        }

        /// <summary>
        /// The equip screen: point at an item to see it, click it to pick it (buy, sell and use act on it), drag it
        /// onto the picked unit's main or sub equipment place to equip it; click a unit in the list to pick it.
        /// </summary>
        static void EquipInspector(Func<string, GameObject> at)
        {
            var root = at("EquipScene");
            var control = root.GetComponent<EquipScene.EquipControl>();
            ValueTexts(root);
            var info = UnitInfo(root);
            Listen<InfoHandlerBase.InfoHandlerBaseStackEvent>(info, "_stackEvent").AddListener(control.SetUnitStack);
            UnitList<EquipScene.UnitListEquipHandler, UnitInfoReceiver>(root, info);
            var equips = Need<EquipScene.UnitEquipHandler>(Child(root, "UnitListCanvas/UnitEquipItems"));
            SetField(equips, "_unitInfo", info);
            Listen<InfoHandlerBase.InfoHandlerBaseStackEvent>(info, "_stackEvent").AddListener(_ => equips.UpdateData()); // the picked unit's slots
            var drops = new UnityAction<ButtonEventData>[] { control.OnDropEquip0, control.OnDropEquip1 };
            for (int i = 0; i < 2; i++)
            {
                DragDrop(Child(equips.gameObject, "panel/item" + i), drops[i]);
                Wire(Button(Child(equips.gameObject, "panel/eject" + i)), "m_OnClick", control.OnUnitEjectEquip);
            }
            for (int i = 0; i < 6; i++) // the division list's rows: equip the division, take its equipment off
            {
                Wire(Button(Child(root, "UnitListCanvas/unitlist/divbutton/set" + i)), "m_OnClick", control.OnDivisionSetEquip);
                Wire(Button(Child(root, "UnitListCanvas/unitlist/divbutton/drop" + i)), "m_OnClick", control.OnDivisionEjectEquip);
            }
            ItemList(root, Need<EquipScene.EquipInfoHandler>(Child(root, "ItemInfoCanvas")), "EquipCanvas", false);
            Menu(root, BottomMenuHandler.MenuMode.equipment);
        }

        /// <summary>The employ screen: its controller, the values drawn as text.</summary>
        static (string, string[])[] EmployScene()
        {
            string canvas = "EmployScene/EmpolyCanvas/", unit = canvas + "unit/panel/unitstatus/";
            var texts = new[] { canvas + "Error", canvas + "mother/panel/name", unit + "origin", unit + "titles", unit + "special",
                "EmployScene/MotherCanvas/panel/mother/name" }
                .Concat(Enumerable.Range(0, 14).Select(i => "EmployScene/MotherCanvas/panel/itemList/block" + i + "/panel/name"))
                .Concat(Enumerable.Range(0, 14).Select(i => "EmployScene/MedalCanvas/panel/titlelist/plate_list/list/title" + i + "/panel/name"))
                .Concat(Enumerable.Range(0, 2).Select(i => canvas + "titles/titlelists" + i + "/panel/name"));
            var values = new[] { "pow", "def", "spd", "wis" }.SelectMany(v => new[] { unit + v, unit + v + "/next" })
                .Concat(new[] { unit + "pay", canvas + "buttonplate/cost/addlp", canvas + "buttonplate/cost/addmedal", canvas + "mother/panel/lp",
                    "EmployScene/MotherCanvas/panel/mother/lp" })
                .Concat(Enumerable.Range(0, 2).Select(i => canvas + "buttonplate/cost/addpay" + i))
                .Concat(Enumerable.Range(0, 14).Select(i => "EmployScene/MotherCanvas/panel/itemList/block" + i + "/panel/lp"));
            return new[] { ("EmployScene", new[] { "EmpolyControl" }) }
                .Concat(texts.Select(t => (t, new[] { "ValueTextControl" }))).Concat(values.Select(v => (v, new[] { "ValueSetControl" })))
                .Concat(ItemListTexts("EmployScene/MedalCanvas", true))
                .Concat(UnitInfoTexts("EmployScene")).Concat(UnitListTexts("EmployScene"))
                .Concat(BottomStatus("EmployScene/BottomCanvas")).ToArray();
        }

        /// <summary>
        /// The employ screen: the mother button shows the mothers (click one to pick her), a click on a unit in the list
        /// picks it, the medal button shows the medals (click one for the open place, then one of its titles; a place's
        /// delete button removes its medal); the unit's Done button employs it and plays the event (a click closes it).
        /// </summary>
        static void EmployInspector(Func<string, GameObject> at)
        {
            var root = at("EmployScene");
            var control = root.GetComponent<EmployScene.EmpolyControl>();
            ValueTexts(root);
            var info = UnitInfo(root);
            Listen<InfoHandlerBase.InfoHandlerBaseStackEvent>(info, "_stackEvent").AddListener(control.OnSetUnit);
            UnitList<UnitListEmployHandler, EmployUnitInfoReceiver>(root, info);
            foreach (var (path, handler) in new (string, UnityAction<ButtonEventData>)[] {
                ("buttonplate/motherbutton", control.OnShowMother), ("buttonplate/medalbutton", control.OnShowMedal),
                ("unit/panel/Done", control.OnCreateUnit), ("unit/panel/Delete", control.OnRejectUnit),
                ("dir", control.OnCreateDirect), ("crst", control.OnCreateReset) })
                Wire(Button(Child(root, "EmpolyCanvas/" + path)), "m_OnClick", handler);

            var mothers = Need<MotherCanvasHandler>(Child(root, "MotherCanvas"));
            for (int i = 0; i < 14; i++)
            {
                var block = Child(mothers.gameObject, "panel/itemList/block" + i);
                Need<EmployScene.EmployUnitInfoHandler>(block);
                var button = Button(Child(block, "panel/Button"));
                SetField(button.GetComponent<ButtonExpander>(), "m_expanderData", Need<ExpanderData>(block));
                Wire(button, "m_OnClick", control.OnSetMother);
                Wire(button, "m_OnEnter", mothers.OnMotherShow);
                Wire(button, "m_OnExit", mothers.OnMotherRecall);
            }

            var medals = Need<EmployScene.MedalCanvasHandler>(Child(root, "MedalCanvas"));
            ItemList(root, Need<MedalInfoHandler>(Child(medals.gameObject, "panel/info")), "MedalCanvas", true);
            var titles = Child(medals.gameObject, "panel/titlelist");
            for (int i = 0; i < 2; i++)
            {
                Numbered(Child(titles, "medal" + i + "/Button"), i, medals.OnSelectMedal);
                Numbered(Child(titles, "medal" + i + "/delete"), i, medals.OnDeleteMedal);
            }
            for (int i = 0; i < 14; i++)
            {
                var block = Need<EmployScene.TitlelistsBlockHandler>(Child(titles, "plate_list/list/title" + i));
                var button = Button(Child(block.gameObject, "panel/Button"));
                Wire(button, "m_OnClick", block.OnSetButton);
                Wire(button, "m_OnEnter", block.OnButtonComment);
            }

            var ev = Need<EmployUnitEventControl>(Child(root, "EmployUnitEventCanvas"));
            Wire(Button(Child(ev.gameObject, "Panel")), "m_OnClick", ev.OnHide);
            Menu(root, BottomMenuHandler.MenuMode.employment);
        }

        /// <summary>
        /// An item list (EquipListHandler): 12 item blocks whose button is a drag source, shows the item in the item
        /// info when pointed at and picks it when clicked; a tab per equipment type (named), each showing its items.
        /// </summary>
        static EquipScene.EquipListHandler ItemList(GameObject root, InfoHandlerBase info, string path, bool medal)
        {
            var canvas = Child(root, path);
            var list = Need<EquipScene.EquipListHandler>(canvas);
            SetField(list, "_itemInfo", info);
            var blocks = new EquipScene.EquipListBlockHandler[12];
            for (int i = 0; i < blocks.Length; i++)
            {
                var go = Child(canvas, ItemBlock(medal) + i);
                blocks[i] = Need<EquipScene.EquipListBlockHandler>(go);
                SetField(blocks[i], "_medalMode", medal);
                var button = Button(Child(go, "Button"));
                Drag(button);
                if (medal) SetField(Need<EmployScene.TitlelistsReceiver>(button), "_ExpanderData", Need<ExpanderData>(button));
                else Receiver<EquipScene.EquipInfoReceiver>(button, Need<ExpanderData>(button), info, Child(go, "panel"));
            }
            SetField(list, "_block", blocks);
            if (medal) return list;
            var tabs = new ButtonExpander[DataSetDef.STR_EQUIPTYPE_NAME.Count];
            for (int i = 0; i < tabs.Length; i++)
            {
                var tab = Numbered(Child(canvas, "tabs/tab" + i), i, list.OnFilter);
                tabs[i] = tab.GetComponent<ButtonExpander>();
                CoreMonoBehaviour.SetComponentAttributes(tab);
                tabs[i].MLabelTarget.text = DataSetDef.STR_EQUIPTYPE_NAME[i];
            }
            SetField(list, "_filters", tabs);
            return list;
        }

        /// <summary>An item list's blocks (the medal list's are on its panel, shown and hidden with it).</summary>
        static string ItemBlock(bool medal)
        {
            return medal ? "panel/list/item" : "list/item";
        }

        /// <summary>The item blocks' stock.</summary>
        static IEnumerable<(string, string[])> ItemListTexts(string canvas, bool medal = false)
        {
            for (int i = 0; i < 12; i++) yield return (canvas + "/" + ItemBlock(medal) + i + "/panel/count", new[] { "ValueSetControl" });
        }

        /// <summary>The item info's texts: name, rarity, price, sale price, held/limit, equipped, status, comment.</summary>
        static IEnumerable<(string, string[])> ItemInfoTexts(string canvas)
        {
            yield return (canvas + "/panel/name", new[] { "ValueTextControl" });
            yield return (canvas + "/panel/comment", new[] { "ValueTextControl" });
            for (int i = 0; i < 6; i++) yield return (canvas + "/panel/inf" + i, new[] { "ValueSetControl" });
            for (int i = 0; i < 4; i++) yield return (canvas + "/panel/sta" + i, new[] { "ValueSetControl" });
            for (int i = 0; i < 2; i++) yield return (canvas + "/panel/skillItem" + i, new[] { "ValueTextControl", "InfoEventHandler" });
        }

        /// <summary>
        /// The unit list of a screen: its IUnitListHandler, 36 unit blocks (six rows of six), each a drag source,
        /// a drop place and a click that shows the unit in the info panel; the six division rows' drag buttons; the tabs.
        /// </summary>
        static UnitListHandler UnitList<T, R>(GameObject root, UnitInfoHandler info) where T : Component where R : InfoReceiverBase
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
                Receiver<R>(go, data, info, Child(go, "panel"));
            }
            SetField(list, "_block", blocks);
            for (int i = 0; i < 6; i++) Drag(Child(canvas, "unitlist/divbutton/stor" + i));
            SetField(list, "_divbuton", Child(canvas, "unitlist/divbutton")); // the rows' buttons, shown in the division and store modes
            // the list's tabs, numbered as its menu modes
            foreach (var (tab, mode) in new[] { ("Sub0", UnitListHandler.MenuMode.cate0), ("Sub1", UnitListHandler.MenuMode.cate1), ("Sub2", UnitListHandler.MenuMode.cate2),
                ("favorite", UnitListHandler.MenuMode.favorite), ("Division", UnitListHandler.MenuMode.division), ("Stor", UnitListHandler.MenuMode.stor) })
                Numbered(Child(canvas, "buttonplate/" + tab), (int)mode, list.SetMenuSwitch);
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
            // AddListener gives this UnityEvent a runtime listener. Its GetPersistentEventCount
            // therefore stays 0, and RemoveAllListeners drops this listener. A listener saved with
            // a scene file in Unity is persistent instead: GetPersistentEventCount counts it, and
            // RemoveAllListeners leaves it in place.
            Listen<UnityEvent>(info, "_LeaderUpdate").AddListener(divisions.UpdateData); // a leader set in the info panel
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

        /// <summary>
        /// The unit info panel: its favourite button marks the unit (and tints its own picture), the leader mark beside
        /// the division makes the unit its leader.
        /// </summary>
        static UnitInfoHandler UnitInfo(GameObject root)
        {
            var canvas = Child(root, "UnitInfoCanvas");
            var info = Need<UnitInfoHandler>(canvas);
            var fav = Button(Child(canvas, "info/panel/unitimage/Fav"));
            Need<UnityEngine.UI.Button>(fav).targetGraphic = Need<UnityEngine.UI.Image>(fav);
            Wire(fav, "m_OnClick", info.OnSetFavorite);
            Wire(Button(Child(canvas, "info/panel/unitstatus/division/leader")), "m_OnClick", info.OnSetLeader);
            return info;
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

        /// <summary>
        /// The unit info panel's texts: name, titles, division, level, HP, status, equipment; the skills (leader skills
        /// when the unit leads its division, else greyed ones), each pointing to its comment.
        /// </summary>
        static IEnumerable<(string, string[])> UnitInfoTexts(string root)
        {
            string status = root + "/UnitInfoCanvas/info/panel/unitstatus/", skills = root + "/UnitInfoCanvas/info/panel/unitskills/";
            foreach (var t in new[] { "unique", "titles", "division", "equips0", "equips1" })
                yield return (status + t, new[] { "ValueTextControl" });
            foreach (var v in new[] { "level", "hp", "pow", "def", "spd", "wis" })
                yield return (status + v, new[] { "ValueSetControl" });
            var named = new[] { "movement", "assist" }.Concat(new[] { ("skill", 8), ("leader", 2), ("disleader", 2), ("skillTitle", 2), ("skillItem", 4), ("tactics", 5) }
                .SelectMany(k => Enumerable.Range(0, k.Item2).Select(i => k.Item1 + i)));
            foreach (var k in named) yield return (skills + k, new[] { "ValueTextControl", "InfoEventHandler" });
            for (int i = 0; i < 2; i++) yield return (skills + "reg" + i, new[] { "Image", "InfoEventHandler" });
        }

        /// <summary>The unit list blocks' HP.</summary>
        static IEnumerable<(string, string[])> UnitListTexts(string root)
        {
            for (int i = 0; i < 36; i++) yield return (root + "/UnitListCanvas/unitlist/unit" + i + "/panel/hp", new[] { "ValueSetControl" });
        }

        /// <summary>
        /// The values the table made: "now/max" for HP, an item's held/limit (inf3) and LP; the LP and the medals
        /// needed/held (the game's first and second value); the others a plain number (with a ceiling above any the game
        /// shows, as the scene's was).
        /// </summary>
        static void ValueTexts(GameObject root)
        {
            foreach (var v in root.GetComponentsInChildren<ValueSetControl>(true))
                if (new[] { "hp", "inf3", "lp" }.Contains(v.name)) SetField(v, "m_fix", "{0}/{1}");
                else if (new[] { "addlp", "addmedal" }.Contains(v.name)) SetField(v, "m_fix", "{4}/{7}");
                else SetField(v, "m_max1", 99999999.0);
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
            wired.Add(call);
        }

        /// <summary>A component's UnityEvent field (made if still empty).</summary>
        static T Listen<T>(Component owner, string field) where T : UnityEventBase, new()
        {
            System.Reflection.FieldInfo f = null;
            for (Type t = owner.GetType(); f == null; t = t.BaseType)
                f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            var ev = (T)f.GetValue(owner);
            if (ev == null) f.SetValue(owner, ev = new T());
            return ev;
        }

        /// <summary>An object with a button (ButtonExpander).</summary>
        static GameObject Button(GameObject go)
        {
            Need<ButtonExpander>(go);
            return go;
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
