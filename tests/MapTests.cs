using System.Collections.Generic;
using System.Linq;
using DataSet;
using FunctionSets;
using Xunit;

/// <summary>Mission select and the strategic map: the rules of the map's turns, its win and loss, the enemy turn.</summary>
public class MapTests
{
    // a new game through the prologue (s004 with its choice, s005) to the mission select, its how-to cut-in dismissed
    internal static readonly string[] ToMissions = { "wait 6", "click Start", "wait 2", "click Decide", "wait 4",
        "click Click", "click Click", "click Click", "click AdvMain/SelectHandler/BackPanel/Panel/selectButton0",
        "click Click", "click Click", "click Click", "click Click", "wait 2", "key Return" };
    const string List = "MissionScene/EventCanvas/eventlist/plate_list/List/";
    const string Go = "click MissionScene/EventCanvas/info/platetop/Button";
    // ... Ms101 chosen, its scenario s103 read, the map's cut-ins dismissed
    internal static readonly string[] ToMap = [.. ToMissions, "click " + List + "Button0", Go, "wait 4",
        "click Click", "click Click", "click Click", "wait 12", "key Return", "key Return", "key Return", "key Return", "wait 4"];
    // ... mission Ms102 chosen instead, its scenario s107 read, the first division placed in its head town 201 (a placed division moves from the next turn)
    static readonly string[] Placed = [.. ToMissions, "click " + List + "Button1", Go, "wait 4", "click Click", "click Click", "wait 12",
        "key Return", "key Return", "key Return", "key Return", "wait 4", "click target_201/town", "click MapScene/playerstatus/paneldivs/dpdivs0",
        "click MapScene/playerstatus/paneldivs/buttom/mode0/apply", "wait 3", "click DivStatusCanvas/Buttons/Cancel", "wait 2"];
    const string EndTurn = "click MapScene/BottomCanvas/menu/Turn";
    const string NextTurn = "click FinalResultView/Buttons/Next";

    /// <summary>
    /// A new game on the easiest difficulty to the map, the three divisions s103 gave placed in 101, the turn ended,
    /// then all three sent against the goblins' town 103 and the battle played as a player plays it.
    /// </summary>
    static string[] Attacked()
    {
        var c = new List<string>(ToMap);
        c.Insert(c.IndexOf("click Decide"), "click SettingCanvas/Panel/Difficulty/Button0");
        c.AddRange(new[] { "click target_101/town" }.Concat(Enumerable.Repeat("click MapScene/playerstatus/paneldivs/dpdivs0", 3)));
        c.AddRange(new[] { "click MapScene/playerstatus/paneldivs/buttom/mode0/apply", "wait 3", "click DivStatusCanvas/Buttons/Cancel", "wait 2",
            EndTurn, "wait 6", NextTurn, "wait 8" });
        c.AddRange(Attack(101, 103));
        return c.ToArray();
    }

    /// <summary>The three divisions of a town chosen and sent to another, the battle's rounds started and clicked through, its result closed.</summary>
    static IEnumerable<string> Attack(int from, int to)
    {
        var c = new List<string> { $"click target_{from}/units_0", $"click target_{from}/units_1", $"click target_{from}/units_2", $"click target_{to}/town", "wait 20", "scene" };
        for (int i = 0; i < 60; i++) c.AddRange(new[] { "click BattleStart", "click WaitButton", "click WaitButton", "click Next" });
        c.AddRange(new[] { "wait 6", "click close", "wait 12" });
        return c;
    }

