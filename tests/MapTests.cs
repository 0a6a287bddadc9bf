using System.Linq;
using CoreSystem;
using DataSet;
using FunctionSets;
using Xunit;

/// <summary>Mission select and the strategic map: the rules of the map's turns, its win and loss, the enemy turn.</summary>
public class MapTests
{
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
        Assert.Empty(loop.EnemyAttack());                 // the shipped divisions have no progress: they hold

        UserDataSet.enemyDivisions.Find(d => d.id == "e0101").progress = 100;
        var attacks = loop.EnemyAttack();
        var attack = Assert.Single(attacks);
        Assert.Equal(103, attack.selectTown.id);          // 104's division still holds
        Assert.Contains(attack.targetTown.id, new[] { 101, 102 });
        Assert.Equal("e0101", attack.selectUnit[0].id);

        loop.OnEnemyTurnStart();
        Assert.True(user.mapData.IsEnemyCue);
    }
}
