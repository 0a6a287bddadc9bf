/*
 * These tests play the game through PlayerRun scripts of wait, click, key, show and scene
 * commands, then check the printed screens in run.Out and the log in run.Log. Shown splits the
 * output into one block per command, so an index like [^2] picks a particular command's screen.
 * ExtraRuleTests instead call the game's classes directly after GameInProcess.Boot.
 * GameDatas.debugSwitch is static and shared by every test, so the tests that set it clear it
 * again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using ExtraScene;
using Xunit;

/// <summary>The extra screen and its replays, the story's information cut-ins, help pages, dialogs, the information screen, the debug tools.</summary>
public class ExtraTests
{
    // title → new-game settings → op → s004 (its choice) → s005 → the mission screen, where the HOW TO cut-in of s005's end shows
    static readonly string[] ToMission = {
        "wait 6", "click Start", "wait 2", "click Decide", "wait 4",
        "click Click", "click Click", "click Click", "click AdvMain/SelectHandler/BackPanel/Panel/selectButton0", "click Click", "click Click", "click Click", "wait 2",
        "click Click", "click Click", "wait 4" };
    /// <summary>
    /// Path prefix of the cut-in window's objects, joined with child names in the asserts.
    /// </summary>
    const string Cutin = "CoreSystem/InformationCutin/Stage/cutwin/";
    /// <summary>
    /// Line prefix of the help page counter. The trailing space divides the path from its quoted
    /// value, so Substring past it yields text like "1/3" with its quotes.
    /// </summary>
    const string Page = "HelpScene/Stage/panel/HelpCancelButton/Text/m_TextTarget ";

    /// <summary>
    /// Builds a new array, leaving ToMission unchanged for the other tests.
    /// </summary>
    static string[] Then(string[] first, params string[] commands) => [.. first, .. commands];

    /// <summary>What each command showed, in order (the Player prints a blank line after each).</summary>
    static string[] Shown(PlayerRun run) => run.Out.Split("\n\n", StringSplitOptions.RemoveEmptyEntries);

    [Fact]
    public void The_extra_screen_lists_the_unlocked_scenario_not_the_locked_one_and_a_replay_returns_to_it()
    {
        // The script goes through the title, then the extra list, then replays the first scenario
        // with its choice. It then opens the BGM and CG tabs, clicks the image viewer twice, and
        // prints the scene.
        var run = PlayerRun.Run(null, "wait 6", "click SceneRecollection",
            "click ExtraScene/All/panel/List/Button0", "wait 2", "click Click", "click Click", "click Click",
            "click AdvMain/SelectHandler/BackPanel/Panel/selectButton0", "click Click", "click Click", "click Click", "wait 3",
            "click Tab/BGM", "click ExtraScene/BGM/panel/List/Button0",
            "click Tab/CG", "click ExtraScene/CG/panel/List/Button0", "click ImageViewer/Panel", "click ImageViewer/Panel", "scene");
        Assert.Contains("ExtraScene/All/panel/List/Button0/Text \"プロローグ\"", run.Out);
        // s005 is not read yet: its button is there but off and nameless
        Assert.Contains("ExtraScene/All/panel/List/Button1 [button, off]", run.Out);
        // The locked entry's name appears nowhere in the output, not even as a label.
        Assert.DoesNotContain("はじまりの戦い", run.Out);
        // Checks order: the replay is entered, then the extra screen is entered again. Math.Max
        // keeps the second search valid when the first returns -1.
        int replay = run.Log.IndexOf("RootManager.Enter(rootnode:recollection)= recollection AdvViews");
        int back = run.Log.IndexOf("RootManager.Enter(rootnode:extra)= Special ExtraScene", Math.Max(replay, 0));
        Assert.True(replay > 0 && back > replay, run.Log);
        Assert.Contains("AdvMain/UiControl/WindowHandler/Text \"――こうして、旅が始まった。\"", run.Out);
        // the BGM tab lists the shipped BGM, whose entry mounts and plays its (blank) track
        string bgm = Shown(run).First(s => s.StartsWith("clicked ExtraScene/Tab/BGM"));
        // The block for the BGM tab click holds the BGM list and none of the All tab's panel, so
        // switching tabs hides the previous list.
        Assert.Contains("ExtraScene/BGM/panel/List/Button0/Text \"戦闘BGM\"", bgm);
        Assert.DoesNotContain("ExtraScene/All/panel", bgm);
        Assert.Contains("Resources/musicaudio/td15_bgm23", run.Log);
        // The track loads with no asset error.
        Assert.DoesNotContain("LoadAsset.error = musicaudio", run.Log);
        // the CG tab lists the CG of the prologue read; its entry shows its (blank) pictures one a click, then closes
        Assert.Contains("ExtraScene/CG/panel/List/Button0/Text \"イベントCG 01\"", run.Out);
        // The trailing newline keeps the ev001 search from matching ev001b. The second picture
        // must be logged after the first.
        int first = run.Log.IndexOf("Resources/mainimage/ev001\n"), second = run.Log.IndexOf("Resources/mainimage/ev001b");
        Assert.True(first > 0 && second > first, run.Log);
        Assert.Contains("RestorModalExec.start= ImageViewer", run.Log);
        // The final scene command reports the extra screen, so closing the viewer returns there.
        Assert.Equal("ExtraScene", Shown(run).Last().Trim());
    }

    [Fact]
    public void The_story_events_HOW_TO_cut_in_shows_its_page_on_the_mission_screen_and_closes_on_a_key()
    {
        // Runs the path to the mission screen, prints it, then presses Return.
        var run = PlayerRun.Run(null, Then(ToMission, "show", "key Return"));
        Assert.Contains("QueueDialog( 0,null,null,ＨＯＷ　ＴＯ,さぁ、戦いのはじまりです！", run.Log);
        // [^2] is the show block, because the last block belongs to the Return key.
        string shown = Shown(run)[^2];
        Assert.Contains(Cutin + "NameSize/NameImage/Name \"ＨＯＷ　ＴＯ\"", shown);
        Assert.Contains(Cutin + "Text/m_TextTarget \"さぁ、戦いのはじまりです！ / 自軍拠点を選択後", shown);
        Assert.Contains("MissionScene/", shown);
        string closed = Shown(run).Last();
        // After Return, no cut-in object is listed and the mission list is visible again.
        Assert.DoesNotContain("cutwin", closed);
        Assert.Contains("MissionScene/EventCanvas/eventlist/plate_list/List/Button0/Panel/name \"ゴルド城塞攻略\"", closed);
    }

    [Fact]
    public void Help_from_the_cut_in_turns_its_pages_and_closes()
    {
        // Opens help from the cut-in, closes the cut-in, then opens help from the menu. It pages
        // next three times and back once, then cancels.
        var run = PlayerRun.Run(null, Then(ToMission, "click " + Cutin + "Help", "key Return", "click MissionScene/BottomCanvas/menu/Help",
            "click HelpScene/Buttons/NextDone", "click HelpScene/Buttons/NextDone", "click HelpScene/Buttons/NextDone",
            "click HelpScene/Buttons/RevDone", "click HelpCancelButton", "scene"));
        // Takes the first page-counter line from each output block, skipping blocks without one,
        // and keeps only its quoted value.
        var pages = Shown(run).Select(s => s.Split('\n').FirstOrDefault(l => l.StartsWith(Page))).Where(l => l != null)
            .Select(l => l.Substring(Page.Length)).ToArray();
        // opened at the first page; next twice, a third time stays at the last; back one
        Assert.Equal(new[] { "\"1/3\"", "\"2/3\"", "\"3/3\"", "\"3/3\"", "\"2/3\"" }, pages);
        Assert.Contains("covered MissionScene/BottomCanvas/menu/Help", run.Out);   // help covers the screen beneath
        // Cancelling help leaves the mission screen current.
        Assert.Equal("MissionScene", Shown(run).Last().Trim());
    }

    [Fact]
    public void The_quit_dialogs_no_keeps_the_title_and_its_yes_quits()
    {
        // Quit, answer no, Quit again, answer yes, then a show that should never run.
        var run = PlayerRun.Run(null, "wait 6", "click Quit", "click noButton", "click Quit", "click yesButton", "show");
        var shown = Shown(run);
        // The block before the no click is the first Quit click's, which shows the dialog text.
        // The no block itself no longer shows it.
        int no = Array.FindIndex(shown, s => s.StartsWith("clicked CoreSystem/Dialog/Panel/Frame/noButton"));
        Assert.Contains("CoreSystem/Dialog/Panel/Frame/Text \"ゲームを終了しますか？", shown[no - 1]);
        Assert.DoesNotContain("CoreSystem/Dialog/Panel/Frame/Text", shown[no]);
        Assert.Contains("TitleScene/Buttons/Start", shown[no]);
        // yes: the game saves its system data as it quits, and the Player stops (the last show never runs)
        Assert.StartsWith("clicked CoreSystem/Dialog/Panel/Frame/yesButton", shown.Last());
        // The last save write is logged after the last switch to the quit mode.
        Assert.True(run.Log.LastIndexOf("WriteToJsonSave") > run.Log.LastIndexOf("mode= Quit"), run.Log);
    }

    [Fact]
    public void The_information_screen_shows_its_menu_in_information_mode_and_goes_back_to_the_map()
    {
        // Starts from MapTests.ToMap, opens the information screen, then returns through its
        // Command button.
        var run = PlayerRun.Run(null, [.. MapTests.ToMap, "click MapScene/BottomCanvas/menu/Infomation", "click InfomationScene/BottomCanvas/menu/Command", "scene"]);
        string info = Shown(run).First(s => s.Contains("InfomationScene/BottomCanvas/menu/Infomation"));
        // The button of the current mode is listed as off, and the button for the other mode is
        // enabled.
        Assert.Contains("InfomationScene/BottomCanvas/menu/Infomation [button, off]", info);
        Assert.Contains("InfomationScene/BottomCanvas/menu/Command [button]", info);
        Assert.Contains("MapScene", Shown(run).Last());
    }

    [Fact]
    public void The_debug_window_opens_on_F12_and_jumps_to_the_named_branch()
    {
        // F12 opens the debug window. The node name is typed key by key and confirmed with Return,
        // then a debug level is chosen and Next is pressed.
        var run = PlayerRun.Run(null, "wait 6", "key F12", "click NodeJump", "key E", "key X", "key T", "key R", "key A", "key Return",
            "click debugLevel", "click Item 2", "click Next", "scene");
        // At the NodeJump click, before any typing, the current node is still the title.
        string typing = Shown(run).First(s => s.StartsWith("clicked LoadScreen2/DebugCanvas/DebugCanvasPanel/NodeJump"));
        Assert.Contains("LoadScreen2/DebugCanvas/DebugCanvasPanel/NodeID \"title\"", typing);
        // the flag editor lists the user flags; a button for each of the 6 debug events
        Assert.Contains("LoadScreen2/DebugCanvas/DebugCanvasPanel/UserFlag/text \"lastMainScenario=", typing);
        Assert.Contains("DebugCanvasPanel/Posision/Button5/Text \"NextNode\"", typing);
        // Buttons 0 to 5 exist and Button6 does not, so there are exactly six events.
        Assert.DoesNotContain("DebugCanvasPanel/Posision/Button6", typing);
        // The debugLevel click comes after the Return, so its block shows the jump already done.
        string jumped = Shown(run).First(s => s.StartsWith("clicked LoadScreen2/DebugCanvas/DebugCanvasPanel/debugLevel"));
        Assert.Contains("LoadScreen2/DebugCanvas/DebugCanvasPanel/NodeJump/Text \"extra\"", jumped);
        Assert.Contains("LoadScreen2/DebugCanvas/DebugCanvasPanel/NodeID \"extra\"", jumped);
        Assert.Contains("ExtraScene/All/panel/List/Button0/Text \"プロローグ\"", jumped);
        // debug level 2 chosen from the list; next leaves the extra screen by its next branch, to the title
        string next = Shown(run).First(s => s.StartsWith("clicked LoadScreen2/DebugCanvas/DebugCanvasPanel/Next"));
        Assert.Contains("LoadScreen2/DebugCanvas/DebugCanvasPanel/debugLevel/Label \"2\"", next);
        Assert.Contains("LoadScreen2/DebugCanvas/DebugCanvasPanel/NodeID \"title\"", next);
        // Next led from the extra node back to the title scene.
        Assert.Equal("TitleScene", Shown(run).Last().Trim());
    }

    [Fact]
    public void The_debug_monitors_condition_switch_unlocks_the_locked_extra_entry()
    {
        // Turns the first debug switch on, opens the extra screen and clicks the entry that was
        // locked.
        var run = PlayerRun.Run(null, "wait 6", "click LoadScreen2/enableButtons/Button0", "click SceneRecollection",
            "click ExtraScene/All/panel/List/Button1", "wait 2");
        Assert.Contains("DebugFunctionSet.SwitchConditions = True", run.Log);
        // The last three blocks come from the SceneRecollection click, the Button1 click and the
        // wait, and [^3] is the first of them.
        string extra = Shown(run)[^3];
        Assert.Contains("LoadScreen2/enableButtons/Button0/Text \"条件無視 ON\"", extra);
        Assert.Contains("ExtraScene/All/panel/List/Button1/Text \"はじまりの戦い\"", extra);
        // its entry replays s005
        Assert.Contains("RootManager.Enter(rootnode:recollection)= recollection AdvViews", run.Log);
        // The wait's block shows the replayed scenario's opening text.
        Assert.Contains("AdvMain/UiControl/WindowHandler/Text \"谷の奥に、古い砦が見えます。\"", Shown(run).Last());
    }
}

/// <summary>The rules under the extra screen, the cut-in queue, the information log and the debug monitor, on the game's own classes.</summary>
public class ExtraRuleTests
{
    [Fact]
    public void An_extra_entry_opens_by_the_system_scene_log_by_open_or_by_debug_switch_0()
    {
        // Boot gives a new game, where only the prologue has been read.
        GameInProcess.Boot();
        LDExtraDataSet.ReadDataSet();
        var handler = new UnityEngine.GameObject("All").AddComponent<ExtraAllHandler>();
        // GetData(1) returns three scenario entries in table order.
        List<ExtraDataSet> scenarios = LDDataSetBase<LDExtraDataSet, ExtraDataSet>.Instance.GetData(1);
        Assert.Equal(new[] { "s004", "s005", "s611" }, scenarios.Select(e => e.file));
        // GetCount returns opened and total counts: 1 of 3 after a new start.
        Assert.Equal(new[] { 1, 3 }, handler.GetCount(scenarios));
        // A locked entry keeps its ident but has view false and an empty name.
        ButtonDatas locked = handler.GetButtonDatas(1, scenarios);
        Assert.False(locked.view);
        Assert.Equal(string.Empty, locked.name);
        Assert.Equal("s005", locked.ident);

        // Logging s005's scene tag opens its entry, which raises the count to 2 of 3.
        SystemDataSet.Save.advDataControl.SetSceneLog("S_s005saveTagControl");
        Assert.True(handler.GetButtonDatas(1, scenarios).view);
        Assert.Equal("はじまりの戦い", handler.GetButtonDatas(1, scenarios).name);
        Assert.Equal(new[] { 2, 3 }, handler.GetCount(scenarios));
        try
        {
            // With switch 0 on, every entry counts as open: 3 of 3.
            GameDatas.debugSwitch[0] = true;
            Assert.Equal(new[] { 3, 3 }, handler.GetCount(scenarios));
        }
        finally { GameDatas.debugSwitch[0] = false; UnityEngine.Object.DestroyImmediate(handler.gameObject); }
    }

    [Fact]
    public void A_queued_cut_in_waits_for_its_screen_and_one_for_every_screen_shows_anywhere()
    {
        GameInProcess.Boot();
        var core = new UnityEngine.GameObject("CoreSystem");
        // The control is placed under an object named CoreSystem, the same parent used in the game
        // scene.
        var control = new UnityEngine.GameObject("InformationCutin").AddComponent<InformationCutinControl>();
        control.transform.SetParent(core.transform);
        // The queue lives in the save set's DialogQueue, which is emptied here so entries from
        // earlier tests don't count.
        InformationCutinControl.ClearQueue();
        InformationCutinControl.QueueInfo(1, "mission,3", "cut1");
        InformationCutinControl.QueueInfo(0, "anywhere,3", "cut1");
        InformationCutinControl.QueueInfo(2, "map,3", "cut1");
        // Screen 2 matches its own entry plus the one for any screen, a count of 2. Screen 3
        // matches only the one for any screen, a count of 1.
        Assert.Equal(1, control.IsDialoging(2));
        Assert.Equal(2, control.IsDialogingCount(2));
        Assert.Equal(1, control.IsDialogingCount(3));

        // the map screen's turn: it takes the one for every screen first, the mission's stays queued
        control.SetDialogId(2);
        // The entry for any screen was queued before the map's and is taken first. It moves into
        // execQueue, and the others stay queued in order.
        control.DrawUpdate();
        Assert.Equal("anywhere,3", control.execQueue.text);
        Assert.Equal(new[] { "mission,3", "map,3" }, GameDataSaveSet.Instance.userControlDataSet.DialogQueue.Select(q => q.text));
        InformationCutinControl.ClearQueue();
        Assert.Empty(GameDataSaveSet.Instance.userControlDataSet.DialogQueue);
        // Destroying the parent also removes the control.
        UnityEngine.Object.DestroyImmediate(core);
    }

    [Fact]
    public void The_information_log_keeps_the_newest_first_and_twenty_at_most()
    {
        var log = new ActiveLogControl();
        // Adds 22 entries against a limit of 20, so log1 and log2 are dropped and log22 is first.
        for (int i = 1; i <= 22; i++) log.AddActiveLog("log" + i);
        Assert.Equal(20, log.Count);
        Assert.Equal("log22", log.ActiveLog.First());
        Assert.Equal("log3", log.ActiveLog.Last());
    }

    [Fact]
    public void The_debug_monitor_lists_its_events_in_order_and_a_switch_event_toggles_its_switch_and_label()
    {
        var monitor = new CoreSystem.DebugMonitor.DebugMonitorFunction();
        // Six event labels, in the order their buttons are listed.
        Assert.Equal(new[] { "条件無視", "詳細表示", "制限解除", "物資+10000", "行動力+10", "次のノード" }, monitor.GetEventMemo());
        try
        {
            // EventCall by index and by name toggle the same switch, and the first label shows its
            // state. The finally block restores the switch for other tests.
            monitor.EventCall(0);
            Assert.True(GameDatas.debugSwitch[0]);
            Assert.Equal("条件無視 ON", monitor.GetEventMemo()[0]);
            monitor.EventCall("SwitchConditions");
            Assert.False(GameDatas.debugSwitch[0]);
            Assert.Equal("条件無視 OFF", monitor.GetEventMemo()[0]);
        }
        finally { GameDatas.debugSwitch[0] = false; }
    }
}
