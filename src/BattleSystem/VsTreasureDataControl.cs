/*
 * Shows one reward entry. Either Init overload stores or builds a treasure record and starts
 * LoadIcon. LoadIcon looks the id up in the user's item data and writes the rarity label. It then
 * loads the icon from a path built from the id and sets the name and count text. If no item
 * matches, it stops right after the lookup and leaves every widget unchanged. Ids containing "E15"
 * get a fixed suffix on the displayed name. A static table maps such ids to integers through
 * GetRagna.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using static BattleSystem.FinalResultBattleCode;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class VsTreasureDataControl : MonoBehaviour
    {
        public Image icon;
        public TextMeshProUGUI text;
        public TextMeshProUGUI count;
        public TextMeshProUGUI rank;
        FinalResultControl ctrl;
        FinalResultTreasureCode code;
        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Stores the result controller along with the record before loading; only the record is
        /// read by LoadIcon.
        /// </summary>
        public void Init(FinalResultControl ctrl, FinalResultTreasureCode code)
        {
            this.ctrl = ctrl;
            this.code = code;
            StartCoroutine(LoadIcon());
        }

        /// <summary>
        /// Builds a fresh record from separate values so the same display path works without a
        /// result controller.
        /// </summary>
        public void Init(string id, int count, string name)
        {
            code       = new FinalResultTreasureCode();
            code.id    = id;
            code.count = count;
            code.name  = name;

            StartCoroutine(LoadIcon());
        }

        IEnumerator LoadIcon()
        {
            // Find returns the first item whose id equals the record's id; a miss is caught by the
            // IsNull check below.
            ItemDataSet set = UserDataSet.itemDataSet.Find((a) =>
            {
                return a.id == code.id;
            });
            if (set.IsNull())
            {
                yield break;
            }
            else
            {
                // For example, rare 3 gives the label "R3".
                rank.text = "R" + set.rare.ToString();
            }
            // Both branches build the path from the id's first three characters, so ids must be at
            // least three long; "E15-05" loads "itemresource@E15:E15-05".
            if (code.id.IndexOf("E15") == -1)
            {
                icon.sprite  = AssetLoad.Load<Sprite>("itemresource@" + code.id.Substring(0, 3) + ":" + code.id);
                text.text    = code.name;
                // A count of 1 or less shows no label; a count of 5 shows "x5".
                if (code.count > 1)
                    count.text = "x" + code.count.ToString();
                else
                    count.text = string.Empty;
            }
            else
            {
                icon.sprite  = AssetLoad.Load<Sprite>("itemresource@" + code.id.Substring(0, 3) + ":" + code.id);
                text.text    = code.name + "のラグナ";
                if (code.count > 1)
                    count.text = "x" + code.count.ToString();
                else
                    count.text = string.Empty;

            }
            yield break;
        }

        /// <summary>
        /// Keys run from "E15-02" to "E15-41" and map to consecutive integers starting at 1.
        /// </summary>
        static Dictionary<string, int> bmx = new Dictionary<string, int>
        {
            {"E15-02",1},
            {"E15-03",2},
            {"E15-04",3},
            {"E15-05",4},
            {"E15-06",5},
            {"E15-07",6},
            {"E15-08",7},
            {"E15-09",8},
            {"E15-10",9},
            {"E15-11",10},
            {"E15-12",11},
            {"E15-13",12},
            {"E15-14",13},
            {"E15-15",14},
            {"E15-16",15},
            {"E15-17",16},
            {"E15-18",17},
            {"E15-19",18},
            {"E15-20",19},
            {"E15-21",20},
            {"E15-22",21},
            {"E15-23",22},
            {"E15-24",23},
            {"E15-25",24},
            {"E15-26",25},
            {"E15-27",26},
            {"E15-28",27},
            {"E15-29",28},
            {"E15-30",29},
            {"E15-31",30},
            {"E15-32",31},
            {"E15-33",32},
            {"E15-34",33},
            {"E15-35",34},
            {"E15-36",35},
            {"E15-37",36},
            {"E15-38",37},
            {"E15-39",38},
            {"E15-40",39},
            {"E15-41",40},
        };

        /// <summary>
        /// Returns the table value for a known id and 0 for null or unlisted ids; "E15-10" gives 9.
        /// </summary>
        int GetRagna(string id)
        {
            int value;
            return (id != null && bmx.TryGetValue(id, out value)) ? value : 0;
        }
        // Update is called once per frame
        void Update()
        {

        }
    }
}
