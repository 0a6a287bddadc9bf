/*
 * Holds one mission record's statistics as a DataContract type: the private fields are the
 * serialized members, and the public properties are excluded and wrap them. Most getters clamp
 * their field into a DataSetDef range and write the clamped value back, so reading a property also
 * repairs the stored data. The score property derives a rank label from the clamped rate. Set
 * copies another record through its getters, so a copy receives repaired values. SetDifficulty
 * overwrites both difficulty fields from gameD without clamping.
 */
namespace DataSet {
	using System.Runtime.Serialization;
	using UnityEngine;

	//==============================================================================
	// Mission
	//------------------------------------------------------------------------------
	[DataContract]
	public class MissionInfo : DataSetBase {
		/// <summary>
		/// Index.
		/// </summary>
		[DataMember]
		private int _index;
		/// <summary>
		/// Name.
		/// </summary>
		[DataMember]
		private string _name;
		/// <summary>
		/// Difficulty.
		/// </summary>
		[DataMember]
		private int _difficulty;
		/// <summary>
		/// Second difficulty value; its property keeps it between MIN_DIFFICULTY2 and
		/// MAX_DIFFICULTY2.
		/// </summary>
		[DataMember]
		private int _difficulty2;
		/// <summary>
		/// Clash count.
		/// </summary>
		[DataMember]
		private int _clash;
		/// <summary>
		/// Wins.
		/// </summary>
		[DataMember]
		private int _wins;
		/// <summary>
		/// Losses.
		/// </summary>
		[DataMember]
		private int _lose;
		/// <summary>
		/// Rank string.
		/// </summary>
		[DataMember]
		private string _rank;
		/// <summary>
		/// Rate.
		/// </summary>
		[DataMember]
		private float _rate;

