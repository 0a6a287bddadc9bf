/*
 * Plays the game end to end with PlayerRun from scripted commands (waits, clicks, keys, decode)
 * and checks the text it writes to Log and Out. The story tests start from NewGame through Then,
 * so each begins at scenario s004. One test builds the backlog control by hand and drives it
 * directly. The decoder tests write into a fresh temp folder and compare against the scenario
 * files in the checkout, found through Checkout.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using CoreSystem;
using CoreSystem.AdvSystem;
using UnityEngine;
using Xunit;

/// <summary>The story: the prologue's Adv node (scenario s004), its choice and backlog, the movie before it, the scenario decoder.</summary>
public class AdvTests
{
    // title → new-game settings → the op movie → s004
    static readonly string[] NewGame = { "wait 6", "click Start", "wait 2", "click Decide", "wait 4" };
    /// <summary>
    /// Name and Text are the path prefixes printed before a field's quoted value; joining them with
    /// "\n" means a match proves the speaker and the line were printed together.
    /// </summary>
    const string Name = "AdvMain/UiControl/WindowHandler/NameImage/Name ";
    const string Text = "AdvMain/UiControl/WindowHandler/Text ";

    static string[] Then(params string[] commands) => [.. NewGame, .. commands];
    /// <summary>
    /// CallerFilePath gives this file's compile-time path, and two GetDirectoryName steps climb to
    /// the checkout root, e.g. /repo/tests/AdvTests.cs → /repo/tests → /repo.
    /// </summary>
    static string Checkout([CallerFilePath] string here = "") => Path.GetDirectoryName(Path.GetDirectoryName(here));

    [Fact]
    public void The_movie_node_plays_its_clip_and_goes_next()
    {
        var run = PlayerRun.Run(null, NewGame);
        int op = run.Log.IndexOf("RootManager.Enter(rootnode:op)= op MoviePlay");
        // Math.Max keeps the start index valid when op is -1, since IndexOf throws on a negative
        // start; the assert below then fails with the log as its message.
        int play = run.Log.IndexOf("MoviePlayControl.wait", Math.Max(op, 0));
        Assert.True(op >= 0 && play > op, run.Log);
        // A missing s004 entry gives -1, which is never greater than play.
        Assert.True(run.Log.IndexOf("RootManager.Enter(rootnode:s004)= s004 AdvViews") > play);
    }

    [Fact]
    public void The_prologue_shows_its_lines_in_order_with_the_speakers_name_as_the_user_clicks()
    {
        var run = PlayerRun.Run(null, Then("click Click", "click Click"));
        // Order is checked by position in Out: the first line is already shown before any click.
        int first = run.Out.IndexOf(Name + "\"ティア\"\n" + Text + "\"ザハーク様、お目覚めですか？\"");
        int second = run.Out.IndexOf(Name + "\"ザハーク\"\n" + Text + "\"……ここは、どこだ。 / 頭がひどく痛む。\"");
        int third = run.Out.IndexOf(Name + "\"ティア\"\n" + Text + "\"竜の谷の入り口です。 / これからどうなさいますか？\"");
        Assert.True(first >= 0 && second > first && third > second, run.Out);
    }

    [Fact]
    public void The_choice_jumps_to_its_label()
    {
        // the open choice covers the story: a click on it doesn't go on
        var run = PlayerRun.Run(null, Then("click Click", "click Click", "click Click", "click Click", "click AdvMain/SelectHandler/BackPanel/Panel/selectButton1"));
        Assert.Contains("AdvMain/SelectHandler/BackPanel/Panel/selectButton0/Text \"ティアについて行く\"", run.Out);
        Assert.Contains("AdvMain/SelectHandler/BackPanel/Panel/selectButton1/Text \"ここで様子を見る\"", run.Out);
        // Only output after the click is searched, so the line below must follow the choice.
        string chosen = run.Out.Substring(run.Out.IndexOf("clicked AdvMain/SelectHandler/BackPanel/Panel/selectButton1"));
        // "stay" is two cuts on: the "follow" cut between is passed over
        Assert.Contains(Text + "\"もう少し、ここで考えたい。\"", chosen);
        // The skipped cut's line must appear nowhere in the output.
        Assert.DoesNotContain("では、参りましょう。", run.Out);
        Assert.DoesNotContain("[Exception]", run.Log);
    }

    [Fact]
    public void The_backlog_shows_the_line_last_shown_with_its_speaker()
    {
        var run = PlayerRun.Run(null, Then("click Click", "click LogShow"));
        // Row 0 is the newest entry, the line shown just before LogShow.
        string log = run.Out.Substring(run.Out.IndexOf("clicked AdvMain/Buttons/LogShow"));
        Assert.Contains("AdvMain/CanvasLogControl3/logObject/ListPanel/0/Name \"【ザハーク】\"\n"
            + "AdvMain/CanvasLogControl3/logObject/ListPanel/0/Text \"……ここは、どこだ。 / 頭がひどく痛む。\"", log);
    }

    [Fact]
    public void The_backlog_keeps_the_lines_newest_first_names_in_brackets_up_to_its_limit()
    {
        var go = new GameObject("CanvasLogControl3");
        go.SetActive(false);
        var log = go.AddComponent<CanvasLogControl3>();
        var row = new GameObject("row");
        row.AddComponent<RectTransform>();
        row.AddComponent<LogPanelHandler>();
        CoreMonoBehaviour.SetComponentAttributes(row);
        // Fills the row with entry n, then reads its Name and Text children joined by "|".
        string Shown(int n)
        {
            log.OnSetDrawData(row, n, true);
            return row.transform.Find("Name").GetComponent<TMPro.TextMeshProUGUI>().text + "|" + row.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>().text;
        }

        log.SetLog("ティア", "一;二", string.Empty);
        log.SetLog(string.Empty, "地の文", string.Empty);
        log.SetLog("ザハーク", string.Empty, string.Empty); // no text: not kept
        // Newest first: the narration line has no name, so its name part stays empty.
        Assert.Equal("|地の文", Shown(0));
        // The semicolon in "一;二" became a line break, and the name is wrapped in brackets.
        Assert.Equal("【ティア】|一\n二", Shown(1));
        // A negative index hides the row instead of filling it.
        log.OnSetDrawData(row, -1, false);
        Assert.False(row.activeSelf);

        // 2 kept entries plus 60 make 62, and the limit of 50 keeps the newest: 行59 at 0 down to
        // 行10 at 49; index 50 is past the end and throws.
        for (int i = 0; i < 60; i++) log.SetLog("ティア", "行" + i, string.Empty);
        Assert.Equal("【ティア】|行10", Shown(49));
        Assert.Throws<ArgumentOutOfRangeException>(() => log.OnSetDrawData(row, 50, true));
    }

    [Fact]
    public void The_scenarios_end_moves_the_graph_on_to_the_next_scenario_and_then_the_missions()
    {
        var run = PlayerRun.Run(null, Then("click Click", "click Click", "click Click", "click AdvMain/SelectHandler/BackPanel/Panel/selectButton1",
            "wait 2", "click Click", "click Click", "wait 2", "click Click", "click Click", "wait 2"));
        Assert.Contains(Text + "\"――こうして、旅が始まった。\"", run.Out);
        Assert.Contains("complete EndAdv:s004", run.Log);
        Assert.Contains("RootManager.Enter(rootnode:s005)= s005 AdvViews", run.Log);
        Assert.Contains(Name + "\"ティア\"\n" + Text + "\"谷の奥に、古い砦が見えます。\"", run.Out);
        Assert.Contains("RootManager.Enter(rootnode:mission)= Mission MissionScene", run.Log);
    }

    [Fact]
    public void The_decoder_turns_the_shipped_scripts_into_the_shipped_scenarios()
    {
        // A unique folder per run keeps runs from overwriting each other's output.
        string dir = Path.Combine(Path.GetTempPath(), "adv-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var run = PlayerRun.Run(null,
            "decode src/Assets/Resources/scenario/s004.xml " + Path.Combine(dir, "s004"),
            "decode src/Assets/Resources/scenario/s005.xml " + Path.Combine(dir, "s005"));
        // Each decode prints the output path with its cut count.
        Assert.Contains("s004: 7 cuts", run.Out);
        foreach (var s in new[] { "s004", "s005" })
            Assert.Equal(File.ReadAllText(Path.Combine(Checkout(), "src/Assets/Resources/scenario", s)), File.ReadAllText(Path.Combine(dir, s)));
    }

    [Fact]
    public void The_decoder_reports_a_line_it_does_not_know_and_a_missing_script_and_a_broken_one_gives_no_cuts()
    {
        string dir = Path.Combine(Path.GetTempPath(), "adv-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string unknown = Path.Combine(dir, "unknown.xml"), broken = Path.Combine(dir, "broken.xml"), missing = Path.Combine(dir, "missing.xml");
        // "Txet" is the sixth line of the file, hence "(6)" in the warning; the decoder still
        // keeps the two cuts around it.
        File.WriteAllText(unknown, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Scenario>\n<Cut type=\"new\">\n<Text name=\"ティア\">一</Text>\n</Cut>\n"
            + "Txet ティア 二\n<Cut type=\"over\">\n<Text name=\"ザハーク\">三</Text>\n</Cut>\n</Scenario>\n");
        // The Cut here is never closed, so the whole script yields no cuts.
        File.WriteAllText(broken, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Scenario>\n<Cut type=\"new\">\n<Text name=\"ティア\">一</Text>\n</Scenario>\n");
        // The missing script is never written, so its decode logs an error.
        var run = PlayerRun.Run(null, $"decode {unknown} {unknown}.json", $"decode {broken} {broken}.json", $"decode {missing} {missing}.json");
        Assert.Contains($"[Warning] XmlPreProcess: {unknown}(6) 不明な行 Txet ティア 二", run.Log);
        Assert.Contains("unknown.xml.json: 2 cuts", run.Out);
        Assert.Contains("broken.xml.json: 0 cuts", run.Out);
        Assert.Contains($"[Error] XmlPreProcess: 台本がありません {missing}", run.Log);
    }
}
