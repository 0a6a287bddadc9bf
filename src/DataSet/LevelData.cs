/*
 * Tracks a rank, experience points and an experience cap, and converts between experience and
 * level with the quadratic formula in GetExp. growth bounds exp on every read, so lowering growth
 * also lowers the reported exp and level.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// レベルデータ
	/// 経験値からレベルを求める：レベル L に要る経験値 = (L-1)^2 × ExtraConstants.LEVELUP_COEFFICIENT
	/// growth は経験値の上限（成長限界のレベルに要る経験値）
	/// </summary>
	[DataContract]
	public class LevelData : DataSetBase
	{
		[DataMember] private int	_rank;		// 階級
		[DataMember] private int	_exp;		// 経験値
		[DataMember] private int	_growth;	// 経験値の上限

		public LevelData()
		{
			_rank	= DataSetDef.MIN_LEVELDATA_RANK;
			_exp	= 0;
			_growth	= GetExp(DataSetDef.MAX_LEVELDATA_RANK);
		}
		public LevelData(LevelData dat)							{ Set(dat.rank, dat.exp, dat.growth); }
		public LevelData(int rank, int exp, int growth)			{ Set(rank, exp, growth); }
		public LevelData(int rank, int exp, string growth)		{ Set(rank, exp, growth); }

		/// <summary> 階級 </summary>
		[IgnoreDataMember] public int rank		{ get { return _rank = Math.Min(DataSetDef.MAX_LEVELDATA_RANK, Math.Max(DataSetDef.MIN_LEVELDATA_RANK, _rank)); } set { _rank = value; } }
		/// <summary> 経験値（上限 growth） </summary>
		[IgnoreDataMember] public int exp		{ get { return _exp = Math.Min(growth, Math.Max(0, _exp)); } set { _exp = value; } }
		/// <summary> 経験値の上限 </summary>
		[IgnoreDataMember] public int growth	{ get { return _growth = Math.Max(0, _growth); } set { _growth = value; } }
		/// <summary> 現在のレベル </summary>
		[IgnoreDataMember] public int level		{ get { return GetLevel(exp); } }
		/// <summary> 成長限界のレベル </summary>
		[IgnoreDataMember] public int MaxLevel	{ get { return GetLevel(growth); } }

		public void Set(int r, int e, int g)
		{
			_rank	= r;
			_growth	= g;
			_exp	= e;
		}
		/// <summary>
		/// 成長限界をランク文字（G～Z）で設定
		/// </summary>
		public void Set(int r, int e, string g)
		{
			int idx = DataSetDef.STR_UNITDATASET_GROWTHLEVEL.FindIndex(a => a == g);
			// A growth letter not found in STR_UNITDATASET_GROWTHLEVEL falls back to the first
			// entry of LIST_UNITDATASET_GROWTHLEVEL.
			int lv = idx > DataSetDef.NONINDEX ? DataSetDef.LIST_UNITDATASET_GROWTHLEVEL[idx] : DataSetDef.LIST_UNITDATASET_GROWTHLEVEL[0];
			Set(r, e, GetExp(lv));
		}
		/// <summary>
		/// 指定レベルになる経験値を設定
		/// </summary>
		public int SetExp(int lv)
		{
			return exp = GetExp(lv);
		}
		/// <summary>
		/// 成長限界をレベルで設定
		/// </summary>
		public int SetGrowthExp(int lv)
		{
			return growth = GetExp(lv);
		}
		/// <summary>
		/// 経験値 → レベル
		/// </summary>
		public int GetLevel(int ex)
		{
			if (ex <= 0) return 1;
			// The square root gives a starting guess, and the two loops correct floating-point
			// error. With coefficient C and ex = 4C the guess is 3, and GetExp(4) = 9C is above
			// ex, so the level stays 3.
			int lv = (int)Math.Sqrt((double)ex / ExtraConstants.LEVELUP_COEFFICIENT) + 1;
			while (GetExp(lv + 1) <= ex) lv++;
			while (lv > 1 && GetExp(lv) > ex) lv--;
			return Math.Min(DataSetDef.MAX_LEVELDATA_LEVEL, lv);
		}
		/// <summary>
		/// レベル → 必要経験値
		/// </summary>
		public static int GetExp(int lv)
		{
			if (lv <= 1) return 0;
			// Using long keeps (lv-1)^2 times the coefficient from overflowing, and the result is
			// capped at int.MaxValue.
			long e = (long)(lv - 1) * (lv - 1) * ExtraConstants.LEVELUP_COEFFICIENT;
			return (int)Math.Min(int.MaxValue, e);
		}
		/// <summary>
		/// 次のレベルまでの進み具合（千分率）
		/// </summary>
		public int NowExpPer()
		{
			int lv = level;
			// At or past the growth level the progress reads as full.
			if (lv >= MaxLevel) return DataSetDef.RATE1000;
			int now = GetExp(lv);
			int next = GetExp(lv + 1);
			// Gives the progress between the current and next level thresholds, scaled by
			// RATE1000. With coefficient C, exp 6C at level 3 covers 2C of the 5C span, which
			// gives two fifths of RATE1000.
			return next > now ? (int)((long)(exp - now) * DataSetDef.RATE1000 / (next - now)) : 0;
		}
	}
}
