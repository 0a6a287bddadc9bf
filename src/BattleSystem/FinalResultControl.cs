/*
 * Builds the final results screen from tags stored in the save's game data, then moves play on.
 * Start calls CreateResult once. It adds one battle row per stored battle tag, one treasure row
 * per distinct item id, and the reward totals. OnNext calls InitFinalResultData, then either
 * returns to the map or ends the map scene and the mission and advances the node.
 */
using System.Collections.Generic;
using DataSet;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 最終戦果画面（全戦闘の結果と獲得品の一覧）
    /// 戦闘ごとに GameData.finalViewList / finalItemList に溜めたタグを表示する
    /// </summary>
    public class FinalResultControl : MonoBehaviour
    {
        /// <summary>戦闘ごとの結果（VsDivisionDataControl 付き）</summary>
        public GameObject battlePrefab;
        public Transform battleParent;
        /// <summary>獲得品（VsTreasureDataControl 付き）</summary>
        public GameObject treasurePrefab;
        public Transform treasureParent;
        /// <summary>報酬累計（食料/魔力/資材/資金/戦果/損害）</summary>
        public List<TextMeshProUGUI> rewardTexts = new List<TextMeshProUGUI>();

        private GameData gamedata { get { return UserDataSet.Save.gameData; } }

        void Start()
        {
            CreateResult();
        }

        /// <summary>
        /// 溜めたタグから結果一覧を作る
        /// </summary>
        public void CreateResult()
        {
            foreach (string tag in gamedata.finalViewList)
            {
                FinalResultBattleCode code = new FinalResultBattleCode();
                code.Decode(tag.Split(' '));
                Instantiate(battlePrefab, battleParent).GetComponent<VsDivisionDataControl>().Init(this, code);
            }

            // 同じ獲得品はまとめて個数にする
            List<FinalResultTreasureCode> treasures = new List<FinalResultTreasureCode>();
            foreach (string tag in gamedata.finalItemList)
            {
                FinalResultTreasureCode code = new FinalResultTreasureCode();
                code.Decode(tag.Split(' '));
                // Merges by id in first-seen order, adding counts into the first decoded code.
                // A×1, B×2, A×3 gives A×4, then B×2.
                FinalResultTreasureCode same = treasures.Find(a => a.id == code.id);
                if (same != null) same.count += code.count;
                else treasures.Add(code);
            }
            foreach (FinalResultTreasureCode code in treasures)
            {
                Instantiate(treasurePrefab, treasureParent).GetComponent<VsTreasureDataControl>().Init(this, code);
            }

            // Texts and stored totals are paired by index; extra entries on either side are
            // ignored.
            for (int i = 0; i < rewardTexts.Count && i < gamedata.finalRewardList.Count; i++)
            {
                rewardTexts[i].text = gamedata.finalRewardList[i].ToString();
            }
        }

        /// <summary>
        /// 次へ：結果を消して、ミッションが続くならマップ（次のターン）へ戻る。
        /// 終わったなら（mapData.result 1:勝利 2:敗北 3:勝利扱い）マップを片付けてノードを進める（敗北は "gameover"）
        /// </summary>
        public void OnNext(CoreSystem.Expander.ButtonEventData e)
        {
            // Runs before the branch, so it happens whether play returns to the map or the mission
            // ends.
            gamedata.InitFinalResultData();
            int result = UserDataSet.Save.mapData.result;
            // A result of 0 means the mission goes on: play returns to the map scene and nothing
            // else runs.
            if (result == 0)
            {
                CoreModalControl.Instance.RestorModalGoScene("MapScene");
                return;
            }
            FunctionSet.Instance.gameloop.OnMapSceneEnd();
            FunctionSet.Instance.gameloop.OnMissionEnd();
            // Only 2 goes to "gameover"; 1, 3 and any other nonzero value go to "next".
            CoreModalControl.Instance.RestorModalGoNode(result == 2 ? "gameover" : "next");
        }
    }
}
