using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CoreSystem;
using DataSet;
using UnityEngine;
using Xunit;

/// <summary>The game's data in this process, started as GameStarter starts it.</summary>
static class GameInProcess
{
    /// <summary>
    /// Reads the shipped master data and makes a new game's data as the start does, with the saves and PlayerPrefs
    /// under userData (a new folder if null). A new GameDatas each call: what a restart of the game gives.
    /// </summary>
    public static UserDataSet Boot(string userData = null, [CallerFilePath] string here = "")
    {
        Resources.root = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(here)), "src", "Assets", "Resources");
        userData ??= NewFolder();
        Application.persistentDataPath = userData;
        Application.streamingAssetsPath = Resources.root;
        Environment.SetEnvironmentVariable("HOME", userData);
        Directory.CreateDirectory(Path.Combine(userData, "Documents"));
        PlayerPrefs.Reload();
        typeof(GameDatas).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // kept: a GameDatas' finalizer clears the instance, also a newer one
        s_kept.Add(GameDatas.GetInstance(new GameDataSystem(new SystemDataSet()), new GameDataValue(new GameDataSaveSet())));
        GameDataSaveSet.GetInstance().datas.userDataSet.Awake();
        GameDatas.Instance.GameDatasInit();
        GameDatas.Instance.ProcessInit();
        return UserDataSet.Save;
    }

    static readonly List<GameDatas> s_kept = new List<GameDatas>();

    public static string NewFolder() => Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));

    /// <summary>The game data as the save file holds it (JSON of the save set).</summary>
    public static string SaveJson() => BinaryLoad.ObjectToJson(GameDataSaveSet.Instance, false);

    /// <summary>What Debug.Log writes while the action runs.</summary>
    public static List<string> Logged(Action action)
    {
        var lines = new List<string>();
        Application.LogCallback keep = (m, s, t) => lines.Add(m);
        Application.logMessageReceived += keep;
        try { action(); } finally { Application.logMessageReceived -= keep; }
        return lines;
    }
}

/// <summary>The data layer: master tables read at start, the CSV row hooks, the save file and its product check.</summary>
public class DataLayerTests
{
    [Fact]
    public void The_start_reads_the_shipped_tables_and_makes_the_new_games_units_and_items_from_them()
    {
        var user = GameInProcess.Boot();
        Assert.Equal("アリシア", UserDataSet.unitDataSet.Find(u => u.id == "m1051").name);
        Assert.Contains(UserDataSet.itemDataSet, i => i.id == "E15-01");
        Assert.NotEmpty(UserDataSet.enemyDivisions);
        Assert.NotEmpty(UserDataSet.missionDataSet);
        Assert.Contains(user.unitData.player, u => u.id == "m1051");
        Assert.Contains(user.itemData, i => i.id == "E15-01");
    }

    [Fact]
    public void A_unit_csv_row_with_a_bad_index_and_no_name_is_left_as_it_is_and_its_hook_logs_the_errors()
    {
        // the LDUnitDataSet row hook, found by its attribute as the decoder finds it
        Type hook = typeof(UserDataSet).Assembly.GetTypes().Single(t =>
            t.GetCustomAttribute<CsvPreDecoderEventAttribute>()?.target == "LDUnitDataSet");
        var process = (CsvPrePostProcessBass)Activator.CreateInstance(hook);
        string[] columns = Enumerable.Repeat(string.Empty, 119).ToArray();
        columns[1] = "-5";      // _index out of range
        columns[2] = "m9999";   // _id; _name (3) left empty
        string row = string.Join(",", columns);

        object result = null;
        var log = GameInProcess.Logged(() => result = process.OnProcess(row));

        Assert.Equal(row, result);
        Assert.Contains(log, l => l.Contains("_index = -5") && l.Contains("不正な値です"));
        Assert.Contains(log, l => l.Contains("_nameが空白です"));
    }

    [Fact]
    public void A_game_written_to_slot_1_reads_back_equal_after_a_restart()
    {
        string folder = GameInProcess.NewFolder();
        var user = GameInProcess.Boot(folder);
        user.gameData.difficulty = 3;
        user.forceData.resource[0].now = 1234;
        user.unitData.player.RemoveAt(0);
        GameDataSaveSet.Instance.rootManagerSaveSet.currentNode.guid = "s004";
        GameDatas.Instance.SaveUserDatas(1, (byte[])null);
        string saved = GameInProcess.SaveJson();

        GameInProcess.Boot(folder);
        Assert.NotEqual(saved, GameInProcess.SaveJson());
        GameDatas.Instance.LoadUserDatas(1);

        Assert.Equal(saved, GameInProcess.SaveJson());
        Assert.Equal(1234, UserDataSet.Save.forceData.resource[0].now);
        Assert.Equal(1, OptionSaveSet.Save.currentUserNo);
    }

    [Fact]
    public void A_save_of_another_product_is_not_listed_except_in_a_debug_build()
    {
        string folder = GameInProcess.NewFolder();
        GameInProcess.Boot(folder);
        GameDatas.Instance.SaveUserDatas(1, (byte[])null);
        var value = (GameDataValue)GameDatas.Instance.flg;
        value.SetAttach("AnotherGame", new UserSavedataAttach(), null);
        value.SaveData(BinaryLoad.GetSaveUserPath(2));
        bool debug = Debug.isDebugBuild;
        try
        {
            Debug.isDebugBuild = false;
            GameInProcess.Boot(folder);
            Assert.NotNull(GameDatas.Instance.savedataList[1]);
            Assert.Null(GameDatas.Instance.savedataList[2]);

            Debug.isDebugBuild = true;
            GameInProcess.Boot(folder);
            Assert.NotNull(GameDatas.Instance.savedataList[2]);

            // a header that holds another kind of object is refused as it is read (nothing of it is made), and not listed
            byte[] other = BinaryLoad.ObjectToBinary(new List<int> { 1 });
            string path = BinaryLoad.GetSaveUserPath(3);
            File.WriteAllBytes(path, BitConverter.GetBytes(other.Length).Concat(other).ToArray());
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => BinaryLoad.ReadToJsonSaveHead(path));
            GameInProcess.Boot(folder);
            Assert.Null(GameDatas.Instance.savedataList[3]);
        }
        finally { Debug.isDebugBuild = debug; }
    }
}
