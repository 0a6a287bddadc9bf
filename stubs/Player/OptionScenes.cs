// The Unity player's part, not the game's code: what the options scene file held in the inspector. Each page's
// selectors (SidesSelector, SliderSelector, TextToggleSelector) with their choice buttons, toggles or slider, each
// wired to its selector and the selector's change to its page's OnSetParam; the header's page buttons, the title
// button and the close button.
using System;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// The options: menu0..3 open the pages (system, text, volume, battle); CloseButton hides the options (and a
        /// right click clicks it, as ControlBase.OnRightClick does with ReturnSelected); TitleButton goes back to the title.
        /// </summary>
        static void OptionInspector(Func<string, GameObject> at)
        {
            var root = at("OptionScene");
            var option = root.GetComponent<OptionControl>();
            CoreMonoBehaviour.SetComponentAttributes(root);
            for (int i = 0; i < 4; i++) Numbered(Child(root, "BackPanel/Header/menu" + i), i, option.OnOpenShift);
            Wire(Child(root, "BackPanel/ButtonPanels/TitleButton"), "m_OnClick", option.OnTitleGoback);
            var close = Button(Child(root, "BackPanel/ButtonPanels/CloseButton"));
            Wire(close, "m_OnClick", e => option.Hide());
            option.ReturnSelected = close;

            // system: full screen on/off, the six window sizes, the quality levels, the frame rates (FullScreenSet.SetFps)
            var system = root.GetComponentInChildren<OptionSystemControl>(true);
            Sides(system, "FullScreen", 2);
            Sides(system, "WindowSize", FullScreenSet.ScreenSizeValue.Length / 2);
            Sides(system, "Qsetting", QualitySettings.names.Length);
            Sides(system, "Qsetting2", FullScreenSet.SetFps.Length);
            Toggles(system, "Confirmation", 5);

            // text: the auto mode's seconds, the text speed (10 the default, 0 shows at once), the window's alpha
            var adv = root.GetComponentInChildren<OptionAdvControl>(true);
            Slider(adv, "TextAuto", 0, 10);
            Slider(adv, "TextSpeed", 0, 20);
            Slider(adv, "WindowAlpha", 0, 1);
            foreach (var n in new[] { "TextSkip", "TextColor", "TextSkipSelect", "TextSkipScene", "SceneJump", "SceneSkip", "SceneHSkip", "SceneHSkipEx", "BackVoice", "viceCut", "moveAction" })
                Sides(adv, n, 2);

            // volume: 0 to 1 each
            var volume = root.GetComponentInChildren<OptionVolumeControl>(true);
            foreach (var n in new[] { "MasterVolume", "BgmVolume", "SystemVolume", "VoiceVolume", "VoiceBackVolume", "FxVolume" })
                Slider(volume, n, 0, 1);
            for (int i = 0; i < 20; i++) Slider(volume, "Voice" + i, 0, 1);

            // battle: the click wait's and the battle's seconds; the battle scripts never, once, always (BattleExec reads 0-2)
            var battle = root.GetComponentInChildren<OptionBattle2Control>(true);
            Slider(battle, "WaitSpeed", 0, 3);
            Slider(battle, "BattleSpeed", 0, 3);
            foreach (var n in new[] { "ClickWait", "AutoBattle", "WarCry", "Particle", "Cutin", "Plate", "VsPanel", "Collective" })
                Sides(battle, n, 2);
            Sides(battle, "Script", 3);
        }

        /// <summary>A page's choice selector: its buttons Button0.. (each its number) call OnSelecter; a change goes to the page.</summary>
        static void Sides(CoreMonoBehaviour page, string name, int count)
        {
            var selector = Child(page.gameObject, name).GetComponent<SidesSelector>();
            var buttons = new ButtonExpander[count];
            for (int i = 0; i < count; i++) buttons[i] = Numbered(Child(selector.gameObject, "Button" + i), i, selector.OnSelecter).GetComponent<ButtonExpander>();
            SetField(selector, "_buttonSelect", buttons);
            Listen<ButtonSelectorEvent>(selector, "_OnChanged").AddListener(((IOptionHandler)page).OnSetParam);
        }

        /// <summary>A page's check list: its buttons Button0.. (each its number) switch their check; a change goes to the page.</summary>
        static void Toggles(CoreMonoBehaviour page, string name, int count)
        {
            var selector = Child(page.gameObject, name).GetComponent<TextToggleSelector>();
            var buttons = new ButtonExpander[count];
            for (int i = 0; i < count; i++) buttons[i] = Numbered(Child(selector.gameObject, "Button" + i), i, selector.OnChanged).GetComponent<ButtonExpander>();
            selector.select = new bool[count];
            SetField(selector, "_button", buttons);
            Listen<ButtonSelectorEvent>(selector, "_OnChanged").AddListener(((IOptionHandler)page).OnSetParam);
        }

        /// <summary>A page's slider selector: its child "Slider" (min to max) calls OnChanged when moved; a change goes to the page.</summary>
        static void Slider(CoreMonoBehaviour page, string name, float min, float max)
        {
            var selector = Child(page.gameObject, name).GetComponent<SliderSelector>();
            var go = Child(selector.gameObject, "Slider");
            var slider = Need<UnityEngine.UI.Slider>(go);
            slider.minValue = min;
            slider.maxValue = max;
            slider.onValueChanged.AddListener(selector.OnChanged);
            SetField(selector, "_sliderButton", Need<SliderExpander>(go));
            Listen<ButtonSelectorEvent>(selector, "_OnChanged").AddListener(((IOptionHandler)page).OnSetParam);
        }
    }
}
