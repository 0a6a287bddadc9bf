/*
 * Holds one serialized base of a map: its position, links to neighbouring bases with terrain
 * limits per link, owning side, stationed divisions, produced materials and the difficulty it
 * applies to. The getters never return null for strings or lists. The list getters that have a
 * fixed size pass the stored list to SetList with a size and filler and keep what it returns.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// マップの拠点（LDMapBaseDataSet の1行）
	/// 難易度ごとに同じ id の行があり、MapDataControl.Override で上書きする（-1 / 空文字は上書きしない）
	/// </summary>
	[DataContract]
	public class MapBaseDataSet
	{
		[DataMember] private int			_id;			// 拠点ID
		[DataMember] private string			_name;			// 拠点名
		[DataMember] private bool			_head;			// 本拠地か
		[DataMember] private float			_posX;			// 表示位置X
		[DataMember] private float			_posY;			// 表示位置Y
		[DataMember] private List<int>		_link;			// 隣接する拠点ID（-1:なし）
		[DataMember] private List<int>		_linkm;			// 隣接拠点への経路の地形（0:制限なし、n:地形タイプ n のユニットは通れない）
		[DataMember] private int			_dominion;		// 支配陣営 0:プレイヤー / 1～:敵 / -1:中立
		[DataMember] private List<string>	_corps;			// 駐留する師団ID（3枠）
		[DataMember] private int			_country;		// 国
		[DataMember] private int			_admin;			// 管轄
		[DataMember] private int			_structure;		// 建物（表示画像）
		[DataMember] private List<int>		_geograph;		// 戦場の地形（地形データセットの番号）
		[DataMember] private List<int>		_material;		// 産出素材（4枠、-1:なし）
		[DataMember] private int			_difficulty;	// 適用する難易度

		public MapBaseDataSet()
		{
			_id			= DataSetDef.NONINDEX;
			_name		= DataSetDef.NULL;
			_head		= false;
			_posX		= 0f;
			_posY		= 0f;
			_link		= new List<int>();
			_linkm		= new List<int>();
			_dominion	= DataSetDef.NONINDEX;
			// Sets up three empty station slots and four material slots holding NONINDEX; the
			// corps and material getters use the same sizes and fillers, so they must change
			// together.
			_corps		= DataSetDef.SetInitialize<string>(3, string.Empty);
			_country	= DataSetDef.NONINDEX;
			_admin		= 0;
			_structure	= 0;
			_geograph	= new List<int>();
			_material	= DataSetDef.SetInitialize<int>(4, DataSetDef.NONINDEX);
			_difficulty	= 0;
		}

		[IgnoreDataMember] public int			id			{ get { return _id; } set { _id = value; } }
		[IgnoreDataMember] public string		name		{ get { return _name ?? (_name = DataSetDef.NULL); } set { _name = value; } }
		[IgnoreDataMember] public bool			head		{ get { return _head; } set { _head = value; } }
		[IgnoreDataMember] public float			posX		{ get { return _posX; } set { _posX = value; } }
		[IgnoreDataMember] public float			posY		{ get { return _posY; } set { _posY = value; } }
		/// <summary>
		/// link and geograph have no fixed length, and a null is only replaced by an empty list
		/// that is then stored.
		/// </summary>
		[IgnoreDataMember] public List<int>		link		{ get { return _link ?? (_link = new List<int>()); } set { _link = value; } }
		/// <summary>
		/// Sized from link.Count, -1 entries included, with filler 0, so the terrain list follows
		/// the link list and new entries mean an unrestricted route.
		/// </summary>
		[IgnoreDataMember] public List<int>		linkm		{ get { return _linkm = DataSetDef.SetList<int>(_linkm, link.Count, 0); } set { _linkm = value; } }
		[IgnoreDataMember] public int			dominion	{ get { return _dominion; } set { _dominion = value; } }
		[IgnoreDataMember] public List<string>	corps		{ get { return _corps = DataSetDef.SetList<string>(_corps, 3, string.Empty); } set { _corps = value; } }
		[IgnoreDataMember] public int			country		{ get { return _country; } set { _country = value; } }
		[IgnoreDataMember] public int			admin		{ get { return _admin; } set { _admin = value; } }
		[IgnoreDataMember] public int			structure	{ get { return _structure; } set { _structure = value; } }
		[IgnoreDataMember] public List<int>		geograph	{ get { return _geograph ?? (_geograph = new List<int>()); } set { _geograph = value; } }
		[IgnoreDataMember] public List<int>		material	{ get { return _material = DataSetDef.SetList<int>(_material, 4, DataSetDef.NONINDEX); } set { _material = value; } }
		[IgnoreDataMember] public int			difficulty	{ get { return _difficulty; } set { _difficulty = value; } }
	}
}
