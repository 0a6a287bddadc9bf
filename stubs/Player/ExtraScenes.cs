// The Unity player's part, not the game's code: the objects the information screen, the help scene and the extra
// gallery hold, and the inspector's values and wiring their scene files held.
using System;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using ExtraScene;
using UnityEngine;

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
                var tab = at("ExtraScene/Tab/" + ExtraLists[i]);
                tab.GetComponent<ButtonExpander>().buttonIndex = i;
                Wire(tab, "m_OnClick", extra.OnTab);
                string panel = "ExtraScene/" + ExtraLists[i] + "/panel/";
                var list = at("ExtraScene/" + ExtraLists[i]).GetComponent<ExtraEventHandler>();
                for (int n = 0; n < ExtraEventHandler.PAGE_COUNT; n++)
                {
                    Wire(at(panel + "List/Button" + n), "m_OnClick", list.OnSelect);
                    Wire(at(panel + "List/Button" + n), "m_OnEnter", list.OnEnter);
                }
                var page = at(panel + "Page").GetComponent<ExtraPageHandler>();
                for (int n = 0; n < 10; n++)
                {
                    at(panel + "Page/Pages/Button" + n).GetComponent<ButtonExpander>().buttonIndex = n;
                    Wire(at(panel + "Page/Pages/Button" + n), "m_OnClick", page.SetPages);
                }
            }
        }
    }
}
