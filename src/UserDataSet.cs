/*
 * Holds the saved game state, plus the master data read at startup in static fields. The framework
 * drives it through overrides. Awake reads master data and builds FunctionSet. MoundAsset mounts
 * the unit and item bundles. Start builds a new game from master data. OnLoaded restores what the
 * save does not carry. SetSaveInfomationData writes the slot summary. Only [DataMember] members
 * are serialized. After a load, divisionField is rebuilt and enemyDivisions is swapped for the
 * loaded difficulty's set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreSystem;
using DataSet;

/// <summary>
/// ゲームのユーザーデータ（セーブファイルに書かれる部分）とマスターデータ
/// インスタンスは GameDataSaveSet.SaveSet.userDataSet としてJSONでセーブされる（[DataMember] のみ）
/// マスターデータ（LD…DataSet）は静的に持ち、セーブしない
/// </summary>
[DataContract]
public class UserDataSet : UserDataSetBase
{
    #region マスターデータ（静的・セーブ対象外）
    /// <summary> ユニット </summary>
    public static LDUnitDataSet unitDataSet = null;
    /// <summary> アイテム </summary>
    public static LDItemDataSet itemDataSet = null;
    /// <summary> パッシブスキル </summary>
    public static LDPassiveDataSet passiveDataSet = null;
    /// <summary> 戦術 </summary>
    public static LDTacticsDataSet tacticsDataSet = null;
    /// <summary> 称号 </summary>
    public static LDTitleDataSet titleDataSet = null;
    /// <summary> 地形 </summary>
    public static LDGeographDataSet geographDataSet = null;
    /// <summary> 功名（メダル） </summary>
    public static LDMedalDataSet medalDataSet = null;
    /// <summary> ミッション </summary>
    public static LDMissionDataSet missionDataSet = null;
    /// <summary> 戦闘前後の会話 </summary>
    public static LDScriptEventDataSet scriptEventDataSet = null;
    /// <summary> 師団データセット（起動時は LDDivisionDataSet、ミッション開始時に難易度別 LDDivisionDataSet_n） </summary>
    public static LDDivisionDataSet enemyDivisions = null;
    /// <summary> スキルの表示文字列（ユニット毎） </summary>
    public static Dictionary<int, List<string>> skillsStrDic = new Dictionary<int, List<string>>();
    #endregion

    /// <summary>
    /// セーブデータ本体
    /// </summary>
    public static UserDataSet Save
    {
        // Returns null while GameDataSaveSet has no instance, so callers must check before use.
        get { return GameDataSaveSet.Instance != null ? GameDataSaveSet.Instance.userDataSet : null; }
    }

    #region ユーザーデータ（セーブ対象）
    [DataMember]
    public MapDataControl mapData;
    [DataMember]
    public DivisionDataControl divisions;
    [DataMember]
    public UnitDataControl unitData;
    [DataMember]
    public GameData gameData;
    [DataMember]
    public ForceData forceData;
    [DataMember]
    public ItemDataControl itemData;
    [DataMember]
    public HeroineDataControl heroineData;
    #endregion

    /// <summary>
    /// 戦場（陣営別の城壁・バリア、戦闘中のみ）
    /// </summary>
    [IgnoreDataMember]
    public List<DivisionDataField> divisionField;

    public UserDataSet()
    {
        // マスターデータに依らない空のデータ（ロード時はJSONで置き換わる）
        mapData = new MapDataControl();
        divisions = new DivisionDataControl();
        unitData = new UnitDataControl();
        gameData = new GameData();
        forceData = new ForceData();
        itemData = new ItemDataControl();
        heroineData = new HeroineDataControl();
        // Always two entries, matching the per-side layout noted on divisionField.
        divisionField = DataSetDef.SetInitialize<DivisionDataField>(2);
    }

    /// <summary>
    /// 起動処理後：マスターデータ（Resources/dataset/LD…）の読み込みと、ゲームのルール（FunctionSet）の生成、セーブの一覧
    /// </summary>
    public override void Awake()
    {
        unitDataSet = LDUnitDataSet.ReadDataSet();
        itemDataSet = LDItemDataSet.ReadDataSet();
        passiveDataSet = LDPassiveDataSet.ReadDataSet();
        tacticsDataSet = LDTacticsDataSet.ReadDataSet();
        titleDataSet = LDTitleDataSet.ReadDataSet();
        geographDataSet = LDGeographDataSet.ReadDataSet();
        medalDataSet = LDMedalDataSet.ReadDataSet();
        missionDataSet = LDMissionDataSet.ReadDataSet();
        scriptEventDataSet = LDScriptEventDataSet.ReadDataSet();
        enemyDivisions = LDDivisionDataSet.ReadDataSet();
        // These three results are not kept here; Start and OnDataReset reach them through their
        // Instance properties.
        LDHeroineDataSet.ReadDataSet();
        LDRecipeDataSet.ReadDataSet();
        LDMapBaseDataSet.ReadDataSet();
        // Cleared on each Awake, so strings from an earlier run are rebuilt.
        skillsStrDic = new Dictionary<int, List<string>>();
        // Runs after every master data set has loaded, and the save-slot scan comes last.
        FunctionSet.Initialize();
        // セーブ・ロード画面のスロット一覧（セーブファイルのヘッダ）
        GameDatas.Instance.SaveloadUserCheckAll();
    }

    /// <summary>
    /// AssetBundleの読み込み：ユニット画像（unitresource@bfs…）とアイテム画像（itemresource@E…）
    /// 各シーンはマウント済みとして AssetLoad.Load で参照する
    /// </summary>
    public override IEnumerator MoundAsset()
    {
        // Each name is added only after a Contains check, so every bundle is mounted once even
        // when units or items share it.
        var bundles = new List<string>();
        if (unitDataSet != null)
        {
            foreach (UnitDataSet u in unitDataSet)
            {
                if (u.image1 != null && u.image1.Count > 0 && !string.IsNullOrEmpty(u.image1[0]))
                {
                    // For image "x" this adds "unitresource@bfsx" and also "bf/x".
                    string b = "unitresource@bfs" + u.image1[0];
                    if (!bundles.Contains(b)) bundles.Add(b);
                    // アシストのカットイン（AssistCutinControl）は "bf/" + image1 で参照する.
                    if (!bundles.Contains("bf/" + u.image1[0])) bundles.Add("bf/" + u.image1[0]);
                }
            }
        }
        if (itemDataSet != null)
        {
            foreach (ItemDataSet i in itemDataSet)
            {
                if (!string.IsNullOrEmpty(i.id))
                {
                    // Only the part before the first hyphen names the bundle: items "A-1" and
                    // "A-2" both mount "itemresource@A".
                    string b = "itemresource@" + i.id.Split('-')[0];
                    if (!bundles.Contains(b)) bundles.Add(b);
                }
            }
        }
        for (int i = 0; i < bundles.Count; i++)
        {
            // Bundles are mounted one at a time, each awaited before the next.
            yield return AssetLoad.AssetBundleMount(bundles[i]);
        }
    }

    /// <summary>
    /// ゲーム開始処理前：マスターデータから新しいゲームのデータを作る
    /// </summary>
    public override void Start()
    {
        gameData = new GameData();
        forceData = new ForceData();
        itemData = new ItemDataControl();
        // Each master data step is guarded, so a missing set leaves that part as freshly
        // constructed.
        if (itemDataSet != null) itemData.Set(itemDataSet);
        heroineData = new HeroineDataControl();
        if (LDHeroineDataSet.Instance != null) heroineData.Set(LDHeroineDataSet.Instance);
        unitData = new UnitDataControl();
        if (unitDataSet != null) unitData.CreateUnitData(unitDataSet);
        divisions = new DivisionDataControl();
        // Runs last because it clears enemy lists on divisions and unitData and writes gameData,
        // all of which must already exist.
        OnDataReset();
    }

    /// <summary>
    /// ロード後：セーブの難易度の師団データセットを読み直す
    /// </summary>
    public override void OnLoaded(bool load)
    {
        // divisionField is not serialized, so it is rebuilt whether or not a save was loaded.
        divisionField = DataSetDef.SetInitialize<DivisionDataField>(2);
        if (load)
        {
            // Picks the set for the loaded difficulty: difficulty 2 reads
            // dataset/LDDivisionDataSet_2.
            enemyDivisions = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_" + gameData.difficulty);
        }
    }

    /// <summary>
    /// セーブ情報に書き込む内容：セーブ・ロード画面のスロットと情報パネルが表示する値
    /// </summary>
    public override void SetSaveInfomationData(UserSavedataAttach at, bool pt)
    {
        // Base fields are written first, and the values below replace at.values as a whole.
        base.SetSaveInfomationData(at, pt);
        DataFlagSetBf values = new DataFlagSetBf();
        values["progress"] = gameData.progress;
        values["missionClear"] = gameData.missionClear;
        values["turn"] = gameData.turn;
        values["week"] = gameData.weekTime.week;
        values["day"] = gameData.weekTime.time;
        values["clear"] = gameData.clear;
        // Difficulty is stored as its display string, while difficulty2 stays a number.
        values["difficulty"] = DataSetDef.STR_DIFFICULTY[gameData.difficulty];
        values["difficulty2"] = gameData.difficulty2;
        for (int i = 0; i < forceData.resource.Count; i++)
        {
            // One key per resource: resource0, resource1 and so on.
            values["resource" + i] = forceData.resource[i].now;
        }
        values["law"] = gameData.law;
        values["chaos"] = gameData.chaos;
        // The "ambition" key carries gameData.ruin.
        values["ambition"] = gameData.ruin;
        values["name"] = gameData.missionData != null && !string.IsNullOrEmpty(gameData.missionData.name) ? gameData.missionData.name : string.Empty;
        at.values = values;
    }

    /// <summary>
    /// ゲームデータリセット：マップと敵の状態を初期化する（ユニット・アイテム・ヒロイン・周回数は残す）
    /// </summary>
    public override void OnDataReset()
    {
        mapData = new MapDataControl();
        // The map is rebuilt from map base data when it exists. Only enemy divisions and units are
        // cleared, so player units, items and heroines remain.
        if (LDMapBaseDataSet.Instance != null) mapData.SetMapDataControl(LDMapBaseDataSet.Instance);
        divisions.enemy.Clear();
        unitData.enemy.Clear();
        divisionField = DataSetDef.SetInitialize<DivisionDataField>(2);
        gameData.turn = DataSetDef.MIN_TURN;
        gameData.progress = 0;
        gameData.mission = DataSetDef.NULL;
        gameData.missionData = new MissionDataSet();
    }
}
