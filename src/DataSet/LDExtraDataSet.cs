/*
 * Loads and filters extra-content records. LDExtraDataSet is a collection of ExtraDataSet entries:
 * GetData picks entries by type, and the Check methods keep only entries whose asset name
 * AssetLoad.IsAssetBundle accepts. ExtraSceneDatas reads the whole set once through ReadDataSet
 * and offers the same type filter, returning an empty set when the read gave null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using CoreSystem;
using UnityEngine;

namespace DataSet
{

	[DataContract]
	public class LDExtraDataSet : LDDataSetBase<LDExtraDataSet, ExtraDataSet>
	{
		public LDExtraDataSet()
			: base()
		{
		}
		/// <summary>
		/// Returns a new set holding the entries whose type equals n, in their original order, or
		/// an empty set if none match.
		/// </summary>
		public LDExtraDataSet GetData(int n)
		{
			LDExtraDataSet Temp = new LDExtraDataSet();
			foreach (ExtraDataSet temp in this)
			{
				if (temp.type == n) Temp.Add(temp);
			}

			return Temp;
		}
		public List<ExtraDataSet> CheckImage(List<ExtraDataSet> n) {			
			return CheckFile (n, string.Empty, true);			
		}
		public List<ExtraDataSet> CheckScenario(List<ExtraDataSet> n) {			
			return CheckFile (n, "scenario", false);	
		}
		public List<ExtraDataSet> CheckBgm(List<ExtraDataSet> n) {			
			return CheckFile (n, "musicaudio", false);	
		}
		/// <summary>
		/// Builds the asset name for each entry: for images it is the first data slot, otherwise pt
		/// + "/" + file, such as "musicaudio/bgm01". Only entries that pass the bundle check are
		/// kept, in input order, and the input list is not modified.
		/// </summary>
		public List<ExtraDataSet> CheckFile(List<ExtraDataSet> n, string pt, bool im) {
			List<ExtraDataSet> rt = new List<ExtraDataSet> ();
			foreach (ExtraDataSet april in n) {
				string file = string.Empty;
				if (im) { file = april.data [0]; } else {
					file = pt + "/" + april.file;
				}
				if (AssetLoad.IsAssetBundle (file)) {
					rt.Add (april);
				}
				Debug.Log ("CheckFile = " + file);
			}
			return rt;
		}
	}

	[DataContract]
	public class ExtraDataSet
	{
		[DataMember]
		private int _index;
		[DataMember]
		private int _type;
		[DataMember]
		private string _ident;
		[DataMember]
		private string _thum;
		[DataMember]
		private string _file;
		[DataMember]
		private string _name;
		[DataMember]
		private List<string> _data;

		/// <summary>
		/// Cached count of non-empty data slots; -1 means it has not been counted yet.
		/// </summary>
		private int _dataCount;


		public ExtraDataSet ()
		{
			_index = 0;

			_type = -1;
			_ident = string.Empty;
			_file = string.Empty;
			_name = string.Empty;
			_data = new List<string> ();
			// data starts as 20 empty strings, so indexes 0 to 19 can be read or set without
			// growing the list.
			for (int i = 0; i < 20; i++) {
				_data.Add (string.Empty);
			}

			_dataCount = -1;
		}

		[IgnoreDataMember]
		public int index {
			get { return _index; }
			set { _index = value; }
		}

		[IgnoreDataMember]
		public int type {
			get { return _type; }
			set { _type = value; }
		}

		[IgnoreDataMember]
		public string ident {
			get { return _ident; }
			set { _ident = value; }
		}

		[IgnoreDataMember]
		public string thum {
			get { return _thum; }
			set { _thum = value; }
		}
		[IgnoreDataMember]
		public string file {
			get { return _file; }
			set { _file = value; }
		}

		[IgnoreDataMember]
		public string name {
			get { return _name; }
			set { _name = value; }
		}

		[IgnoreDataMember]
		public List<string> data {
			get { return _data; }
			set { _data = value; }
		}

		[IgnoreDataMember]
		public int dataCount {
			// Counted on the first read and then cached, so later edits to data, or replacing the
			// list, do not change the returned value.
			get {
				if (_dataCount == -1) {
					_dataCount = 0;
					foreach (string temp in _data) {
						if (!string.IsNullOrEmpty (temp)) {
							_dataCount++;
						}
					}
				}
				return _dataCount;
			}
		}
	}
}
public class ExtraSceneDatas {
	public DataSet.LDExtraDataSet _ExtraData;

	/// <summary>
	/// Reads the data set on construction. GetData below handles a null result by returning an
	/// empty set.
	/// </summary>
	public ExtraSceneDatas() {
		_ExtraData = DataSet.LDExtraDataSet.ReadDataSet ();
	}

	public DataSet.LDExtraDataSet GetData(int n) {
		DataSet.LDExtraDataSet Temp = new DataSet.LDExtraDataSet();
		if (_ExtraData != null) {
			foreach (DataSet.ExtraDataSet temp in _ExtraData)
			{
				if (temp.type == n) Temp.Add(temp);
			}
		}

		return Temp;
	}
}
