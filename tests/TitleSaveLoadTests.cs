/*
 * Tests the title, new-game, save and load screens in two ways: by running the Player, and by
 * booting the game in-process to call its start and save rules directly. NewGameSaved is an xUnit
 * class fixture, so its single Player run happens once and every test in the class shares it. The
 * restart test reads that run's save file from UserData. After cuts the output into one chunk per
 * typed command, so a test can index the nth click of a kind. Each in-process case calls
 * GameInProcess.Boot first.
 */
using System;
using System.IO;
using System.Linq;
using CoreSystem;
using Xunit;

/// <summary>A new game on Hard from the title, saved to page 2's first row, slot 21 (one Player run, shared by the tests below).</summary>
public sealed class NewGameSaved
{
    /// <summary>
    /// Each fixture gets its own folder, which the restart test opens again to find slot 21.
    /// </summary>
    public readonly string UserData = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
    public readonly PlayerRun Run;

    public NewGameSaved()
    {
        // Button3 is the Hard choice, as the "Hard" assertions show. ButtonP2 followed by
        // saveload_1 picks slot 21: page 2 times 10 plus row 1.
        Run = PlayerRun.Run(UserData, "wait 6", "show", "click Start", "wait 3",
            "click SettingCanvas/Panel/Difficulty/Button3", "click Decide", "wait 4",
            "click AdvMain/Buttons/SaveShow", "click ButtonP2", "click saveload_1", "click yesButton", "wait 2");
    }
}

/// <summary>Title, new game, save and load screens (from the Player), and the rules they rest on.</summary>
public class TitleSaveLoadTests : IClassFixture<NewGameSaved>
{
    /// <summary>
    /// xUnit passes the same fixture instance to every test in this class.
    /// </summary>
    readonly NewGameSaved saved;
    public TitleSaveLoadTests(NewGameSaved saved) { this.saved = saved; }

    /// <summary>The output of each typed command that starts with the given word.</summary>
    static string[] After(PlayerRun run, string command) =>
        run.Out.Split('\n').Aggregate(new System.Collections.Generic.List<string>(), (l, line) =>
        {
            // A command echo starts a new chunk and any other line joins the latest one. Lines
            // before the first echo are dropped because no chunk exists yet, and the chunks stay
            // in command order.
            if (line.StartsWith("called ") || line.StartsWith("clicked ")) l.Add(line + "\n");
            else if (l.Count > 0) l[l.Count - 1] += line + "\n";
            return l;
        }).Where(s => s.StartsWith(command)).ToArray();

    [Fact]
    public void A_new_game_on_Hard_from_the_title_reaches_the_first_story_node_with_Hards_resources_and_the_start_division()
    {
        var run = saved.Run;
        Assert.Contains("TitleScene/Buttons/Start [button]", run.Out);
        Assert.Contains("Call OnGameStart", run.Log);
        // The start division appears in the log with アリシア at division 0, location 0.
        Assert.Contains("/Division No=0 /Location=0 [アリシア]", run.Log);
        Assert.Contains("RootManager.Enter(rootnode:s004)= s004 AdvViews", run.Log);
        // the save screen's row and info on the game just saved
        Assert.Contains("ListPanel/saveload_1/TextIndex/m_TextTarget \"No. 21\"", run.Out);
        // Only the presence of a date is checked, not its value.
        Assert.Contains("ListPanel/saveload_1/TextDate/m_TextTarget \"", run.Out);
        Assert.Contains("ListPanel/saveload_1/panel/Turn/m_TextTarget \"0\"", run.Out);
        Assert.Contains("Info/panel/Def/m_TextTarget \"Hard\"", run.Out);
        // These numbers match the in-process OnGameStart check for difficulty 3.
        Assert.Contains("Info/panel/resource0/m_TextTarget \"1500\"", run.Out);
        Assert.Contains("Info/panel/resource3/m_TextTarget \"10000\"", run.Out);
    }

    [Fact]
    public void After_a_restart_an_empty_row_is_refused_slot_21_loads_back_the_saved_node_and_data_and_a_slot_saved_then_is_deleted()
    {
        // The save files live under the fixture's user-data folder, so this path depends on the
        // fixture run.
        string saves = Path.Combine(saved.UserData, "Documents", "DefaultCompany", "Game", "SaveDatas");
        Assert.True(File.Exists(Path.Combine(saves, "userdata21.dat")));
        var run = PlayerRun.Run(saved.UserData, "wait 6", "click LoadShow", "wait 2",
            "click saveload_2", "click saveload_1", "click yesButton", "wait 3",
            "click AdvMain/Buttons/SaveShow", "click saveload_2", "click yesButton", "wait 2",
            "click saveload_2/DeleteButton", "click yesButton", "wait 2", "click Return");

        // The rows in click order are: 0 for slot 22 on the load screen, 1 for slot 21, 2 for
        // saving into slot 22, and 3 for the delete button.
        var rows = After(run, "clicked SaveloadScene/Panel/ListPanel/saveload_");
        Assert.DoesNotContain("読み込みますか?", rows[0]);   // slot 22 is empty: no load
        Assert.Contains("読み込みますか?", rows[1]);
        Assert.Contains("loadUserDatas = ", run.Log);
        // Only log text after the load is searched, so s004 has to be entered by the load and not
        // by an earlier step.
        Assert.Contains("RootManager.Enter(rootnode:s004)= s004 AdvViews", run.Log.Substring(run.Log.IndexOf("loadUserDatas = ")));
        // slot 22 saved from the loaded game shows the data of slot 21, then is deleted
        var yes = After(run, "clicked CoreSystem/Dialog/Panel/Frame/yesButton");
        Assert.Contains("Info/TextIndex/m_TextTarget \"No. 22\"", yes[1]);
        Assert.Contains("Info/panel/Def/m_TextTarget \"Hard\"", yes[1]);
        Assert.Contains("Info/panel/resource0/m_TextTarget \"1500\"", yes[1]);
        Assert.Contains("消去しますか?", rows[3]);
        // After the delete, row 2 shows the no-save-data text.
        Assert.Contains("saveload_2/TextTitle/m_TextTarget \"セーブデータがありません\"", yes[2]);
        Assert.False(File.Exists(Path.Combine(saves, "userdata22.dat")));
        // Return closes the save screen, back to the story
        string back = After(run, "clicked SaveloadScene/Panel/InfoBack/Return").Single();
        // The echo line itself names SaveloadScene, so it is dropped before the check.
        back = back.Substring(back.IndexOf('\n'));   // what it shows
        Assert.DoesNotContain("SaveloadScene", back);
        Assert.Contains("AdvMain/Buttons/SaveShow [button]", back);
    }

