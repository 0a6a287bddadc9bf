/*
 * Defines the medal record read from CSV data and its loader collection type. It also defines the
 * pre and post decoding hooks that the CsvPreDecoderEvent and CsvPostDecoderEvent attributes bind
 * to LDMedalDataSet. The pre hook works on each raw text line before decoding, and the post hook
 * on each decoded MedalDataSet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
namespace DataSet
{
	public class LDMedalDataSet : LDDataSetBase<LDMedalDataSet ,MedalDataSet>
	{
	}
	/// <summary>
	/// メダル データセット
	/// </summary>
	[DataContract()]
	public class MedalDataSet : DataSetBase
	{
		[DataMember]
		public int		index;
		[DataMember]
		public string symbol;
		[DataMember]
		public string name;
		[DataMember]
		public string image;
		[DataMember]
		public string comment;
		[DataMember]
		public int price;
		[DataMember]
		public int rank;
		[DataMember]
		public int limit;

		/// <summary>
		/// Text fields start as DataSetDef.NULL and the index as DataSetDef.NONINDEX, with the
		/// numeric fields at zero.
		/// </summary>
		public MedalDataSet()
		{
			index = DataSetDef.NONINDEX;
			name = DataSetDef.NULL;
			symbol = DataSetDef.NULL;
			image = DataSetDef.NULL;
			comment = DataSetDef.NULL;

			price = 0;
			rank = 0;
			limit = 0;
		}

		public MedalDataSet(MedalDataSet dat)
		{
			Set(dat);
		}
		/// <summary>
		/// 値の合成
		/// </summary>
		/// <param name="dat">切り貼り</param>
		public void Set(MedalDataSet dat)
		{
			// Copies every field from dat; the copy constructor relies on this.
			index = dat.index;
			name = dat.name;
			symbol = dat.symbol;
			image = dat.image;
			comment = dat.comment;

			price = dat.price;
			rank = dat.rank;
			limit = dat.limit;
		}
	}
	/// <summary>
	/// メダル データセット　のプレプロセス
	/// </summary>
	[CsvPreDecoderEvent("LDMedalDataSet")]
	public class MedalDataSetPreProcess 	: CsvPrePostProcessBass
	{
		/// <summary>
		/// Column positions used in this class only to name the row in the error message; position
		/// 0 holds the marker field.
		/// </summary>
		private const int CONST_INDEX		= 1;
		private const int CONST_RANK	= 2; 
		private const int CONST_SYMBOL		= 3;
		private const int CONST_NAME		= 4;
		private const int CONST_COMMENT		= 5;
		private const int CONST_LIMIT		= 6;
		private const int CONST_PRICE	= 7;
		private const int CONST_IMAGE		= 8;
		/// <summary>
		/// Wraps the message in red colour tags for the Unity console.
		/// </summary>
		private string errStr = "<" + "color=red>" + "エラー　_index = {0}    _id = {1}    _name = {2}" + "</color>";
		public MedalDataSetPreProcess()
		{
			
		}

		public override object OnProcess(object obj)
		{
			string org = obj as string;
			List<string> b = new List<string>();
			List<string> err = new List<string>();

			string rtn = org;
			if (!string.IsNullOrEmpty(org))
			{
				b.AddRange(org.Split(','));
				// A row whose first field is empty or has no '#' gets an error message naming its
				// index, symbol and name columns.
				if (string.IsNullOrEmpty(b[0]) || b[0].IndexOf("#") == -1)
				{
					err.Add(string.Format(errStr, b[CONST_INDEX], b[CONST_SYMBOL], b[CONST_NAME]));
				}
				if(err.Count > 1)
				{
					foreach(string er in err)
					{
						Debug.Log(er);
					}
				}else{
					// When the error count does not exceed one, the fields are rejoined with
					// commas and returned in place of the original text.
					rtn = string.Join(",", b.ToArray());
				}
			}
			return rtn;
		}
	}
	/// <summary>
	/// メダル データセット　のポストプロセス
	/// </summary>
	[CsvPostDecoderEvent("LDMedalDataSet")]
	public class MedalDataSetProcess : CsvPrePostProcessBass
	{
		public MedalDataSetProcess()
		{

		}
		public override object OnProcess(object obj)
		{
			// The object is returned unchanged, or null when it is not a MedalDataSet.
			MedalDataSet dat = obj as MedalDataSet;
			 
			if (dat != null && !string.IsNullOrEmpty(dat.name))
			{
				
			}
			return dat;
		}
	}
}
