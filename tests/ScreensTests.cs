/*
 * Runs the game's Player on command scripts and checks its printed output for four map-menu
 * screens: divisions, operation (healing), equip and shop, and employ. It then calls the same game
 * functions in this process on a fresh game's data. Each Player test gets a new temporary
 * user-data folder and plays ToMap, its screen's commands, then Save. Chunks, After and Before
 * split the output into one piece per reported command. A second run on the same folder starts
 * with Load, so the asserts there only pass if the save carried the state. The in-process tests
 * start from NewGame, whose FunctionSet.Instance works on the same UserDataSet it returns, so
 * changes made through either one show in the other.
 */
using System;
using System.IO;
using System.Linq;
using DataSet;
using Xunit;

/// <summary>
/// The map menu's screens: divisions, operation (healing), equip and shop, employ. Each job from the Player on
/// mission Ms101's map, back to the map and saved, then loaded in a new run; then the rules their buttons rest on,
/// called in this process on a new game's data.
/// </summary>
public class ScreensTests
{
    // a new game through the prologue and mission select into Ms101's scenario and onto its map (its cut-ins dismissed)
    static readonly string[] ToMap = { "wait 6", "click Start", "wait 2", "click Decide", "wait 4",
        "click Click", "click Click", "click Click", "click AdvMain/SelectHandler/BackPanel/Panel/selectButton0",
        "click Click", "click Click", "click Click", "click Click", "wait 2", "key Return",
        "click MissionScene/EventCanvas/eventlist/plate_list/List/Button0", "click MissionScene/EventCanvas/info/platetop/Button", "wait 4",
        "click Click", "click Click", "click Click", "wait 12", "key Return", "key Return", "key Return", "key Return", "wait 4" };
    // the map's save menu, to slot 1
    static readonly string[] Save = { "click MapScene/BottomCanvas/menu/Save", "wait 2", "click saveload_1", "click yesButton", "wait 2" };
    // a restart that loads slot 1 from the title (back onto the map)
    static readonly string[] Load = { "wait 6", "click LoadShow", "wait 2", "click saveload_1", "click yesButton", "wait 12" };

