/*
 * Holds one owned-item entry of the save, and only the master row index, the unlocked flag, the
 * owned count and the equipped count are serialized. Every descriptive property goes through
 * dataset, which looks up the master row in itemDS by the stored index, and falls back to a
 * DataSetDef default when that row is missing. The count getters clamp the stored value and write
 * it back, while their setters store whatever they are given.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 所持アイテム（ItemDataControl の1要素）
	/// マスターデータ（LDItemDataSet）の同じ配列番号の行を参照し、開放・所持数・装備数だけを持つ
	/// </summary>
	[DataContract]
	public class ItemData : DataSetBase
	{
		/// <summary>
		/// This is the array position in itemDS; NONINDEX or a value out of range makes dataset
		/// null.
		/// </summary>
		[DataMember] private int	_index;		// マスターデータの配列番号
		[DataMember] private bool	_open;		// 開放済み
		[DataMember] private int	_max;		// 所持数
		[DataMember] private int	_equips;	// 装備中の数

		/// <summary>
		/// An instance built without arguments has no master row, so every descriptive property
		/// returns its fallback.
		/// </summary>
		public ItemData() : this(DataSetDef.NONINDEX) {}

		public ItemData(int i)
		{
			_index	= i;
			_open	= false;
			_max	= DataSetDef.MIN_ITEMDATASET_MAX;
			_equips	= DataSetDef.MIN_ITEMDATASET_EQUIPS;
		}

		public ItemData(ItemData dat)
		{
			// Copies the raw fields, so out-of-range counts stay unclamped until the next read of
			// max or equips.
			_index	= dat._index;
			_open	= dat._open;
			_max	= dat._max;
			_equips	= dat._equips;
		}

		/// <summary> マスターデータの行 </summary>
		[IgnoreDataMember] public ItemDataSet dataset
		{
			// Null unless itemDS exists and NONINDEX < _index < itemDS.Count; with 20 rows, index
			// 20 gives null.
			get { return (itemDS != null && _index > DataSetDef.NONINDEX && _index < itemDS.Count) ? itemDS[_index] : null; }
		}

		[IgnoreDataMember] public int		index		{ get { return _index; } }
		[IgnoreDataMember] public bool		open		{ get { return _open; } set { _open = value; } }
		/// <summary> 所持数 </summary>
		[IgnoreDataMember] public int		max			{ get { return _max = Math.Min(DataSetDef.MAX_ITEMDATASET_MAX, Math.Max(DataSetDef.MIN_ITEMDATASET_MAX, _max)); } set { _max = value; } }
		/// <summary> 装備中の数 </summary>
		[IgnoreDataMember] public int		equips		{ get { return _equips = Math.Min(DataSetDef.MAX_ITEMDATASET_EQUIPS, Math.Max(DataSetDef.MIN_ITEMDATASET_EQUIPS, _equips)); } set { _equips = value; } }

		[IgnoreDataMember] public string	id			{ get { return dataset != null ? dataset.id : DataSetDef.NULL; } }
		[IgnoreDataMember] public string	name		{ get { return dataset != null ? dataset.name : DataSetDef.NULL; } }
		[IgnoreDataMember] public string	comment		{ get { return dataset != null ? dataset.comment : DataSetDef.NULL; } }
		[IgnoreDataMember] public int		flags		{ get { return dataset != null ? dataset.flags : DataSetDef.MIN_ITEMDATASET_FLAGS; } }
		[IgnoreDataMember] public int		rare		{ get { return dataset != null ? dataset.rare : DataSetDef.MIN_ITEMDATASET_RARE; } }
		/// <summary>
		/// The fallback is a new EquipType on every read, so changes made to it are not kept.
		/// </summary>
		[IgnoreDataMember] public EquipType	equipType	{ get { return dataset != null ? dataset.equipType : new EquipType(); } }
		[IgnoreDataMember] public int		price		{ get { return dataset != null ? dataset.price : DataSetDef.MIN_ITEMDATASET_PRICE; } }
		/// <summary> 売却価格 </summary>
		[IgnoreDataMember] public int		saleprice	{ get { return dataset != null ? dataset.sale : DataSetDef.MIN_ITEMDATASET_PRICE; } }
		/// <summary> 売却できるか（売却価格がある） </summary>
		[IgnoreDataMember] public bool		sale		{ get { return saleprice > 0; } }
		[IgnoreDataMember] public int		limit		{ get { return dataset != null ? dataset.limit : DataSetDef.MIN_ITEMDATASET_LIMIT; } }
		[IgnoreDataMember] public string	material	{ get { return dataset != null ? dataset.material : DataSetDef.NULL; } }
		[IgnoreDataMember] public int		cost		{ get { return dataset != null ? dataset.cost : DataSetDef.MIN_ITEMDATASET_COST; } }
		[IgnoreDataMember] public string	openItem	{ get { return dataset != null ? dataset.openItem : DataSetDef.NULL; } }
		/// <summary>
		/// Without a master row, each read builds a new default list from ITEMDATASET_STATUS.
		/// </summary>
		[IgnoreDataMember] public List<SkillData>	status	{ get { return dataset != null ? dataset.status : DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_STATUS); } }
		[IgnoreDataMember] public List<SkillData>	attach	{ get { return dataset != null ? dataset.attach : DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_ATTACH); } }
	}
}
