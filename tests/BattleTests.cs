using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BattleSystem;
using Newtonsoft.Json;
using Xunit;

/// <summary>
/// The battle: the debug selector launches it, BattleControl drives BattleCalc round by round and BattleView plays the
/// tags BattleExec makes (plates, versus panel, cut-ins, damage numbers, talk), the result screen shows the outcome;
/// the tag codecs; the rules of the calculation.
/// </summary>
public class BattleTests : IDisposable
{
    /// <summary>The in-process battle's objects go with the test (the engine stand-in is shared by all tests).</summary>
    public void Dispose() => DestroyArena();

    static void DestroyArena()
    {
        foreach (var name in new[] { DataSetDef.STR_BATTLECALC, "BattleScene", "BattleSelector" })
            for (var old = UnityEngine.GameObject.Find(name); old != null; old = UnityEngine.GameObject.Find(name)) UnityEngine.Object.DestroyImmediate(old);
    }

    /// <summary>
    /// The debug selector (a debug build's scene): the settings slid, a level added to the player's units (typed), the
    /// player's divisions and the enemy's of LDDivisionDataSet_N (N: the difficulty) picked from the lists, the battle
    /// started. Then as a player plays it: each round started from the menu, each exchange clicked on, the talk clicked
    /// on (a tactic picked from the menu's panel once the menu opens, if one is given); the result closed.
    /// </summary>
    static string[] SelectorBattle(string level, int[] players, int enemy, string[] settings = null, int tactic = -1, int assist = -1)
    {
        var c = new List<string> { "wait 6", "scene BattleSelector", "wait 2" };
        c.AddRange((settings ?? new string[0]).Select(s => "slide BattleSelector/" + s));
        c.Add("click BattleSelector/addPlayerLevel");
        c.AddRange(level.Select(d => "key Alpha" + d));
        c.Add("key Return");
        foreach (int p in players) c.AddRange(new[] { "click BattleSelector/player", "click BattleSelector/player/Dropdown List/Item " + p });
        if (assist >= 0) c.AddRange(new[] { "click BattleSelector/player/assistSelect/0", "click BattleSelector/player/assistSelect/0/Dropdown List/Item " + assist });
        c.AddRange(new[] { "click BattleSelector/enemy", "click BattleSelector/enemy/Dropdown List/Item " + enemy, "click StartButton", "wait 20" });
        for (int i = 0; i < 60; i++)
        {
            c.AddRange(new[] { "click BattleStart", "click WaitButton", "click WaitButton", "click Next" });
            if (i == 0 && tactic >= 0) c.AddRange(new[] { "click BattleScene/Ui/menuButtons/Tactical", "click BattleScene/Tactical/Window/tacticsButtons/" + tactic,
                "click BattleScene/Tactical/Window/tacticsButtons/" + tactic });
        }
        c.AddRange(new[] { "wait 6", "show", "click close", "wait 6", "scene" });
        return c.ToArray();
    }

    /// <summary>The result tag BattleExec made, as the view received it: its values by name.</summary>
    static Dictionary<string, string> ResultTag(PlayerRun run)
    {
        var m = Regex.Match(run.Log, "AddCue= result (.*)");
        Assert.True(m.Success, "no result tag");
        return m.Groups[1].Value.Trim().Split(' ').Select(w => w.Split('=', 2)).ToDictionary(w => w[0], w => w[1]);
    }

    static int[] Ints(string s) => s.Split('/').Select(int.Parse).ToArray();

