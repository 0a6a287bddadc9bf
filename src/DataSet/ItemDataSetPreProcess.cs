/*
 * Pre-decode hook for LDItemDataSet rows: it splits a raw comma-separated line into columns and
 * checks the first column and the id column. It then either logs the collected error lines to the
 * Unity console or passes the row on, rebuilt from its columns. A null or empty input is returned
 * as is.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;
using DataSet;

namespace DataSet
{
	[CsvPreDecoderEvent("LDItemDataSet")]
    public class ItemDataSetPreProcess : CsvPrePostProcessBass
    {
		/// <summary>
		/// Zero-based column positions after splitting on commas; column 0 holds the '#' marker and
		/// column 7 has no constant.
		/// </summary>
		private const int CONST_INDEX				= 1;
		private const int CONST_ID					= 2;
		private const int CONST_NAME				= 3;
		private const int CONST_FLAGS				= 4;
		private const int CONST_RARE				= 5;
		private const int CONST_EQUIPTYPE_ID		= 6;
		private const int CONST_PRICE				= 8;
		private const int CONST_SALE				= 9;
		private const int CONST_LIMIT				= 10;
		private const int CONST_MATERIAL			= 11;
		private const int CONST_COST				= 12;
		private const int CONST_STATUS_0_ID			= 13;
		private const int CONST_STATUS_1_ID			= 14;
		private const int CONST_STATUS_2_ID			= 15;
		private const int CONST_STATUS_3_ID			= 16;
		private const int CONST_STATUS_0_POWER		= 17;
		private const int CONST_STATUS_1_POWER		= 18;
		private const int CONST_STATUS_2_POWER		= 19;
		private const int CONST_STATUS_3_POWER		= 20;
		private const int CONST_ATTACH_0_ID			= 21;
		private const int CONST_ATTACH_0_NAME		= 22;
		private const int CONST_ATTACH_0_POWER		= 23;
		private const int CONST_ATTACH_1_ID			= 24;
		private const int CONST_ATTACH_1_NAME		= 25;
		private const int CONST_ATTACH_1_POWER		= 26;
		private const int CONST_COMMENT				= 27;
		private const int CONST_OPENT				= 28;
		private const int CONST_OPENITEM			= 29;

		/// <summary>
		/// Composite format for the error header, filled with the index, id and name columns.
		/// </summary>
		private string errStr = "<color=red>\u30a8\u30e9\u30fc\u3000_index = {0}    _id = {1}    _name = {2}</color>";

		public override object OnProcess(object obj)
		{
			string tempStr = obj as string;
			List<string> ItemDataList = new List<string>();
			List<string> errorTexts = new List<string>();
			string ret = tempStr;
			if( !string.IsNullOrEmpty(tempStr))
			{
				ItemDataList.AddRange( tempStr.Split(',') );
				// A first column that is empty or lacks '#' adds a header line; an empty id column
				// then adds a second.
				if(string.IsNullOrEmpty(ItemDataList[0])||ItemDataList[0].IndexOf("#") == -1 )
				{
					errorTexts.Add( string.Format(errStr, ItemDataList[CONST_INDEX], ItemDataList[CONST_ID], ItemDataList[CONST_NAME]) );
					if(string.IsNullOrEmpty(ItemDataList[CONST_ID]))
					{
						errorTexts.Add("　　　　<color=yellow>_id\u304c\u7a7a\u767d\u3067\u3059</color>");
					}
				}
				// Logging needs both lines: ",5,,Sword" logs two lines and returns the input,
				// while ",5,10,Sword" collects one line, logs nothing and is rejoined.
				if(errorTexts.Count > 1)
				{
					foreach(string strTmp in errorTexts)
					{
						UnityEngine.Debug.Log(strTmp);
					}
				}
				else
				{
					ret = string.Join(",", ItemDataList.ToArray());
				}
			}
			return ret;
		}
	}
}