    [Fact]
    public void OnGameStart_gives_each_difficulty_its_resources_and_items_and_a_cleared_game_its_bonuses()
    {
        // Boot returns the user that OnGameStart then fills, and it runs again before each new
        // case.
        var user = GameInProcess.Boot();
        var start = FunctionSet.Instance.gamestart;
        start.OnGameStart(new FunctionSets.GameStartEvents.GameSettingData { difficulty = 3 });
        // With difficulty 3, the first three resources are 1500 each and the fourth is 10000.
        Assert.Equal(new[] { 1500, 1500, 1500, 10000 }, user.forceData.resource.Take(4).Select(r => r.now));
        Assert.Equal(20, user.itemData.Find(i => i.id == "E15-01").max);   // Hard sets the item limits
        Assert.Equal(3, user.itemData.Find(i => i.id == "E15-07").max);
        Assert.Equal("m1051", user.divisions.player[0].unit[0].id);   // the start division, led by アリシア

        user = GameInProcess.Boot();
        FunctionSet.Instance.gamestart.OnGameStart(new FunctionSets.GameStartEvents.GameSettingData { difficulty = 4 });
        // Difficulty 4 sets both law and chaos to 15.
        Assert.Equal(15, user.gameData.law);
        Assert.Equal(15, user.gameData.chaos);

        user = GameInProcess.Boot();
        user.gameData.clear = 1;
        var bonus = new FunctionSets.GameStartEvents.GameSettingData();
        // Bonus flags 0 and 2 are set, with clear at 1.
        bonus.bonus[0] = true;
        bonus.bonus[2] = true;
        FunctionSet.Instance.gamestart.OnGameStart(bonus);
        Assert.True(user.gameData.atheist);
        Assert.Equal(new[] { 10000, 1000000, 10000, 10000 }, user.forceData.resource.Take(4).Select(r => r.now));
        Assert.Equal(20, user.gameData.moved);   // (clear + 1) * 10
    }

    [Fact]
    public void Berserk_choices_follow_the_difficulty_and_a_lower_difficulty_lowers_the_chosen_berserk()
    {
        GameInProcess.Boot();
        var start = FunctionSet.Instance.gamestart;
        Assert.True(start.GetGameSettingBerserk(0, 0));
        Assert.False(start.GetGameSettingBerserk(1, 1));
        Assert.True(start.GetGameSettingBerserk(2, 2));
        Assert.False(start.GetGameSettingBerserk(5, 4));
        // With the same first argument 4, a second argument of 1 gives 0 and a second argument of
        // 2 gives 2, while (7, 5) keeps 7.
        Assert.Equal(0, start.GetGameSettingBerserkCheck(4, 1));
        Assert.Equal(2, start.GetGameSettingBerserkCheck(4, 2));
        Assert.Equal(7, start.GetGameSettingBerserkCheck(7, 5));
        Assert.False(start.GetGameSettingBerserkOpen(5));   // no berserk 4 cleared yet
    }

    [Fact]
    public void Slots_of_a_page_are_numbered_page_times_10_and_the_quick_save_keeps_the_newest_manual_slot()
    {
        GameInProcess.Boot();
        // Page 2, row 3 gives 2 * 10 + 3 = 23, but row 0 gives 0 whatever the page, which is the
        // quick-save slot.
        OptionSaveSet.Save.currentUserPage = 2;
        Assert.Equal(23, OptionSaveSet.Save.GetSaveNumber(3));
        Assert.Equal(0, OptionSaveSet.Save.GetSaveNumber(0));

        GameDatas.Instance.SaveUserDatas(23, (byte[])null);
        GameDatas.Instance.SaveUserDatas(0, (byte[])null);
        // Slot 0 is saved after slot 23, yet newUserNo stays 23, so the quick save does not become
        // the newest slot.
        Assert.Equal(23, OptionSaveSet.Save.newUserNo);
        Assert.True(BinaryLoad.CheckData(BinaryLoad.GetSaveUserPath(0)));
        Assert.True(BinaryLoad.CheckData(BinaryLoad.GetSaveUserPath(23)));
    }
}
