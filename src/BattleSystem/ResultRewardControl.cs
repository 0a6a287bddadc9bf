/*
 * Fills the result window's loot list from master.resultCode, creating one prefab clone per
 * distinct item id, labelled with its count and display name.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘結果の獲得品ウィンドウ
    /// </summary>
    public class ResultRewardControl : MonoBehaviour
    {
        public ResultControl master;
        /// <summary>トレジャーハント値</summary>
        public TextMeshProUGUI trehun;
        /// <summary>獲得品（VsTreasureDataControl 付き）</summary>
        public GameObject itemPrefab;
        public Transform itemParent;

        /// <summary>
        /// 獲得した装備・素材を並べる（同じものは個数にまとめる）
        /// </summary>
        public void CreateResultReward()
        {
            ResultCode res = master.resultCode;
            // Equips and materials share one pass, with null or empty ids dropped and identical
            // ids merged. For example, equips [a, a] and materials [b] give a×2 and b×1.
            foreach (IGrouping<string, string> item in res.equips.Concat(res.materials).Where(a => !string.IsNullOrEmpty(a)).GroupBy(a => a))
            {
                ItemDataSet ds = UserDataSet.itemDataSet.Find(a => a.id == item.Key);
                GameObject obj = Instantiate(itemPrefab, itemParent);
                obj.SetActive(true);
                // Uses the id as the label when itemDataSet has no entry for it.
                obj.GetComponent<VsTreasureDataControl>().Init(item.Key, item.Count(), ds == null ? item.Key : ds.name);
            }
        }
    }
}