		/// <summary>
		/// Log value.
		/// </summary>
		[DataMember]
		private int _log;
		//==========================================================================
		/// <summary>
		/// Constructor.
		/// </summary>
		//------------------------------------------------------------------------------
		public MissionInfo() {
			// Numeric fields start at the lower bounds their getters clamp to, and index starts at
			// NONINDEX, the index getter's lower bound.
			_index = DataSetDef.NONINDEX;
			_name = DataSetDef.NULL;
			_difficulty = DataSetDef.MIN_DIFFICULTY;
			_difficulty2 = DataSetDef.MIN_DIFFICULTY2;
			_clash = DataSetDef.MIN_MISSIONINFO_CLASH;
			_wins = DataSetDef.MIN_MISSIONINFO_WINS;
			_lose = DataSetDef.MIN_MISSIONINFO_LOSE;
			_rank = DataSetDef.NULL;
			_rate = DataSetDef.MIN_MISSIONINFO_RATE;
			// log has no DataSetDef default and no range check anywhere in this class.
			_log = 0;
		}
		//==========================================================================
		/// <summary>
		/// Copy constructor.
		/// </summary>
		//------------------------------------------------------------------------------
		public MissionInfo(MissionInfo dat) {
			// Delegates to Set, so every field is read through the source's getters; a null source
			// throws NullReferenceException before any field is assigned.
			Set(dat);
		}
		//==========================================================================
		/// <summary>
		/// Index property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int index {
			// Clamps to the range NONINDEX to MAXINDEX and stores the result, so an out-of-range
			// value is replaced on first read; for example, a stored value above MAXINDEX reads as
			// MAXINDEX and stays that way.
			get { return _index = Mathf.Min(DataSetDef.MAXINDEX, Mathf.Max(DataSetDef.NONINDEX, _index)); }
			set { _index = value; }
		}
		//==========================================================================
		/// <summary>
		/// Name property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public string name {
			// A null name is replaced by DataSetDef.NULL, and that value is stored back in the
			// field.
			get { return _name ?? (_name = DataSetDef.NULL); }
			set { _name = value; }
		}

		//==========================================================================
		/// <summary>
		/// Difficulty property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int difficulty {
			// Uses the same clamp-and-store pattern as index, with MIN_DIFFICULTY and
			// MAX_DIFFICULTY; the setter accepts any value unchecked.
			get { return _difficulty = Mathf.Min(DataSetDef.MAX_DIFFICULTY, Mathf.Max(DataSetDef.MIN_DIFFICULTY, _difficulty)); }
			set { _difficulty = value; }
		}
		[IgnoreDataMember]
		public int difficulty2 {
			get { return _difficulty2 = Mathf.Min(DataSetDef.MAX_DIFFICULTY2, Mathf.Max(DataSetDef.MIN_DIFFICULTY2, _difficulty2)); }
			set { _difficulty2 = value; }
		}
		//==========================================================================
		/// <summary>
		/// Clash count property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int clash {
			get { return _clash = Mathf.Min(DataSetDef.MAX_MISSIONINFO_CLASH, Mathf.Max(DataSetDef.MIN_MISSIONINFO_CLASH, _clash)); }
			set { _clash = value; }
		}
		//==========================================================================
		/// <summary>
		/// Wins property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int wins {
			get { return _wins = Mathf.Min(DataSetDef.MAX_MISSIONINFO_WINS, Mathf.Max(DataSetDef.MIN_MISSIONINFO_WINS, _wins)); }
			set { _wins = value; }
		}
		//==========================================================================
		/// <summary>
		/// Losses property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int lose {
			get { return _lose = Mathf.Min(DataSetDef.MAX_MISSIONINFO_LOSE, Mathf.Max(DataSetDef.MIN_MISSIONINFO_LOSE, _lose)); }
			set { _lose = value; }
		}
		//==========================================================================
		/// <summary>
		/// Rank string property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public string rank {
			// NTCheckStr returns a non-empty rank unchanged and logs any characters not covered by
			// STR_MISSIONINFO_SCORE entries; a null or empty rank reads as string.Empty. Unlike
			// the clamping getters, nothing is written back to _rank.
			get { return _rank.NTCheckStr(DataSetDef.STR_MISSIONINFO_SCORE); }
			set { _rank = value; }
		}
		//==========================================================================
		/// <summary>
		/// Rate property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public float rate {
			// The value is clamped to the MIN and MAX_MISSIONINFO_RATE range and stored back;
			// score reads through this getter, so it always ranks the clamped value.
			get { return _rate = Mathf.Min(DataSetDef.MAX_MISSIONINFO_RATE, Mathf.Max(DataSetDef.MIN_MISSIONINFO_RATE, _rate)); }
			set { _rate = value; }
		}

		//==========================================================================
		/// <summary>
		/// Rank string derived from the rate.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public string score {
			// Tests thresholds from index 7 down to 1 and returns the label paired with the first
			// threshold the rate meets; if it meets none, label 0 is returned. For example, a rate
			// below thresholds 7 through 4 but at least threshold 3 yields
			// STR_MISSIONINFO_SCORE[3]. Both lists need at least eight entries.
			get { return rate >= DataSetDef.LIST_MISSIONINFO_SCORE[7] ? DataSetDef.STR_MISSIONINFO_SCORE[7] : (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[6] ? DataSetDef.STR_MISSIONINFO_SCORE[6] : (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[5] ? DataSetDef.STR_MISSIONINFO_SCORE[5] : (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[4] ? DataSetDef.STR_MISSIONINFO_SCORE[4] : (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[3] ? DataSetDef.STR_MISSIONINFO_SCORE[3] : (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[2] ? DataSetDef.STR_MISSIONINFO_SCORE[2] : (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[1] ? DataSetDef.STR_MISSIONINFO_SCORE[1] : DataSetDef.STR_MISSIONINFO_SCORE[0])))))); }
		}
		//==========================================================================
		/// <summary>
		/// Log property.
		/// </summary>
		//------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int log {
			get { return _log; }
			set { _log = value; }
		}
		//==========================================================================
		/// <summary>
		/// Copy.
		/// </summary>
		//------------------------------------------------------------------------------
		public void Set(MissionInfo dat) {
			// Reading dat's getters clamps and rewrites dat's own fields as a side effect, and
			// this record receives the clamped values.
			_index = dat.index;
			_name = dat.name;
			_difficulty = dat.difficulty;
			_difficulty2 = dat.difficulty2;
			_clash = dat.clash;
			_wins = dat.wins;
			_lose = dat.lose;
			// rank comes through NTCheckStr, so a null source rank is copied as string.Empty.
			_rank = dat.rank;
			_rate = dat.rate;
			_log = dat.log;
		}
		//==========================================================================
		/// <summary>
		/// Takes the difficulty values from gameD.
		/// </summary>
		//------------------------------------------------------------------------------
		public void SetDifficulty() {
			// Assigns the fields directly and skips the range checks; out-of-range values are
			// clamped only when the difficulty properties are next read.
			_difficulty = gameD.difficulty;
			_difficulty2 = gameD.difficulty2;
		}
	}
}
