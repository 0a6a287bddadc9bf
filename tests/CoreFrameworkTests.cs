/*
 * These tests drive three framework pieces directly. SetComponentAttributes creates and assigns a
 * save-screen info panel's child objects. A ButtonExpander click, dispatched through
 * CoreModalControl, reaches a TextToggleSelector's change event. SoundManager5 keeps a BGM volume
 * in PlayerPrefs across a reload. Private fields are read and written by reflection through Field
 * and SetField, and the volume test points persistent data at a new folder first so PlayerPrefs
 * starts empty.
 */
using System.Reflection;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The core framework under the first commit's components: [SetComponent], ButtonExpander, SoundManager5.</summary>
public class CoreFrameworkTests
{
    /// <summary>
    /// Reads an instance field of any visibility by name and casts it. A wrong name makes GetField
    /// return null, so GetValue throws.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    /// <summary>
    /// Writes an instance field of any visibility by name, to supply serialized fields that have no
    /// public setter.
    /// </summary>
    static void SetField(object o, string name, object value) =>
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);

    [Fact]
    public void SetComponent_paths_of_the_save_screens_info_panel_are_made_and_filled_and_it_draws_through_them()
    {
        var go = new GameObject("Info");
        var info = go.AddComponent<SaveloadInfoHandler>();
        // Runs after AddComponent so that the handler's attributed fields exist. It builds the
        // child paths they name, and the asserts below then find those children by path.
        CoreMonoBehaviour.SetComponentAttributes(go);

        var resources = Field<ValueControl[]>(info, "_resource");
        // The array gets one entry per resource child, and entry 2 is the very component under
        // panel/resource2.
        Assert.Equal(4, resources.Length);
        Assert.Same(go.transform.Find("panel/resource2").GetComponent<ValueControl>(), resources[2]);
        Assert.Same(go.transform.Find("panel").gameObject, Field<GameObject>(info, "_panel"));

        // With index 7 and null data, the index text reads "No. 7" and the panel is switched off.
        info.SetData(7, null, false);
        Assert.Equal("No. 7", go.transform.Find("TextIndex").GetComponent<ValueControl>().text);
        Assert.False(go.transform.Find("panel").gameObject.activeSelf);
    }

    [Fact]
    public void A_ButtonExpander_click_reaches_the_option_toggle_handler_with_its_buttonIndex()
    {
        var go = new GameObject("Confirmation");
        var toggle = go.AddComponent<TextToggleSelector>();
        var buttons = new ButtonExpander[4];
        for (int i = 0; i < buttons.Length; i++)
        {
            var b = new GameObject("Button" + i);
            b.transform.SetParent(go.transform, false);
            b.AddComponent<Button>();
            buttons[i] = b.AddComponent<ButtonExpander>();
            buttons[i].buttonIndex = i;
            // The click event is private, so the listener is added to it through reflection.
            Field<ExpanderButtonEvent>(buttons[i], "m_OnClick").AddListener(toggle.OnChanged);
        }
        // the inspector's wiring: the buttons, their states, the change event
        SetField(toggle, "_button", buttons);
        SetField(toggle, "select", new bool[4]);
        string changed = null;
        var onChanged = new ButtonSelectorEvent();
        // The expected value "Confirmation_2=1" is built from the object's name, the clicked
        // buttonIndex 2 and 1 for selected.
        onChanged.AddListener((name, value) => changed = name + "=" + value);
        SetField(toggle, "_OnChanged", onChanged);

        Assert.True(CoreModalControl.ExecuteEventClick(buttons[2].gameObject));

        Assert.Equal("Confirmation_2=1", changed);
        // Only the clicked index is set, so the selection is exclusive.
        Assert.Equal(new[] { false, false, true, false }, toggle.select);
    }

    [Fact]
    public void A_volume_set_in_the_volume_options_is_kept_by_SoundManager5_across_a_restart()
    {
        // _save is the static cache of saved settings, and nulling it makes the next Save read
        // PlayerPrefs again.
        var save = typeof(SoundManager5).GetField("_save", BindingFlags.Static | BindingFlags.NonPublic);
        Application.persistentDataPath = GameInProcess.NewFolder();
        PlayerPrefs.Reload();
        save.SetValue(null, null);   // a new install
        SoundManager5.AddSoundManager();
        var volume = new GameObject("OptionVolume").AddComponent<OptionVolumeControl>();

        volume.OnSetParam("BgmVolume", 0.25f);
        SoundManager5.SaveSetting();   // as OptionControl.OnClose does

        // restart: the PlayerPrefs file and the volumes are read again
        PlayerPrefs.Reload();
        // The cache is cleared after the reload so that Save reflects the file. MasterVolume,
        // never set, keeps its default of 1.
        save.SetValue(null, null);
        Assert.Equal(0.25f, SoundManager5.Save.BgmVolume);
        Assert.Equal(1f, SoundManager5.Save.MasterVolume);
        SoundManager5.Instance.SetOptionValue();
        // The comparison allows three decimal places, because the AudioSource volume is a float.
        Assert.Equal(0.25f, SoundManager5.Instance.bgm.source.volume, 3);
    }
}
