/*
 * Pre-decode hook that checks one raw CSV line of heroine data before it is parsed. The line is
 * split on commas and, unless its first field contains '#', the required columns for advId,
 * origin, first exchange and type are checked for blanks. When any is blank the collected messages
 * are logged; either way the returned text matches the input.
 */
using System.Collections.Generic ;
using UnityEngine;

namespace DataSet
{
    [CsvPreDecoderEvent ("LDHeroineDataSet")]
    public class heroineDataSetPreProcess : CsvPrePostProcessBass
    {
		/// <summary>
		/// Header message filled with the row's index, advId and name columns under the labels _id,
		/// _ident and _name.
		/// </summary>
		private string errStr = "<color=red>エラー　_id = {0}    _ident = {1}    _name = {2}</color>";

        /// <summary>
        /// Column positions in the split line, matching the order in which HeroineDataSet fields
        /// are filled; column 0 has no name here.
        /// </summary>
        private const int CONST_INDEX = 1;
        private const int CONST_ADVID = 2;
        private const int CONST_UNITID = 3;
        private const int CONST_NAME = 4;
        private const int CONST_ORIGIN = 5;
        private const int CONST_MOTHER = 6;
        private const int CONST_EXCHANGE_0 = 7;
        private const int CONST_EXCHANGE_1 = 8;
        private const int CONST_EXCHANGE_2 = 9;
        private const int CONST_TYPE = 10;
        private const int CONST_PERSONALSCENARIO = 11;
        private const int CONST_ENDBORDER = 12;
        private const int CONST_TITLELISTS_PREFIX_0 = 13;
        private const int CONST_TITLELISTS_PREFIX_1 = 14;
        private const int CONST_TITLELISTS_PREFIX_2 = 15;
        private const int CONST_TITLELISTS_PREFIX_3 = 16;
        private const int CONST_TITLELISTS_PREFIX_4 = 17;
        private const int CONST_TITLELISTS_PREFIX_5 = 18;
        private const int CONST_TITLELISTS_SUFFIX_0 = 19;
        private const int CONST_TITLELISTS_SUFFIX_1 = 20;
        private const int CONST_TITLELISTS_SUFFIX_2 = 21;
        private const int CONST_TITLELISTS_SUFFIX_3 = 22;
        private const int CONST_TITLELISTS_SUFFIX_4 = 23;
        private const int CONST_TITLELISTS_SUFFIX_5 = 24;
        private const int CONST_ICONIMAGE = 25;
        private const int CONST_LISTIMAGE = 26;
        private const int CONST_RESOURCES_0_IMAGES = 27;
        private const int CONST_RESOURCES_1_IMAGES = 28;
        private const int CONST_RESOURCES_2_IMAGES = 29;
        private const int CONST_RESOURCES_3_IMAGES = 30;
        private const int CONST_RESOURCES_4_IMAGES = 31;
        private const int CONST_RESOURCES_5_IMAGES = 32;
        private const int CONST_RESOURCES_6_IMAGES = 33;
        private const int CONST_RESOURCES_0_VOICES_0 = 34;
        private const int CONST_RESOURCES_0_VOICES_1 = 35;
        private const int CONST_RESOURCES_0_VOICES_2 = 36;
        private const int CONST_RESOURCES_1_VOICES_0 = 37;
        private const int CONST_RESOURCES_1_VOICES_1 = 38;
        private const int CONST_RESOURCES_1_VOICES_2 = 39;
        private const int CONST_RESOURCES_2_VOICES_0 = 40;
        private const int CONST_RESOURCES_2_VOICES_1 = 41;
        private const int CONST_RESOURCES_2_VOICES_2 = 42;
        private const int CONST_RESOURCES_3_VOICES_0 = 43;
        private const int CONST_RESOURCES_3_VOICES_1 = 44;
        private const int CONST_RESOURCES_3_VOICES_2 = 45;
        private const int CONST_RESOURCES_4_VOICES_0 = 46;
        private const int CONST_RESOURCES_4_VOICES_1 = 47;
        private const int CONST_RESOURCES_4_VOICES_2 = 48;
        private const int CONST_RESOURCES_5_VOICES_0 = 49;
        private const int CONST_RESOURCES_5_VOICES_1 = 50;
        private const int CONST_RESOURCES_5_VOICES_2 = 51;
        private const int CONST_RESOURCES_6_VOICES_0 = 52;
        private const int CONST_RESOURCES_6_VOICES_1 = 53;
        private const int CONST_RESOURCES_6_VOICES_2 = 54;

        public override object OnProcess(object obj)
        {
            string str = obj as string;
            List<string> strs = new List<string>();
            List<string> errLog = new List<string>();
            string rtnStr = str;

            if (!string.IsNullOrEmpty(str))
            {
                // Rows that reach the checks must have at least 11 fields, since CONST_TYPE is 10.
                strs.AddRange(str.Split(','));

				//先頭が空白か#を含まない場合のみ処理を行う
                if(string.IsNullOrEmpty(strs[0]) || strs[0].IndexOf("#") == -1) {
					// The header is always added for a checked row, so errLog holds one entry even
					// when nothing is blank.
					errLog.Add(string.Format(errStr, strs[CONST_INDEX], strs[CONST_ADVID], strs[CONST_NAME]));

					// Each message reports a blank required column: the advId column is labelled
					// _id, followed by origin, exchange slot 0 and type.
					if (string.IsNullOrEmpty(strs[CONST_ADVID])) {
						errLog.Add("　　　　<color=yellow>_idが空白です</color>");
					}
					if (string.IsNullOrEmpty(strs[CONST_ORIGIN])) {
						errLog.Add("　　　　<color=yellow>_originが空白です</color>");
					}
					if (string.IsNullOrEmpty(strs[CONST_EXCHANGE_0])) {
						errLog.Add("　　　　<color=yellow>_exchange:0が空白です</color>");
					}
					if (string.IsNullOrEmpty(strs[CONST_TYPE])) {
						errLog.Add("　　　　<color=yellow>_typeが空白です</color>");
					}
                }

                //エラーログの数だけ出力する
                if(errLog.Count > 1){
                    // More than one entry means at least one blank column beyond the header, so
                    // the row's messages are logged.
                    foreach(string s in errLog){
                        Debug.Log(s);
                    }
                }else{
                    // Joining the split fields with commas restores the input line, so both
                    // branches hand back the same text.
                    rtnStr = string.Join(",",strs.ToArray());
                }
            }

            // Null or empty input is returned as it was.
            return rtnStr;
        }

    }
}
