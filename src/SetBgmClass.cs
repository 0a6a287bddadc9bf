/*
 * Chooses background music for map and menu scenes from game state. SetMapBgm calls SetMapBgms,
 * which maps the current mission ident to a track name, and writes the result onto the node. The
 * word "stop" sets _node.stopBgm, and any other non-empty name becomes _node.MainBgm under the
 * musicaudio/td15_ prefix. An empty name leaves the node's music settings unchanged. SetMenuBgms
 * maps the lastMainScenario flag to a track name the same way, but only two scenarios yield a
 * name.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.RootManager;

[RootManagerEvent]
public class SetBgmClass : RootManagerEvent
{
    /// <summary>
    /// Returns 0 without touching the node; it does not call SetMenuBgms.
    /// </summary>
    public int SetMenuBgm()
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 on every path; its only effect is on _node. For example, mission Ms101 yields
    /// "bgm15", so MainBgm becomes "musicaudio/td15_bgm15".
    /// </summary>
    public int SetMapBgm()
    {
        string bgm = SetMapBgms();
        if(!string.IsNullOrEmpty(bgm))
        {
            // "stop" is checked before the prefix is added, so a track whose name is literally
            // stop cannot be selected.
            if (bgm == "stop")
            {
                _node.stopBgm = true;
                Debug.Log("stopBgm");
            }
            else
            {
                _node.MainBgm = "musicaudio/td15_" + bgm;
                // The log omits the musicaudio/ folder, so it shows td15_bgm15 rather than the
                // full path.
                Debug.Log("_node.MainBgm = \"" + "td15_" + bgm + "\"");
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns "bgm01" for s004 and "bgm16" for s005a. Every other scenario, listed or not, returns
    /// an empty string, so giving a scenario a track means changing its case body.
    /// </summary>
    public string SetMenuBgms()
    {
        string bgm = string.Empty;

        // The key is the same literal as DataConstants.FlgKey.LAST_MAIN_SCENARIO. A null string
        // goes to default and returns empty, and the cast throws InvalidCastException if the
        // stored value is not a string.
        switch ((string)_Flg["lastMainScenario"])
        {
            ///本編
            case "s004":
                bgm = "bgm01";
                break;
            case "s005a":
                bgm = "bgm16";
                break;
            case "s103":
                bgm = string.Empty;
                break;
            case "s104a":
                bgm = string.Empty;
                break;
            case "s105":
                bgm = string.Empty;
                break;
            case "s106a":
                bgm = string.Empty;
                break;
            case "s109":
                bgm = string.Empty;
                break;
            case "s201a":
                bgm = string.Empty;
                break;
            case "s204":
                bgm = string.Empty;
                break;
            case "s205":
                bgm = string.Empty;
                break;
            case "s206a":
                bgm = string.Empty;
                break;
            case "s208":
                bgm = string.Empty;
                break;
            case "s209b":
                bgm = string.Empty;
                break;
            case "s211":
                bgm = string.Empty;
                break;
            case "s212":
                bgm = string.Empty;
                break;
            case "s213a":
                bgm = string.Empty;
                break;
            case "s215":
                bgm = string.Empty;
                break;
            case "s302":
                bgm = string.Empty;
                break;
            case "s305":
                bgm = string.Empty;
                break;
            case "s306":
                bgm = string.Empty;
                break;
            case "s402":
                bgm = string.Empty;
                break;
            case "s405":
                bgm = string.Empty;
                break;
            case "s406a":
                bgm = string.Empty;
                break;
            case "s407b":
                bgm = string.Empty;
                break;
            case "s410":
                bgm = string.Empty;
                break;
            case "s411":
                bgm = string.Empty;
                break;
            case "s502":
                bgm = string.Empty;
                break;
            case "s503a":
                bgm = string.Empty;
                break;
            case "s504a":
                bgm = string.Empty;
                break;
            case "s505a":
                bgm = string.Empty;
                break;
            case "s506a":
                bgm = string.Empty;
                break;
            case "s508":
                bgm = string.Empty;
                break;
            // This label and several below end with a space, so they match only a flag value
            // carrying that trailing space. A value without it falls to default, which also
            // returns empty.
            case "s509 ":
                bgm = string.Empty;
                break;
            case "s551":
                bgm = string.Empty;
                break;
            case "s554th":
                bgm = string.Empty;
                break;
            case "s556":
                bgm = string.Empty;
                break;
            case "s603":
                bgm = string.Empty;
                break;
            case "s604a":
                bgm = string.Empty;
                break;
            case "s605":
                bgm = string.Empty;
                break;
            case "s607":
                bgm = string.Empty;
                break;
            case "s609":
                bgm = string.Empty;
                break;
            case "s610":
                bgm = string.Empty;
                break;
            case "s612a":
                bgm = string.Empty;
                break;
            case "s699":
                bgm = string.Empty;
                break;
            case "s614":
                bgm = string.Empty;
                break;
            case "s655":
                bgm = string.Empty;
                break;
            case "s659":
                bgm = string.Empty;
                break;
            case "s660":
                bgm = string.Empty;
                break;
            case "s661a":
                bgm = string.Empty;
                break;
            case "s666":
                bgm = string.Empty;
                break;
            case "s668":
                bgm = string.Empty;
                break;
            case "s670":
                bgm = string.Empty;
                break;
            case "s703":
                bgm = string.Empty;
                break;
            case "s701":
                bgm = string.Empty;
                break;
            case "s704 ":
                bgm = string.Empty;
                break;
            case "s706a ":
                bgm = string.Empty;
                break;
            case "s707hh ":
                bgm = string.Empty;
                break;
            case "s708ih ":
                bgm = string.Empty;
                break;
            case "s710 ":
                bgm = string.Empty;
                break;
            case "s713 ":
                bgm = string.Empty;
                break;
            case "s714 ":
                bgm = string.Empty;
                break;
            case "s715wh ":
                bgm = string.Empty;
                break;
            case "s717 ":
                bgm = string.Empty;
                break;
            case "s672":
                bgm = string.Empty;
                break;
            case "s753":
                bgm = string.Empty;
                break;
            case "s754fh":
                bgm = string.Empty;
                break;
            case "s754gh":
                bgm = string.Empty;
                break;
            case "s756a":
                bgm = string.Empty;
                break;
            case "s757":
                bgm = string.Empty;
                break;
            case "s759x":
                bgm = string.Empty;
                break;
            case "s763lh":
                bgm = string.Empty;
                break;
            case "s764":
                bgm = string.Empty;
                break;
            case "s767":
                bgm = string.Empty;
                break;
            case "s769":
                bgm = string.Empty;
                break;
            case "s771":
                bgm = string.Empty;
                break;
            case "s772":
                bgm = string.Empty;
                break;
            case "s801a":
                bgm = string.Empty;
                break;
            case "s802kh":
                bgm = string.Empty;
                break;
            case "s804a":
                bgm = string.Empty;
                break;
            case "s850":
                bgm = string.Empty;
                break;
            case "s852":
                bgm = string.Empty;
                break;
            case "s853a":
                bgm = string.Empty;
                break;
            case "s855":
                bgm = string.Empty;
                break;
            case "s901":
                bgm = string.Empty;
                break;
            case "s904":
                bgm = string.Empty;
                break;
            case "s905a":
                bgm = string.Empty;
                break;
            case "s907":
                bgm = string.Empty;
                break;
            default:
                bgm = string.Empty;
                break;
        }

        return bgm;
    }

    //MapScene更新イベントで設定
    public string SetMapBgms()
    {
        string bgm = string.Empty;

        // restorBgm is cleared on every call, before and regardless of the mission lookup, so
        // SetMapBgm leaves it false even when no track is chosen.
        _node.restorBgm = false;
        // Only mission Ms101 selects a track (bgm15). Any other ident, including null, returns
        // empty, so SetMapBgm leaves the node's music as it was.
        switch (_userData.gameData.missionData.ident)
        {
            ///ダンジョン
            case "Ms101":   //s101前ダンジョン;出来るかどうかから
                bgm = "bgm15";
                break;
            default:
                break;
        }
        return bgm;
    }
}
