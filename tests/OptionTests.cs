/*
 * Checks that option values set on the Player's options screen come back in a later run that uses
 * the same user-data folder. The first run opens each tab, moves the text speed and BGM volume
 * sliders, clicks an auto-battle choice and closes the screen. The second run only opens the tabs
 * and reads what they show. After splits the output at each command echo, so an assertion sees
 * only what one command showed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The options screen, from the Player.</summary>
public class OptionTests
{
    /// <summary>What the command starting with the given text showed (up to the next command's output).</summary>
    static string After(PlayerRun run, string command) =>
        Regex.Split(run.Out, @"\n(?=clicked |slid )").First(s => s.StartsWith(command));

    [Fact]
    public void A_text_speed_and_a_volume_slid_and_a_choice_clicked_in_the_options_are_shown_again_after_a_restart()
    {
        // One folder for both runs, so the second run finds what the first one saved.
        string userData = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
        var set = PlayerRun.Run(userData, "wait 6", "click OptionShow", "click menu1", "slide TextSpeed 15",
            "click menu2", "slide BgmVolume 0.25", "click menu3", "click AutoBattle/Button1", "click CloseButton");
        // A tab is read as it opens, before its slider moves, so it shows "10" and "1" here; "15"
        // and "0.25" in the second run can only come from saved data.
        Assert.Contains("OptionAdv/TextSpeed/Slider [button] \"10\"", After(set, "clicked OptionScene/BackPanel/Header/menu1"));
        Assert.Contains("OptionVolume/BgmVolume/Slider [button] \"1\"", After(set, "clicked OptionScene/BackPanel/Header/menu2"));
        // The trailing newline requires that no state flag follows "[button]" before the click.
        Assert.Contains("OptionBattle/AutoBattle/Button1 [button]\n", After(set, "clicked OptionScene/BackPanel/Header/menu3"));
        Assert.Contains("SetPlayerPrefs(garvazo_vbl_GameSystemOptionDataSet)", set.Log);

        // Same folder and no slides this time.
        var again = PlayerRun.Run(userData, "wait 6", "click OptionShow", "click menu1", "click menu2", "click menu3");
        Assert.Contains("OptionAdv/TextSpeed/Slider [button] \"15\"", After(again, "clicked OptionScene/BackPanel/Header/menu1"));
        Assert.Contains("OptionVolume/BgmVolume/Slider [button] \"0.25\"", After(again, "clicked OptionScene/BackPanel/Header/menu2"));
        // The clicked choice now carries the "off" flag, which it lacked before the click in the
        // first run.
        Assert.Contains("OptionBattle/AutoBattle/Button1 [button, off]", After(again, "clicked OptionScene/BackPanel/Header/menu3"));   // the chosen one
        Assert.DoesNotContain("Exception", set.Log + again.Log);
    }
}
