/*
 * Starts the Player with a fresh user-data folder and checks node changes in its log and screen
 * text in its output. One run goes from the splash to the title and then into the extra branch.
 * The other goes through the new-game settings into the first story node.
 */
using Xunit;

/// <summary>The start: GameStarter loads the data, the node graph goes from the splash to the title and on.</summary>
public class StartTests
{
    [Fact]
    public void The_player_starts_at_the_splash_then_shows_the_title_and_a_title_button_goes_to_its_branch()
    {
        // A null userData gives a new folder, so no earlier save affects the start, and "wait 6"
        // lets the splash pass before the title is shown.
        var run = PlayerRun.Run(null, "wait 6", "show", "click SceneRecollection", "scene");
        Assert.Contains("ReadDataSet(DataSet.LDUnitDataSet)", run.Log);
        Assert.Contains("RootManager.Enter(rootnode:splash)= Splash SplashScene", run.Log);
        Assert.Contains("RootManager.Enter(rootnode:title)= Title TitleScene", run.Log);
        Assert.Contains("TitleScene/UiCanvas/UiPanel/GameText \"Game Version 1.0", run.Out);
        Assert.Contains("RootManager.Enter(rootnode:extra)= Special ExtraScene", run.Log);
    }

    [Fact]
    public void The_titles_InitStart_opens_the_new_game_settings_and_Decide_goes_past_the_handover_into_the_game()
    {
        var run = PlayerRun.Run(null, "wait 6", "click InitStart", "wait 2", "click LoadShow", "click Decide", "wait 4");
        Assert.Contains("SettingControl/Panel/Difficulty/Button0 [button]", run.Out);
        // The title button is still listed but is marked as covered by the settings panel.
        Assert.Contains("covered TitleScene/Buttons/LoadShow", run.Out);   // the open settings cover the title
        Assert.Contains("Call OnGameStart", run.Log);
        // Decide has to enter s004 directly, never passing through the handover scene.
        Assert.DoesNotContain("HandoverScene", run.Log);
        Assert.Contains("RootManager.Enter(rootnode:s004)= s004 AdvViews", run.Log);
    }
}