    /// <summary>
    /// A battle in this process as BattleControl sets it up (its first step, BattleExec.InitBattleUnit): the armies of
    /// LDDivisionDataSet_2 made by the debug selector's own code, the field 草原; BattleCalc with BattleExec on the
    /// object the skills find by name, and the scene's other controllers it reaches (not started).
    /// </summary>
    static BattleCalc Arena(int[] players, int[] enemies)
    {
        DestroyArena();
        var user = GameInProcess.Boot();
        var selecter = new UnityEngine.GameObject("BattleSelector").AddComponent<BattleSelecter>();
        Player.Scenes.SetField(selecter, "LDDivision", CoreSystem.AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>("dataset/LDDivisionDataSet_2"));
        selecter.CreateDivisionDataTest(players.ToList(), new List<int> { -1, -1, -1 });
        selecter.CreateDivisionDataTest(enemies.ToList(), new List<bool> { false, false, false });
        var battle = user.gameData.battleData;
        battle.player = Enumerable.Range(0, players.Length).ToList();
        battle.enemy = Enumerable.Range(0, enemies.Length).ToList();
        battle.battleField = 0;
        battle.mode = true;
        user.gameData.selecter = true;
        user.gameData.battleRound = 5;
        var go = new UnityEngine.GameObject(DataSetDef.STR_BATTLECALC);
        var calc = go.AddComponent<BattleCalc>();
        var exec = go.AddComponent<BattleExec>();
        exec.tags = new List<string>();
        var scene = new UnityEngine.GameObject("BattleScene");
        var parts = new object[] { calc, exec, scene.AddComponent<BattleControl>(), scene.AddComponent<BattleView>(), scene.AddComponent<TagTestController>(),
            scene.AddComponent<MainPanelControl>(), scene.AddComponent<BattleUiHandler>() };
        foreach (var c in new object[] { calc, exec })
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.GetValue(c) == null && parts.FirstOrDefault(f.FieldType.IsInstanceOfType) is object part) f.SetValue(c, part);
        exec.InitBattleUnit();
        return calc;
    }

    static List<DataSet.UnitData> Units(DataSet.DivisionData d) => d.unit.Where(u => u != null).ToList();

    [Fact]
    public void Tactics_damage_follows_the_attribute_correction_of_the_targets_divines()
    {
        var calc = Arena(new[] { 0 }, new[] { 4 });            // 第一師団 against ゴブリン隊
        var attacker = calc.BTL_Player[0].unit[0];              // アリシア
        var division = calc.BTL_Enemy[0];
        var target = division.unit[0];                          // ゴブリン
        (int correction, int damage) Fire(int d0, int d1)
        {
            target.divine[0] = d0;
            target.divine[1] = d1;
            return (calc.GetAttackCorrection(DataSetDef.ENUM_EFFECT_ATTRIBUTE.火, target), calc.GetTacticsDamage(attacker, division, target, "火", 30));
        }
        var fire = Fire(0, -1);           // the same divine resists: -75
        var fireWater = Fire(0, 1);       // both: -75 + 50
        var wind = Fire(2, -1);           // unrelated: none
        var water = Fire(1, -1);          // the opposed divine takes more: +50
        Assert.Equal(new[] { -75, -25, 0, 50 }, new[] { fire.correction, fireWater.correction, wind.correction, water.correction });
        Assert.True(fire.damage < fireWater.damage && fireWater.damage < wind.damage && wind.damage < water.damage,
            string.Join("/", fire.damage, fireWater.damage, wind.damage, water.damage));
    }

    [Fact]
    public void Skills_fire_at_their_timing_and_a_fallen_units_skill_does_not()
    {
        // 第一師団 against 不死者の群れ (スケルトン, スケルトン, ウィスプ of the 炎 tribe, インプ)
        var calc = Arena(new[] { 0 }, new[] { 5 });
        var enemy = Units(calc.BTL_Enemy[0]);
        // the opening (開幕): スライム's 火炎砲弾 hits every enemy unit but the 炎 tribe
        calc.DawnSkillIgnition();
        Assert.Equal(new[] { true, true, false, true }, enemy.Select(u => u.work.BattleDamages > 0));
        // the continuing effects (継続), as the round ends: アリシア's 火炎放射 hits the target unit only (0組3番, インプ)
        foreach (var d in calc.battleDivision) d.BattleDamagesInit();
        calc.EndSkillIgnition();
        Assert.Equal(new[] { false, false, false, true }, enemy.Select(u => u.work.BattleDamages > 0));

        // スライム fallen before the battle: nobody opens fire on the enemy
        calc = Arena(new[] { 0 }, new[] { 5 });
        Assert.Equal("スライム", calc.BTL_Player[0].unit[3].unique);
        calc.BTL_Player[0].unit[3].hp.now = 0;
        calc.DawnSkillIgnition();
        Assert.All(Units(calc.BTL_Enemy[0]), u => Assert.Equal(0, u.work.BattleDamages));

        // a skill made by id or by name with a power has that power and keeps its use count
        var list = new SkillConfig.SkillListControl();
        var plain = list.getClassFindId("H103");
        var byId = list.getClassFindId("H103", null, null, null, null, 30);
        var byName = list.getClassFindName(plain.name, null, null, null, null, 30);
        Assert.Equal((plain.count, 30, plain.count, 30), (byId.count, byId.power, byName.count, byName.power));
    }

    [Fact]
    public void An_ailment_tactics_poisons_the_enemy_but_an_immune_tribe_a_fallen_unit_and_a_cured_division()
    {
        void Poison(BattleCalc c, string id = "TCS060", params string[] tribe)
        {
            var from = c.BTL_Player[0];
            c.TacticsAilment(from, from.unit[0], id, "毒化付与", 30, "敵軍全体", from.unit[0].index,
                SkillConfig.SkillBase.SkillTiming.チャージ後即発動, tribe.Length > 0 ? tribe : new[] { "死", "毒", "超" });   // TCS060's immune tribes
        }
        int[] Poisoned(BattleCalc c, string ailment = "H103") => Units(c.BTL_Enemy[0]).Select(u => u.skills.skills.GetSkillIdActiveCount(ailment)).ToArray();

        var calc = Arena(new[] { 0 }, new[] { 5 });
        Units(calc.BTL_Enemy[0])[3].hp.now = 0;                 // インプ has fallen
        Poison(calc);
        Assert.Equal(new[] { 0, 0, 1, 0 }, Poisoned(calc));     // the スケルトン are of the 死 tribe

        calc = Arena(new[] { 0 }, new[] { 5 });
        calc.BTL_Enemy[0].work.CalcG001[0] = 1;                 // the division's poison cure
        Poison(calc);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Poisoned(calc));

        // 凍結 (TCS067, H114): the division's freeze cure (G005) blocks it, as it blocks a hit's 凍結
        calc = Arena(new[] { 0 }, new[] { 5 });
        Poison(calc, "TCS067", "氷", "超");
        Assert.Equal(new[] { 1, 1, 1, 1 }, Poisoned(calc, "H114"));
        calc = Arena(new[] { 0 }, new[] { 5 });
        calc.BTL_Enemy[0].work.CalcG005[0] = 1;
        Poison(calc, "TCS067", "氷", "超");
        Assert.Equal(new[] { 0, 0, 0, 0 }, Poisoned(calc, "H114"));
    }

    [Fact]
    public void A_battle_from_the_selector_plays_its_tags_to_the_result_screen_and_returns_to_the_selector()
    {
        // 第一師団 (its units' level raised) against ゴブリン隊, whose division has talk before and after and tactics;
        // difficulty 超困難, the week's day 風 and the assist ヴェラ set in the selector, 第一師団's tactic 回復 picked in the battle
        var run = PlayerRun.Run(null, SelectorBattle("5000", new[] { 1 }, 1, new[] { "difficulty 4", "week 2" }, 1, 2));
        Assert.Contains("BattleSelector/diffText \"超困難\"", run.Out);
        Assert.Contains("曜日＝風", run.Log);
        Assert.Contains("難度Ⅰ＝4", run.Log);
        Assert.Contains("BattleScene/Tactical/Window/tacticsTexts/1 \"Lv.1 回復 (100)\"", run.Out);
        Assert.Contains("戦術選択パネル消去", run.Log);
        Assert.Contains("no active object BattleScene/Tactical/Window/tacticsButtons/1", run.Out);   // the closed panel's buttons
        Assert.Matches("AddCue= cutin .* divi=0 .* text=回復！", run.Log);                   // the tactic acts
        Assert.Contains("アシストユニット：ヴェラ", run.Log);                                  // the assist chosen acts, with its cut-in
        Assert.Contains("AddCue= assist2 side=0 id=m1068", run.Log);
        Assert.Contains("BattleSelector/player/Dropdown List/Item 1/Item Label \"[000]第一師団\"", run.Out);
        Assert.Contains("BattleSelector/enemy/Dropdown List/Item 1/Item Label \"[004]ゴブリン隊\"", run.Out);
        Assert.Contains("BattleScene/View/WarfarePanle/WarfarePanleText \"開戦\"", run.Out);           // the opening plate
        Assert.Contains("BattleScene/Main/unitStatusParent/0/STP00/unique \"アリシア\"", run.Out);        // the unit plates
        Assert.Contains("BattleScene/View/battleScript/lines \"ここは通さないゴブ！\"", run.Out);       // talk before
        Assert.Matches("BattleScene/View/VersusPanel/unique/0 \"(アリシア|ヴェラ|ゴブリン|スライム|コボルト|オーク)\"", run.Out);
        Assert.Matches("BattleScene/View/damageParent/\\d組-\\d番 DM=\\d+ \"\\d+\"", run.Out);   // damage numbers
        // the result screen shows what BattleCalc computed (the result tag)
        var tag = ResultTag(run);
        Assert.Contains("BattleScene/Result/resultWindow/damageText \"" + tag["damage"] + "\"", run.Out);
        Assert.Contains("BattleScene/Result/resultWindow/resultText \"" + tag["result"] + "\"", run.Out);
        Assert.Contains("BattleScene/Result/resultWindow/expText \"+" + tag["exp"] + "\"", run.Out);
        Assert.Contains("BattleScene/Result/resultWindow/markText \"" + tag["text"] + "\"", run.Out);
        Assert.Contains("BattleScene/View/WarfarePanle/WarfarePanleText \"" + tag["text"] + "\"", run.Out);   // the result plate
        Assert.Contains("＋＋＋バトルセレクターに戻る", run.Log);
        Assert.EndsWith("BattleSelector, BattleScene", run.Out.TrimEnd());   // back at the selector (the next battle preloading)
        Assert.DoesNotContain("[Exception]", run.Log);
    }

    [Fact]
    public void On_the_map_an_attack_plays_the_battle_and_the_turns_end_shows_the_final_result_with_its_totals_then_the_map()
    {
        // a new game to mission Ms101's map, the first division placed in 101 (as MapTests does), the turn ended
        string[] toMap = { "wait 6", "click Start", "wait 2", "click Decide", "wait 4", "click Click", "click Click", "click Click",
            "click AdvMain/SelectHandler/BackPanel/Panel/selectButton0", "click Click", "click Click", "click Click", "click Click", "wait 2", "key Return",
            "click MissionScene/EventCanvas/eventlist/plate_list/List/Button0", "click MissionScene/EventCanvas/info/platetop/Button", "wait 4",
            "click Click", "click Click", "click Click", "wait 12", "key Return", "key Return", "key Return", "key Return", "wait 4",
            "click target_101/town", "click MapScene/playerstatus/paneldivs/dpdivs0", "click MapScene/playerstatus/paneldivs/buttom/mode0/apply",
            "wait 3", "click DivStatusCanvas/Buttons/Cancel", "wait 2", "click MapScene/BottomCanvas/menu/Turn", "wait 16",
            "click FinalResultView/Buttons/Next", "wait 8" };
        // turn 2: the division at 101 attacks the enemy town 103; the battle is played to its result and closed
        var c = new List<string>(toMap) { "click MapScene/Towns/target_101/units_0", "click MapScene/Towns/target_103/town", "wait 20" };
        for (int i = 0; i < 60; i++) c.AddRange(new[] { "click BattleStart", "click WaitButton", "click WaitButton", "click Next" });
        c.AddRange(new[] { "wait 6", "click close", "wait 10", "scene", "click MapScene/BottomCanvas/menu/Turn", "wait 16", "scene", "show",
            "click FinalResultView/Buttons/Next", "wait 8", "scene" });
        var run = PlayerRun.Run(null, c.ToArray());
        var tag = ResultTag(run);
        int[] hp = Ints(tag["HP"]), reward = Ints(tag["reward"]);
        Assert.Contains("＋＋＋マップシーンに戻る", run.Log);
        string final = run.Out.Substring(run.Out.LastIndexOf("\nFinalResultView\n"));
        const string row = "FinalResultView/battles/Battle(Clone)/";
        Assert.Contains(row + "battleCount \"第1戦\"", final);
        Assert.Contains(row + "battleField \"【<color=#ffff7f>黒の森</color>】に『", final);
        Assert.Contains(row + "winlose \"" + tag["text"] + "\"", final);
        Assert.Contains(row + "Divisions(Clone)/player/name \"第一師団\"", final);
        Assert.Contains(row + "Divisions(Clone)/player/damage \"" + tag["damage"] + "\"", final);
        Assert.Contains(row + "Divisions(Clone)/player/hpText \"" + hp[0] + "\"", final);
        Assert.Contains(row + "Divisions(Clone)/enemy/name \"ゴブリン隊\"", final);
        Assert.Contains(row + "Divisions(Clone)/enemy/damage \"" + tag["result"] + "\"", final);
        // the totals: food, magic, materials, funds, result, damage
        var totals = new[] { reward[0], reward[1], reward[2], reward[3], int.Parse(tag["result"]), int.Parse(tag["damage"]) };
        for (int i = 0; i < 6; i++) Assert.Contains("FinalResultView/rewardTexts/" + i + " \"" + totals[i] + "\"", final);
        Assert.Contains("\nMapScene, map101_day\n", final);        // next turn, back on the map
        Assert.DoesNotContain("[Exception]", run.Log);
    }

    [Fact]
    public void The_selectors_battle_result_is_computed_from_the_armies_who_won_the_damage_the_exp_and_the_drops()
    {
        // the three player divisions (level raised) against ゴブリン隊 alone: the enemy is wiped out
        var run = PlayerRun.Run(null, SelectorBattle("5000", new[] { 1, 2, 3 }, 1));
        var tag = ResultTag(run);
        int[] hp = Ints(tag["HP"]), max = Ints(tag["maxHP"]);
        // the divisions' HP as the battle began: the selected armies (3 player divisions, 1 enemy)
        Assert.All(new[] { 0, 1, 2, 3 }, d => Assert.True(max[d] > 0));
        Assert.Equal(0, max[4] + max[5]);
        // damage = the player's losses, result = the enemy's; all enemy HP gone: a complete victory for the player
        Assert.Equal(int.Parse(tag["damage"]), Enumerable.Range(0, 3).Sum(d => max[d] - hp[d]));
        Assert.Equal(int.Parse(tag["result"]), max[3] - hp[3]);
        Assert.Equal(0, hp[3]);
        Assert.Equal(("0", "完勝"), (tag["side"], tag["text"]));
        Assert.True(int.Parse(tag["exp"]) > 0 && int.Parse(tag["gold"]) > 0);
        Assert.Contains("BattleScene/Result/resultWindow/goldText \"+" + tag["gold"] + "\"", run.Out);
        // the drops (a victory's chance): the spoils window shows one row per item dropped
        int drops = tag["materials"].Split('/', StringSplitOptions.RemoveEmptyEntries).Concat(tag["equips"].Split('/', StringSplitOptions.RemoveEmptyEntries)).Distinct().Count();
        string last = run.Out.Substring(run.Out.LastIndexOf("BattleScene/Result/close"));
        Assert.Equal(drops, Regex.Matches(last, "itmeWindow/items/Treasure\\(Clone\\)/text ").Count);
        // on the way, a skill of each timing fired: the opening (スライム's 火炎砲弾), the continuing (アリシア's 火炎放射),
        // the round's attack (ゴブリン's and オーク's 貫通攻撃, on two units)
        Assert.Contains("開幕継続(師団)スキル効果：火炎砲弾", run.Log);
        Assert.Contains("継続(放射)スキル効果", run.Log);
        Assert.Matches("=貫通攻撃\\n(.*\\n){1,3}.*toUnit数：2", run.Log);
        Assert.DoesNotContain("[Exception]", run.Log);
    }

    [Fact]
    public void Ingots_dropped_against_two_enemy_divisions_are_sold_once_and_counted_once_in_the_results_gold()
    {
        var calc = Arena(new[] { 0 }, new[] { 4, 5 });
        calc.BTL_Player[0].work.CalcR004[0] = 10;              // crush money: rank 1 ingots at each enemy division
        int winnings = calc.BTL_Enemy.Sum(d => d.GetWinings());
        UserDataSet.Save.gameData.battleData.result = -1;
        var res = new ResultCode();
        calc.GetComponent<BattleExec>().CreateResultTag(ref res);
        var ingots = res.materials.Select(m => UserDataSet.Save.itemData.Find(i => i.id == m)).Where(i => i.equipType.id == 13).ToList();
        Assert.True(ingots.Count > 10, ingots.Count.ToString());
        int sale = ingots.Sum(i => i.price / 4) / 2;            // half a quarter of their price
        Assert.Equal((sale, winnings + sale), (calc.saleIngot, res.gold));
    }

    [Fact]
    public void A_cue_callback_may_queue_and_start_the_next_cues_and_they_run()
    {
        var view = new UnityEngine.GameObject("BattleScene").AddComponent<BattleView>();
        var ran = new List<string>();
        view.AddCue("waitTagReset");
        view.ExecCue(() => { ran.Add("first"); view.AddCue("waitTagReset"); view.ExecCue(() => ran.Add("second")); });
        for (int i = 0; i < 4; i++) typeof(BattleView).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, null);
        Assert.Equal(new[] { "first", "second" }, ran);
    }

    /// <summary>
    /// Every tag kind (each OptionDecoder) with all its fields set survives Encode, the view's parse of the line
    /// (ViewCueBase.GetParse: split at spaces into at most 20 words) and Decode.
    /// </summary>
    [Fact]
    public void Every_tag_kind_survives_encode_then_the_views_parse_then_decode()
    {
        var kinds = typeof(OptionDecoder).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(OptionDecoder))).ToList();
        Assert.Equal(18, kinds.Count);
        foreach (var kind in kinds)
        {
            int seed = 1;
            object code = Filled(kind, ref seed);
            string line = (string)kind.GetMethod("Encode").Invoke(code, null);
            string[] words = line.Split(' ');
            Assert.True(words.Length <= 20, kind.Name + ": " + line);
            var parsed = new string[20];
            Array.Copy(words, parsed, words.Length);
            object back = Activator.CreateInstance(kind);
            kind.GetMethod("Decode").Invoke(back, new object[] { parsed });
            Assert.True(Json(code) == Json(back), kind.Name + "\n" + line + "\n" + Json(code) + "\n" + Json(back));
        }
    }

    static string Json(object o) => JsonConvert.SerializeObject(o, new JsonSerializerSettings { ContractResolver = new Fields() });

    /// <summary>Public fields only (the codecs' values), not their work lists.</summary>
    class Fields : Newtonsoft.Json.Serialization.DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type t) => t.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>().ToList();
    }

    /// <summary>
    /// An instance with each public field set to a value of its own (numbers count up, texts are "w" + number);
    /// a list the class makes with a fixed length keeps that length, others get two items.
    /// </summary>
    static object Filled(Type type, ref int seed)
    {
        object o = Activator.CreateInstance(type);
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            f.SetValue(o, Value(f.FieldType, ref seed, (f.GetValue(o) as ICollection)?.Count ?? 0));
        return o;
    }

    static object Value(Type t, ref int seed, int length = 0)
    {
        seed++;
        if (t == typeof(int)) return seed;
        if (t == typeof(float)) return seed / 4f;
        if (t == typeof(bool)) return true;
        if (t == typeof(string)) return "w" + seed;
        if (t.IsArray)
        {
            var a = Array.CreateInstance(t.GetElementType(), 2);
            for (int i = 0; i < 2; i++) a.SetValue(Value(t.GetElementType(), ref seed), i);
            return a;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var list = (IList)Activator.CreateInstance(t);
            for (int i = 0; i < (length > 0 ? length : 2); i++) list.Add(Value(t.GetGenericArguments()[0], ref seed));
            return list;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            var d = (IDictionary)Activator.CreateInstance(t);
            for (int i = 0; i < 2; i++) d.Add(Value(t.GetGenericArguments()[0], ref seed), Value(t.GetGenericArguments()[1], ref seed));
            return d;
        }
        return Filled(t, ref seed);
    }
}
