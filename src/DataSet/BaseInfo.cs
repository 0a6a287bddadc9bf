/*
 * Holds one base's category, rank, per-type production coefficients, types and base-count values,
 * and derives its production figures. The getters clamp each stored value to its `DataSetDef`
 * range and write the clamped value back. `adds`, `PRODUCTION`, `COEFF_BASECOUNTVALUE` and `next`
 * read per-difficulty tables in `ExtraConstants`, indexed by `gameD.difficulty` and then by
 * category. `Set` copies through those getters, so a copy is already clamped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization;
using Constants;

namespace DataSet
{
	[Serializable]
	public class BaseInfo : DataSetBase
	{
		[DataMember]
		private int _category;	// 種別
		[DataMember]
		private int _rank;	// ランク
        [DataMember]
        private List<DOUBLE> _coefficient; // 生産時の係数
        [DataMember]
        private List<int> _type; // 国土の生産タイプ

		[DataMember]
		private int _baseCount;     // 基地数
		[DataMember]
		private int _baseCountValue;    // 基地数分の計算値

		// 初期化
		public BaseInfo()
		{
			_category = DataSetDef.MIN_BASEINFO_CATEGORY;
			_rank = DataSetDef.MIN_BASEINFO_RANK;

			_coefficient = DataSetDef.SetInitialize<DOUBLE>(DataSetDef.BASEINFO_COEFFICIENT, (DOUBLE)0.0);
			_type = DataSetDef.SetInitialize<int>(DataSetDef.BASEINFO_TYPE, DataSetDef.MIN_BASEINFO_TYPE);

			baseCount = 0;
			baseCountValue = 0;
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="dat">copy source</param>
		public BaseInfo(BaseInfo dat)
		{ Set(dat); }


		[IgnoreDataMember]
		public int category
		{
			get { return _category = Math.Min(DataSetDef.MAX_BASEINFO_CATEGORY, Math.Max(DataSetDef.MIN_BASEINFO_CATEGORY, _category)); }
			set { _category = value; }
		}

		[IgnoreDataMember]
		public int rank
		{
			// The upper bound depends on the current difficulty through `rankLimit`.
			get { return _rank = Math.Min(rankLimit, Math.Max(DataSetDef.MIN_BASEINFO_RANK, _rank)); }
			set { _rank = value; }
		}
		[IgnoreDataMember]
		public int rankLimit
		{
			get
			{
				// The default cap is table entry 5. For difficulties 0–4, the difficulty's own
				// entry applies only while the stored `_rank` is below it. For example, at
				// difficulty 2 with `_rank` under entry 2, the cap is entry 2; otherwise it is
				// entry 5.
				var ret = ExtraConstants.BASEINFO_RANKLIMIT[5];
				if ((gameD.difficulty == 0 && _rank < ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty])
					|| (gameD.difficulty == 1 && _rank < ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty])
					|| (gameD.difficulty == 2 && _rank < ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty])
					|| (gameD.difficulty == 3 && _rank < ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty])
					|| (gameD.difficulty == 4 && _rank < ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty])
					)
					ret = ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty];
				return ret;
			}
		}

		[IgnoreDataMember]
		public  int		adds
		{ get { return Math.Min(DataSetDef.MAX_BASEINFO_ADDS, Math.Max(DataSetDef.MIN_BASEINFO_ADDS, PRODUCTION + COEFF_BASECOUNTVALUE)); } }

		[IgnoreDataMember]
		public List<DOUBLE> coefficient
		{
			get
			{
				// Normalises the list through `SetList`, filling with 0.0, then clamps each entry
				// in place.
				_coefficient = DataSetDef.SetList<DOUBLE>(_coefficient, DataSetDef.BASEINFO_COEFFICIENT, (DOUBLE)0.0);
				for (int i = 0; i < _coefficient.Count; i++)
				{ _coefficient[i] = (DOUBLE)Math.Min(DataSetDef.MAX_BASEINFO_COEFFICIENT, Math.Max(DataSetDef.MIN_BASEINFO_COEFFICIENT, (double)_coefficient[i])); }
				return _coefficient;
			}
			set { _coefficient = value; }
		}

		[IgnoreDataMember]
		public List<int> type
		{
			get
			{
				_type = DataSetDef.SetList<int>(_type, DataSetDef.BASEINFO_TYPE, DataSetDef.MIN_BASEINFO_TYPE);
				for (int i = 0; i < _type.Count; i++)
				{ _type[i] = Math.Min(DataSetDef.MAX_BASEINFO_TYPE, Math.Max(DataSetDef.MIN_BASEINFO_TYPE, _type[i])); }
				return _type;
			}
			set { _type = value; }
		}

        [IgnoreDataMember]
        public int next
        {
            // The next threshold grows linearly: rank 3 gives 3 × `COEF_BASEINFO_NEXT`.
            get { return rank * ExtraConstants.COEF_BASEINFO_NEXT; }
        }

        [IgnoreDataMember]
        public int resource
        {
            get { return COEFF_BASECOUNTVALUE; }
        }

		[IgnoreDataMember]
		public int baseCount
		{
			get { return _baseCount; }
			set { _baseCount = value; }
		}

		[IgnoreDataMember]
		public int baseCountValue
		{
			get { return _baseCountValue; }
			set { _baseCountValue = value; }
		}

		[IgnoreDataMember]
		public  int COEFF_BASECOUNTVALUE
		{
			get
			{
				// The product is truncated toward zero by the int cast.
				var coefficient = ExtraConstants.COEFF_CITY[gameD.difficulty][category];
				return (int)((DOUBLE)baseCountValue * coefficient);
			}
		}

		[IgnoreDataMember]
		public int PRODUCTION
		{
			get
			{
				int coefRank = ExtraConstants.RANKBOUNUS_DOMESTIC[gameD.difficulty][category];
				int coef = ExtraConstants.ADD_BASE[gameD.difficulty][category];
				// Production is rank times the rank bonus plus a flat base; both come from the
				// difficulty and category tables.
				return rank * coefRank + coef;
			}
		}

		/// <summary>
		/// set
		/// </summary>
		/// <param name="dat">copy source</param>
		public void Set(BaseInfo dat)
		{
			// Reads through the getters, so clamped values and `ListCopy` copies of the lists are
			// stored.
			_category = dat.category;
			_rank = dat.rank;
			_coefficient = DataSetDef.ListCopy<DOUBLE>(dat.coefficient);
			_type = DataSetDef.ListCopy<int>(dat.type);
			baseCount = dat.baseCount;
			baseCountValue = dat.baseCountValue;
		}
	}
}
