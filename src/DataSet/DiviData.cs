/*
 * Holds a serializable record of an id, a level and a list of item values; every getter repairs
 * its stored field in place before returning it, so values loaded by serialization or set raw are
 * corrected on first read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class DiviData : DataSetBase
	{
		[DataMember]
		private string _id;
		[DataMember]
		private int _level;
		[DataMember]
		private List<int> _items;

		public DiviData()
		{
			_id = DataSetDef.NULL;
			_level = DataSetDef.MIN_DIVIDATA_LEVEL;
			_items = DataSetDef.SetInitialize(DataSetDef.DIVIDATA_ITEMS, DataSetDef.MIN_DIVIDATA_ITEMS);
		}
		
		public DiviData( DiviData dat)
		{
			Set( dat);
		}

		[IgnoreDataMember]
		public string id
		{
			// A null id is replaced with DataSetDef.NULL and kept.
			get { return _id = _id ?? DataSetDef.NULL; }
			set { _id = value; }
		}
		[IgnoreDataMember]
		public int level
		{
			// Out-of-range levels are clamped and written back.
			get { return _level = Math.Min( DataSetDef.MAX_DIVIDATA_LEVEL, Math.Max( DataSetDef.MIN_DIVIDATA_LEVEL, _level)); }
			set { _level = value; }
		}
		[IgnoreDataMember]
		public List<int> items
		{
			get
			{ 
				_items= DataSetDef.SetList( _items, DataSetDef.DIVIDATA_ITEMS, DataSetDef.MIN_DIVIDATA_ITEMS);
				for( int i=0; i<_items.Count; ++i)
				{
					// Each element is clamped into the MIN_DIVIDATA_ITEMS to MAX_DIVIDATA_ITEMS
					// range.
					_items[ i] = Math.Min( DataSetDef.MAX_DIVIDATA_ITEMS, Math.Max( DataSetDef.MIN_DIVIDATA_ITEMS, _items[ i]));
				}
				return _items;
			}
			set { _items = value; }
		}
		/// <summary>
		/// Reads the source through its getters, so it is repaired before copying; a null dat
		/// throws.
		/// </summary>
		public void Set( DiviData dat)
		{
			_id= dat.id;
			_level = dat.level;
			_items = DataSetDef.ListCopy( dat.items);
		}
	}
}
