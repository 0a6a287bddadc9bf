/*
 * Validates and fills in one comma-separated row of the unit data table before it is decoded, and
 * hands the decoded object back unchanged afterward. The pre-processor splits the row into
 * columns. It reports problems with the index, id, name, type, category, tribe and special
 * columns. It also fills defaults for blank or out-of-range mother, rank, growth, divine and power
 * columns. A row with any reported problem is logged and returned as it came in; every other row
 * is rejoined with the filled-in values. Both processors are tied to the same "LDUnitDataSet" key
 * through their attributes.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Ionic.Zlib;
using Utage;

namespace DataSet
{
	//################################################################################
	//	前後処理
	//################################################################################
	[CsvPreDecoderEvent("LDUnitDataSet")]
	public class UnitDataSetPreProcess : CsvPrePostProcessBass
	{
		//	定数宣言
		private const int	CONST_INDEX					=	1;
		/// <summary>
		/// Each constant is a zero-based position in the split row. Position 0 is kept for the
		/// comment marker tested in OnProcess, so the data columns start at 1.
		/// </summary>
		private const int	CONST_ID					=	2;
		private const int	CONST_NAME					=	3;
		private const int	CONST_RECIPE				=	4;
		private const int	CONST_MOTHER				=	5;
		private const int	CONST_TYPE					=	6;
		private const int	CONST_CATEGORY				=	7;
		private const int	CONST_RANK					=	8;
		private const int	CONST_GROWTH				=	9;
		private const int	CONST_COST					=	10;
		private const int	CONST_JOB					=	11;
		private const int	CONST_PAY					=	12;
		private const int	CONST_DIVINE_0				=	13;
		private const int	CONST_DIVINE_1				=	14;
		private const int	CONST_POLICY				=	15;
		private const int	CONST_ALIGNMENT				=	16;
		private const int	CONST_BASIC_POW				=	17;
		private const int	CONST_BASIC_DEF				=	18;
		private const int	CONST_BASIC_SPD				=	19;
		private const int	CONST_BASIC_WIS				=	20;
		private const int	CONST_BASIC_HP				=	21;
		private const int	CONST_TRIBE					=	22;
		private const int	CONST_SPECIAL				=	23;
		/// <summary>
		/// OnProcess finds each skill slot's columns from slot 0 plus a stride of
		/// CONST_SKILLBASE_1_ID minus CONST_SKILLBASE_0_ID, which is 3, so these ID, name and power
		/// triples must stay evenly spaced.
		/// </summary>
		private const int	CONST_SKILLBASE_0_ID		=	24;
		private const int	CONST_SKILLBASE_0_NAME		=	25;
		private const int	CONST_SKILLBASE_0_POWER		=	26;
		private const int	CONST_SKILLBASE_1_ID		=	27;
		private const int	CONST_SKILLBASE_1_NAME		=	28;
		private const int	CONST_SKILLBASE_1_POWER		=	29;
		private const int	CONST_SKILLBASE_2_ID		=	30;
		private const int	CONST_SKILLBASE_2_NAME		=	31;
		private const int	CONST_SKILLBASE_2_POWER		=	32;
		private const int	CONST_SKILLBASE_3_ID		=	33;
		private const int	CONST_SKILLBASE_3_NAME		=	34;
		private const int	CONST_SKILLBASE_3_POWER		=	35;
		private const int	CONST_SKILLBASE_4_ID		=	36;
		private const int	CONST_SKILLBASE_4_NAME		=	37;
		private const int	CONST_SKILLBASE_4_POWER		=	38;
		private const int	CONST_SKILLBASE_5_ID		=	39;
		private const int	CONST_SKILLBASE_5_NAME		=	40;
		private const int	CONST_SKILLBASE_5_POWER		=	41;
		private const int	CONST_SKILLBASE_6_ID		=	42;
		private const int	CONST_SKILLBASE_6_NAME		=	43;
		private const int	CONST_SKILLBASE_6_POWER		=	44;
		private const int	CONST_SKILLBASE_7_ID		=	45;
		private const int	CONST_SKILLBASE_7_NAME		=	46;
		private const int	CONST_SKILLBASE_7_POWER		=	47;
		private const int	CONST_LEADER_0_ID			=	48;
		private const int	CONST_LEADER_0_NAME			=	49;
		private const int	CONST_LEADER_0_POWER		=	50;
		private const int	CONST_LEADER_1_ID			=	51;
		private const int	CONST_LEADER_1_NAME			=	52;
		private const int	CONST_LEADER_1_POWER		=	53;
		private const int	CONST_ADMINISTRATION_0_ID	=	54;
		private const int	CONST_ADMINISTRATION_0_NAME	=	55;
		private const int	CONST_ADMINISTRATION_0_POWER=	56;
		private const int	CONST_MOVEMENT_0_ID			=	57;
		private const int	CONST_MOVEMENT_0_NAME		=	58;
		private const int	CONST_MOVEMENT_0_POWER		=	59;
		private const int	CONST_ASSIST_0_ID			=	60;
		private const int	CONST_ASSIST_0_NAME			=	61;
		private const int	CONST_ASSIST_0_POWER		=	62;
		private const int	CONST_TACTICS_0_ID			=	63;
		private const int	CONST_TACTICS_0_NAME		=	64;
		private const int	CONST_TACTICS_0_IMAGE		=	65;
		private const int	CONST_TACTICS_0_VOICE		=	66;
		private const int	CONST_TACTICS_0_SCRIPT		=	67;
		private const int	CONST_TACTICS_1_ID			=	68;
		private const int	CONST_TACTICS_1_NAME		=	69;
		private const int	CONST_TACTICS_1_IMAGE		=	70;
		private const int	CONST_TACTICS_1_VOICE		=	71;
		private const int	CONST_TACTICS_1_SCRIPT		=	72;
		private const int	CONST_TACTICS_2_ID			=	73;
		private const int	CONST_TACTICS_2_NAME		=	74;
		private const int	CONST_TACTICS_2_IMAGE		=	75;
		private const int	CONST_TACTICS_2_VOICE		=	76;
		private const int	CONST_TACTICS_2_SCRIPT		=	77;
		private const int	CONST_TACTICS_3_ID			=	78;
		private const int	CONST_TACTICS_3_NAME		=	79;
		private const int	CONST_TACTICS_3_IMAGE		=	80;
		private const int	CONST_TACTICS_3_VOICE		=	81;
		private const int	CONST_TACTICS_3_SCRIPT		=	82;
		private const int	CONST_TACTICS_4_ID			=	83;
		private const int	CONST_TACTICS_4_NAME		=	84;
		private const int	CONST_TACTICS_4_IMAGE		=	85;
		private const int	CONST_TACTICS_4_VOICE		=	86;
		private const int	CONST_TACTICS_4_SCRIPT		=	87;
		private const int	CONST_EQUIPSLOT				=	88;
		/// <summary>
		/// No constant names column 90 or column 92, so the two equipment IDs sit two columns
		/// apart.
		/// </summary>
		private const int	CONST_EQUIPID_0				=	89;
		private const int	CONST_EQUIPID_1				=	91;
		private const int	CONST_COMMENT				=	93;
		private const int	CONST_ATTACK_0				=	94;
		private const int	CONST_ATTACK_1				=	95;
		private const int	CONST_ATTACK_2				=	96;
		private const int	CONST_SCRIPT_0				=	97;
		private const int	CONST_SCRIPT_1				=	98;
		private const int	CONST_SCRIPT_2				=	99;
		private const int	CONST_SCRIPT_3				=	100;
		private const int	CONST_SCRIPT_4				=	101;
		private const int	CONST_WINCOMM_0				=	102;
		private const int	CONST_WINCOMM_1				=	103;
		private const int	CONST_WINCOMM_2				=	104;
		private const int	CONST_ENTRYCOMM				=	105;
		private const int	CONST_EFFECTS_0				=	106;
		private const int	CONST_EFFECTS_1				=	107;
		private const int	CONST_EFFECT_Type			=	108;
		private const int	CONST_SIZE					=	109;
		private const int	CONST_IMAGE1_0				=	110;
		private const int	CONST_IMAGE1_1				=	111;
		private const int	CONST_IMAGE1_2				=	112;
		private const int	CONST_IMAGE1_3				=	113;
		private const int	CONST_IMAGE1_4				=	114;
		private const int	CONST_IMAGE1_5				=	115;
		private const int	CONST_OFFSET_0				=	116;
		private const int	CONST_OFFSET_1				=	117;
		private const int	CONST_MEMO					=	118;	//	備考

		//	エラー表示書式
		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

		//--------------------------------------------------------------------------------
		//
		//	initialize
		//
		//--------------------------------------------------------------------------------
		public UnitDataSetPreProcess () { }

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	OnProcess
		//	処理内容：	オーバーライド前処理関数
		//	注意　　：	
		//	引数１　：	入力値	＞　未加工　	｜　指　示　／　正　常
		//	引数２　：	出力値	＜　処　理　後　｜　エラー文　／　加　工
		//	戻り値　：	エラー確認事項
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public override object OnProcess(object obj)
		{
			// An argument that is not a string becomes null here, skips all processing and is
			// returned as null.
			string 			strSource		=	obj as string;
			List<string>	listStrSource	=	new List<string>();
			string			strTmp;
			List<string>	listErrStr		=	new List<string>();


			// Starts as the raw row, so empty input and rows that fail validation are returned
			// exactly as received.
			string			strReturn		=	strSource;


			if (!string.IsNullOrEmpty(strSource))
			{
				// The split breaks on every comma and ignores quotes, so the column positions hold
				// only if no field contains a comma. The row must also have at least as many
				// columns as the highest index read below.
				listStrSource.AddRange(strSource.Split(',')); // カラムのリストを生成

				// Rows whose first column contains "#" skip every check and are rejoined unchanged
				// below.
				if (string.IsNullOrEmpty(listStrSource[0]) || listStrSource[0].IndexOf("#") == -1)	// コメント行のSKIP
				{
					// This header line is always added first, so the later test for more than one
					// message means at least one real problem was found.
					listErrStr.Add(string.Format(errStr, listStrSource[CONST_INDEX], listStrSource[CONST_ID], listStrSource[CONST_NAME]));

					// The index must be non-blank and lie within MININDEX to MAXINDEX inclusive;
					// otherwise a warning is recorded.
					if (string.IsNullOrEmpty(listStrSource[CONST_INDEX]) || int.Parse(listStrSource[CONST_INDEX]) < DataSetDef.MININDEX || int.Parse(listStrSource[CONST_INDEX]) > DataSetDef.MAXINDEX)
					{
						listErrStr.Add("　　　　<color=yellow>_index = " + listStrSource[CONST_INDEX] + "　は空白もしくは不正な値です</color>");
					}

					if (string.IsNullOrEmpty(listStrSource[CONST_ID]))
					{
						listErrStr.Add("　　　　<color=yellow>_idが空白です</color>");
					}

					if (string.IsNullOrEmpty(listStrSource[CONST_NAME]))
					{
						listErrStr.Add("　　　　<color=yellow>_nameが空白です</color>");
					}

					// A blank or out-of-range mother value is replaced by -1 without being
					// reported.
					if (string.IsNullOrEmpty(listStrSource[CONST_MOTHER]) 
					 || int.Parse(listStrSource[CONST_MOTHER]) < DataSetDef.MIN_UNITDATASET_MOTHER 
					 || int.Parse(listStrSource[CONST_MOTHER]) > DataSetDef.MAX_UNITDATASET_MOTHER)
					{
						listStrSource[CONST_MOTHER] = (-1).ToString();
					}

					// In each skill slot, a filled ID with a blank power gets power "1". For
					// example, cnt = 2 checks ID column 24 + 2*3 = 30 and power column 26 + 6 =
					// 32.
					for (int cnt = 0; cnt < DataSetDef.UNITDATASET_SKILLBASE; cnt++)
					{
						if (!string.IsNullOrEmpty(listStrSource[(CONST_SKILLBASE_0_ID + cnt * (CONST_SKILLBASE_1_ID - CONST_SKILLBASE_0_ID))]) && 
							string.IsNullOrEmpty(listStrSource[CONST_SKILLBASE_0_POWER + cnt * (CONST_SKILLBASE_1_ID - CONST_SKILLBASE_0_ID)]))
						{
							listStrSource[CONST_SKILLBASE_0_POWER + cnt * (CONST_SKILLBASE_1_ID - CONST_SKILLBASE_0_ID)] = "1";
						}
					}

					// The leader, movement and assist slots get the same power default of "1" as
					// the skill slots; the administration slot gets no default here.
					if (!string.IsNullOrEmpty(listStrSource[CONST_LEADER_0_ID]) && string.IsNullOrEmpty(listStrSource[CONST_LEADER_0_POWER]))
					{
						listStrSource[CONST_LEADER_0_POWER] = "1";
					}

					if (!string.IsNullOrEmpty(listStrSource[CONST_LEADER_1_ID]) && string.IsNullOrEmpty(listStrSource[CONST_LEADER_1_POWER]))
					{
						listStrSource[CONST_LEADER_1_POWER] = "1";
					}

					if (!string.IsNullOrEmpty(listStrSource[CONST_MOVEMENT_0_ID]) && string.IsNullOrEmpty(listStrSource[CONST_MOVEMENT_0_POWER]))
					{
						listStrSource[CONST_MOVEMENT_0_POWER] = "1";
					}

					if (!string.IsNullOrEmpty(listStrSource[CONST_ASSIST_0_ID]) && string.IsNullOrEmpty(listStrSource[CONST_ASSIST_0_POWER]))
					{
						listStrSource[CONST_ASSIST_0_POWER] = "1";
					}

					// The check counts as failed when NTCheckStrErrDisp returns a string longer
					// than its input, and that returned string is what gets reported.
					strTmp = listStrSource[CONST_TYPE].NTCheckStrErrDisp(DataSetDef.STR_UNITDATASET_TYPE, false, 1, false);
					if (listStrSource[CONST_TYPE].Length < strTmp.Length){
						listErrStr.Add("　　　　<color=yellow>_type = </color>" + strTmp);
					}

					strTmp = listStrSource[CONST_CATEGORY].NTCheckStrErrDisp(DataSetDef.STR_UNITDATASET_CATEGORY, false, 1, false);
					if (listStrSource[CONST_CATEGORY].Length < strTmp.Length){
						listErrStr.Add("　　　　<color=yellow>_category = </color>" + strTmp);
					}

					if (string.IsNullOrEmpty(listStrSource[CONST_RANK]) 
					 || int.Parse(listStrSource[CONST_RANK]) < DataSetDef.MIN_UNITDATASET_RANK 
					 || int.Parse(listStrSource[CONST_RANK]) > DataSetDef.MAX_UNITDATASET_RANK)
					{
						// A blank or out-of-range rank takes the first entry of
						// LIST_UNITDATASET_RANK instead of producing an error.
						listStrSource[CONST_RANK] = DataSetDef.LIST_UNITDATASET_RANK[0].ToString();
					}

					strTmp = listStrSource[CONST_GROWTH].NTCheckStrErrDisp(DataSetDef.STR_UNITDATASET_GROWTHLEVEL, false, 1, false);
					if (listStrSource[CONST_GROWTH].Length < strTmp.Length){ 
						// Unlike type and category, a failed growth check is not reported; the
						// value is replaced with the first growth level string.
						listStrSource[CONST_GROWTH] = DataSetDef.STR_UNITDATASET_GROWTHLEVEL[0];
					}

					// Tribe and special use the same longer-result test as type, category and
					// growth, but pass different arguments to the check.
					strTmp = listStrSource[CONST_TRIBE].NTCheckStrErrDisp(DataSetDef.STR_TRIBE, true, 6, true);
					if (listStrSource[CONST_TRIBE].Length < strTmp.Length)
					{
						listErrStr.Add("　　　　<color=yellow>_tribe = </color>" + strTmp);
					}

					strTmp = listStrSource[CONST_SPECIAL].NTCheckStrErrDisp(DataSetDef.STR_SPECIAL, true, 6, true);
					if (listStrSource[CONST_SPECIAL].Length < strTmp.Length)
					{
						listErrStr.Add("　　　　<color=yellow>_special = </color>" + strTmp);
					}

					// A blank divine column becomes "-1", which matches the -1 that
					// WeekTime.CheckWeekCoef treats as no divine.
					if (string.IsNullOrEmpty(listStrSource[CONST_DIVINE_0])){
						listStrSource[CONST_DIVINE_0] = "-1";
					}

					if (string.IsNullOrEmpty(listStrSource[CONST_DIVINE_1])){
						listStrSource[CONST_DIVINE_1] = "-1";
					}

				}

				// A single message is only the header. More than one means a problem, so each
				// message is logged and strReturn keeps the original text.
				if (listErrStr.Count > 1)
				{
					foreach(string str in listErrStr){
						Debug.Log(str);
					}
				}else{
					// Rejoining with commas writes back the defaults filled in above and keeps
					// every column in its place.
					strReturn = string.Join(",", listStrSource.ToArray());
				}
			}

			return strReturn;
		}
	}

	//################################################################################
	//	OnPostProcess
	//	
	//################################################################################
	[CsvPostDecoderEvent("LDUnitDataSet")]
	public class UnitDataSetPostProcess : CsvPrePostProcessBass
	{
		// initialize
		public UnitDataSetPostProcess () { }

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	OnProcess
		//	処理内容：	オーバーライド後処理関数
		//	注意　　：	
		//	引数１　：	入力値	＞　未加工　	｜　指　示　／　正　常
		//	引数２　：	出力値	＜　処　理　後　｜　エラー文　／　加　工
		//	戻り値　：	エラー確認事項
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public override object OnProcess(object obj)
		{
			UnitDataSet _name = obj as UnitDataSet;

			if (!string.IsNullOrEmpty(_name.name))
			{
			}

			// Returns the same object it received, with no changes made.
			return _name;
		}
	}
}