    /// <summary>
    /// Each call gives a new folder name under the temp directory, so the first run of a test
    /// starts with no save in slot 1. The second run in the test is given the same path, so Load
    /// finds what the first run saved.
    /// </summary>
    static string NewUserData() => Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));

    /// <summary>What the Player showed after each command that reports (a click that changes the scene reports no path).</summary>
    static System.Collections.Generic.List<string> Chunks(PlayerRun run) =>
        run.Out.Split('\n').Aggregate(new System.Collections.Generic.List<string>(), (l, line) =>
        {
            // A chunk starts at each line that begins with one of the Player's report words. Every
            // other line is added to the latest chunk, and lines before the first report are
            // dropped while the list is still empty. Each line gets its "\n" back, so an assert
            // can pin a whole line end. For example, "clicked A", "x" and "y" become one chunk,
            // "clicked A\nx\ny\n".
            if (new[] { "clicked ", "called ", "dragged ", "pointed ", "loaded " }.Any(line.StartsWith)) l.Add(line + "\n");
            else if (l.Count > 0) l[l.Count - 1] += line + "\n";
            return l;
        });

    /// <summary>What the Player showed after the n-th command starting with the given text.</summary>
    static string After(PlayerRun run, string command, int n = 0) => Chunks(run).Where(c => c.StartsWith(command)).ElementAt(n);

    /// <summary>What the Player showed after the command before the first one starting with the given text.</summary>
    static string Before(PlayerRun run, string command, int back = 1)
    {
        // The chunks are built once here, so the index found below and the chunk read at it come
        // from the same list.
        var chunks = Chunks(run);
        // FindIndex takes the first match; with no match it gives -1, and the index then goes
        // below zero and throws. With back = 2 the result is the report two before the match,
        // skipping the one just before it.
        return chunks[chunks.FindIndex(c => c.StartsWith(command)) - back];
    }

    /// <summary>
    /// Path prefix of the division blocks on the division screen; divblockN is the N-th division,
    /// counting from 0.
    /// </summary>
    const string Divisions = "DivisionScene/DivisionCanvas/divinfo/";
    /// <summary>
    /// Path of the unit-info panel. Tests put a scene name in front of it because the same panel is
    /// checked in the division, equip and employ scenes.
    /// </summary>
    const string Info = "UnitInfoCanvas/info/panel/unitstatus/";

    [Fact]
    public void A_unit_dragged_into_an_empty_division_leads_it_and_the_map_and_a_save_have_the_new_division_with_its_tactics()
    {
        string userData = NewUserData();
        // The first town click is cancelled before the division screen opens and is clicked again
        // after returning, so the map's division list can be compared before and after. Unit0 of
        // the unit list is dragged into divblock4's first place, the tactics window gets its first
        // skill applied, then four places are pointed at, with divblock0's unit1 clicked between
        // them.
        var run = PlayerRun.Run(userData, [.. ToMap, "click target_101/town", "click DivStatusCanvas/Buttons/Cancel",
            "click MapScene/BottomCanvas/menu/Division", "drag UnitListCanvas/unitlist/unit0 divblock4/panel/units/unit0",
            "click divblock4/panel/info", "click TacticsSelectCanvas/panel/SkillSelecter/UnitList0/panel/skill0", "click TacticsSelectCanvas/Buttons/Apply",
            "point UnitListCanvas/unitlist/unit1", "point divblock4/panel/units/unit0",
            "click divblock0/panel/units/unit1", "point divblock0/panel/units/unit0", "point divblock0/panel/units/unit1",
            "click DivisionScene/BottomCanvas/menu/Command", "wait 2", "click target_101/town", "click DivStatusCanvas/Buttons/Cancel", .. Save]);
        // "pointed" index 1 is the second point, on divblock4's first place, so shown is the moved
        // unit's info.
        string moved = After(run, "dragged"), shown = After(run, "pointed", 1);
        Assert.Contains(Divisions + "divblock0/panel/status/hp/m_TextTarget \"2040/2040\"", moved);  // the goblin (300) left the first
        Assert.Contains(Divisions + "divblock4/panel/units/unit0/panel/hp/m_TextTarget \"300/300\"", moved);
        Assert.Contains(Divisions + "divblock4/panel/info [button]\n", moved);                        // the 5th has a leader
        // The first division keeps its name after losing a unit; only its HP total changes.
        Assert.Contains(Divisions + "divblock0/panel/unique/m_TextTarget \"第一師団\"", moved);
        // its tactics window: the goblin's skill picked, applied
        Assert.Contains("DivisionScene/TacticsSelectCanvas/panel/SkillSelecter/UnitList0/panel/unique \"ゴブリン\"", After(run, "clicked DivisionScene/DivisionCanvas/divinfo/divblock4/panel/info"));
        Assert.Contains(Divisions + "divblock4/panel/info/Text \"Lv1 攻撃\"", After(run, "clicked DivisionScene/TacticsSelectCanvas/Buttons/Apply"));
        Assert.Contains("DivisionScene/" + Info + "unique/m_TextTarget \"ゴブリン\"", shown);
        Assert.Contains("DivisionScene/" + Info + "division/m_TextTarget \"第5師団\"", shown);
        Assert.Contains("DivisionScene/UnitInfoCanvas/info/panel/unitskills/leader0 [button]", shown);
        Assert.DoesNotContain("disleader0", shown);
        // a unit place's click makes its unit the leader: the old leader's skill is off, the new one's on
        Assert.Contains("unitskills/disleader0 [button]", After(run, "pointed", 2));
        Assert.Contains("unitskills/leader0 [button]", After(run, "pointed", 3));
        // the map's division list for placing: the 5th division now in it
        Assert.DoesNotContain("pdivs4/panel/unique", After(run, "clicked MapScene/Towns/target_101/town", 0));
        Assert.Contains("MapScene/playerstatus/paneldivs/pdivs4/panel/unique \"第5師団\"", After(run, "clicked MapScene/Towns/target_101/town", 1));

        // The loaded run is not split into chunks; its whole output is searched, as the division
        // screen is the only screen opened after the load.
        var loaded = PlayerRun.Run(userData, [.. Load, "click MapScene/BottomCanvas/menu/Division"]);
        Assert.Contains(Divisions + "divblock4/panel/units/unit0/panel/hp/m_TextTarget \"300/300\"", loaded.Out);
        Assert.Contains(Divisions + "divblock4/panel/info [button]\n", loaded.Out);
        Assert.Contains(Divisions + "divblock4/panel/info/Text \"Lv1 攻撃\"", loaded.Out);
    }

    const string Operation = "OperationScene/DivisionCanvas/divinfo/";

    [Fact]
    public void After_a_turn_a_division_below_its_hp_is_healed_for_its_cost_in_gold_a_dearer_heal_is_refused_and_the_map_and_a_save_show_it()
    {
        // the first division placed in the head town, a turn played: the divisions come back below their HP
        string userData = NewUserData();
        // The first division is placed in the town, a turn is played and its result closed.
        // Divblock0's heal is then clicked, which gold covers. Divblock1's heal is clicked next
        // and refused, and its dialog is closed with the no button before leaving.
        var run = PlayerRun.Run(userData, [.. ToMap, "click target_101/town", "click MapScene/playerstatus/paneldivs/dpdivs0",
            "click MapScene/playerstatus/paneldivs/buttom/mode0/apply", "wait 3", "click DivStatusCanvas/Buttons/Cancel", "wait 2",
            "click MapScene/BottomCanvas/menu/Turn", "wait 6", "click FinalResultView/Buttons/Next", "wait 8",
            "click MapScene/BottomCanvas/menu/Opration", "click " + Operation + "divblock0/panel/recover", "click " + Operation + "divblock1/panel/recover",
            "click CoreSystem/Dialog/Panel/Frame/noButton", "click OperationScene/BottomCanvas/menu/Command", "wait 2", .. Save]);
        // turn is the report two before divblock0's click and before the report just before it;
        // the map asserts below show it holds the map after the turn. map is the report just
        // before the Save click, after the return to the map.
        string turn = Before(run, "clicked " + Operation + "divblock0", 2), before = Before(run, "clicked " + Operation + "divblock0"), healed = After(run, "clicked " + Operation + "divblock0"),
            refused = After(run, "clicked " + Operation + "divblock1"), map = Before(run, "clicked MapScene/BottomCanvas/menu/Save");
        // The placed division's life on the map, 2340, matches divblock0's current HP on the
        // operation screen.
        Assert.Contains("MapScene/TargetCanvas/info_101_0/life/m_TextTarget \"2340\"", turn);                  // the placed division
        Assert.Contains(Operation + "divblock0/panel/status/hp/m_TextTarget \"2340/4095\"", before);
        Assert.Contains(Operation + "divblock0/panel/status/cost/m_TextTarget \"5685\"", before);
        Assert.Contains("OperationScene/BottomCanvas/menu/status/gold/m_TextTarget \"10110\"", before);
        Assert.Contains("OperationScene/OperationCanvas/button/divscost/m_TextTarget \"18105\"", before);  // the four divisions' costs
        Assert.Contains(Operation + "divblock0/panel/status/hp/m_TextTarget \"4095/4095\"", healed);
        // The total drops by exactly divblock0's cost, 18105 - 5685 = 12420, because a healed
        // division costs nothing more.
        Assert.Contains("OperationScene/OperationCanvas/button/divscost/m_TextTarget \"12420\"", healed);  // the totals follow at once
        Assert.Contains("OperationScene/BottomCanvas/menu/status/gold/m_TextTarget \"4425\"", healed);      // 10110 - 5685
        // The refused heal costs 4515 against the 4425 gold left, so gold and divblock1's HP stay
        // as they were.
        Assert.Contains(Operation + "divblock1/panel/status/cost/m_TextTarget \"4515\"", refused);           // more than the gold left
        Assert.Contains("CoreSystem/Dialog/Panel/Frame/Text \"コストが足りません。\"", refused);
        Assert.Contains(Operation + "divblock1/panel/status/hp/m_TextTarget \"2120/3710\"", refused);
        Assert.Contains("OperationScene/BottomCanvas/menu/status/gold/m_TextTarget \"4425\"", refused);
        // After the return to the map, the placed division's life shows the healed 4095, and the
        // map's gold matches the operation screen's.
        Assert.Contains("MapScene/TargetCanvas/info_101_0/life/m_TextTarget \"4095\"", map);
        Assert.Contains("MapScene/BottomCanvas/menu/status/gold/m_TextTarget \"4425\"", map);

        // Reloading checks that both the heal and the spent gold were saved.
        var loaded = PlayerRun.Run(userData, [.. Load, "click MapScene/BottomCanvas/menu/Opration"]);
        Assert.Contains(Operation + "divblock0/panel/status/hp/m_TextTarget \"4095/4095\"", loaded.Out);
        Assert.Contains("OperationScene/BottomCanvas/menu/status/gold/m_TextTarget \"4425\"", loaded.Out);
    }

    [Fact]
    public void Two_swords_bought_one_equipped_raises_the_units_power_the_other_sold_and_the_map_and_a_save_show_it()
    {
        string userData = NewUserData();
        // Item0 of the shop list is picked and bought twice, unit0 is picked, the item is dragged
        // from the list into the unit's first equip slot, and the one still held is sold.
        var run = PlayerRun.Run(userData, [.. ToMap, "click MapScene/BottomCanvas/menu/Equipment",
            "click EquipCanvas/list/item0/Button", "click EquipScene/Buttons/EquipBay", "click EquipScene/Buttons/EquipBay",
            "click UnitListCanvas/unitlist/unit0", "drag EquipCanvas/list/item0/Button UnitEquipItems/panel/item0",
            "click EquipScene/Buttons/EquipSale", "click EquipScene/BottomCanvas/menu/Command", "wait 2", .. Save]);
        Assert.Contains("EquipScene/ItemInfoCanvas/panel/name/m_TextTarget \"ブロンズソード\"", After(run, "clicked EquipScene/EquipCanvas"));
        Assert.Contains("EquipScene/ItemInfoCanvas/panel/inf1/m_TextTarget \"500\"", After(run, "clicked EquipScene/EquipCanvas"));
        // EquipBay index 1 is the second purchase, so bought shows the count of 2 and gold after
        // both purchases.
        string bought = After(run, "clicked EquipScene/Buttons/EquipBay", 1), unit = After(run, "clicked EquipScene/UnitListCanvas"),
            equipped = After(run, "dragged"), sold = After(run, "clicked EquipScene/Buttons/EquipSale");
        Assert.Contains("EquipScene/BottomCanvas/menu/status/gold/m_TextTarget \"9000\"", bought);
        Assert.Contains("EquipScene/EquipCanvas/list/item0/panel/count/m_TextTarget \"2\"", bought);
        Assert.Contains("EquipScene/" + Info + "unique/m_TextTarget \"ゴブリン\"", unit);
        Assert.Contains("EquipScene/" + Info + "pow/m_TextTarget \"45\"", unit);
        Assert.DoesNotContain("UnitEquipItems/panel", After(run, "clicked MapScene/BottomCanvas/menu/Equipment"));  // no slots before a pick
        Assert.Contains("EquipScene/UnitListCanvas/UnitEquipItems/panel/eject0 [button, off]", unit);             // the picked unit's: empty
        // Power rises from 45 to 55, by the power the equipped sword adds.
        Assert.Contains("EquipScene/" + Info + "pow/m_TextTarget \"55\"", equipped);
        Assert.Contains("EquipScene/" + Info + "equips0/m_TextTarget \"ブロンズソード\"", equipped);
        // The count shown is only the swords not equipped: 2 held, 1 on the unit.
        Assert.Contains("EquipScene/EquipCanvas/list/item0/panel/count/m_TextTarget \"1\"", equipped);  // one left unequipped
        Assert.Contains("EquipScene/BottomCanvas/menu/status/gold/m_TextTarget \"9125\"", sold);          // sold for 125
        // The equipped sword is not counted, so after the one unequipped sword is sold the list
        // shows 0.
        Assert.Contains("EquipScene/EquipCanvas/list/item0/panel/count/m_TextTarget \"0\"", sold);
        Assert.Contains("MapScene/BottomCanvas/menu/status/gold/m_TextTarget \"9125\"", Before(run, "clicked MapScene/BottomCanvas/menu/Save"));

        // After the load, the unit is picked again so the unit-info panel reprints its equipment
        // and power.
        var loaded = PlayerRun.Run(userData, [.. Load, "click MapScene/BottomCanvas/menu/Equipment", "click UnitListCanvas/unitlist/unit0"]);
        string again = After(loaded, "clicked EquipScene/UnitListCanvas");
        Assert.Contains("EquipScene/" + Info + "equips0/m_TextTarget \"ブロンズソード\"", again);
        Assert.Contains("EquipScene/" + Info + "pow/m_TextTarget \"55\"", again);
        Assert.Contains("EquipScene/BottomCanvas/menu/status/gold/m_TextTarget \"9125\"", again);
    }

    [Fact]
    public void A_unit_refused_as_the_mothers_own_is_retired_then_employed_with_a_medal_and_its_title_and_the_map_and_a_save_show_it()
    {
        string userData = NewUserData();
        // The first mother and unit0 are picked, which is refused. The unit is retired with the
        // dialog's yes. The medal list opens, medal item1 and the first title are picked, the
        // medal button is clicked a second time, then the unit is employed and the event panel is
        // closed.
        var run = PlayerRun.Run(userData, [.. ToMap, "click MapScene/BottomCanvas/menu/Employment",
            "click EmpolyCanvas/buttonplate/motherbutton", "click MotherCanvas/panel/itemList/block0/panel/Button",
            "click UnitListCanvas/unitlist/unit0", "click EmpolyCanvas/unit/panel/Delete", "click CoreSystem/Dialog/Panel/Frame/yesButton",
            "click EmpolyCanvas/buttonplate/medalbutton", "click MedalCanvas/panel/list/item1/Button",
            "click MedalCanvas/panel/titlelist/plate_list/list/title0/panel/Button", "click EmpolyCanvas/buttonplate/medalbutton",
            "click EmpolyCanvas/unit/panel/Done", "click EmployUnitEventCanvas/Panel", "click EmployScene/BottomCanvas/menu/Command", "wait 2", .. Save]);
        const string Employ = "EmployScene/EmpolyCanvas/";
        string picked = After(run, "clicked EmployScene/UnitListCanvas"), titled = After(run, "clicked EmployScene/MedalCanvas/panel/titlelist"),
            employed = After(run, "clicked EmployScene/EmpolyCanvas/unit/panel/Done");
        Assert.Contains(Employ + "mother/panel/name/m_TextTarget \"アリシア\"", picked);
        Assert.Contains(Employ + "unit/panel/unitstatus/origin/m_TextTarget \"亜人 D級 ゴブリン\"", picked);
        Assert.Contains(Employ + "Error/m_TextTarget \"すでに産卵済みです。\"", picked);                       // already her spawn
        Assert.Contains("CoreSystem/Dialog/Panel/Frame/Text \"退役させますか？\"", After(run, "clicked EmployScene/EmpolyCanvas/unit/panel/Delete"));
        Assert.DoesNotContain(Employ + "Error/", After(run, "clicked CoreSystem/Dialog"));                          // retired: she may spawn it
        // Medal item1 shows 3 held before the employment; the reloaded run below shows 2 after one
        // is used.
        Assert.Contains("EmployScene/MedalCanvas/panel/list/item1/panel/count/m_TextTarget \"3\"", After(run, "clicked EmployScene/MedalCanvas/panel/list"));
        Assert.Contains(Employ + "unit/panel/unitstatus/titles/m_TextTarget \"剣士\"", titled);
        Assert.Contains(Employ + "unit/panel/unitstatus/pay/m_TextTarget \"272\"", titled);
        Assert.Contains(Employ + "buttonplate/cost/addlp/m_TextTarget \"2/10\"", titled);             // the LP it costs, of the mother's
        Assert.Contains("EmployScene/EmployUnitEventCanvas/Panel/Text \"ゴブリンを産卵しました。\"", employed);
        Assert.Contains("EmployScene/BottomCanvas/menu/status/food/m_TextTarget \"1728\"", employed);           // 2000 - 272
        Assert.Contains("EmployScene/" + Info + "titles/m_TextTarget \"剣士\"", employed);
        Assert.Contains("MapScene/BottomCanvas/menu/status/food/m_TextTarget \"1728\"", Before(run, "clicked MapScene/BottomCanvas/menu/Save"));

        // The same mother and unit are picked after the load. The unit is now her spawn, so the
        // error that the retirement had cleared comes back.
        var loaded = PlayerRun.Run(userData, [.. Load, "click MapScene/BottomCanvas/menu/Employment", "click EmpolyCanvas/buttonplate/motherbutton",
            "click MotherCanvas/panel/itemList/block0/panel/Button", "click UnitListCanvas/unitlist/unit0",
            "click EmpolyCanvas/buttonplate/medalbutton"]);
        string again = After(loaded, "clicked EmployScene/UnitListCanvas");
        Assert.Contains("EmployScene/" + Info + "titles/m_TextTarget \"剣士\"", again);
        Assert.Contains(Employ + "Error/m_TextTarget \"すでに産卵済みです。\"", again);
        Assert.Contains("EmployScene/MedalCanvas/panel/list/item1/panel/count/m_TextTarget \"2\"", After(loaded, "clicked EmployScene/EmpolyCanvas/buttonplate/medalbutton"));
    }

    /// <summary>A new game's data (the start's settings), its divisions free to act as at the map's start.</summary>
    static UserDataSet NewGame()
    {
        // Boot comes first and gives the user data. Initialize must then run before
        // FunctionSet.Instance is used. OnGameStart is given default settings.
        var user = GameInProcess.Boot();
        FunctionSet.Initialize();
        FunctionSet.Instance.gamestart.OnGameStart(new FunctionSets.GameStartEvents.GameSettingData());
        // Unlocking the divisions lets them be changed as at the map's start.
        FunctionSet.Instance.division.UnLockDivision(true);
        return user;
    }

    /// <summary>
    /// Finds the first item with that id; the result is null if there is none.
    /// </summary>
    static ItemData Item(UserDataSet user, string id) => user.itemData.Find(i => i.id == id);

    [Fact]
    public void A_unit_moved_into_an_empty_division_becomes_its_leader_and_the_division_it_left_takes_its_next_unit()
    {
        var user = NewGame();
        var division = FunctionSet.Instance.division;
        DivisionData first = user.divisions.player[0], second = user.divisions.player[1];
        // first.leader is an index into divs, so leader is the leading unit's id and next is the
        // id in the second place.
        int leader = first.divs[first.leader], next = first.divs[1];

        // Moves the leader into the second division's third place; the asserts show the arguments
        // are unit, division index and place.
        division.SetUnitDivision(leader, 1, 2);
        // Leaders are only set again by this call; the asserts after it show the second division
        // leading with its new unit and the first taking the next one.
        division.SetLeaderIntegrityAll();

        Assert.Equal(leader, second.divs[2]);
        Assert.Equal(2, second.leader);
        Assert.DoesNotContain(leader, first.divs);
        Assert.Equal(next, first.divs[first.leader]);

        // Once the only unit is taken out, the integrity pass leaves the second division with no
        // leader, shown as -1.
        division.RejectUnitDivision(leader);
        division.SetLeaderIntegrityAll();
        Assert.Equal(-1, second.leader);
    }

    [Fact]
    public void A_divisions_heal_costs_its_units_lost_hp_times_their_cost_in_gold_and_is_refused_one_gold_short()
    {
        var user = NewGame();
        var recovery = FunctionSet.Instance.recovery;
        var division = user.divisions.player[0];
        // The first two units of the first division, whose HP is lowered below.
        var units = division.divs.Take(2).Select(i => user.unitData.GetPlayer(i)).ToList();
        units[0].hp.now -= 100;
        units[1].hp.now -= 30;
        // For example, unit costs of 3 and 5 give 100 * 3 + 30 * 5 = 450 gold.
        int cost = 100 * units[0].cost + 30 * units[1].cost;
        // Resource 3 is gold; ErrorCheck takes the same index as its first argument.
        var gold = user.forceData.resource[3];

        Assert.Equal(cost, recovery.GetDivisionCost(division));
        // One gold short is refused and the exact cost is accepted, so the check is cost > gold.
        gold.now = cost - 1;
        Assert.Equal("コストが足りません。", recovery.ErrorCheck(3, null, division));
        gold.now = cost;
        Assert.Equal(string.Empty, recovery.ErrorCheck(3, null, division));
        // Healing takes the whole cost, leaving 0 gold, fills every unit's HP and leaves nothing
        // more to heal.
        recovery.DivisionRecovery(division);
        Assert.Equal(0, gold.now);
        Assert.All(units, u => Assert.Equal(u.hp.max, u.hp.now));
        Assert.Equal(0, recovery.GetDivisionCost(division));
    }

    [Fact]
    public void Buying_pays_gold_or_for_medals_material_up_to_the_items_limit_and_is_refused_at_the_limit_or_short_of_gold_or_material()
    {
        var user = NewGame();
        var equip = FunctionSet.Instance.equip;
        var gold = user.forceData.resource[3];
        var material = user.forceData.resource[2];
        var sword = Item(user, "E00-01");

        // max is the number held; one gold short is refused, and the exact price buys one and
        // leaves 0.
        gold.now = sword.price - 1;
        Assert.Equal("コストが足りません。", equip.ErrorCheckBuy(sword));
        gold.now = sword.price;
        equip.OnEquipBay(sword);
        Assert.Equal((1, 0), (sword.max, gold.now));

        equip.parIndex = 1; // x4, two short of the limit: buys two
        sword.max = sword.limit - 2;
        gold.now = 10000;
        equip.OnEquipBay(sword);
        // The purchase is cut to the two places left under the limit, so only 2 * price is paid,
        // not four times it.
        Assert.Equal((sword.limit, 10000 - 2 * sword.price), (sword.max, gold.now));
        Assert.Equal("所持上限です。", equip.ErrorCheckBuy(sword));
        equip.parIndex = 0;

        // This item is paid from material, resource 2; gold stays at its amount after the swords.
        var stone = Item(user, "E15-02");
        int materialBefore = material.now;
        equip.OnEquipBay(stone);
        Assert.Equal((materialBefore - stone.price, 10000 - 2 * sword.price), (material.now, gold.now));

        // This item costs other items instead of a resource: mithril.cost of the item named by
        // mithril.material.
        var mithril = Item(user, "E00-03"); // 2 mithril ingots each
        Assert.Equal("素材が足りません。", equip.ErrorCheckBuy(mithril));
        // Exactly enough of the material item is given, so after the purchase none is left.
        Item(user, mithril.material).max = mithril.cost;
        equip.OnEquipBay(mithril);
        Assert.Equal((1, 0), (mithril.max, Item(user, mithril.material).max));
    }

    [Fact]
    public void An_equipped_sword_adds_its_power_to_the_unit_fits_only_its_slot_and_is_sold_only_once_taken_off()
    {
        var user = NewGame();
        var equip = FunctionSet.Instance.equip;
        // The third unit of the first division.
        var unit = user.unitData.GetPlayer(user.divisions.player[0].divs[2]);
        var sword = Item(user, "E00-01");
        var armor = Item(user, "E08-01");
        // One of each is held, so only the equips count and not the number held decides the sale
        // below.
        sword.max = armor.max = 1;
        int pow = unit.status.pow, gold = user.forceData.resource[3].now;

        // Slot 0 refuses the armor, so it stays empty, which is shown as index -1.
        equip.OnDropEquip(0, unit, armor); // armor is not a main hand's
        Assert.Equal(-1, unit.equips[0].index);
        equip.OnDropEquip(0, unit, sword);
        Assert.Equal((sword.index, 1, pow + sword.status[0].power), (unit.equips[0].index, sword.equips, unit.status.pow));
        // The only sword held is on the unit, so selling it is refused.
        Assert.Equal("個数が足りません。", equip.ErrorCheckSale(sword));

        // Taking the sword off lowers the equips count and gives the unit's power back, after
        // which the sale gives saleprice in gold.
        equip.OnEjectEquip(0, unit);
        Assert.Equal((0, pow), (sword.equips, unit.status.pow));
        equip.OnEquipSale(sword);
        Assert.Equal((0, gold + sword.saleprice), (sword.max, user.forceData.resource[3].now));
    }

    [Fact]
    public void Employing_with_a_medal_and_its_title_pays_the_medal_lp_and_the_units_pay_and_is_refused_short_of_lp_or_for_the_same_mother_again()
    {
        var user = NewGame();
        var employ = FunctionSet.Instance.employ;
        var mother = user.heroineData[0];
        // The mother's spawns.open flag is set on, as it is not on in a new game.
        mother.spawns.open = true;
        var unit = user.unitData.GetPlayer(0);
        var medal = Item(user, "E15-02");
        var title = LDTitleDataSet.Instance[0];
        // employData is filled here as the screen would fill it. UpdateEmployData must run after
        // the fields are set, since it works out ep.cost from them.
        var ep = employ.employData;
        ep.Clear();
        ep.heroineData = mother;
        ep.selectUnit = unit;
        ep.unique = unit.unique;
        ep.medal[0] = medal;
        ep.titles[0] = title;
        employ.UpdateEmployData();

        // For example, a title rank of 1 and a unit cost of 2 give (10 + 1 + 5) * 4 * 4 = 256 pay.
        // The LP taken equals the unit's cost.
        int pay = (10 + title.rank + 5) * (unit.cost + 2) * (unit.cost + 2);
        Assert.Equal((pay, unit.cost), (ep.cost.addpay, ep.cost.addlp));
        int lp = mother.spawns.pointNow;
        // One LP short of the unit's cost is refused.
        mother.spawns.pointNow = unit.cost - 1;
        Assert.Equal("LPが足りません。", employ.ErrorCheck());
        mother.spawns.pointNow = lp;
        Assert.Equal(string.Empty, employ.ErrorCheck());

        // The pay comes from the resource index the unit's type names in unitDatas.pay, not always
        // from gold.
        var resource = user.forceData.resource[unit.unitDatas.pay];
        int held = medal.max, before = resource.now;
        // CreatePayed takes the medal, pay and LP, and OnCreateUnit makes the unit; the asserts
        // check both steps together.
        employ.CreatePayed();
        employ.OnCreateUnit();
        Assert.Equal((held - 1, before - pay, lp - unit.cost), (medal.max, resource.now, mother.spawns.pointNow));
        Assert.Equal((1, mother.mother, title.name), (unit.release, unit.parent, unit.titles[0].name));
        // After employing, the same mother and unit are refused again.
        Assert.Equal("すでに産卵済みです。", employ.ErrorCheck());
        // the mother's picture goes up a step at 5, 11, 16 and 21 spawns
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, new[] { 4, 5, 11, 16, 21 }.Select(n => { mother.spawns.count = n; return employ.GetEmployState(mother); }));
    }

    [Fact]
    public void A_medal_not_held_is_made_up_by_a_plain_stone_and_its_price_in_material()
    {
        var user = NewGame();
        var employ = FunctionSet.Instance.employ;
        var ep = employ.employData;
        ep.Clear();
        ep.heroineData = user.heroineData[0];
        ep.selectUnit = user.unitData.GetPlayer(0);
        var medal = Item(user, "E15-02");
        // With none of the medal held, the cost shows one extra medal and its price in material.
        medal.max = 0;
        ep.medal[0] = medal;
        employ.UpdateEmployData();

        Assert.Equal((1, medal.price), (ep.cost.addmedal, ep.cost.addcost));
        // One material short is refused and the exact price accepted.
        user.forceData.resource[2].now = medal.price - 1;
        Assert.Equal("素材が足りません。", employ.ErrorCheck());
        user.forceData.resource[2].now = medal.price;
        // The plain stone's count before payment; CreatePayed takes one of these in place of the
        // medal not held.
        int stones = Item(user, "E15-01").max;
        employ.CreatePayed();
        Assert.Equal(stones - 1, Item(user, "E15-01").max);
    }
}