    [Fact]
    public void The_mission_list_shows_the_shipped_missions_and_the_chosen_one_goes_to_its_node()
    {
        string userData = GameInProcess.NewFolder();
        var run = PlayerRun.Run(userData, [.. ToMissions, "click " + List + "Button0", "click " + List + "Button2", Go, "wait 2"]);
        Assert.Contains("MissionScene/BottomCanvas/menu/status/chapter/m_TextTarget \"第1章\"", run.Out);   // the node graph's nowChapter (s005)
        Assert.Contains(List + "Button0/Panel/name \"ゴルド城塞攻略\"", run.Out);
        Assert.Contains(List + "Button1/Panel/name \"魔女の塔\"", run.Out);
        Assert.Contains("covered " + List + "Button2", run.Out);   // an empty row takes no click
        Assert.Contains("MissionScene/EventCanvas/force/plate/value2/m_TextTarget \"10\"", run.Out);   // action points
        Assert.Contains("MissionScene/EventCanvas/infomission/plate/winConditions/m_TextTarget \"敵本拠地の制圧\"", run.Out);
        Assert.Contains("Call OnMissionStart", run.Log);
        Assert.Contains("RootManager.Enter(Ms101:Ms101)= SubStart", run.Log);
        // the mission select's autosave is slot 100 + chapter with the chapter's name; loading it keeps the chapter
        var loaded = PlayerRun.Run(userData, "wait 6", "click LoadShow", "wait 2", "click ButtonP10",
            "click saveload_1", "click yesButton", "wait 12");
        Assert.Contains("SaveloadScene/Panel/ListPanel/saveload_1/TextIndex/m_TextTarget \"No. 101\"", loaded.Out);
        Assert.Contains("SaveloadScene/Panel/ListPanel/saveload_1/TextTitle/m_TextTarget \"Chapter1 Chapter1 天を裂く雷光\"", loaded.Out);
        Assert.Contains("MissionScene/BottomCanvas/menu/status/chapter/m_TextTarget \"第1章\"", loaded.Out);
    }

    [Fact]
    public void A_mission_is_refused_when_the_action_points_are_spent()
    {
        // the scene's test button sets the chosen mission as start does, spending its point each time: 10 spend all
        var run = PlayerRun.Run(null, [.. ToMissions, "click " + List + "Button1",
            .. Enumerable.Repeat("click MissionScene/Buttons/Test", 10), Go, "wait 2"]);
        Assert.Contains("CoreSystem/Dialog/Panel/Frame/Text \"行動力が足りません。\"", run.Out);
        Assert.DoesNotContain("RootManager.Enter(Ms102", run.Log);
    }

    [Fact]
    public void On_the_map_a_division_is_placed_and_ending_the_turn_runs_the_enemy_turn_into_the_next_turn()
    {
        var run = PlayerRun.Run(null, [.. Placed, EndTurn, "wait 16", "scene", NextTurn, "wait 8", "scene"]);   // the enemy's battle plays
        Assert.Contains("MapScene/TownstatusCanvas/panel/BaseName \"ミル村\"", run.Out);
        Assert.Contains("MapScene/TargetCanvas/info_201_0/life/m_TextTarget \"2340\"", run.Out);   // the placed division
        Assert.Contains("MapScene/BottomCanvas/menu/status/Value/m_TextTarget \"<color=#00A0FFFF>01</color>/<color=#FF0000>02</color>\"", run.Out);
        int enemy = run.Log.IndexOf("Call OnEnemyTurnStart");
        Assert.True(enemy >= 0 && run.Log.IndexOf("EnemyAttack(獣人の部隊)", enemy) > enemy, run.Log);
        // the enemy attacks the placed division's town: the battle plays, the final result shows it held
        Assert.True(run.Log.IndexOf("state = enemybattle", enemy) > enemy, run.Log);
        Assert.Contains("\nFinalResultView\n", run.Out);
        Assert.Contains("FinalResultView/battles/Battle(Clone)/battleField \"【<color=#ffff7f>ミル村</color>】に『<color=#d7003a>アルトン軍</color>』が侵攻！\"", run.Out);
        Assert.Contains("FinalResultView/battles/Battle(Clone)/winlose \"防衛\"", run.Out);
        Assert.True(run.Log.IndexOf("Call OnTurnStart") > enemy);
        Assert.Contains("MapScene, map102_night", run.Out);                                  // the next turn is at night
        Assert.Contains("MapScene/BottomCanvas/menu/status/turn/m_TextTarget \"2\"", run.Out);
        Assert.Contains("MapScene/TargetCanvas/info_201_0/life/m_TextTarget \"1027\"", run.Out);   // the division held the town, wounded
    }

    [Fact]
    public void A_division_attacks_an_enemy_town_the_battle_runs_and_the_map_shows_the_town_taken()
    {
        var run = PlayerRun.Run(null, [.. Attacked(), "scene", "point target_103/town"]);
        Assert.Contains("\nBattleScene\n", run.Out);
        Assert.Contains("gamedata.battleSetting.result:-1", run.Log);                   // won
        string map = run.Out.Substring(run.Out.LastIndexOf("MapScene, map101_night"));
        Assert.Contains("MapScene/TownstatusCanvas/panel/BaseName \"黒の森\"", map);
        Assert.Contains("MapScene/TownstatusCanvas/panel/Dominion \"ティア軍\"", map);    // 103 is the player's now
        for (int i = 0; i < 3; i++) Assert.Contains($"MapScene/TargetCanvas/info_103_{i}/life", map);   // its divisions moved in
        Assert.DoesNotContain("MapScene/TargetCanvas/info_101_", map);
    }

