// The Unity player's part, not the game's code: the objects the information screen, the help scene and the extra
// gallery hold, and the inspector's values and wiring their scene files (and the story's) held.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.Expander;
using ExtraScene;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>The dialog's yes and no buttons (CoreSystem/Dialog) call its apply and cancel.</summary>
        static void DialogButtons(DialogControl dialog)
        {
            Wire(dialog.transform.Find("Panel/Frame/yesButton").gameObject, "m_OnClick", dialog.OnApply);
            Wire(dialog.transform.Find("Panel/Frame/noButton").gameObject, "m_OnClick", dialog.OnCancel);
        }

        /// <summary>The information screen: the log (a text that draws it) and the bottom menu.</summary>
        static (string, string[])[] InfomationScene()
        {
            return new[] {
                ("InfomationScene", new[] { "InfomationControl" }),
                ("InfomationScene/BottomCanvas", new[] { "BottomMenuHandler" }),
                ("InfomationScene/InfomationCanvas/Log", new[] { "ValueTextControl" }) };
        }

        /// <summary>The information screen's bottom menu: in its information mode, each menu button goes to its screen.</summary>
        static void InfomationInspector(Func<string, GameObject> at)
        {
            var menu = at("InfomationScene/BottomCanvas").GetComponent<BottomMenuHandler>();
            SetField(menu, "_menuMode", BottomMenuHandler.MenuMode.infomation);
            CoreMonoBehaviour.SetComponentAttributes(menu.gameObject);
            var buttons = new (string, UnityEngine.Events.UnityAction<ButtonEventData>)[] {
                ("Command", menu.ToCommand), ("Opration", menu.ToOperation), ("Division", menu.ToDivision),
                ("Equipment", menu.ToEquipment), ("Employment", menu.ToEmployment), ("Infomation", menu.ToInfomation) };
            foreach (var (name, handler) in buttons) Wire(at("InfomationScene/BottomCanvas/menu/" + name), "m_OnClick", handler);
        }

        /// <summary>The help pages: the page counter ("page/pages") on the close button, which F1 also clicks.</summary>
        static (string, string[])[] HelpScene()
        {
            return new[] {
                ("HelpScene", new[] { "HelpControl" }),
                ("HelpScene/Stage/panel/HelpCancelButton", new[] { "ButtonExpander" }),
                ("HelpScene/Stage/panel/HelpCancelButton/Text", new[] { "ValueSetControl" }) };
        }

        /// <summary>
        /// The story: each choice button (its number) chooses, pointed at it marks itself; the bar's buttons and those its
        /// keys click (the page button goes on, the log button opens the backlog); the backlog's four rows, its slider
        /// and its close button; the help button. The choice and the backlog are canvases of their own; the story turns
        /// off its own and the bar's raycasters while they (or another modal) are open.
        /// </summary>
        static void AdvInspector(Func<string, GameObject> at)
        {
            var root = at("AdvMain");
            var adv = root.GetComponent<AdventureControl>();
            CoreMonoBehaviour.SetComponentAttributes(root);
            var select = adv.CanvasSelect;
            for (int i = 0; i < 7; i++)
            {
                var button = Numbered(Child(select.gameObject, "BackPanel/Panel/selectButton" + i), i, select.OnSelected);
                Wire(button, "m_OnEnter", select.OnSelect);
            }
            Wire(Button(Child(select.gameObject, "BackPanel/SystemButton/LogButton")), "m_OnClick", adv.OnLogShow); // F4 during a choice
            var bar = Child(root, "UiControl/CanvasUIHandler");
            foreach (var (path, handler) in new (string, UnityEngine.Events.UnityAction<ButtonEventData>)[] {
                ("ControlButton/AutoButton", adv.OnAutoMode), ("ControlButton/SkipButton", adv.OnSkipMode), ("ControlButton/JumpButton", adv.OnSceneJump),
                ("SystemButton/SaveButton", adv.OnSaveShow), ("SystemButton/LoadButton", adv.OnLoadShow), ("SystemButton/QSaveButton", adv.OnQuickSave),
                ("SystemButton/QLoadButton", adv.OnQuickLoad), ("SystemButton/PageButton", adv.OnClick), ("SystemButton/LogButton", adv.OnLogShow) })
                Wire(Button(Child(bar, path)), "m_OnClick", handler);
            var log = adv.AdvCanvasLogHandler;
            var list = Child(log.gameObject, "logObject/ListPanel").GetComponent<SimpleListExpander>();
            SetField(list, "_ListCounts", new Vector2(1, 4));
            var slider = Need<Slider>(Child(list.gameObject, "slider"));
            slider.wholeNumbers = true;
            slider.onValueChanged.AddListener(list.OnScroll);
            SetField(list, "_slider", slider);
            Wire(Button(Child(log.gameObject, "logObject/logButton")), "m_OnClick", log.OnCloseClick);
            SetField(adv, "_graphicRaycasterList", new List<GraphicRaycaster> { root.GetComponent<GraphicRaycaster>(), adv._GraphicRaycaster });
            Need<GraphicRaycaster>(select.gameObject);
            Need<GraphicRaycaster>(log.gameObject);
            HelpButton(at("AdvMain/Buttons/HelpManuScene"), "adv");
        }

        /// <summary>A help button: the HelpSceneMode the scenes put on it, with its help data (its pages' names: missing art), opens help.</summary>
        static void HelpButton(GameObject button, params string[] pages)
        {
            var help = Need<HelpSceneMode>(button);
            var data = ScriptableObject.CreateInstance<HelpImageData>();
            data.helpfile = pages;
            SetField(help, "_data", data);
            Wire(button, "m_OnClick", help.OnHelpScene);
        }

        static void HelpInspector(Func<string, GameObject> at)
        {
            var help = at("HelpScene").GetComponent<HelpControl>();
            SetField(at("HelpScene/Stage/panel/HelpCancelButton/Text").GetComponent<ValueControl>(), "m_fix", "{0}/{1}");
            Wire(at("HelpScene/Stage/panel/HelpCancelButton"), "m_OnClick", help.OnCloseDone);
        }

        /// <summary>The extra gallery's lists in the tabs' order (all the scenarios, CG, BGM).</summary>
        static readonly string[] ExtraLists = { "All", "CG", "BGM" };

        /// <summary>The extra gallery: its lists and a tab button for each.</summary>
        static (string, string[])[] ExtraScene()
        {
            return new[] {
                ("ExtraScene", new[] { "ExtraControl" }),
                ("ExtraScene/All", new[] { "ExtraAllHandler", "ExtraEventHandler" }),
                ("ExtraScene/CG", new[] { "ExtraDataHandler", "ExtraEventHandler" }),
                ("ExtraScene/BGM", new[] { "ExtraDataHandler", "ExtraEventHandler" }) }
                .Concat(ExtraLists.Select(l => ("ExtraScene/Tab/" + l, new[] { "ButtonExpander" }))).ToArray();
        }

        /// <summary>
        /// The extra gallery: the BGM list's type; the image viewer's picture, whose click goes on; each tab button (its number) opens its list; each list's entries
        /// (numbered by the list) select and name their entry, each page button (its number) turns to its page.
        /// </summary>
        static void ExtraInspector(Func<string, GameObject> at)
        {
            var extra = at("ExtraScene").GetComponent<ExtraControl>();
            SetField(at("ExtraScene/BGM").GetComponent<ExtraDataHandler>(), "_type", ExtraControl.TYPE_BGM);
            CoreMonoBehaviour.SetComponentAttributes(extra.gameObject);
            CoreMonoBehaviour.SetComponentAttributes(extra.gameObject); // the page bars' buttons
            var viewer = extra.transform.Find("ImageViewer").GetComponent<ImageViewerControl>();
            Wire(Button(Child(viewer.gameObject, "Panel")), "m_OnClick", viewer.OnPointerClick); // the CG shown: a click shows the next
            for (int i = 0; i < ExtraLists.Length; i++)
            {
                Numbered(at("ExtraScene/Tab/" + ExtraLists[i]), i, extra.OnTab);
                string panel = "ExtraScene/" + ExtraLists[i] + "/panel/";
                var list = at("ExtraScene/" + ExtraLists[i]).GetComponent<ExtraEventHandler>();
                for (int n = 0; n < ExtraEventHandler.PAGE_COUNT; n++)
                {
                    Wire(at(panel + "List/Button" + n), "m_OnClick", list.OnSelect);
                    Wire(at(panel + "List/Button" + n), "m_OnEnter", list.OnEnter);
                }
                var page = at(panel + "Page").GetComponent<ExtraPageHandler>();
                for (int n = 0; n < 10; n++) Numbered(at(panel + "Page/Pages/Button" + n), n, page.SetPages);
            }
        }
    }
}
