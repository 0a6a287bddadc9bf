/*
 * Holds one master row of item data, with a copy constructor and Set for duplicating rows. Reads
 * normalize the stored fields: null strings become DataSetDef.NULL, numbers are clamped to their
 * DataSetDef ranges, and the result is written back, so a read can change the serialized state.
 * Setters store values unchecked and leave the clamping to the next read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// アイテムのマスターデータ（LDItemDataSet の1行）
	/// </summary>
	[DataContract]
	public class ItemDataSet : DataSetBase
	{
		[DataMember] private int				_index;			// 配列番号
		[DataMember] private string				_id;			// アイテムID（E00-01 …）
		[DataMember] private string				_name;			// 名前
		[DataMember] private int				_flags;			// 分類 0:装備用 / 1:消耗品 / 2:素材
		[DataMember] private int				_rare;			// レア度
		[DataMember] private EquipType			_equipType;		// 装備種別
		[DataMember] private int				_price;			// 購入価格
		[DataMember] private int				_sale;			// 売却価格
		[DataMember] private int				_limit;			// 所持上限
		[DataMember] private string				_material;		// 購入に使う素材のアイテムID
		[DataMember] private int				_cost;			// 購入に使う素材の数
		[DataMember] private List<SkillData>	_status;		// 装備時のステータス補正スキル
		[DataMember] private List<SkillData>	_attach;		// 付与スキル
		[DataMember] private string				_comment;		// 説明
		[DataMember] private bool				_open;			// 初期開放
		[DataMember] private string				_openItem;		// 開放条件のアイテムID

		/// <summary>
		/// Every field starts at its DataSetDef minimum or placeholder, and index starts at
		/// NONINDEX.
		/// </summary>
		public ItemDataSet()
		{
			_index		= DataSetDef.NONINDEX;
			_id			= DataSetDef.NULL;
			_name		= DataSetDef.NULL;
			_flags		= DataSetDef.MIN_ITEMDATASET_FLAGS;
			_rare		= DataSetDef.MIN_ITEMDATASET_RARE;
			_equipType	= new EquipType();
			_price		= DataSetDef.MIN_ITEMDATASET_PRICE;
			_sale		= DataSetDef.MIN_ITEMDATASET_PRICE;
			_limit		= DataSetDef.MIN_ITEMDATASET_LIMIT;
			_material	= DataSetDef.NULL;
			_cost		= DataSetDef.MIN_ITEMDATASET_COST;
			_status		= DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_STATUS);
			_attach		= DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_ATTACH);
			_comment	= DataSetDef.NULL;
			_open		= false;
			_openItem	= DataSetDef.NULL;
		}

		/// <summary>
		/// Passing null throws, because Set reads from dat without checking it.
		/// </summary>
		public ItemDataSet(ItemDataSet dat)
		{
			Set(dat);
		}

		[IgnoreDataMember] public int		index		{ get { return _index; } set { _index = value; } }
		/// <summary>
		/// Null is replaced by DataSetDef.NULL and stored, so id never returns null.
		/// </summary>
		[IgnoreDataMember] public string	id			{ get { return _id ?? (_id = DataSetDef.NULL); } set { _id = value; } }
		[IgnoreDataMember] public string	name		{ get { return _name ?? (_name = DataSetDef.NULL); } set { _name = value; } }
		/// <summary>
		/// This shows the clamp-and-store pattern: a stored flags above MAX_ITEMDATASET_FLAGS is
		/// replaced by that maximum in the field itself when read.
		/// </summary>
		[IgnoreDataMember] public int		flags		{ get { return _flags = Math.Min(DataSetDef.MAX_ITEMDATASET_FLAGS, Math.Max(DataSetDef.MIN_ITEMDATASET_FLAGS, _flags)); } set { _flags = value; } }
		/// <summary>
		/// limit uses this clamped value as an index into MAX_ITEMDATASET_LIMIT, so widening the
		/// rarity range means that table needs entries for the new rarities.
		/// </summary>
		[IgnoreDataMember] public int		rare		{ get { return _rare = Math.Min(DataSetDef.MAX_ITEMDATASET_RARE, Math.Max(DataSetDef.MIN_ITEMDATASET_RARE, _rare)); } set { _rare = value; } }
		[IgnoreDataMember] public EquipType	equipType	{ get { return _equipType ?? (_equipType = new EquipType()); } set { _equipType = value; } }
		[IgnoreDataMember] public int		price		{ get { return _price = Math.Min(DataSetDef.MAX_ITEMDATASET_PRICE, Math.Max(DataSetDef.MIN_ITEMDATASET_PRICE, _price)); } set { _price = value; } }
		[IgnoreDataMember] public int		sale		{ get { return _sale = Math.Min(DataSetDef.MAX_ITEMDATASET_PRICE, Math.Max(DataSetDef.MIN_ITEMDATASET_PRICE, _sale)); } set { _sale = value; } }
		/// <summary> 所持上限（レア度ごとの上限を超えない） </summary>
		[IgnoreDataMember] public int		limit		{ get { return _limit = Math.Min(DataSetDef.MAX_ITEMDATASET_LIMIT[rare], Math.Max(DataSetDef.MIN_ITEMDATASET_LIMIT, _limit)); } set { _limit = value; } }
		[IgnoreDataMember] public string	material	{ get { return _material ?? (_material = DataSetDef.NULL); } set { _material = value; } }
		[IgnoreDataMember] public int		cost		{ get { return _cost = Math.Min(DataSetDef.MAX_ITEMDATASET_COST, Math.Max(DataSetDef.MIN_ITEMDATASET_COST, _cost)); } set { _cost = value; } }
		/// <summary>
		/// status and attach go through SetList with their DataSetDef sizes, and what it returns is
		/// stored back.
		/// </summary>
		[IgnoreDataMember] public List<SkillData>	status	{ get { return _status = DataSetDef.SetList<SkillData>(_status, DataSetDef.ITEMDATASET_STATUS); } set { _status = value; } }
		[IgnoreDataMember] public List<SkillData>	attach	{ get { return _attach = DataSetDef.SetList<SkillData>(_attach, DataSetDef.ITEMDATASET_ATTACH); } set { _attach = value; } }
		[IgnoreDataMember] public string	comment		{ get { return _comment ?? (_comment = DataSetDef.NULL); } set { _comment = value; } }
		[IgnoreDataMember] public bool		open		{ get { return _open; } set { _open = value; } }
		[IgnoreDataMember] public string	openItem	{ get { return _openItem ?? (_openItem = DataSetDef.NULL); } set { _openItem = value; } }

		/// <summary>
		/// コピー
		/// </summary>
		public void Set(ItemDataSet dat)
		{
			// Reads dat through its getters, so the copy gets values that are already clamped and
			// free of nulls, and dat itself is normalized as a side effect.
			_index		= dat.index;
			_id			= dat.id;
			_name		= dat.name;
			_flags		= dat.flags;
			_rare		= dat.rare;
			// A new EquipType is built from the one in dat, so the two rows do not share one
			// instance.
			_equipType	= new EquipType(dat.equipType);
			_price		= dat.price;
			_sale		= dat.sale;
			_limit		= dat.limit;
			_material	= dat.material;
			_cost		= dat.cost;
			// The skill lists go through ListClassCopy and are not assigned straight from dat.
			_status		= DataSetDef.ListClassCopy<SkillData>(dat.status);
			_attach		= DataSetDef.ListClassCopy<SkillData>(dat.attach);
			_comment	= dat.comment;
			_open		= dat.open;
			_openItem	= dat.openItem;
		}
	}
}