    [Fact]
    public void Taking_the_last_enemy_head_town_ends_the_mission_into_the_final_result_and_MissionClear()
    {
        var run = PlayerRun.Run(null, [.. Attacked(), EndTurn, "wait 6", NextTurn, "wait 8", .. Attack(103, 105), "scene",
            "click FinalResultView/Buttons/Next", "wait 4", "click Click", "click Click", "click Click", "wait 4",
            "click MissionScene/LoveCanvas/lovers/bottom/Button1"]);
        Assert.Contains("Call OnEndCheck = 1", run.Log);
        Assert.Contains("FinalResultView/battles/Battle(Clone)/battleField \"【<color=#ffff7f>ゴルド城塞</color>】に『<color=#84c1ff>ティア軍</color>』が侵攻！\"", run.Out);
        int clear = run.Log.IndexOf("RootManager.Enter(Ms101:Ms101_clear)= MissionClear");
        Assert.True(clear > run.Log.IndexOf("Call OnMapSceneEnd"), run.Log);
        Assert.True(run.Log.IndexOf("RootManager.Enter(Ms101:Ms101_s105)= s105 AdvViews") > clear);
        Assert.Contains("FinalResultView/treasures/Treasure(Clone)/text \"無のラグナ\"", run.Out);    // an E15 item: its name and のラグナ
        Assert.Contains("AdvMain/UiControl/WindowHandler/Text \"ゴルド城塞を制圧しました。\"", run.Out);
        // back at the mission select: the mission done is gone, one action point spent
        string select = run.Out.Substring(run.Out.LastIndexOf("MissionScene/BottomCanvas"));
        Assert.Contains(List + "Button0/Panel/name \"魔女の塔\"", select);
        Assert.DoesNotContain("ゴルド城塞攻略", select);
        Assert.Contains("MissionScene/EventCanvas/force/plate/value2/m_TextTarget \"9\"", select);
        Assert.Contains("MissionScene/LoveCanvas/lovers/List/block0/panel/name/m_TextTarget \"アリシア\"", select);   // the lovers list
    }

    /// <summary>A new game on mission Ms101's map (as the SLG node loads it) with the first division placed in the player's head town 101.</summary>
    static UserDataSet Ms101()
    {
        var user = GameInProcess.Boot();
        user.gameData.missionData = LDMissionDataSet.Instance.Find(m => m.ident == "Ms101");
        user.mapData.LoadMapdataData(0);
        FunctionSet.Instance.division.AddPlayerDivision(UserDataSet.enemyDivisions[0]);
        user.mapData.GetID(101).CorpsSet(user.divisions.player.Take(1).ToList());
        return user;
    }

    [Fact]
    public void The_mission_map_is_loaded_with_its_towns_and_the_enemy_divisions_with_their_units()
    {
        var user = Ms101();
        var towns = user.mapData.GetEnable();
        Assert.Equal(new[] { 101, 102, 103, 104, 105 }, towns.Select(t => t.id));
        Assert.Equal(new[] { 0, 0, 1, 1, 1 }, towns.Select(t => t.dominion));
        Assert.Equal("e0103", user.mapData.GetID(105).corps[0]);
        // a town overridden by a harder difficulty's entry has that difficulty, also as a save's JSON reads it back
        var town = user.mapData.GetID(101);
        var harder = CoreSystem.BinaryLoad.JsonToObject<MapBaseDataSet>(CoreSystem.BinaryLoad.ObjectToJson(town.dataset, false));
        harder.difficulty = 2;
        town.Override(harder);
        Assert.Equal((2, 2), (town.difficulty, CoreSystem.BinaryLoad.JsonToObject<MapData>(CoreSystem.BinaryLoad.ObjectToJson(town, false)).difficulty));
        // each enemy division of the map gets its units (the battle and the map's figures need them)
        Assert.Equal(new[] { "e0101", "e0102", "e0103" }, user.divisions.enemy.Select(d => d.id));
        Assert.All(user.divisions.enemy, d => Assert.True(d.CheckUnit() > 0 && d.GetLeaderUnit() != null, d.id));
    }

