/*
 * Stores one passive entry, with index, id, name, type and comment, as a DataContract record: the
 * private fields are serialized and the public properties are excluded. Unlike MissionInfo, the
 * properties pass values through with no clamping or null handling. LDPassiveDataSet uses this
 * type as its entry type, and PassiveDataSetPreProcess and PassiveDataSetProcess are registered
 * for that set.
 */
namespace DataSet {
	using System.Runtime.Serialization;
	using UnityEngine;

	[DataContract]
	/// ==============================================================================
	/// <summary>
	/// パッシブ データセット
	/// </summary>
	/// ------------------------------------------------------------------------------
	public class PassiveDataSet : DataSetBase {
		/// <summary>
		/// IDE番号.
		/// </summary>
		[DataMember]
		private int _index;
		/// <summary>
		/// Identifier string, kept separate from the numeric index; it starts as DataSetDef.NULL
		/// and has no checks.
		/// </summary>
		[DataMember]
		private string _id;
		/// <summary>
		/// 名称.
		/// </summary>
		[DataMember]
		private string _name;
		/// <summary>
		/// タイプ.
		/// </summary>
		[DataMember]
		private int _type;
		/// <summary>
		/// コメント.
		/// </summary>
		[DataMember]
		private string _comment;
		
		//====================================================================
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		//--------------------------------------------------------------------
		public PassiveDataSet()
		{
			_index = DataSetDef.NONINDEX;
			_id = DataSetDef.NULL;
			_name = DataSetDef.NULL;
			// type starts at MIN_PASSIVEDATASET_TYPE, but no getter or setter enforces a range
			// afterwards.
			_type = DataSetDef.MIN_PASSIVEDATASET_TYPE;
      		_comment = DataSetDef.NULL;
		}
		//====================================================================
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		//--------------------------------------------------------------------
		public PassiveDataSet(PassiveDataSet dat) {
			// Copies field by field through Set; a null source throws NullReferenceException.
			Set(dat);
		}
		//====================================================================
		/// <summary>
		/// IDEプロパティ.
		/// </summary>
		//--------------------------------------------------------------------
		[IgnoreDataMember]
		public int index {
			get { return _index; }
			set { _index = value; }
		}
		
		[IgnoreDataMember]
		public string id {
			get { return _id; }
			set { _id = value; }
		}
		//====================================================================
		/// <summary>
		/// 名称プロパティ.
		/// </summary>
		//--------------------------------------------------------------------
		[IgnoreDataMember]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		//====================================================================
		/// <summary>
		/// タイププロパティ.
		/// </summary>
		//--------------------------------------------------------------------
		[IgnoreDataMember]
		public int type {
			get { return _type; }
			set { _type = value; }
		}
		//====================================================================
		/// <summary>
		/// コメントプロパティ.
		/// </summary>
		//--------------------------------------------------------------------
		[IgnoreDataMember]
		public string comment {
			get { return _comment; }
			set { _comment = value; }
		}
		//====================================================================
		/// <summary>
		/// コピー.
		/// </summary>
		//--------------------------------------------------------------------
		public void Set(PassiveDataSet dat) {
			// String fields are shared by reference; strings are immutable, so the two records
			// cannot affect each other through them.
			_index = dat.index;
			_id = dat.id;
			_name = dat.name;
			_type = dat.type;
			_comment = dat.comment;
		}
	}
}
