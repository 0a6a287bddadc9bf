/*
 * Decides whether a mission or scenario entry may be offered to the player, from the entry's
 * display code, the shared flag table `_Flg`, saved user data and the scene log. `GetConditions`
 * filters out malformed entries, lets the debug switches force entries open, and then requires a
 * `lastMainScenario` flag. It branches on the first character of `display`. 'x' entries belong to
 * game mode 1, 's' entries are main scenarios chained to the last main scenario, 'u'/'y' entries
 * belong to the heroine whose advId is the second character, and 'z' entries are system items.
 * `checkRoute45` can swap the scene an entry needs before it opens, and `checkSceneLog` answers
 * every "has this scene been seen" test.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Constants;
using DataSet;

using CoreSystem.RootManager;
/* 
 * Scenario Conditions
 * 
 * 
 */

namespace CoreSystem.Conditions
{
    /// <summary>
    /// Availability rules for mission entries; `_Flg` and `_userData` are not declared here and
    /// come from `ConditionsBase`.
    /// </summary>
    class MissionConditions : ConditionsBase
    {
        // 一週目 シナリオ開放に必要な仲間度の始点
        static Dictionary<string, int> SCENARIO_UNLOCK_REQIRED_UNIT_MIN = new Dictionary<string, int>()
        {
            {        
                "wc01",  0
            }, {   
                "wd01",  2
            }, {              
                "we01",  3
            }, {   
                "wf01", 10
            }, {              
                "wg01",  5
            }, {   
                "wh01", 30
            }, {              
                "wi01", 40
            }, {   
                "wj01", 1
            }, {       
                "wk01", 0
            }, {   
                "wl01", 0
            }, {          
                "wa01", 0
            }, {   
                "wb01", 0
            }, {       
                "wm01", 0
            },
        };
        // 一週目　シナリオ開放に必要な仲間度の終点
        static Dictionary<string, int> SCENARIO_UNLOCK_REQIRED_UNIT_MAX = new Dictionary<string, int> 
        {
            {        
                "wc01", 10
            }, {   
                "wd01", 10
            }, {              
                "we01", 10
            }, {   
                "wf01", 10
            }, {              
                "wg01", 10
            }, {   
                "wh01", 30
            }, {              
                "wi01", 40
            }, {   
                "wj01",  5
            }, {       
                "wk01", 10
            }, {   
                "wl01", 10
            }, {          
                "wa01", 10
            }, {   
                "wb01", 10
            }, {       
                "wm01", 10
            },
        }; 

        //　検索用ディクショナリ
        static Dictionary<string, int> UNIT_ADV_ID_TO_INDEX = new Dictionary<string, int>()
        {
            {"null", 0},
            {"a", 1},
            {"b", 2},
            {"c", 3},
            {"d", 4},
            {"e", 5},
            {"f", 6},
            {"g", 7},
            {"h", 8},
            {"i", 9},
        };

        static Dictionary<string, int> DEFAULT_ENTEY = new Dictionary<string, int>()
        {
            {"null", 0},
            {"c",    1},
            {"e",    2},
            {"a",    3},
            {"b",    4},
            {"d",    5},
            {"f",    6},
            {"g",    7},
            {"h",    8},
            {"i",    9},
        };

        #region 各ユニット検索用の条件