    [Fact]
    public void A_selected_division_can_go_to_the_linked_enemy_towns_only_while_it_is_not_locked()
    {
        var user = Ms101();
        FunctionSet.Instance.gameloop.OnMapSceneStart();  // the turn's divisions are unlocked
        var home = user.mapData.GetID(101);
        var ui = new UIMapData();
        ui.SetUnit(home, 0, home.GetDivisions());
        var targets = user.mapData.GetEnablePlayerMove(home, ui).Select(t => t.id).ToList();
        Assert.Contains(103, targets);                    // linked enemy town
        Assert.DoesNotContain(105, targets);              // enemy head town, not linked
        Assert.DoesNotContain(104, targets);
        ui.SetLockDivision();                             // moved or placed this turn
        Assert.Equal(new[] { 101 }, user.mapData.GetEnablePlayerMove(home, ui).Select(t => t.id));
    }

    [Fact]
    public void The_mission_is_won_when_no_enemy_head_town_is_left_and_lost_when_the_players_is_taken_or_the_turns_run_out()
    {
        var user = Ms101();
        var loop = FunctionSet.Instance.gameloop;
        loop.OnMapSceneStart();
        Assert.Equal(1, user.gameData.missions);

        user.gameData.battleData.result = -1;             // the player won a battle at 103: the enemy head 105 is left
        user.mapData.GetID(103).TownShift(0);
        loop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
        Assert.Equal(0, user.mapData.result);
        user.mapData.GetID(105).TownShift(0);             // ... and at the head town
        loop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
        Assert.Equal(1, user.mapData.result);

        user.mapData.result = 0;
        user.gameData.battleData.result = 1;              // the enemy won at the player's head town 101
        user.mapData.GetID(105).TownShift(1);
        loop.OnEndCheck(GameLoopEvents.EndState.EnemyBattle);
        Assert.Equal(0, user.mapData.result);
        user.mapData.GetID(101).TownShift(1);
        loop.OnEndCheck(GameLoopEvents.EndState.EnemyBattle);
        Assert.Equal(2, user.mapData.result);

        user.mapData.result = 0;                          // the turn limit is the mission's provision
        user.gameData.missions = user.gameData.missionData.provision;
        loop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
        Assert.Equal(0, user.mapData.result);
        user.gameData.missions++;
        loop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
        Assert.Equal(2, user.mapData.result);
    }

    [Fact]
    public void A_new_turn_unlocks_the_divisions_and_advances_the_turn_and_the_time_of_day()
    {
        var user = Ms101();
        var loop = FunctionSet.Instance.gameloop;
        loop.OnMapSceneStart();
        var division = user.divisions.player[0];
        division.enable = false;
        int time = user.gameData.weekTime.time;
        loop.OnTurnEnd();
        loop.OnTurnStart();
        Assert.Equal(2, user.gameData.missions);
        Assert.NotEqual(time, user.gameData.weekTime.time);
        Assert.True(division.enable);
    }

    [Fact]
    public void The_enemy_turn_attacks_from_a_front_line_town_only_as_far_as_its_divisions_progress_allows()
    {
        var user = Ms101();
        var loop = FunctionSet.Instance.gameloop;
        foreach (var d in UserDataSet.enemyDivisions) d.progress = 0;
        Assert.Empty(loop.EnemyAttack());                 // divisions without progress hold

        UserDataSet.enemyDivisions.Find(d => d.id == "e0101").progress = 100;
        var attacks = loop.EnemyAttack();
        var attack = Assert.Single(attacks);
        Assert.Equal(103, attack.selectTown.id);          // 104's division still holds
        Assert.Contains(attack.targetTown.id, new[] { 101, 102 });
        Assert.Equal("e0101", attack.selectUnit[0].id);

        loop.OnEnemyTurnStart();
        Assert.True(user.mapData.IsEnemyCue);
    }

    [Fact]
    public void A_map_motion_cue_with_nothing_queued_as_an_enemy_turn_without_reinforcements_ends_at_once()
    {
        var cue = new UnityEngine.GameObject("cue").AddComponent<MapScene.MapMotionCueControl>();
        bool done = false;
        System.Collections.IEnumerator Rein() { yield return cue.CueStartWait(); done = true; }
        cue.StartCoroutine(Rein());
        Assert.True(done);
    }
}
