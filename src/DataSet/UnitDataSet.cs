/*
 * Defines one unit type's static data as a data contract, with each stored value exposed through a
 * matching property. The default constructor fills every field with DataSetDef defaults and
 * initialized lists, the copy constructor goes through Set, and the POW, DEF, SPD and WIS
 * properties scale the stored base ability by a shared correction factor. Other code matches these
 * records by index, against UnitData.baseIndex in LDUnitDataSet.GetUnit, and by id in
 * UnitDataControl.UpdateSet.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DataSet
{
	[DataContract]
	public class UnitDataSet : DataSetBase
	{
		/// <summary>
		/// Starts at NONINDEX; LDUnitDataSet.GetUnit compares it with a unit's baseIndex.
		/// </summary>
		[DataMember]
		int _index;
		/// <summary>
		/// String key compared with UnitData.id when UnitDataControl.UpdateSet re-links units to
		/// their definitions.
		/// </summary>
		[DataMember]
		string _id;
		[DataMember]
		string _name;
		[DataMember]
		int _recipe;
		[DataMember]
		int _mother;
		[DataMember]
		string _type;
		[DataMember]
		string _category;
		[DataMember]
		int _rank;
		[DataMember]
		string _growth;
		[DataMember]
		int _cost;
		[DataMember]
		int _job;
		[DataMember]
		int _pay;
		/// <summary>
		/// Built from the UNITDATASET_DIVINE count with MIN_DIVINE as filler in the default
		/// constructor.
		/// </summary>
		[DataMember]
		List<int> _divine;
		[DataMember]
		int _policy;
		[DataMember]
		int _alignment;
		/// <summary>
		/// Holds uncorrected ability values; POW, DEF, SPD and WIS scale them on every read, while
		/// HP passes them through unchanged.
		/// </summary>
		[DataMember]
		AbilityBase _basic;
		/// <summary>
		/// Each skill list and the tactics list is built from its own UNITDATASET_ count constant
		/// and copied with ListClassCopy in Set.
		/// </summary>
		[DataMember]
		List<SkillData> _skillBase;
		[DataMember]
		List<SkillData> _leader;
		[DataMember]
		List<SkillData> _administration;
		[DataMember]
		List<SkillData> _movement;
		[DataMember]
		List<SkillData> _assist;
		[DataMember]
		List<TacticsData> _tactics;
		[DataMember]
		int _equipSlot;
		/// <summary>
		/// Built from the UNITDATASET_EQUIPID count with NONINDEX as filler.
		/// </summary>
		[DataMember]
		List<int> _equipID;
		[DataMember]
		string _tribe;
		[DataMember]
		string _special;
		[DataMember]
		string _comment;
		[DataMember]
		List<string> _attack;
		[DataMember]
		List<string> _script;
		[DataMember]
		List<string> _winComm;
		[DataMember]
		string _entryComm;
		[DataMember]
		List<string> _effects;
		[DataMember]
		string _memo;
		[DataMember]
		int _effectType;
		[DataMember]
		int _size;
		[DataMember]
		List<string> _image1;
		[DataMember]
		List<int> _offset;






		/// <summary>
		/// Lists come from DataSetDef.SetInitialize with a count constant and, where one is given,
		/// a filler value. Data contract deserialization does not run this constructor, so members
		/// missing from the serialized data stay null or zero instead of taking these defaults.
		/// </summary>
		public UnitDataSet( )
		{
			this._index = DataSetDef.NONINDEX;
			this._id = DataSetDef.NULL;
			this._name = DataSetDef.NULL;
			this._recipe = DataSetDef.NONINDEX;
			this._mother = DataSetDef.MIN_UNITDATASET_MOTHER;
			this._type = DataSetDef.NULL;
			this._category = DataSetDef.NULL;
			this._rank = DataSetDef.MIN_UNITDATASET_RANK;
			this._growth = DataSetDef.NULL;
			this._cost = DataSetDef.MIN_UNITDATASET_COST;
			this._job = DataSetDef.MIN_JOB;
			this._pay = DataSetDef.MIN_PAY;
			this._divine = DataSetDef.SetInitialize<int>( DataSetDef.UNITDATASET_DIVINE, DataSetDef.MIN_DIVINE );
			this._policy = DataSetDef.MIN_UNITDATASET_POLICY;
			this._alignment = DataSetDef.MIN_UNITDATASET_ALIGNMENT;
			this._basic = new AbilityBase( );
			this._skillBase = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_SKILLBASE );
			this._leader = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_LEADER );
			this._administration = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_ADMINISTRATION );
			this._movement = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_MOVEMENT );
			this._assist = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_ASSIST );
			this._tactics = DataSetDef.SetInitialize<TacticsData>( DataSetDef.UNITDATASET_TACTICS );
			this._equipSlot = DataSetDef.MIN_UNITDATASET_EQUIPSLOT;
			this._equipID = DataSetDef.SetInitialize<int>( DataSetDef.UNITDATASET_EQUIPID, DataSetDef.NONINDEX );
			this._tribe = DataSetDef.NULL;
			this._special = DataSetDef.NULL;
			this._comment = DataSetDef.NULL;
			// These string lists call SetInitialize without a type argument, and C# infers string
			// from the NULL filler.
			this._attack = DataSetDef.SetInitialize( DataSetDef.UNITDATASET_ATTACK, DataSetDef.NULL );
			this._script = DataSetDef.SetInitialize( DataSetDef.UNITDATASET_SCRIPT, DataSetDef.NULL );
			this._winComm = DataSetDef.SetInitialize( DataSetDef.UNITDATASET_WINCOMM, DataSetDef.NULL );
			this._entryComm = DataSetDef.NULL;
			this._effects = DataSetDef.SetInitialize( DataSetDef.UNITDATASET_EFFECTS, DataSetDef.NULL );
			this._memo = DataSetDef.NULL;
			this._effectType = DataSetDef.MIN_UNITDATASET_EFFECTTYPE;
			this._size = DataSetDef.MIN_UNITDATASET_SIZE;
			this._image1 = DataSetDef.SetInitialize( DataSetDef.UNITDATASET_IMAGE1, DataSetDef.NULL );
			// Offsets start at 0 rather than at a DataSetDef sentinel.
			this._offset = DataSetDef.SetInitialize<int>( DataSetDef.UNITDATASET_OFFSET, 0 );
		}


		/// <summary>
		/// Leaves every field to Set, so a field added to the class must also be copied there, or
		/// copies will keep it null or zero.
		/// </summary>
		public UnitDataSet( UnitDataSet dat )
		{
			this.Set( dat );
		}


		[IgnoreDataMember]
		public int index
		{
			get{ return _index; }
			set{ this._index = value; }
		}
		[IgnoreDataMember]
		public string id
		{
			get{ return this._id; }
			set{ this._id = value; }
		}
		[IgnoreDataMember]
		public string name
		{
			get{ return this._name; }
			set{ this._name = value; }
		}
		[IgnoreDataMember]
		public int recipe
		{
			get{ return this._recipe; }
			set{ this._recipe = value; }
		}
		[IgnoreDataMember]
		public int mother
		{
			get{ return this._mother; }
			set{ this._mother = value; }
		}
		[IgnoreDataMember]
		public string type
		{
			get{ return this._type; }
			set{ this._type = value; }
		}
		[IgnoreDataMember]
		public string category
		{
			get{ return this._category; }
			set{ this._category = value; }
		}
		[IgnoreDataMember]
		public int rank
		{
			get{ return this._rank; }
			set{ this._rank = value; }
		}
		[IgnoreDataMember]
		public string growth
		{
			get{ return this._growth; }
			set{ this._growth = value; }
		}
		[IgnoreDataMember]
		public int cost
		{
			get{ return this._cost; }
			set{ this._cost = value; }
		}
		[IgnoreDataMember]
		public int job
		{
			get{ return this._job; }
			set{ this._job = value; }
		}
		[IgnoreDataMember]
		public int pay
		{
			get{ return this._pay; }
			set{ this._pay = value; }
		}
		[IgnoreDataMember]
		public List<int> divine
		{
			get{ return this._divine; }
			set{ this._divine = value; }
		}
		[IgnoreDataMember]
		public int policy
		{
			get{ return this._policy; }
			set{ this._policy = value; }
		}
		[IgnoreDataMember]
		public int alignment
		{
			get{ return this._alignment; }
			set{ this._alignment = value; }
		}
		[IgnoreDataMember]
		public AbilityBase basic
		{
			get{ return this._basic; }
			set{ this._basic = value; }
		}
		[IgnoreDataMember]
		public List<SkillData> skillBase
		{
			get{ return this._skillBase; }
			set{ this._skillBase = value; }
		}
		[IgnoreDataMember]
		public List<SkillData> leader
		{
			get{ return this._leader; }
			set{ this._leader = value; }
		}
		[IgnoreDataMember]
		public List<SkillData> administration
		{
			get{ return this._administration; }
			set{ this._administration = value; }
		}
		[IgnoreDataMember]
		public List<SkillData> movement
		{
			get{ return this._movement; }
			set{ this._movement = value; }
		}
		[IgnoreDataMember]
		public List<SkillData> assist
		{
			get{ return this._assist; }
			set{ this._assist = value; }
		}
		[IgnoreDataMember]
		public List<TacticsData> tactics
		{
			get{ return this._tactics; }
			set{ this._tactics = value; }
		}
		[IgnoreDataMember]
		public int equipSlot
		{
			get{ return this._equipSlot; }
			set{ this._equipSlot = value; }
		}
		[IgnoreDataMember]
		public List<int> equipID
		{
			get{ return this._equipID; }
			set{ this._equipID = value; }
		}
		[IgnoreDataMember]
		public string tribe
		{
			get{ return this._tribe; }
			set{ this._tribe = value; }
		}
		[IgnoreDataMember]
		public string special
		{
			get{ return this._special; }
			set{ this._special = value; }
		}
		[IgnoreDataMember]
		public string comment
		{
			get{ return this._comment; }
			set{ this._comment = value; }
		}
		[IgnoreDataMember]
		public List<string> attack
		{
			get{ return this._attack; }
			set{ this._attack = value; }
		}
		[IgnoreDataMember]
		public List<string> script
		{
			get{ return this._script; }
			set{ this._script = value; }
		}
		[IgnoreDataMember]
		public List<string> winComm
		{
			get{ return this._winComm; }
			set{ this._winComm = value; }
		}
		[IgnoreDataMember]
		public string entryComm
		{
			get{ return this._entryComm; }
			set{ this._entryComm = value; }
		}
		[IgnoreDataMember]
		public List<string> effects
		{
			get{ return this._effects; }
			set{ this._effects = value; }
		}
		[IgnoreDataMember]
		public string memo
		{
			get{ return this._memo; }
			set{ this._memo = value; }
		}
		[IgnoreDataMember]
		public int effectType
		{
			get{ return this._effectType; }
			set{ this._effectType = value; }
		}
		[IgnoreDataMember]
		public int size
		{
			get{ return this._size; }
			set{ this._size = value; }
		}
		[IgnoreDataMember]
		public List<string> image1
		{
			get{ return this._image1; }
			set{ this._image1 = value; }
		}
		[IgnoreDataMember]
		public List<int> offset
		{
			get{ return this._offset; }
			set{ this._offset = value; }
		}


		/// <summary>
		/// Multiplies basic.pow by STATUS_CORRECTION and casts the result to int; for a
		/// floating-point product the fraction is dropped, so 15 with a factor of 1.5 gives 22.5
		/// and then 22. The value is computed on each read, so changes to basic show up at once.
		/// </summary>
		[IgnoreDataMember]
		public int POW
		{
			get
			{
				return (int)( basic.pow * ExtraConstants.STATUS_CORRECTION );
			}
		}


		/// <summary>
		/// Same scaling and cast as POW, applied to basic.def.
		/// </summary>
		[IgnoreDataMember]
		public int DEF
		{
			get
			{
				return (int)( basic.def * ExtraConstants.STATUS_CORRECTION );
			}
		}


		/// <summary>
		/// Same scaling and cast as POW, applied to basic.spd.
		/// </summary>
		[IgnoreDataMember]
		public int SPD
		{
			get
			{
				return (int)( basic.spd * ExtraConstants.STATUS_CORRECTION );
			}
		}


		/// <summary>
		/// Same scaling and cast as POW, applied to basic.wis.
		/// </summary>
		[IgnoreDataMember]
		public int WIS
		{
			get
			{
				return (int)( basic.wis * ExtraConstants.STATUS_CORRECTION );
			}
		}


		/// <summary>
		/// Returned without scaling, unlike the four corrected stats.
		/// </summary>
		[IgnoreDataMember]
		public int HP
		{
			get
			{
				return basic.hp;
			}
		}


		/// <summary>
		/// Scalars and strings are assigned directly. basic becomes a new AbilityBase built from
		/// dat.basic, and each list goes through a DataSetDef helper: ListClassCopy for the skill
		/// and tactics lists, ListCopy for the int and string lists.
		/// </summary>
		public void Set( UnitDataSet dat )
		{
			this._index = dat.index;
			this._id = dat.id;
			this._name = dat.name;
			this._recipe = dat.recipe;
			this._mother = dat.mother;
			this._type = dat.type;
			this._category = dat.category;
			this._rank = dat.rank;
			this._growth = dat.growth;
			this._cost = dat.cost;
			this._job = dat.job;
			this._pay = dat.pay;
			this._divine = DataSetDef.ListCopy( dat.divine );
			this._policy = dat.policy;
			this._alignment = dat.alignment;
			this._basic = new AbilityBase( dat.basic );
			this._skillBase = DataSetDef.ListClassCopy( dat.skillBase );
			this._leader = DataSetDef.ListClassCopy( dat.leader );
			this._administration = DataSetDef.ListClassCopy( dat.administration );
			// Reads the field directly; the movement property returns this same field, so the
			// result is the same as for the other lists.
			this._movement = DataSetDef.ListClassCopy( dat._movement );
			this._assist = DataSetDef.ListClassCopy( dat.assist );
			this._tactics = DataSetDef.ListClassCopy( dat.tactics );
			this._equipSlot = dat.equipSlot;
			this._equipID = DataSetDef.ListCopy( dat.equipID );
			this._tribe = dat.tribe;
			this._special = dat.special;
			this._comment = dat.comment;
			this._attack = DataSetDef.ListCopy( dat.attack );
			this._script = DataSetDef.ListCopy( dat.script );
			this._winComm = DataSetDef.ListCopy( dat.winComm );
			this._entryComm = dat.entryComm;
			this._effects = DataSetDef.ListCopy( dat.effects );
			this._memo = dat.memo;
			this._effectType = dat.effectType;
			this._size = dat.size;
			this._image1 = DataSetDef.ListCopy( dat.image1 );
			this._offset = DataSetDef.ListCopy( dat.offset );
		}


		/// <summary>
		/// Returns a new list in the fixed order POW, DEF, SPD, WIS, all corrected; HP is not
		/// included, so callers read positions 0 to 3.
		/// </summary>
		public List<int> GetBasic( )
		{
			List<int> il = new List<int>( );
			il.Add( this.POW );
			il.Add( this.DEF );
			il.Add( this.SPD );
			il.Add( this.WIS );
			return il;
		}


		/// <summary>
		/// Builds a separate AbilityBase from the corrected stats and the raw HP, leaving basic
		/// unchanged; the arguments follow the order POW, DEF, SPD, WIS, HP.
		/// </summary>
		public AbilityBase GetBasicAD( )
		{
			return new AbilityBase( POW, DEF, SPD, WIS, HP );
		}

	}
}
