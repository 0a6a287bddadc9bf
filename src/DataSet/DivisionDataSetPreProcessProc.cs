/*
 * Pre-decode step for division CSV rows: it takes one row as text, splits it on commas, rewrites
 * the CONST_USEASSIST column of any row whose first field lacks '#', and returns the rejoined text
 * for decoding. The numbered subclasses only tag this same logic with other table keys. Null or
 * empty text comes back as it is, and an object that is not a string comes back as null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DataSet
{
	public class DivisionDataSetPreProcessProc : CsvPrePostProcessBass	
	{

        /// <summary>
        /// Zero-based field positions in a split row; column 0 is the one checked for '#', and
        /// column 8 has no constant here.
        /// </summary>
        private const int CONST_INDEX = 1;
        private const int CONST_ID = 2;
        private const int CONST_NAME = 3;
        private const int CONST_UNIQUE = 4;
        private const int CONST_TROOPS = 5;
        private const int CONST_DOMINION = 6;
        private const int CONST_LEADER = 7;
        private const int CONST_ROLE = 9;
        private const int CONST_USESKILL = 10;
        private const int CONST_USEASSIST = 11;
        private const int CONST_AI = 12;
        private const int CONST_REINFORCEMENTS = 13;
        private const int CONST_BGM = 14;
        private const int CONST_BG = 15;
        private const int CONST_SCRIPT = 16;
        private const int CONST_FORCE = 17;
        private const int CONST_PROGRESS = 18;


        /// <summary>
        /// Six division groups follow, each with an id, a level and two item columns, starting at
        /// 20 and stepping by 5, so group 3 spans 35 to 38.
        /// </summary>
        private const int CONST_DIVS_0_ID = 20;         // struct DivisionData
        private const int CONST_DIVS_0_LEVEL = 21;
        private const int CONST_DIVS_0_ITEMS_0 = 22;
        private const int CONST_DIVS_0_ITEMS_1 = 23;

        private const int CONST_DIVS_1_ID = 25;         // struct DivisionData
        private const int CONST_DIVS_1_LEVEL = 26;
        private const int CONST_DIVS_1_ITEMS_0 = 27;
        private const int CONST_DIVS_1_ITEMS_1 = 28; 


        private const int CONST_DIVS_2_ID = 30;         // struct DivisionData
        private const int CONST_DIVS_2_LEVEL = 31;
        private const int CONST_DIVS_2_ITEMS_0 = 32;
        private const int CONST_DIVS_2_ITEMS_1 = 33;

        private const int CONST_DIVS_3_ID = 35;         // struct DivisionData
        private const int CONST_DIVS_3_LEVEL = 36;
        private const int CONST_DIVS_3_ITEMS_0 = 37;
        private const int CONST_DIVS_3_ITEMS_1 = 38;

        private const int CONST_DIVS_4_ID = 40;         // struct DivisionData
        private const int CONST_DIVS_4_LEVEL = 41;
        private const int CONST_DIVS_4_ITEMS_0 = 42;
        private const int CONST_DIVS_4_ITEMS_1 = 43;

        private const int CONST_DIVS_5_ID = 45;         // struct DivisionData
        private const int CONST_DIVS_5_LEVEL = 46;
        private const int CONST_DIVS_5_ITEMS_0 = 47;
        private const int CONST_DIVS_5_ITEMS_1 = 48;

		// エラー表示
		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";


		public DivisionDataSetPreProcessProc() {}

		/// <summary>
		/// Only columns 0, 1, 2, 3 and 11 are touched, so a row that gets normalized needs at least
		/// 12 fields or the indexing throws.
		/// </summary>
		public override object OnProcess(object obj)
		{
			string str = obj as string;

			List<string> tmpStrList = new List<string>();
			List<string> _errList = new List<string>();
			string _str = str;


			if(!string.IsNullOrEmpty(str)) 
			{
				// Splits on every comma with no quote handling, so a comma inside a field shifts
				// all later columns.
				tmpStrList.AddRange(str.Split(","[0]));

                // Rows whose first field contains '#' skip normalization and are rejoined
                // unchanged.
                if (string.IsNullOrEmpty(tmpStrList[0]) || (tmpStrList[0].IndexOf("#") == -1))
                {
					_errList.Add(string.Format(errStr, tmpStrList[CONST_INDEX], tmpStrList[CONST_ID], tmpStrList[CONST_NAME]));
					// Empty or '1' becomes '1' and anything else '0': '' and '1' give '1', while
					// '2' or '0' give '0'.
					tmpStrList[CONST_USEASSIST] = (string.IsNullOrEmpty(tmpStrList[CONST_USEASSIST]) || (tmpStrList[CONST_USEASSIST] == "1"))? "1" : "0";
                }

                // エラー出力
				if(_errList.Count > 1) {
                    foreach(string es in _errList)
                    {
                        Debug.Log(es);
                    }
				}
                else
                {
                    // Rejoining with the same separator restores the row text except for the
                    // rewritten column 11.
                    _str = string.Join(",", tmpStrList.ToArray());
                }
			}
	
			return _str;
		}
	}
}
