/*
 * Holds hit points as a maximum and a current value on top of MaxNow, with a clamped way to change
 * the maximum and two ways of healing that never go past it.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// HP（最大値と現在値）
	/// </summary>
	[DataContract]
	public class HPMP : MaxNow
	{
		public HPMP() : base() {}
		public HPMP(HPMP dat) : base(dat) {}
		public HPMP(int max, int now) : base() { _max = max; _now = now; }

		/// <summary> 最大値と現在値の差（減っている量） </summary>
		[IgnoreDataMember] public int DiffMaxNow	{ get { return Math.Max(0, max - now); } }
		/// <summary> 死亡（HP 0） </summary>
		[IgnoreDataMember] public bool Death		{ get { return now <= DataSetDef.MIN_HP; } }

		/// <summary>
		/// 最大値の設定（現在値は最大値を超えない）
		/// </summary>
		public int SetMax(int m)
		{
			_max = Math.Min(DataSetDef.MAX_HP, Math.Max(DataSetDef.MIN_HP, m));
			// Keeps now within the new maximum; raising max never raises now.
			if (_now > _max) _now = _max;
			return _max;
		}
		/// <summary>
		/// 減っている量の割合分だけ回復
		/// </summary>
		public int Heal(DOUBLE per)
		{
			// Heals a fraction of the missing amount, truncated toward zero: max 100, now 40 and
			// per 0.5 give 40 + 30 = 70.
			return now = Math.Min(max, now + (int)(DiffMaxNow * per));
		}
		/// <summary>
		/// 指定量回復
		/// </summary>
		public int Heal(int add)
		{
			return now = Math.Min(max, now + add);
		}
	}
}
