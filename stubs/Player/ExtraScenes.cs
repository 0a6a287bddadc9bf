// The Unity player's part, not the game's code: the objects the information screen and the help scene hold,
// and the inspector's values and wiring their scene files held.
using System;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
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
    }
}
