using System;
using System.Linq;

using UnityEngine;

using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// base ability class
	/// </summary>
	[DataContract]
	public class AbilityBase : AbilityData
	{
		[DataMember]
		private int _hp;

		// Construct
		/// <summary>
		/// base ability constructor
		/// </summary>
		public AbilityBase()
			: base()
		{
			_hp = DataSetDef.INIT_ABILITYBASE_HP;
		}
		/// <summary>
		/// base ability constructor
		/// </summary>
		/// <param name="dat">set data</param>
		public AbilityBase(AbilityBase dat)
		{
			// Values are read through the clamping getters, so the copy is always in range; dat
			// must not be null.
			Set(dat as AbilityData);
			_hp = dat.hp;
		}
		/// <summary>
		/// base ability constructor
		/// </summary>
		/// <param name="pw">base power</param>
		/// <param name="df">base defense</param>
		/// <param name="sd">base speed</param>
		/// <param name="ws">base wisdom</param>
		/// <param name="h">base hp</param>
		public AbilityBase(int pw, int df, int sd, int ws, int h)
		{
			Set(pw, df, sd, ws);
			_hp = h;
		}

		/// <summary>
		/// hp
		/// </summary>
		[IgnoreDataMember]
		public int hp
		{
			// Reading clamps _hp into the MIN/MAX range and writes it back, so AddHp can leave an
			// out-of-range value until the next read.
			get { return _hp = Math.Min(DataSetDef.MAX_ABILITYBASE_HP, Math.Max(DataSetDef.MIN_ABILITYBASE_HP, _hp)); }
			set { _hp = value; }
		}

		/// <summary>
		/// ability value add
		/// </summary>
		/// <param name="p">power value</param>
		/// <param name="d">defense value</param>
		/// <param name="s">speed value</param>
		/// <param name="w">wisdom value</param>
		/// <param name="h">hp value</param>
		public void Add(int p, int d, int s, int w, int h)
		{
			AddPow(p);
			AddDef(d);
			AddSpd(s);
			AddWis(w);
			AddHp(h);
		}

		/// <summary>
		/// hp add
		/// </summary>
		/// <param name="val">add value</param>
		public void AddHp(int val)
		{ hp += val; }

		/// <summary>
		/// initialize
		/// </summary>
		new public void Init()
		{
			// This Init hides the base one rather than overriding it, so calling Init through an
			// AbilityData reference leaves hp unchanged.
			_hp = DataSetDef.INIT_ABILITYBASE_HP;
			base.Init();
		}
	}
}
