using System.Linq;
using DataSet;
using Xunit;

/// <summary>
/// The map menu's screens: divisions, operation (healing), equip and shop, employ. The rules their buttons
/// rest on, called in this process on a new game's data.
/// </summary>
public class ScreensTests
{
    /// <summary>A new game's data (the start's settings), its divisions free to act as at the map's start.</summary>
    static UserDataSet NewGame()
    {
        var user = GameInProcess.Boot();
        FunctionSet.Initialize();
        FunctionSet.Instance.gamestart.OnGameStart(new FunctionSets.GameStartEvents.GameSettingData());
        FunctionSet.Instance.division.UnLockDivision(true);
        return user;
    }

    static ItemData Item(UserDataSet user, string id) => user.itemData.Find(i => i.id == id);

    [Fact]
    public void A_unit_moved_into_an_empty_division_becomes_its_leader_and_the_division_it_left_takes_its_next_unit()
    {
        var user = NewGame();
        var division = FunctionSet.Instance.division;
        DivisionData first = user.divisions.player[0], second = user.divisions.player[1];
        int leader = first.divs[first.leader], next = first.divs[1];

        division.SetUnitDivision(leader, 1, 2);
        division.SetLeaderIntegrityAll();

        Assert.Equal(leader, second.divs[2]);
        Assert.Equal(2, second.leader);
        Assert.DoesNotContain(leader, first.divs);
        Assert.Equal(next, first.divs[first.leader]);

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
        var units = division.divs.Take(2).Select(i => user.unitData.GetPlayer(i)).ToList();
        units[0].hp.now -= 100;
        units[1].hp.now -= 30;
        int cost = 100 * units[0].cost + 30 * units[1].cost;
        var gold = user.forceData.resource[3];

        Assert.Equal(cost, recovery.GetDivisionCost(division));
        gold.now = cost - 1;
        Assert.Equal("コストが足りません。", recovery.ErrorCheck(3, null, division));
        gold.now = cost;
        Assert.Equal(string.Empty, recovery.ErrorCheck(3, null, division));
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

        gold.now = sword.price - 1;
        Assert.Equal("コストが足りません。", equip.ErrorCheckBuy(sword));
        gold.now = sword.price;
        equip.OnEquipBay(sword);
        Assert.Equal((1, 0), (sword.max, gold.now));

        equip.parIndex = 1; // x4, two short of the limit: buys two
        sword.max = sword.limit - 2;
        gold.now = 10000;
        equip.OnEquipBay(sword);
        Assert.Equal((sword.limit, 10000 - 2 * sword.price), (sword.max, gold.now));
        Assert.Equal("所持上限です。", equip.ErrorCheckBuy(sword));
        equip.parIndex = 0;

        var stone = Item(user, "E15-02");
        int materialBefore = material.now;
        equip.OnEquipBay(stone);
        Assert.Equal((materialBefore - stone.price, 10000 - 2 * sword.price), (material.now, gold.now));

        var mithril = Item(user, "E00-03"); // 2 mithril ingots each
        Assert.Equal("素材が足りません。", equip.ErrorCheckBuy(mithril));
        Item(user, mithril.material).max = mithril.cost;
        equip.OnEquipBay(mithril);
        Assert.Equal((1, 0), (mithril.max, Item(user, mithril.material).max));
    }

    [Fact]
    public void An_equipped_sword_adds_its_power_to_the_unit_fits_only_its_slot_and_is_sold_only_once_taken_off()
    {
        var user = NewGame();
        var equip = FunctionSet.Instance.equip;
        var unit = user.unitData.GetPlayer(user.divisions.player[0].divs[2]);
        var sword = Item(user, "E00-01");
        var armor = Item(user, "E08-01");
        sword.max = armor.max = 1;
        int pow = unit.status.pow, gold = user.forceData.resource[3].now;

        equip.OnDropEquip(0, unit, armor); // armor is not a main hand's
        Assert.Equal(-1, unit.equips[0].index);
        equip.OnDropEquip(0, unit, sword);
        Assert.Equal((sword.index, 1, pow + sword.status[0].power), (unit.equips[0].index, sword.equips, unit.status.pow));
        Assert.Equal("個数が足りません。", equip.ErrorCheckSale(sword));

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
        mother.spawns.open = true;
        var unit = user.unitData.GetPlayer(0);
        var medal = Item(user, "E15-02");
        var title = LDTitleDataSet.Instance[0];
        var ep = employ.employData;
        ep.Clear();
        ep.heroineData = mother;
        ep.selectUnit = unit;
        ep.unique = unit.unique;
        ep.medal[0] = medal;
        ep.titles[0] = title;
        employ.UpdateEmployData();

        int pay = (10 + title.rank + 5) * (unit.cost + 2) * (unit.cost + 2);
        Assert.Equal((pay, unit.cost), (ep.cost.addpay, ep.cost.addlp));
        int lp = mother.spawns.pointNow;
        mother.spawns.pointNow = unit.cost - 1;
        Assert.Equal("LPが足りません。", employ.ErrorCheck());
        mother.spawns.pointNow = lp;
        Assert.Equal(string.Empty, employ.ErrorCheck());

        var resource = user.forceData.resource[unit.unitDatas.pay];
        int held = medal.max, before = resource.now;
        employ.CreatePayed();
        employ.OnCreateUnit();
        Assert.Equal((held - 1, before - pay, lp - unit.cost), (medal.max, resource.now, mother.spawns.pointNow));
        Assert.Equal((1, mother.mother, title.name), (unit.release, unit.parent, unit.titles[0].name));
        Assert.Equal("すでに産卵済みです。", employ.ErrorCheck());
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
        medal.max = 0;
        ep.medal[0] = medal;
        employ.UpdateEmployData();

        Assert.Equal((1, medal.price), (ep.cost.addmedal, ep.cost.addcost));
        user.forceData.resource[2].now = medal.price - 1;
        Assert.Equal("素材が足りません。", employ.ErrorCheck());
        user.forceData.resource[2].now = medal.price;
        int stones = Item(user, "E15-01").max;
        employ.CreatePayed();
        Assert.Equal(stones - 1, Item(user, "E15-01").max);
    }
}