        /// <summary>
        /// Each predicate in this region returns false for a null heroine and otherwise compares
        /// the advId from `SetStatusData(0)` with a single letter.
        /// </summary>
        static Predicate<HeroineData> IS_ADV_F = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "f";
        };
        static Predicate<HeroineData> IS_ADV_G = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "g";
        };
        static Predicate<HeroineData> IS_ADV_I = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "i";
        };
        static Predicate<HeroineData> IS_ADV_E = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "e";
        };
        static Predicate<HeroineData> IS_ADV_H = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "h";
        };
        static Predicate<HeroineData> IS_ADV_A = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "a";
        };
        static Predicate<HeroineData> IS_ADV_D = delegate (HeroineData x)
        {
            if (x == null)
                return false;
            else
                return x.SetStatusData(0).advId == "d";
        };
        #endregion

        #region GetConditions
        /// <summary>
        /// The id must be a `MissionDataSet`, because the cast throws for any other type. Returns
        /// true when the entry should be shown; the checks run in order, and the first one that
        /// returns decides the result.
        /// </summary>
        public override bool GetConditions(object id)
        {
            var mission = (MissionDataSet)id;
            var ident = mission.ident;

            //テスト処理
            string[] debugDisplays = { "zDebug" };
            // Logs the entry's fields when its display matches a listed debug name; it never
            // changes the result.
            foreach (string name in debugDisplays)
            {
                if (name == mission.display)
                {
                    UnityEngine.Debug.Log("display:" + mission.display + ", preScenario:" + mission.preScenario + ", openScenario:" + mission.openScenario);
                    break;
                }
            }

            // These guards must come first because `display[0]` is read below, and 'u'/'y' entries
            // also read `display[1]`.
            if (string.IsNullOrEmpty(ident) || ident.Length < 2 || string.IsNullOrEmpty(mission.display))
                return false;

            //デバック常開判定
            if (GameDatas.debugSwitch[0])
                return true;
            //デバック常開判定　デバッグ時のみテスト何も常開
            if (GameDatas.debugLevel > 0)
            {
                var debugDisplay = mission.display;
                switch (debugDisplay)
                {
                    case "zDebug": return true;
                }
            }

            // Apart from the debug overrides above, nothing is shown until a main scenario has
            // recorded its name under this flag.
            if (!_Flg.ContainsKey("lastMainScenario"))
                return false;

            string lastScen = ((string)_Flg["lastMainScenario"]);

            // The first character of the display code picks the rule set, for example "s104" → 's'
            // and "yb05" → 'y'.
            var head = mission.display[0].ToString();

            // In game mode 1 only 'x' and 'z' entries can pass, and 'z' entries continue to the
            // switch at the end. An 'x' entry needs a non-empty preScenario equal to the last main
            // scenario. For category 1, openScenario is parsed as a difficulty threshold: "3"
            // shows at difficulty 3 or above, and a non-numeric value hides the entry. "x08" shows
            // only at difficulty 5.
            if (_userData.gameData.gameMode == 1)
            {
                if (head == "x")
                {
                    if (0 < mission.preScenario.Length && mission.preScenario == lastScen)
                    {
                        if (mission.category == 1)    //人物
                        {
                            int level = 0;
                            if (int.TryParse(mission.openScenario, out level))
                                return level <= _userData.gameData.difficulty;
                            else
                                return false;
                        }
                        else if (mission.display == "x08")            //プレイアブル化
                        {
                            if (_userData.gameData.difficulty != 5)
                                return false;
                            else
                                return true;
                        }
                        else
                            return true;
                    }
                    else
                        return false;
                }
                else if (head != "z")
                    return false;
            }
            else
            {
                // Outside game mode 1, 'x' entries are always hidden.
                if (head == "x")
                    return false;
            }

            // 既に見たシナリオは表示しない
            if (head == "s" || head == "u" || head == "y")
            {
                if (checkSceneLog(mission.display))
                    return false;
            }

            // An empty preScenario skips the chain check, so such 's' entries depend only on their
            // case below.
            if (head == "s")
            {
                // 重複シナリオ防止
                if (0 < mission.preScenario.Length && mission.preScenario != lastScen)
                {
                    return false;
                }

                // Any 's' entry not listed here is shown once it passes the checks above.
                switch (mission.display.Trim())
                {
                    #region 第一章share
                    case "s104":
                        return checkSceneLog("uc02h") && checkSceneLog("ua01");  
                    case "s105":
                        return checkSceneLog("ud02h");
                    case "s201":
                        return checkSceneLog("ua03h");
                    case "s213":
                        return checkSceneLog("ue01");
                    case "s301":
                        return checkSceneLog("ua04");
                    case "s401":
                        // Without a selectRoute flag, neither s401 nor s501 can open.
                        if (!_Flg.ContainsKey("selectRoute"))
                            return false;

                        // s401 and s501 mirror each other. After s306 with ua06 seen, route "45"
                        // opens s401 and route "54" opens s501. After s411 with ua09 seen, the
                        // pairing swaps.
                        return lastScen == "s306" && checkSceneLog("ua06") && ((string)_Flg["selectRoute"] == "45") ||
                               lastScen == "s411" && checkSceneLog("ua09") && ((string)_Flg["selectRoute"] == "54");
                    case "s411":
                        return lastScen == "s410" || lastScen == "s508";
                    case "s501":
                        if (!_Flg.ContainsKey("selectRoute"))
                            return false;

                        return lastScen == "s306" && checkSceneLog("ua06") && ((string)_Flg["selectRoute"] == "54") ||
                               lastScen == "s411" && checkSceneLog("ua09") && ((string)_Flg["selectRoute"] == "45");
                    case "s509":
                        return (lastScen == "s410" || lastScen == "s508") && checkSceneLog("s411");
                    case "s551":
                        return checkSceneLog("s411") && checkSceneLog("s509") && checkSceneLog("ua11");

                    #endregion
                    #region 55上分岐専用
                    // These entries depend only on the saved route number, 1 or 2.
                    case "s605":
                        return _userData.gameData.route == 1;
                    case "s614":
                        return _userData.gameData.route == 1;
                    case "s654":
                        return _userData.gameData.route == 2;
                    case "s664":
                        return _userData.gameData.route == 2;
                    case "s672":
                        return _userData.gameData.route == 2;
                    case "s699":
                        return checkSceneLog("s613hh") || checkSceneLog("s662hh");
                    #endregion
                    #region 55下分岐専用
                    case "s703":
                        return checkSceneLog("s702ih") || checkSceneLog("s671wh");
                    case "s704":
                        return _userData.gameData.route == 1;
                    // Both variants share one condition, and s755 below needs both of them seen.
                    case "s754eh":
                    case "s754gh":
                        return _userData.gameData.route == 2 && checkSceneLog("s753");
                    case "s755":
                        return checkSceneLog("s754eh") && checkSceneLog("s754gh");
                    case "s773wh":
                    case "s774wh":
                        return checkSceneLog("s772");
                    case "s775":
                        return checkSceneLog("s773wh") && checkSceneLog("s774wh");
                    #endregion
                    default:
                        return true;
                }
            }
            else if (head == "u" || head == "y")
            {
                // The heroine is found by matching the second display character with her status
                // advId. For "yb05", advId is "b" and limit is 5.
                var advId = mission.display[1].ToString();
                var heroGirl = _userData.heroineData.Find(x => x != null && x.SetStatusData(0).advId == advId);

                int[] spawnBorders = DataConstants.SPAWN_BORDER;
                // The characters at positions 2–3 must be digits, because `int.Parse` throws
                // otherwise. The result indexes `SPAWN_BORDER`.
                int limit = int.Parse(mission.display.Substring(2, 2));

                // A 'u'/'y' entry also needs the individual-scenario flag and a heroine with that
                // advId.
                if (!_Flg.ContainsKey("openIndeviScenario") || heroGirl == null)
                    return false;
                // While individual scenarios are closed, only ending entries can appear, and only
                // right after s804a or s807n.
                if (!(bool)_Flg["openIndeviScenario"])
                {
                    if (lastScen == "s804a")
                    {
                        // The chain is checked against this heroine's own last scenario, not the
                        // main one.
                        if (0 < mission.preScenario.Length && mission.preScenario != heroGirl.lastScenario)
                        {
                            return false;
                        }

                        switch (mission.display.Trim())
                        {
                            #region 全員分 
                            case "ub15":
                                    // ub15 needs the heroine's "05" spawn scene, love at or above
                                    // endBorder, and yk01 seen.
                                    return checkSceneLog("y" + advId + "05") && heroGirl.endBorder <= heroGirl.love &&
                                           checkSceneLog("yk01");
                            case "uc12":    
                            case "ud11":
                            case "ue19":
                            case "ug17":
                            case "uj15":    
                                    // `!(endBorder > love)` is the same test as `endBorder <=
                                    // love`.
                                    return checkSceneLog("y" + advId + "05") &&  
                                       !(heroGirl.endBorder > heroGirl.love);  
                            case "uf14":
                                            // uf14 requires "yf05a" rather than the "yf05" that
                                            // the pattern above would build.
                                            return checkSceneLog("yf05a") &&
                                               !(heroGirl.endBorder > heroGirl.love);

                            case "ui01":    // ボーナスシナリオ
                                            // The bonus entry needs all seven heroine endings
                                            // above, plus yi03 and yh05wh.
                                            return checkSceneLog("ub15") && checkSceneLog("uc12") && checkSceneLog("ud11") && checkSceneLog("ue19") &&
                                                   checkSceneLog("uf14") && checkSceneLog("ug17") && checkSceneLog("uj15") && 
                                                   checkSceneLog("yi03") && checkSceneLog("yh05wh");

                            #endregion
                            case "yh04":
                                    {
                                        // A second heroine, the one with advId "i", whose love is
                                        // also tested below.
                                        DataSet.HeroineData lilium = _userData.heroineData.Find(x =>
                                        {
                                            if (x == null)
                                                return false;

                                            return x.SetStatusData(0).advId == "i";
                                        });

                                        // The bounds check comes before the array read. The spawn
                                        // count here must be strictly greater than the border.
                                        return limit < spawnBorders.Length &&
                                                   spawnBorders[limit] < heroGirl.spawns.count &&
                                                   checkSceneLog("yi03") && heroGirl.endBorder <= heroGirl.love &&
                                                   !(lilium.endBorder > lilium.love);
                                    }

                            case "yk01":
                            case "yl01":
                                            // yk01 and yl01 need only the spawn count to be
                                            // strictly above the border.
                                            return limit < spawnBorders.Length && spawnBorders[limit] < heroGirl.spawns.count;

                            default:
                                return false;
                        }

                    }else if(lastScen == "s807n")
                    {
                        // After s807n, each "hed" entry shows when its preScenario equals the
                        // heroine's last scenario. This switch uses the untrimmed display.
                        switch (mission.display)
                        {
                            case "ub16hed":
                            case "uc13hed":
                            case "ud12hed":
                            case "ue20hed":
                            case "uf15hed":
                            case "ug18hed":
                            case "uj16hed":
                                return mission.preScenario == heroGirl.lastScenario;  
                            default:
                                return false;
                        }
                    }
                    else
                        return false;
                }

                // Once individual scenarios are open, the heroine must also be selectable.
                if (!heroGirl.scenarioSelectable)
                    return false;

                // The required scene may be swapped depending on route and chapter; an empty
                // openScenario skips this requirement.
                string chRoute = checkRoute45(mission.display, mission.openScenario);

                if (0 < mission.openScenario.Length && !checkSceneLog(chRoute))
                    return false;
                else if (advId == "b" && checkSceneLog("s802kh"))
                {
                    // After s802kh is seen, heroine "b" keeps only ub13 and yb05. The `break` lets
                    // those two continue to the checks below.
                    switch (mission.display)
                    {
                        case "ub13":
                        case "yb05":
                            break;
                        default:
                            return false;
                    }
                }

                // Placeholder that the cases below overwrite with the result of `Find`.
                HeroineData he = new HeroineData();
                if (head == "u")
                {
                    // 'u' entries chain on `lastScenario`, and 'y' entries below chain on
                    // `lastSpawnScenario`.
                    if (0 < mission.preScenario.Length && mission.preScenario != heroGirl.lastScenario)
                    {
                        return false;
                    }
                    // （取れたら）シナリオナンバリング用idと進行フラグを比較
                    switch (mission.display)
                    {
                        // 検索後に完了判定
                        // (下記条件は「真」の場合表示する)
                        case "ua14h":
                            return checkSceneLog("y" + advId + "05");
                        case "ub08":
                            // Requires that the heroine with advId "f" has joined.
                            he = _userData.heroineData.Find(x => x.advId == "f");
                            return he != null && he.joinedAdv;
                        case "ue10":
                            // ue10 needs both the "f" and the "g" heroines to have joined.
                            he = _userData.heroineData.Find(x => x.advId == "f");
                            if (he != null && he.joinedAdv)
                            {
                                he = _userData.heroineData.Find(x => x.advId == "g");
                                return he != null && he.joinedAdv;
                            }
                            return false;
                        case "ue12h":
                            return (checkSceneLog("ua10h"));
                        case "ue15":
                            return checkSceneLog("ye04");
                        case "uf12":
                            // uf12 shows only while s616a has not been seen.
                            return !checkSceneLog("s616a");
                        case "uj09":
                            he = _userData.heroineData.Find(x => x.advId == "f");
                            return he != null && he.joinedAdv;
                        case "uj12":
                            he = _userData.heroineData.Find(x => x.advId == "g");
                            return he != null && he.joinedAdv;
                        default:
                            return true;
                    }
                }
                else if (head == "y")
                {
                    if (0 < mission.preScenario.Length && mission.preScenario != heroGirl.lastSpawnScenario)
                    {
                        return false;
                    }

                    // A count equal to the border passes here, unlike yk01, yl01 and yh04, which
                    // need a strictly greater count.
                    if (spawnBorders.Length <= limit || heroGirl.spawns.count < spawnBorders[limit])    //dont show if lower
                    { return false; }
                    // （取れたら）シナリオナンバリング用idと進行フラグを比較
                    switch (mission.display)
                    {
                        case "yb05":
                            return checkSceneLog("ub14h");
                        case "ye01":
                            return checkSceneLog("ue03h");
                        case "yj04":
                            he = _userData.heroineData.Find(x => x != null && x.advId == "f");
                            return checkSceneLog("uj09") && (he != null && he.joinedAdv);

                        default:
                            return true;
                    }

                }
            }
            else if (head == "z")
            {
                // System entries swap on s807n: "zsystem" and "zhelp" show before it, and "zend"
                // shows only after it.
                switch (mission.display)
                {
                    case "zsystem":
                    case "zhelp":
                        return lastScen != "s807n";
                    case "zend":
                        return lastScen == "s807n";
                    default:
                        return false;
                }
            }

            // Any other head character ends here, and the entry is hidden.
            return false;
        }

        /// <summary>
        /// Returns openScenario unchanged unless display has two or more characters, the chapter is
        /// 4–6, and a selectRoute flag exists. Route "54" with 'f', or route "45" with 'g', remaps
        /// only in chapters 5–6. Route "54" with any character other than 'g' remaps in chapters
        /// 4–5. For example, chapter 4, route "54" and display "uf10" match the first branch, but
        /// chapter 4 is excluded there, so the value is unchanged and the else branch is not tried.
        /// </summary>
        public string checkRoute45(string display, string openScenario)
        {
            int chap = _userData.gameData.chapter;
            if (display.Length < 2 || chap < 4 || 6 < chap || !_Flg.ContainsKey("selectRoute"))
                return openScenario;

            string num = display.Substring(1, 1);

            string route = ((string)_Flg["selectRoute"]);
            // Starts as the input value, so a key that is not in the tables leaves the scene
            // unchanged.
            string openScen = (string)openScenario.Clone();

            if ((route == "54" && num == "f") ||
                (route == "45" && num == "g"))
            {
                if (chap == 5 || chap == 6)
                    if (DataConstants.SCENARIO_CHANGE_UNIT_ADD_CHAP5.ContainsKey(openScenario))
                        openScen = DataConstants.SCENARIO_CHANGE_UNIT_ADD_CHAP5[openScenario];
            }
            else if ((route == "54" && num != "g"))
            {
                if (chap == 4 || chap == 5)
                    if (DataConstants.SCENARIO_CHANGE_4_5.ContainsKey(openScenario))
                        openScen = DataConstants.SCENARIO_CHANGE_4_5[openScenario];
            }
            return openScen;
        }

        /// <summary>
        /// Returns 0 for every id.
        /// </summary>
        public int GetClear(string id)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Asks `DefaultNodeEventClass` whether scene `t` is in the scene log; every condition
        /// above treats true as "already seen".
        /// </summary>
        public bool checkSceneLog(string t)
        {
            return DefaultNodeEventClass.checkSceneLog(t);
        }

    }
}
