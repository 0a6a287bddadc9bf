/*
 * Keeps a barrier value and a wall value, each clamped to its MIN/MAX range whenever it is read.
 * These are updated from the D-skill results held in each DivisionData's work data. The list
 * version of ExecSkillD applies the single-division version in order, adding every division's
 * effects onto this one object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 戦場部隊障壁データ
	/// </summary>
	[DataContractAttribute]
	public class DivisionDataField
	{
		/// <summary>
		/// 部隊準備
		/// </summary>
		[IgnoreDataMember]
		private int _barrier;
		/// <summary>
		/// 部隊壁
		/// </summary>
		[IgnoreDataMember]
		private int _wall;

		public DivisionDataField()
		{
			Init();
		}
		public DivisionDataField(DivisionDataField dat)
		{
			// Copies through the getters, so the copy receives already clamped values.
			this.barrier = dat.barrier;
			this.wall = dat.wall;
		}

		[IgnoreDataMember]
		public int barrier
		{
			set { _barrier = value; }
			get { return _barrier = Math.Min(DataSetDef.MAX_DIVISIONDATA_BARRIER, Math.Max(DataSetDef.MIN_DIVISIONDATA_BARRIER, _barrier)); }
		}
		[IgnoreDataMember]
		public int wall
		{
			set { _wall = value; }
			get { return _wall = Math.Min(DataSetDef.MAX_DIVISIONDATA_WALL, Math.Max(DataSetDef.MIN_DIVISIONDATA_WALL, _wall)); }
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init()
		{
			barrier = DataSetDef.MIN_DIVISIONDATA_BARRIER;
			wall = DataSetDef.MIN_DIVISIONDATA_WALL;
		}

		/// <summary>
		/// スキルD効果により、戦場障壁情報を分析
		/// </summary>
		/// <param name="ddlst"></param>
		public void ExecSkillD(List<DivisionData> ddlst)
		{
			for (int i = 0; i < ddlst.Count; ++i)
			{
				ExecSkillD(ddlst[i]);
			}
		}

		/// <summary>
		/// スキルD効果により、戦場障壁情報を分析（個メソッド）
		/// </summary>
		/// <param name="dd"></param>
		public void ExecSkillD(DivisionData dd)
		{
			// Each read clamps first, then the new value is stored unclamped until the next read.
			// The division's force is also raised, so running this twice on the same division
			// applies every effect twice.
			wall = wall - dd.work.CalcD001[0] + dd.work.CalcD002[0];
			barrier += dd.work.CalcD003[0];
			dd.force += dd.work.CalcD004[0];
		}
	}
}
