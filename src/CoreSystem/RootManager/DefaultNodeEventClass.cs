/*
 * Runs the story-side node events for RootManager. It resets system and per-save flags, reacts
 * when adventure scenes and mission nodes finish, answers script tags, and turns chapter and route
 * into save titles and autosave slots. Most work goes through EndAdv, which switches on the
 * finished scene name and calls a few helpers (AddSlgUnit, RemoveSlgUnit, AddSpawnUnit,
 * SetScenarioSelectable, SetHowtoQueueInfo). These helpers edit the shared _userData and _Flg
 * state and queue cut-in notices. The "unitUnchanging" and "clearMaxDiff" flags gate several
 * helpers, so they must be in _Flg before story events run. DebugAdjustment replays chosen EndAdv
 * calls to rebuild a save at a story checkpoint.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine;
using Constants;
using CoreSystem.AdvSystem;
using ExtraScene;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// ノードイベント用のファイル
    /// </summary>
    public class DefaultNodeEventClass : RootManagerEvent
    {
        /// <summary>
        /// システムフラグの初期化
        /// </summary>
        public override void InitializationSystemFlags(DataFlagSet Flg, SystemDataSet dat)
        {
            // Starting at -1 keeps the value below every threshold compared elsewhere, such as the
            // < 4 and < 5 checks on the clear records, so a fresh state counts as nothing cleared.
            Flg["sysClearMaxDiff"] = -1;
            Flg["sysClearMaxBerserk"] = -1;
            Flg["sysClearLaw"] = false;
            Flg["sysClearChaos"] = false;
            Flg["sysClearTrue"] = false;
        }
        /// <summary>
        /// ユーザーフラグの初期化
        /// </summary>
        public override void InitializationUserFlags(DataFlagSet Flg, UserDataSet dat)
        {
            Debug.Log("InitializationUserFlags".Red());
            // Law and chaos feed OpenMedal's unlock checks, and route picks branches in ChkRoute,
            // SetSaveName, ActAutoSave and ChkAllRoute, so all three restart at zero.
            dat.gameData.law = 0;
            dat.gameData.chaos = 0;
            dat.gameData.route = 0;
            // lastMainScenario is later filled by SetLastScenario with the latest main scene name;
            // empty here means no continue point yet.
            Flg["lastMainScenario"] = string.Empty;
            Flg["selectRoute"] = string.Empty;
            Flg["clearLaw"] = false;
            Flg["clearChaos"] = false;
            Flg["clearTrue"] = false;
            // With -1, both bonus-unit thresholds (below 4 for "q", below 5 for "o") in
            // RemoveSlgUnit and ChkBonusUnitRemove count as not reached.
            Flg["clearMaxDiff"] = -1;
            Flg["clearMaxBerserk"] = -1;
            Flg["openIndeviScenario"] = false;
            Flg["selectRoute"] = string.Empty;
            // plusEnemyLevel is raised to 7 by scene s411 in EndAdv and set back to 0 by s306 and
            // s509.
            Flg["plusEnemyLevel"] = 0;
            //ヒロイン周りのフラグリセット
            foreach (HeroineData heroine in _userData.heroineData)
            {
                // Each heroine in _userData loses her join, scenario and spawn state, and her
                // current spawn points are refilled to pointMax.
                heroine.joinedAdv = false;
                heroine.scenarioSelectable = false;
                heroine.lastScenario = string.Empty;
                heroine.lastSpawnScenario = string.Empty;
                heroine.love = 0;
                heroine.spawns.chaos = false;
                heroine.spawns.open = false;
                heroine.spawns.pointNow = heroine.spawns.pointMax;
            }
            // The two starting face units join through the normal AddSlgUnit path, so the same
            // flag gates, level matching and join notices apply as for story joins.
            AddSlgUnit("a");
            AddSlgUnit("v");
            // Called after the two joins, each of which may have queued a join notice through
            // SetQueueInfo.
            InformationCutinControl.ClearQueue();
            //未来予測の初期化
            Flg["unitUnchanging"] = false;
            Flg["newArmyMode"] = false;
            Flg["fb_LvPlus"] = false;
            Flg["DispHowto"] = true;

            var ayd = GameDataSaveSet.Instance.advDataControlUser;

            // Emptying the scene log makes checkSceneLog report no scene as seen, which
            // ChkAllRoute and DebugAdjustment rely on.
            ayd.ClearSceneLog();
            // Overflag slot 0 is the slot EndAdv later sets to "law", "chaos", "lawEnd" or
            // "ua56hed"; it starts empty.
            RootManager.SetOverflag(0, string.Empty);
        }
        public override void ClearUserFlags()
        {
        }
        /// <summary>
        /// パラメータセット関数
        /// </summary>
        public override void ParameterSetter(Dictionary<string, object> pam)
        {
            // Chapter and route are published as "nowChapter" and "route"; ParameterGetter reads
            // the same two names back, so the keys must stay matched.
            pam.Add("nowChapter", _userData.gameData.chapter);
            pam.Add("route", _userData.gameData.route);
            base.ParameterSetter(pam);
        }
        /// <summary>
        /// パラメータ取得関数
        /// </summary>
        public override void ParameterGetter(string name, object value)
        {
            // value must be a boxed int; the unboxing cast throws InvalidCastException for any
            // other boxed type, including long.
            if (name == "nowChapter") _userData.gameData.chapter = (int)value;
            if (name == "route") _userData.gameData.route = (int)value;
            base.ParameterGetter(name, value);
        }
        /// <summary>
        /// 初期化時フレーム更新スタート直前処理
        /// </summary>
        /// <returns></returns>
        public override int OnNodeInitEvent()
        {
            // The init and pre events both return -1 and do no per-node work.
            return -1;
        }
        /// <summary>
        /// ノードイベント(前準備中)
        /// </summary>
        /// <returns></returns>
        public override int OnNodePreEvent()
        {
            return -1;
        }
        /// <summary>
        /// ノードイベント(後始末)
        /// </summary>
        /// <returns></returns>
        public override int OnNodePostEvent()
        {
            Debug.Log("StartNodePostEvent");
            // Only two node kinds get post handling. Mode 0 with scene type 1 runs the
            // adventure-end bookkeeping in EndAdv. Mode 0 with scene type 0 named "MissionClear"
            // advances mission progress.
            RootManagerDataNode node = RootManager.Instance.GetCurrentNode();
            if (node.nodeModeType == 0 && node.sceneType == 1)
            {
                EndAdv(node.Name);
            }
            else if (node.nodeModeType == 0 && node.sceneType == 0)
            {
                switch (node.Name)
                {
                    case "MissionClear":
                        MissionClear();
                        break;
                    default:
                        break;
                }
            }
            return -1;
        }
        /// <summary>
        /// タグ使用時処理
        /// </summary>
        /// <returns></returns>
        public override int OnTagEventPre()
        {
            // Gives 1 for a "skipRMode;" tag only while recollection mode is on, and 0 in every
            // other case.
            if (IsTags(_tag, "skipRMode;") == true)
            {
                if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode) return 1;
                else return 0;
            }
            return 0;
        }
        /// <summary>
        /// タグ使用時、処理後処理
        /// </summary>
        /// <returns></returns>
        public override int OnTagEventPost()
        {
            // The recollection checks run first, so in recollection mode an end tag returns to the
            // "Special" root before startJump and returnEnd are looked at. ALL and H modes end on
            // "EoS;", ETC ends on "EoE;".
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                if (ExtraControl.Extramode == ExtraMode.ALL)
                {
                    if (IsTags(_tag, "EoS;") == true)
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraControl.Extramode == ExtraMode.H)
                {
                    if (IsTags(_tag, "EoS;") == true)
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraControl.Extramode == ExtraMode.ETC)
                {
                    if (IsTags(_tag, "EoE;") == true)
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
            }
            if (IsTags(_tag, "startJump;") == true)
            {
                // Turns the current mission's display name into a node GUID and jumps there.
                SetGoNodeGuid(RootManager.GetNameToGuid(_userData.gameData.missionData.display));
                return 1;
            }
            if (IsTags(_tag, "returnEnd;") == true)
            {
                SetGoNodeGuid(RootManager.GetNameToGuid("SubEnd"));
                return 1;
            }
            // With no matching tag, the inherited _return value passes through unchanged.
            return _return;
        }
        /// <summary>
        /// BGM、ジングル使用時オーバーライド用
        /// 0で通常、1でオーバーライド
        /// </summary>
        /// <returns></returns>
        public override int OnBgmOverride()
        {
            return 0;
        }
        /// <summary>
        /// 回想モードフラグの確認用
        /// </summary>
        /// <returns></returns>
        public int ChkRMode()
        {
            Debug.Log("ChkRMode");
            // In recollection mode the save node's over field becomes "isRMode"; otherwise it
            // keeps its value. The result is 0 either way.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode == true)
            {
                _savenode.over = "isRMode";
            }
            return 0;
        }
        /// <summary>
        /// ルート情報の確認用
        /// </summary>
        /// <returns></returns>
        public int ChkRoute()
        {
            // Recollection playback never branches by route. Routes 1 to 4 select the "law",
            // "chaos", "true" or "gameover" branch of the "next" choice. Route 0 or any other
            // value leaves the selection as is.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode == true) return 0;
            switch (_userData.gameData.route)
            {
                case 1: //閃光の天秤編
                    SetSelectGoNode("law", "next");
                    break;
                case 2: //虚妄の箱庭編
                    SetSelectGoNode("chaos", "next");
                    break;
                case 3: //破滅の運命編
                    SetSelectGoNode("true", "next");
                    break;
                case 4: //Game Over
                    SetSelectGoNode("gameover", "next");
                    break;
                default:
                    break;
            }
            return 0;
        }
        public void SetGameOver()
        {
            // Route 4 is the value ChkRoute maps to the "gameover" branch.
            _userData.gameData.route = 4;
            _savenode.overflag[0] = "gameover";

            // Game over also strips the bonus units whose clear record is too low.
            ChkBonusUnitRemove();
        }
        public void ChkBonusUnitRemove()
        {
            // Without a clearMaxDiff flag both bonus units are removed. Example: clearMaxDiff 4
            // keeps "q" (4 is not below 4) but removes "o" (4 < 5); 5 or more keeps both. When the
            // hero entry is type 4, RemoveSlgUnit checks the same thresholds again.
            if (_Flg.ContainsKey("clearMaxDiff"))
            {
                if ((int)_Flg["clearMaxDiff"] < 4)
                {
                    RemoveSlgUnit("q");
                }
                if ((int)_Flg["clearMaxDiff"] < 5)
                {
                    RemoveSlgUnit("o");
                }
            }
            else
            {
                RemoveSlgUnit("q");
                RemoveSlgUnit("o");
            }
        }
        /// <summary>
        /// 第４章と第５章の表記ゆれに対処
        /// </summary>
        public void SetChapter4or5()
        {
            // Does nothing while GameDatas.isLoaded is true. Chapter 3 becomes 4 with progress
            // 300; any other chapter, including 4, becomes 5 with progress 400.
            if (GameDatas.isLoaded) return;
            if (_userData.gameData.chapter == 3)
            {
                _userData.gameData.chapter = 4;
                _userData.gameData.progress = 300;
            }
            else
            {
                _userData.gameData.chapter = 5;
                _userData.gameData.progress = 400;
            }
        }
        /// <summary>
        /// アドベンチャー終了時の処理
        /// </summary>
        /// <param name="nodeName">ノード名</param>
        public void EndAdv(string nodeName)
        {
            Debug.Log("Start EndAdv");
            // In recollection mode the method returns before the switch and before
            // SetLastScenario, so replaying a scene changes no units, flags or last-scene records.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode) return;
            // heroine is only reassigned and read in the "s659" case.
            HeroineData heroine = new HeroineData();
            string message = string.Empty;

            // Each case applies the story result of finishing that scene: units join or leave,
            // spawning opens or closes, heroine scenarios become selectable, and how-to cut-ins
            // are queued. Names with no case fall to default and only update the last-scenario
            // record below.
            switch (nodeName)
            {
                case "s005":    //プロローグ
                    AddSlgUnit("c");
                    InformationCutinControl.ClearQueue();
                    message = "さぁ、戦いのはじまりです！;";
                    message += "自軍拠点を選択後、出撃師団を選び「配備確定」をしてください。;";
                    message += "配備した師団は、次のターンで敵陣へと進めることができます。";
                    // The prologue how-to uses id 0, which SetHowtoQueueInfo queues without first
                    // removing earlier entries of that id.
                    SetHowtoQueueInfo(0, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    break;
                case "s005a":
                    AddSlgUnit("d");
                    break;
                case "s103":    //章３話開始
                    AddSlgUnit("m");
                    AddSpawnUnit("a");
                    _Flg["openIndeviScenario"] = true;
                    SetScenarioSelectable("a", true);
                    SetScenarioSelectable("c", true);
                    SetScenarioSelectable("d", true);
                    // The guard mob group and the three extra divisions are granted only when
                    // gameData.clear is 0 or the newArmyMode flag exists and is true.
                    if (_userData.gameData.clear == 0
                     || (_Flg.ContainsKey("newArmyMode") && (bool)_Flg["newArmyMode"]))
                    {
                        // Type 1 puts every listed mob unit into service. The icon "m0006" is
                        // turned into "bfs0006:bf0006" by SetQueueInfo for the one combined
                        // notice.
                        AddSlgMobUnit(
                            "近衛ユニット"
                          , "m0006", 1
                          , "m0006", "m0021", "m0056", "m0176", "m0284", "m0354", "m0365", "m0014", "m0067", "m0036", "m0013", "m0000", "m0043", "m0044", "m0028", "m0037"
                        );
                        // Copies enemyDivisions[1] through [3] into the player's divisions; index
                        // 0 is not added.
                        for (int img = 1; img < 4; img++)
                        {
                            FunctionSet.Instance.division.AddPlayerDivision(UserDataSet.enemyDivisions[img]);
                        }
                    }
                    message = "お待ちかね、編成と産卵が可能になりました！;";
                    message += "右下のメニューを選択してください。";
                    // SetHowtoQueueInfo first drops queued dialogs with the same nonzero id. So a
                    // later how-to with id 4 (s106, s211) replaces an s104 entry with id 4 that is
                    // still in DialogQueue.
                    SetHowtoQueueInfo(2, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    break;
                case "s104":
                    message = "ここでは師団の回復や、拠点投資が行えます。;";
                    message += "投資を行うことで、ターン毎に得られる物資を増やすことができます。;";
                    message += "余裕がある時にはどんどん行っていきましょう。";
                    SetHowtoQueueInfo(3, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    message = "師団一覧とユニット一覧の間で、ユニットをドラッグ＆ドロップする;";
                    message += "ことによって、そのユニットの配置や離脱を行えます。;";
                    message += "上部のステータスを見ながら、自分だけの最強師団を作りましょう！";
                    SetHowtoQueueInfo(4, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    message = "ここではユニットに武具を装備させることができます。;";
                    message += "アイテム一覧から、装備可能なユニットにドラッグ＆ドロップ;";
                    message += "してみましょう。";
                    SetHowtoQueueInfo(5, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    message = "ここではヒロインを産卵させ、ユニットの数を増やすことができます。;";
                    message += "孕ませたい母胎とユニットを選択し、;";
                    message += "称号選択で追加スキルを付与してあげましょう。";
                    SetHowtoQueueInfo(6, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    break;
                case "s105":    //章３話終了後戦闘直前
                    // "m" leaves here, rejoins at s107 and leaves again at s668.
                    RemoveSlgUnit("m");
                    break;
                case "s106":
                    message = "左側にある「設定」ボタンを押すと、リーダーの設定や;";
                    message += "アシストスキル、戦術スキルの設定などを行うことができます。";
                    SetHowtoQueueInfo(4, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    break;
                case "s107":    //戦闘開始時
                    AddSlgUnit("m");
                    break;
                case "s109":
                    AddSpawnUnit("j");
                    break;
                case "s205":    //章３エピソード終了
                    AddSlgUnit("b");
                    AddSlgUnit("j");
                    SetScenarioSelectable("j", true);
                    break;
                case "s211":
                    message = "良く使うユニットは、「お気に入り」のリストに;";
                    message += "ドラッグ＆ドロップすると探す手間が省けて便利です。;";
                    message += "解除は、ユニットステータスの鍵マークをクリックしてください。";
                    SetHowtoQueueInfo(4, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    message = "産卵で「無のラグナ」が不足した場合は;";
                    message += "装備画面から勲章を購入することで対処できます。";
                    SetHowtoQueueInfo(6, "null", "null", "ＨＯＷ　ＴＯ", message, "cutwin");
                    AddSlgUnit("e");
                    AddSpawnUnit("e");
                    SetScenarioSelectable("e", true);
                    break;
                case "s213"://未来予測用、対決提案時
                    // s213 and s213a are the two outcomes of one choice: one removes "b", the
                    // other adds it back.
                    RemoveSlgUnit("b");
                    break;
                case "s213a"://未来予測用、対決拒否時
                    AddSlgUnit("b");
                    break;
                case "s215"://ゼンゼの産卵許可
                    AddSpawnUnit("b");
                    SetScenarioSelectable("b", true);
                    break;
                case "s302":
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s303":
                    // Queued with sePattern 1; the unit id "m1014" becomes the resource pair
                    // "bfs1014:bf1014".
                    SetQueueInfo(0, "敵の猛攻を１０ターン凌げ！", "m1014", 1);
                    break;
                case "s305":
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s306":
                    _Flg["plusEnemyLevel"] = 0;
                    break;
                case "s410":
                    AddSlgUnit("f");
                    AddSpawnUnit("f");
                    SetScenarioSelectable("f", true);
                    break;
                case "s411":
                    // Stays at 7 until scene s509 (or s306) writes 0 again.
                    _Flg["plusEnemyLevel"] = 7;
                    break;
                case "s503a":
                    RemoveSlgUnit("d");
                    RemoveSpawnUnit("d");
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s504":
                    AddSlgUnit("d");
                    AddSpawnUnit("d");
                    SetScenarioSelectable("d", true);
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s508":
                    AddSlgUnit("g");
                    AddSpawnUnit("g");
                    SetScenarioSelectable("g", true);
                    break;
                case "s509":
                    _Flg["plusEnemyLevel"] = 0;
                    AddSlgUnit("v1");
                    break;
                case "s602":
                    SetQueueInfo(0, "敵の猛攻を１０ターン凌げ！", "m1021", 1);
                    break;
                case "s611"://反逆と高潔の戦姫　任務名「岩窟に眠る怪異」戦闘前
                    AddSlgUnit("q");
                    break;
                case "s615"://閃光の天秤編招集時再加入
                    RemoveSlgUnit("q");
                    AddSlgUnit("a1");
                    break;
                case "s616a":
                    // Overflag slot 0 records the branch reached: "law" here, "chaos" at s672,
                    // "lawEnd" at s807n and "ua56hed" at s857.
                    RootManager.SetOverflag(0, "law");
                    break;
                case "s655":
                    SetScenarioSelectable("b", false);
                    SetScenarioSelectable("c", false);
                    SetScenarioSelectable("d", false);
                    SetScenarioSelectable("e", false);
                    SetScenarioSelectable("f", false);
                    SetScenarioSelectable("g", false);
                    SetScenarioSelectable("j", false);
                    break;
                case "s659"://指定ユニットでスタート
                    AddSlgUnit("a2");
                    // Picks the heroine whose status-0 data has advId "a" and presets her last
                    // regular and spawn scenario names; a missing heroine is skipped.
                    heroine = _userData.heroineData.Find(d => d.SetStatusData(0).advId == "a");
                    if (heroine != null)
                    {
                        heroine.lastScenario = "ua50";
                        heroine.lastSpawnScenario = "ya99";
                    }
                    break;
                case "s662hh"://虚妄の箱庭編追加加入
                    // AddSlgUnit sets joinedAdv for "h" before RemoveSlgUnit takes the unit out
                    // again. The queue is cleared before AddSpawnUnit queues its own notice, and
                    // the spawn entry is then marked through SetSpawnChaos.
                    AddSlgUnit("h");
                    RemoveSlgUnit("h");
                    InformationCutinControl.ClearQueue();
                    AddSpawnUnit("h");
                    SetSpawnChaos("h", true);
                    break;
                case "s668":
                    RemoveSlgUnit("m");
                    break;
                case "s669":
                    RemoveSlgUnit("c");
                    RemoveSpawnUnit("c");
                    break;
                case "s671wh":
                    // Same add, remove and clear sequence as s662hh, applied to "i".
                    AddSlgUnit("i");
                    RemoveSlgUnit("i");
                    InformationCutinControl.ClearQueue();
                    AddSpawnUnit("i");
                    SetSpawnChaos("i", true);
                    break;
                case "s672":
                    // Five face units leave and lose spawning here; RemoveSpawnUnit also makes
                    // each of their scenarios unselectable.
                    RemoveSlgUnit("b");
                    RemoveSpawnUnit("b");
                    RemoveSlgUnit("j");
                    RemoveSpawnUnit("j");
                    RemoveSlgUnit("e");
                    RemoveSpawnUnit("e");
                    RemoveSlgUnit("f");
                    RemoveSpawnUnit("f");
                    RemoveSlgUnit("g");
                    RemoveSpawnUnit("g");
                    RootManager.SetOverflag(0, "chaos");
                    break;
                case "s701"://招集　マリィ救出作戦
                    // RemoveSpawnUnit already clears scenarioSelectable, but it returns early when
                    // unitUnchanging is on. The explicit SetScenarioSelectable(false) calls still
                    // lock the scenarios in that case.
                    RemoveSlgUnit("b");
                    RemoveSpawnUnit("b");
                    SetScenarioSelectable("b", false);
                    RemoveSlgUnit("j");
                    RemoveSpawnUnit("j");
                    SetScenarioSelectable("j", false);
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s704"://招集　爬虫類の尻尾切り
                    AddSlgUnit("h");
                    AddSpawnUnit("h");
                    SetScenarioSelectable("h", true);
                    AddSlgUnit("i");
                    AddSpawnUnit("i");
                    SetScenarioSelectable("i", true);
                    break;
                case "s706a"://開戦
                    AddSlgUnit("b");
                    AddSpawnUnit("b");
                    SetScenarioSelectable("b", true);
                    AddSlgUnit("j");
                    AddSpawnUnit("j");
                    SetScenarioSelectable("j", true);
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s717":
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s717b":
                    AddSlgUnit("v2");
                    break;
                case "s719":
                    SetScenarioSelectable("a", false);
                    SetScenarioSelectable("c", false);
                    SetScenarioSelectable("d", false);
                    SetScenarioSelectable("e", false);
                    SetScenarioSelectable("f", false);
                    SetScenarioSelectable("g", false);
                    SetScenarioSelectable("i", false);
                    SetScenarioSelectable("h", false);
                    SetScenarioSelectable("j", false);
                    break;
                case "s753":
                    AddSpawnUnit("f");
                    // SetSpawnChaos looks the heroine up among GetHeroine(false) results, so the
                    // call has no effect if "f" is not among them.
                    SetSpawnChaos("f", true);
                    break;
                case "s754eh":
                    AddSpawnUnit("e");
                    SetSpawnChaos("e", true);
                    break;
                case "s754gh":
                    AddSpawnUnit("g");
                    InformationCutinControl.ClearQueue();
                    // The queue is cleared between the spawn opening for "g" and the join of "t".
                    AddSlgUnit("t");
                    break;
                case "s756":
                    AddSlgUnit("v2");
                    break;
                case "s760":
                    SetSpawnChaos("d", true);
                    AddSlgUnit("d2");
                    AddSlgUnit("u");
                    AddSpawnUnit("u");
                    AddSlgUnit("b");
                    AddSpawnUnit("b");
                    break;
                case "s763lh":
                    // Same add, remove and clear sequence as s662hh, applied to "l".
                    AddSlgUnit("l");
                    RemoveSlgUnit("l");
                    InformationCutinControl.ClearQueue();
                    AddSpawnUnit("l");
                    SetSpawnChaos("l", true);
                    break;
                case "s768kh":
                    // Same add, remove and clear sequence as s662hh, applied to "k".
                    AddSlgUnit("k");
                    RemoveSlgUnit("k");
                    InformationCutinControl.ClearQueue();
                    AddSpawnUnit("k");
                    SetSpawnChaos("k", true);
                    break;
                case "s769":
                    AddSlgUnit("j");
                    AddSpawnUnit("j");
                    break;
                case "s770":
                    // "o" is kept by ChkBonusUnitRemove and RemoveSlgUnit only when clearMaxDiff
                    // is 5 or more, and scene s852 removes it again.
                    AddSlgUnit("o");
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s774wh":
                    AddSpawnUnit("c");
                    SetSpawnChaos("c", true);
                    SetSpawnChaos("d", true);
                    SetSpawnChaos("b", true);
                    SetSpawnChaos("j", true);
                    SetSpawnChaos("g", true);
                    break;
                case "s802kh":
                    AddSlgUnit("l");
                    AddSpawnUnit("l");
                    SetScenarioSelectable("l", true);
                    AddSlgUnit("k");
                    AddSpawnUnit("k");
                    SetScenarioSelectable("k", true);
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s804a":
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s807n":
                    // Besides setting the overflag, this case names the save "Ending" on both
                    // fields and writes storyLog through UserDataSet.Save rather than _userData.
                    _savenode.SaveSubName = "Ending";
                    _savenode.SaveName = "Ending";
                    RootManager.SetOverflag(0, "lawEnd");
                    UserDataSet.Save.gameData.storyLog = "ui_story_s807n";
                    break;
                case "s852"://真のED前イベント
                    RemoveSlgUnit("o");
                    break;
                case "s857":
                    RootManager.SetOverflag(0, "ua56hed");
                    break;
                case "s906":
                    break;
                case "uc02h":
                    AddSpawnUnit("c");
                    break;
                case "ud02h":
                    AddSpawnUnit("d");
                    break;
                default:
                    break;
            }
            // Runs for every name, matched or not, so the continue-point records stay current.
            SetLastScenario(nodeName);
            Debug.Log("complete EndAdv:" + nodeName);
        }
        public void Acts774wh()
        {
            // Adds "c" as a face unit; the s774wh case in EndAdv only opens its spawning and marks
            // spawn entries.
            AddSlgUnit("c");
        }
        /// <summary>
        /// インフォメーションキューセット
        /// </summary>
        public static void SetQueueInfo(int id, string word, string unit, int sePattern)
        {
            // sePattern indexes this array. 0 adds no sound, while 1 and 2 each append one
            // effect-audio entry. Values outside 0..2 throw IndexOutOfRangeException.
            string[] effect = new string[] { string.Empty, ",effectaudio/ads01_comedy-sound_07", ",effectaudio/ads02_human_motion_01" };
            // The display count grows by one for every 30 characters, using integer division on
            // the text length before ';' is swapped. A 45-character text gives 3 + 1 = 4, and 29
            // characters gives 3.
            int count = 3 + (word.Length / 30);
            word = word.Replace(";", "\n");
            // The unit id becomes two resource names by replacing every "m": "m1021" gives
            // "bfs1021:bf1021". The entry is "text,count,unitresource@a:b" plus the optional
            // effect, queued under id 0 with type "cut5".
            InformationCutinControl.QueueInfo(0, word + "," + count + ",unitresource@" + unit.Replace("m", "bfs") + ":" + unit.Replace("m", "bf") + effect[sePattern], "cut5");
        }
        /// <summary>
        /// ＨＯＷ　ＴＯ登録
        /// </summary>
        private void SetHowtoQueueInfo(int id, string bg, string icon, string name, string word, string type)
        {
            // A missing or false DispHowto flag suppresses every how-to.
            if (!_Flg.ContainsKey("DispHowto")) return;
            if (!(bool)_Flg["DispHowto"]) return;
            // For nonzero ids, older dialogs with the same index are removed from DialogQueue
            // first. Matches are gathered into rdata and removed afterwards, so hdata is not
            // changed while it is being indexed. Id 0 skips this step.
            if (id != 0)
            {
                InformationCutinQueueDataQueue rdata = new InformationCutinQueueDataQueue();
                InformationCutinQueueDataQueue hdata = GameDataSaveSet.Instance.userControlDataSet.DialogQueue;
                for (int img = 0; img < hdata.Count; img++)
                {
                    if (hdata[img].index == id)
                    {
                        rdata.Add(hdata[img]);
                    }
                }
                for (int img = 0; img < rdata.Count; img++)
                {
                    hdata.Remove(rdata[img]);
                }
            }
            // Only "cutwin" and "cutwins" are queued; any other type string queues nothing. The
            // payload is "bg,icon,name,word", and the callers in EndAdv pass the literal "null"
            // for bg and icon.
            if (type == "cutwin")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word, type);
            }
            else if (type == "cutwins")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word, type);
            }
        }
        /// <summary>
        /// シナリオ選択可否設定関数
        /// </summary>
        /// <param name="id">AdvId</param>
        /// <param name="value">選択/不選択</param>
        public void SetScenarioSelectable(string id, bool value)
        {
            // Matches on the advId of each heroine's status-0 data; an unknown id changes nothing.
            HeroineData heroine = _userData.heroineData.Find(data => data.SetStatusData(0).advId == id);
            if (heroine != null) heroine.scenarioSelectable = value;
        }
        /// <summary>
        /// ゲーム継続する用最新シナリオ保存登録
        /// </summary>
        /// <param name="nodeName">ノード名</param>
        public void SetLastScenario(string nodeName)
        {
            // The first character picks which record changes. "s103" sets lastMainScenario, "ua50"
            // sets heroine "a"'s lastScenario and "ya99" her lastSpawnScenario. Names shorter than
            // two characters, such as the empty default in DebugAdjustment, are ignored, and names
            // starting with any other character change nothing.
            if (nodeName.Length < 2) return;
            var nodekey = nodeName.Substring(0, 1);
            if (nodekey == "s")
            {
                _Flg["lastMainScenario"] = nodeName;
            }
            else if (nodekey == "u" || nodekey == "y")
            {
                var hansu = nodeName.Substring(0, 1);
                // Only the second character is read as the heroine's advId, so only
                // single-character advIds can be addressed this way.
                var unitId = nodeName.Substring(1, 1);
                HeroineData heroine = _userData.heroineData.Find(data => data.SetStatusData(0).advId == unitId);
                if (heroine != null)
                {
                    if (hansu == "u")
                    {
                        heroine.lastScenario = nodeName;
                    }
                    else if (hansu == "y")
                    {
                        heroine.lastSpawnScenario = nodeName;
                    }
                }
            }
        }

        /// <summary>
        /// 仲間になった顔ユニットに
        /// 同一組織のユニットがいる場合は
        /// 同じ亜種に、好きな称号を
        /// いない場合は元の組織の名前に変わり、ゼクの亜種を解散させる
        /// </summary>
        public void AddSlgUnit(string unitAdvId)
        {
            var heroList = LDHeroineDataSet.Instance;
            // An advId missing from the master hero list ends the call with nothing changed.
            HeroineDataSet addUnitHds = heroList.Find(a => a.advId == unitAdvId);
            if (addUnitHds == null) return;
            //加入情報を追加
            HeroineData addUnitHd = _userData.heroineData.Find(a => a.advId == unitAdvId);
            // joinedAdv is set even when a later check returns before any unit is touched.
            if (addUnitHd != null) addUnitHd.joinedAdv = true;
            //京将軍はスキップ
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] && addUnitHds.type != 4)
            {
                // While unitUnchanging is on, only hero entries of type 4 go on to the unit
                // changes below; all others stop after the joinedAdv mark.
                return;
            }
            // The player unit is matched on unitDatas.id against the entry's unitId; with no match
            // the call ends.
            var addUnitUd = _userData.unitData.player.Find(a => a.unitDatas.id == addUnitHds.unitId);
            if (addUnitUd == null) return;
            // Looks for the heroine of the same origin among GetHeroine(false). If there is none,
            // it falls back to any heroine of that origin with a negative mother value.
            var addUnitHeroine = _userData.heroineData.GetHeroine(false).Find(a => a.origin == addUnitHds.origin);
            if (addUnitHeroine == null)
            {
                addUnitHeroine = _userData.heroineData.Find(a => a.origin == addUnitHds.origin && a.mother < 0);
            }
            if (addUnitHeroine != null)
            {
                // Siblings are master entries of the same origin but a different unit. The first
                // sibling whose player unit has release other than -1 and 2 is swapped for the new
                // unit through ChangeSlgUnit, and the direct-join path below is skipped.
                var parentHeroList = heroList.FindAll(a => a.origin == addUnitHds.origin && a.unitId != addUnitHds.unitId);
                if (0 < parentHeroList.Count)
                {
                    if (addUnitHeroine.advId != addUnitHds.advId)
                    {
                        // status becomes the position of this entry's index inside its exchange
                        // list, as returned by IndexOf.
                        addUnitHeroine.status = addUnitHds.exchange.IndexOf(addUnitHds.index);
                    }
                    UnitData removeUnitUd = new UnitData();
                    foreach (HeroineDataSet hds in parentHeroList)
                    {
                        removeUnitUd = _userData.unitData.player.Find(x => x.id == hds.unitId);
                        if (removeUnitUd != null && removeUnitUd.release != -1 && removeUnitUd.release != 2)
                        {
                            ChangeSlgUnit(removeUnitUd, addUnitUd);
                            return;
                        }
                    }
                }
            }
            // Only a unit with standby -1 or release 2 is joined here; a unit in any other state
            // is left unchanged and gets no notice.
            if (addUnitUd.standby == -1 || addUnitUd.release == 2)
            {
                // A unit at release -1 has its exp raised to the highest exp among the player
                // units of the "v" entry's origin group. Example: group exps 800 and 1200 lift a
                // 500-exp unit to 1200, while a 1500-exp unit keeps 1500.
                if (addUnitUd.release == -1)
                {
                    var addLevel = 0;
                    var zakLevel = 0;
                    HeroineDataSet zahakOriginHds = heroList.Find(a => a.advId == "v");
                    var zahakList = heroList.FindAll(a => a.origin == zahakOriginHds.origin);
                    if (0 < zahakList.Count)
                    {
                        UnitData zahakUnit = new UnitData();
                        foreach (HeroineDataSet zahakHds in zahakList)
                        {
                            zahakUnit = _userData.unitData.player.Find(x => x.unitDatas.id == zahakHds.unitId);
                            if (zahakUnit != null)
                            {
                                zakLevel = zahakUnit.levelData.exp;
                                if (addLevel < zakLevel) addLevel = zakLevel;
                            }
                        }
                    }
                    if (addUnitUd.levelData.exp < addLevel) addUnitUd.levelData.exp = addLevel;
                }
                addUnitUd.standby = 0;
                addUnitUd.release = 1;
                addUnitUd.GetStatusRefresh(addUnitUd.dominion);
                // The join notice uses the unit's unique name and id with sePattern 1.
                SetQueueInfo(1, addUnitUd.unique + "が仲間になりました！", addUnitUd.id, 1);
            }
        }
        /// <summary>
        /// 顔ユニット同士を入れ替え
        /// </summary>
        public void ChangeSlgUnit(UnitData beforeUd, UnitData afterUd)
        {
            // A null unit, or a unit paired with itself, ends the call.
            if (beforeUd == null || afterUd == null) return;
            if (beforeUd.id == afterUd.id) return;
            //京将軍はスキップ
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                // With unitUnchanging on, nothing is swapped; only afterUd gets release 2, the
                // same value the replaced unit gets below.
                afterUd.release = 2;
                return;
            }
            Debug.Log("cahgeSlgUnit:" + beforeUd.unique + "⇒" + afterUd.unique);
            // The division slot moves to the new unit before the old unit gets standby 0 and
            // release 2. Release 2 keeps the old unit out of AddSlgUnit's sibling search, which
            // skips release -1 and 2.
            SwitchUnit(beforeUd.index, afterUd.index);
            beforeUd.standby = 0;
            beforeUd.release = 2;
            SetQueueInfo(1, beforeUd.unique + "は" + afterUd.unique + "に変化しました！", afterUd.id, 1);
        }
        /// <summary>
        /// 師団にいる場合、入れ替え
        /// </summary>
        private void SwitchUnit(int suidx, int duidx)
        {
            // The source is looked up by index. If it sits in a division (division above
            // DataSetDef.NONINDEX), that division swaps the slot; otherwise SetSwitch is called on
            // the destination with the source. A missing source does nothing.
            UnitData suud = _userData.unitData.player.Find(ud => ud.index == suidx);
            if (suud != null)
            {
                if (suud.division > DataSetDef.NONINDEX)
                {
                    suud.DIVISION.SwitchUnit(suidx, duidx);
                }
                else
                {
                    UnitData duud = _userData.unitData.player.Find(ud => ud.index == duidx);
                    duud.SetSwitch(suud);
                }
            }
        }
        /// <summary>
        /// 顔ユニットを離脱
        /// </summary>
        public void RemoveSlgUnit(string unitAdvId)
        {
            var hds = LDHeroineDataSet.Instance.Find(a => a.advId == unitAdvId);
            // An unknown advId or a missing player unit ends the call.
            if (hds == null) return;
            //離脱するユニットの取得
            var ud = _userData.unitData.player.Find(x => x.id == hds.unitId);
            if (ud == null) return;

            //q or o
            if (hds.type == 4 && _Flg.ContainsKey("clearMaxDiff"))
            {
                // For type 4 entries, when clearMaxDiff exists, only "q" (below 4) and "o" (below
                // 5) can leave; any other type 4 id stays. Example: clearMaxDiff 4 removes "o" but
                // keeps "q".
                switch (hds.advId)
                {
                    case "q":
                        if ((int)_Flg["clearMaxDiff"] < 4)
                        {
                            RemoveUnitData(ud);
                        }
                        break;
                    case "o":
                        if ((int)_Flg["clearMaxDiff"] < 5)
                        {
                            RemoveUnitData(ud);
                        }
                        break;
                    default:
                        break;
                }
            }
            //京将軍はスキップ
            else if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
            }
            else
            {
                // Reached when the entry is not gated by the type 4 rule and unitUnchanging is off
                // or absent; with unitUnchanging on, nothing leaves.
                RemoveUnitData(ud);
            }
        }
        //UNITDATA
        public static void RemoveUnitData(UnitData ud)
        {
            // Only a unit at release 0 or 1 is taken out. It leaves its division, drops all
            // equipment, and a leave notice with sePattern 2 is queued; other release values are
            // ignored.
            if (ud != null)
            {
                if (ud.release == 0 || ud.release == 1)
                {
                    FunctionSet.Instance.division.RemoveUnit(ud);
                    ud.RemoveEquipAll();
                    SetQueueInfo(1, ud.unique + "が戦線離脱しました。", ud.id, 2);
                }
            }
        }
        /// <summary>
        /// モブちゃんを配備
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="slgIdList">module管理id</param>
        public void AddSlgMobUnit(string name, string icon, int type, params string[] slgIdList)
        {
            // mes holds the outcome of the last unit that matched. If no id matched, or type 2
            // found no unit at release -1, mes stays empty and no notice is queued.
            string mes = string.Empty;
            UnitData ud = new UnitData();
            foreach (string slgId in slgIdList)
            {
                ud = _userData.unitData.player.Find(x => x.unitDatas.id == slgId);
                if (ud != null)
                {
                    switch (type)
                    {
                        //ノードカウントを1にして参加
                        case 1:
                            // Type 1 sets all four fields, with parent set to 0, before
                            // SetMotherBonus reads ud.parent.
                            ud.standby = 0;
                            ud.release = 1;
                            ud.parent = 0;
                            ud.employ = 1;
                            FunctionSet.Instance.employ.SetMotherBonus(ud, ud.parent);
                            mes = "加入し";
                            Debug.Log("加入：" + ud.unique + "    親 = " + ud.parent + "    産卵回数 = " + ud.employ);
                            break;
                        case 2:
                            // Type 2 only changes units still at release -1 and leaves the rest as
                            // they are.
                            if (ud.release == -1)
                            {
                                ud.standby = -1;
                                ud.release = 0;
                                mes = "産卵可能になり";
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // RefreshAll runs once after the loop, even when no unit changed.
            _userData.unitData.RefreshAll();
            if (0 < mes.Length)
            {
                // One combined notice is queued under the group name and icon, not one per unit.
                SetQueueInfo(1, name + "が" + mes + "ました！", icon, 1);
            }
        }
        /// <summary>
        /// 産卵スキル付与
        /// </summary>
        /// <param name="advId"></param>
        public void AddSpawnUnit(string advId)
        {
            var hds = LDHeroineDataSet.Instance.Find(a => a.advId == advId);
            if (hds == null) return;
            // The heroine is found by origin among GetHeroine(false), so any advId sharing that
            // origin opens the same heroine's spawning.
            HeroineData hd = _userData.heroineData.GetHeroine(false).Find(a => a.origin == hds.origin);
            if (hd != null)
            {
                var ud = _userData.unitData.player.Find(x => x.id == hd.unitId);
                // Spawning that is already open is left alone, so repeated calls queue no second
                // notice and keep the current points. The first opening resets the points through
                // InitPointNow.
                if (hd.spawns.open == false)
                {
                    hd.spawns.open = true;
                    hd.spawns.InitPointNow();
                    if (ud != null)
                    {
                        // The notice prefers the player unit's unique name and falls back to the
                        // heroine's name when no unit matches.
                        SetQueueInfo(1, ud.unique + "が産卵可能になりました。", ud.id, 1);
                    }
                    else
                    {
                        SetQueueInfo(1, hd.name + "が産卵可能になりました。", hd.unitId, 1);
                    }
                }
            }
        }
        /// <summary>
        /// 産卵スキルのフラグ変更
        /// 物資不足⇒物資補給に変化
        /// </summary>
        /// <param name="advId"></param>
        /// <param name="chaosFlg"></param>
        public void SetSpawnChaos(string advId, bool chaosFlg)
        {
            // Matching goes through SetStatusData(0).advId, as in SetScenarioSelectable, but only
            // among GetHeroine(false) results.
            HeroineData hd = _userData.heroineData.GetHeroine(false).Find(a => a.SetStatusData(0).advId == advId);
            if (hd != null) hd.spawns.chaos = true;
        }
        /// <summary>
        /// 産卵スキル取り上げ
        /// </summary>
        /// <param name="advId"></param>
        public void RemoveSpawnUnit(string advId)
        {
            // unitUnchanging skips both the spawn closing and the scenario lock below.
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"]) return;
            //産卵スキル取り上げ
            HeroineData hd = _userData.heroineData.GetHeroine(false).Find(a => a.SetStatusData(0).advId == advId);
            if (hd != null) hd.spawns.open = false;
            //産卵ボタンを止める
            SetScenarioSelectable(advId, false);
        }
        /// <summary>
        /// ラグナを装備できるようにする
        /// </summary>
        public void OpenMedal()
        {
            // Only missions of category 0 or 1 unlock medals. Candidates are items with flags 2
            // whose id starts with "E15"; ids shorter than three characters are excluded before
            // Substring runs.
            MissionDataSet mds = _userData.gameData.missionData;
            if (mds != null)
            {
                if (mds.category == 0 || mds.category == 1)
                {
                    List<ItemData> list = _userData.itemData.FindAll(data => data.flags == 2 && 3 <= data.id.Length
                                                                           && data.id.Substring(0, 3) == "E15");
                    foreach (ItemData data in list)
                    {
                        if (data != null && data.open == false)
                        {
                            //解放条件判定
                            if (!DataConstants.MEDAL_CONDITIONS.ContainsKey(data.id)) continue;
                            int[] cond = DataConstants.MEDAL_CONDITIONS[data.id];
                            // cond needs at least four entries, and cond[3] must not exceed
                            // difficulty2. Then any one check opens the item: law reaching
                            // cond[0], chaos reaching cond[1], or their sum reaching cond[2].
                            // Example: cond {30, 30, 50, 2}, difficulty2 3, law 20 and chaos 35
                            // opens the item through the chaos check.
                            if (4 <= cond.Length && cond[3] <= _userData.gameData.difficulty2)
                            {
                                if (cond[0] <= _userData.gameData.law) data.open = true;
                                if (cond[1] <= _userData.gameData.chaos) data.open = true;
                                if (cond[2] <= _userData.gameData.law + _userData.gameData.chaos) data.open = true;
                            }
                            // Only items that were closed reach this point, so max grows by
                            // exactly one per unlock.
                            if (data.open == true)
                            {
                                data.max++;
                                // The notice reads "text,3,itemresource@E15:id,effect" with a
                                // fixed count of 3 and is queued as "cut2".
                                InformationCutinControl.QueueInfo(0, data.name + "のラグナが解放されました,3,itemresource@E15:" + data.id + ",effectaudio/ads01_comedy-sound_07", "cut2");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// セーブ時のファイル名登録
        /// </summary>
        public void SetSaveName()
        {
            // Does nothing while GameDatas.isLoaded is true. gameMode 1 replaces the chapter logic
            // with one fixed name for both fields.
            if (GameDatas.isLoaded) return;
            if (_userData.gameData.gameMode == 1)
            {
                _savenode.SaveSubName = "デウスモード";
                _savenode.SaveName = "デウスモード";
                return;
            }
            string chapt = "Chapter" + _userData.gameData.chapter.ToString();
            string title = string.Empty;
            // Any chapter not listed returns early with both names unchanged; ActAutoSave empties
            // SaveSubName first, so in that case it stays empty.
            switch (_userData.gameData.chapter)
            {
                case 99:
                    title = "デウスモード";
                    break;
                case 1:
                    title = "天を裂く雷光";
                    break;
                case 2:
                    title = "風とともに翔けよ";
                    break;
                case 3:
                    title = "烈震の竜姫";
                    break;
                case 4:
                case 5:
                    // Chapters 4 and 5 share titles chosen by the node's saveTitle. 5 and 6 each
                    // pick a title, and any other value also switches the prefix from
                    // "Chapter4"/"Chapter5" to "Interlude".
                    if (_node.saveTitle == 5)
                    {
                        title = "華竜撃剣";
                    }
                    else if (_node.saveTitle == 6)
                    {
                        title = "殉教者の祈り";
                    }
                    else
                    {
                        chapt = "Interlude";
                        title = "地図から消えた場所";
                    }
                    break;
                case 6:
                    title = "誓いの果てに";
                    break;
                case 7:
                    if (_userData.gameData.route == 1)
                    {
                        title = "魔神を求める者";
                    }
                    else
                    {
                        title = "世界蹂躙";
                    }
                    break;
                case 8:
                    if (_userData.gameData.route == 1)
                    {
                        title = "白骸の大地";
                    }
                    else
                    {
                        title = "万物を総べる者";
                    }
                    break;
                case 9:
                    title = "EverlastingDream";
                    break;
                default:
                    return;
            }
            // The route suffix is appended after the title is chosen. Example: chapter 7 on route
            // 2 gives SaveName "Chapter7 Chaos" and SaveSubName "Chapter7 Chaos " plus the route-2
            // chapter-7 title. Routes 0 and 4 add nothing.
            if (_userData.gameData.route == 1) chapt += " Law";
            else if (_userData.gameData.route == 2) chapt += " Chaos";
            else if (_userData.gameData.route == 3) chapt += " True";
            _savenode.SaveSubName = chapt + " " + title;
            _savenode.SaveName = chapt;
        }
        /// <summary>
        /// セーブ
        /// </summary>
        public int ActAutoSave()
        {
            // Returns 0 without saving while GameDatas.isLoaded is true. SaveSubName is emptied
            // before SetSaveName runs, so an unlisted chapter saves with no sub name.
            if (GameDatas.isLoaded) return 0;
            _savenode.SaveSubName = string.Empty;
            SetSaveName();
            // The slot number starts at 100 + chapter and is adjusted below; title supplies the
            // thumbnail suffix.
            var num = 100 + _userData.gameData.chapter;
            string title = num.ToString();
            // Chapters 4 and 5 follow saveTitle: 5 gives title "104" and 6 gives "105" with the
            // slot unchanged. Any other value gives "106" with the slot raised by one (105 for
            // chapter 4, 106 for chapter 5).
            if (_userData.gameData.chapter == 4 || _userData.gameData.chapter == 5)
            {
                if (_node.saveTitle == 5)
                {
                    title = "104";
                }
                else if (_node.saveTitle == 6)
                {
                    title = "105";
                }
                else
                {
                    title = "106";
                    num++;
                }
            }
            else if (6 <= _userData.gameData.chapter)
            {
                // From chapter 6 on, the slot is raised by one: chapter 6 saves to 107 and chapter
                // 7 to 108. Slots 108 and 109 add "l" for routes 1 and 3 and "c" otherwise, so
                // chapter 8 on route 2 gives "109c".
                num++;
                title = num.ToString();
                if (num == 108 || num == 109)
                {
                    if (_userData.gameData.route == 1 || _userData.gameData.route == 3)
                    {
                        title += "l";
                    }
                    else
                    {
                        title += "c";
                    }
                }
            }
            // Example path: "thumsave/autosaveimage_108l.jpg". The slot number and path go to
            // SaveUserDatasCall, and the result is always 0.
            string img = "thumsave/autosaveimage_" + title + ".jpg";
            GameDatas.Instance.SaveUserDatasCall(num, img);
            return 0;
        }
        /// <summary>
        /// プロローグ完了後んログ調整用
        /// </summary>
        public int SetPrologueLog()
        {
            AdvDataControlUser ayd = GameDataSaveSet.Instance.advDataControlUser;
            // Marks the prologue scenes as logged and moves the continue point to s004, matching a
            // prologue that has been played through.
            ayd.SetSceneLog("S_s002saveTagControl");
            ayd.SetSceneLog("H_s003ahsaveTagControl");
            ayd.SetSceneLog("S_s004saveTagControl");
            _Flg["lastMainScenario"] = "s004";
            return 0;
        }
        /// <summary>
        /// ログ上に書き出されたかチェックする
        /// </summary>
        public static bool checkSceneLog(string t)
        {
            AdvDataControlUser ayd = GameDataSaveSet.Instance.advDataControlUser;
            // A scene counts as seen if either its "S_" or its "H_" form is logged. For example,
            // "s509" checks "S_s509saveTagControl;" and then "H_s509saveTagControl;".
            bool result = ayd.CheckSceneLog("S_" + t + "saveTagControl;");
            if (!result) result = ayd.CheckSceneLog("H_" + t + "saveTagControl;");
            return result;
        }
        /// <summary>
        /// ミッションクリア時の進捗カウント
        /// </summary>
        public void MissionClear()
        {
            // A null missionData does nothing. A mission with situation text copies it to storyLog
            // and adds 10 (305 → 315). Otherwise the last digit rises by one but stops at 9 (308 →
            // 309, while 309 stays).
            if (_userData.gameData.missionData != null)
            {
                if (0 < _userData.gameData.missionData.situation.Length)
                {
                    _userData.gameData.storyLog = _userData.gameData.missionData.situation;
                    _userData.gameData.progress += 10;
                }
                else
                {
                    if (_userData.gameData.progress % 10 != 9)
                    {
                        _userData.gameData.progress++;
                    }
                }
            }
        }
        /// <summary>
        /// 全ルートルート突破したか判定
        /// </summary>
        public void ChkAllRoute()
        {
            bool result = false;
            // Needs the clearChaos flag and a logged s909wh scene, and only routes 1 and 3 are
            // checked. When clearChaos is true, the save node's over field becomes "s999".
            if (!_Flg.ContainsKey("clearChaos")) return;
            if (!checkSceneLog("s909wh")) return;
            switch (_userData.gameData.route)
            {
                case 1:
                    result = (bool)_Flg["clearChaos"];
                    break;
                case 3:
                    result = (bool)_Flg["clearChaos"];
                    break;
                default:
                    return;

            }
            if (result)
            {
                _savenode.over = "s999";
            }
        }
        /// <summary>
        /// 進捗登録
        /// </summary>
        public void SetProgress(int param)
        {
            // Stores param times 10, so 35 gives 350, leaving the last digit at 0 for
            // MissionClear's single steps.
            _userData.gameData.progress = param * 10;
        }
        /// <summary>
        /// ＭＯＶＥプラス
        /// </summary>
        public void PlusMoved()
        {
            // Adds 3 to moved on every call and queues a fixed "cut1" notice with the second
            // effect sound.
            _userData.gameData.moved += 3;
            InformationCutinControl.QueueInfo(1, "強敵を撃破したことで、行動力が加算されました。,3,effectaudio/ads02_human_motion_01", "cut1");
        }
        /// <summary>
        /// クリア後クリア情報判定（任務クリア時）
        /// </summary>
        public void MissionClearDeus()
        {
            // Category 1 missions parse openScenario as the difficulty needed for a bonus; a value
            // that is not a number skips it. Other categories set the continue point to the
            // display name and give x01..x06 fixed progress values. x08 grants its bonus when
            // difficulty is 5 or more.
            if (_userData.gameData.missionData.category == 1)
            {
                int openDiff = 0;
                if (int.TryParse(_userData.gameData.missionData.openScenario, out openDiff))
                {
                    AddBonusUnitDeus(_userData.gameData.missionData.display, openDiff);
                }
            }
            else
            {
                _Flg["lastMainScenario"] = _userData.gameData.missionData.display;
                switch (_userData.gameData.missionData.display)
                {
                    case "x01":
                        _userData.gameData.progress = 100;
                        break;
                    case "x02":
                        _userData.gameData.progress = 200;
                        break;
                    case "x03":
                        _userData.gameData.progress = 350;
                        break;
                    case "x04":
                        _userData.gameData.progress = 500;
                        break;
                    case "x05":
                        _userData.gameData.progress = 650;
                        break;
                    case "x06":
                        _userData.gameData.progress = 800;
                        break;
                    case "x08":
                        AddBonusUnitDeus(_userData.gameData.missionData.display, 5);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// クリアモードのセーブデータ割り当て
        /// </summary>
        public void chkModeDeus()
        {
            // gameMode 1 sets the save node's over field to "mode_deus" and the continue point to
            // "x00", and writes storyLog through UserDataSet.Save. Other modes change nothing.
            if (_userData.gameData.gameMode == 1)
            {
                _savenode.over = "mode_deus";
                _Flg["lastMainScenario"] = "x00";
                UserDataSet.Save.gameData.storyLog = "ui_story_x00";
            }
        }
        /// <summary>
        /// クリアモードのボーナスユニット入手処理
        /// </summary>
        public void AddBonusUnitDeus(string display, int openDiff)
        {
            // Needs gameData.difficulty of at least openDiff and a BONUS_DEUS entry for the
            // display name; otherwise nothing changes.
            if (_userData.gameData.difficulty < openDiff) return;
            if (!DataConstants.BONUS_DEUS.ContainsKey(display)) return;
            string addUnitId = DataConstants.BONUS_DEUS[display];
            UnitData addUd = _userData.unitData.player.Find(x => x.unitDatas.id == addUnitId);
            int exp = 0;
            int expVal = 0;
            // exp ends at the highest exp among player units of the "v" entry's origin group, or 0
            // when that entry is missing.
            HeroineDataSet originData = LDHeroineDataSet.Instance.Find(a => a.advId == "v");
            if (originData != null)
            {
                foreach (HeroineDataSet heroData in LDHeroineDataSet.Instance.FindAll(a => a.origin == originData.origin))
                {
                    expVal = _userData.unitData.player.Find(x => x.id == heroData.unitId).levelData.exp;
                    if (exp < expVal) exp = expVal;
                }
            }
            // A unit at release -1 or 2 joins with valor 100 and exp raised to that maximum. A
            // unit at release 1 only has valor reset to 100 when it differs. Any other release
            // value leaves the unit untouched.
            if (addUd.release == -1 || addUd.release == 2)
            {
                addUd.standby = 0;
                addUd.release = 1;
                if (addUd.levelData.exp < exp) addUd.levelData.exp = exp;
                addUd.SetValor(100);
                SetQueueInfo(1, addUd.unique + "が仲間になりました！", addUd.id, 1);
                addUd.GetStatusRefresh(addUd.dominion);
            }
            else if (addUd.release == 1 && addUd.valor != 100)
            {
                addUd.SetValor(100);
                addUd.GetStatusRefresh(addUd.dominion);
            }
        }
        public void clearModeDeus()
        {
            // The clear counter is what EndAdv's s103 case compares with 0 before granting the
            // guard group and extra divisions.
            _userData.gameData.clear++;
        }
        /// <summary>
        /// デバッグフラグ編集用
        /// </summary>
        /// <param name="param"></param>
        public void DebugAdjustment(int param)
        {
            // Each case lists scene names to replay through EndAdv in order and a lastscena to use
            // as the continue point. Cases 60 and 65 set the route before the replay. An unknown
            // param replays nothing, and its empty lastscena is ignored by SetLastScenario.
            List<string> selectUnits = new List<string>();
            string lastscena = string.Empty;
            switch (param)
            {
                case 10://章３開始時
                    selectUnits.Add("s005");
                    selectUnits.Add("s005a");
                    selectUnits.Add("s103");
                    selectUnits.Add("s105");
                    selectUnits.Add("s107");
                    lastscena = "s109";
                    break;
                case 20://章３終了時
                    selectUnits.Add("s211");
                    selectUnits.Add("s213");
                    selectUnits.Add("s213a");
                    selectUnits.Add("s215");
                    lastscena = "s215";
                    break;
                case 40://章４開始時
                    selectUnits.Add("s410");
                    if (!checkSceneLog("s509")) lastscena = "s411"; else lastscena = "509";
                    break;
                case 50://天秤と箱庭の交差点終了時
                    selectUnits.Add("s503a");
                    selectUnits.Add("s504");
                    selectUnits.Add("s508");
                    if (!checkSceneLog("s411")) lastscena = "s411"; else lastscena = "509";
                    break;
                case 55://章閑話終了時
                    lastscena = "s556";
                    break;
                case 60://閃光の天秤編開始時
                    selectUnits.Add("s611");
                    selectUnits.Add("s615");
                    selectUnits.Add("s616a");
                    lastscena = "s616";
                    _userData.gameData.route = 1;
                    break;
                case 65://虚妄の箱庭編開始時
                    selectUnits.Add("s659");
                    selectUnits.Add("s662");
                    selectUnits.Add("s668");
                    selectUnits.Add("s669");
                    selectUnits.Add("s671wh");
                    selectUnits.Add("s672");
                    lastscena = "s672";
                    _userData.gameData.route = 2;
                    break;
                case 70://破滅の運命編開始時
                    selectUnits.Add("s701");
                    selectUnits.Add("s704");
                    selectUnits.Add("s705");
                    selectUnits.Add("s706a");
                    selectUnits.Add("s717b");
                    selectUnits.Add("s719");
                    lastscena = "s719";
                    break;
                case 75://指輪物語終了時
                    selectUnits.Add("s753");
                    selectUnits.Add("s754eh");
                    selectUnits.Add("s754gh");
                    selectUnits.Add("s756a");
                    selectUnits.Add("s760");
                    selectUnits.Add("s763lh");
                    selectUnits.Add("s768kh");
                    selectUnits.Add("s769");
                    selectUnits.Add("s770");
                    selectUnits.Add("s774wh");
                    lastscena = "s775";
                    break;
                case 80://第７章エピローグ開始時
                    selectUnits.Add("s802kh");
                    selectUnits.Add("s804a");
                    selectUnits.Add("s807n");
                    lastscena = "s808t";
                    break;
                case 85://第８章エピローグ開始時
                    selectUnits.Add("s851");
                    selectUnits.Add("s857");
                    lastscena = "s857";
                    break;
                default:
                    break;
            }
            // Replays pass through EndAdv's recollection-mode guard, and each replayed name is
            // recorded as the last scenario. lastscena is applied last, so it wins whenever it
            // starts with "s".
            foreach (string node in selectUnits)
            {
                EndAdv(node);
            }
            SetLastScenario(lastscena);
        }
        private enum ENUM_MODE_TYPE : int
        {
            normal = 0,
            init = 1,
            start = 2,
            end = 3,
            debug = 4,
            subnormal = 5,
            substart = 6,
            subend = 7,
            goSub = 8,
            groups = 9,
        }
        private enum ENUM_SCENE_TYPE : int
        {
            none = 0,
            AdvName = 1,
            Adv = 2,
            Title = 3,
            Movie = 4,
            Splash = 5,
            Special = 6,
            AdvMode = 7,
            brank = 8,
            AdvNameReset = 9,
            Mission = 10,
            SLG = 11,
            Battle = 12,
        }
    }
}
