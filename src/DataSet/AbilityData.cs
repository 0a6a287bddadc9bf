using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// Each stat is stored raw and clamped only when its property is read; the arithmetic below
	/// goes through the properties, so each step starts from a clamped value.
	/// </summary>
	[DataContract]
	public class AbilityData : DataSetBase
	{
		[DataMember]
		protected int _pow;
		[DataMember]
		protected int _def;
		[DataMember]
		protected int _spd;
		[DataMember]
		protected int _wis;

		// Construct
		public AbilityData()
		{
			_pow = DataSetDef.INIT_ABILITYDATA_POW;
			_def = DataSetDef.INIT_ABILITYDATA_DEF;
			_spd = DataSetDef.INIT_ABILITYDATA_SPD;
			_wis = DataSetDef.INIT_ABILITYDATA_WIS;
		}

		/// <summary>
		/// ability data constructor
		/// </summary>
		/// <param name="dat">data to set</param>
		public AbilityData(AbilityData dat)
		{ Set(dat); }

		/// <summary>
		/// ability data constructor
		/// </summary>
		/// <param name="pw">power</param>
		/// <param name="df">defense</param>
		/// <param name="sd">speed</param>
		/// <param name="ws">wisdom</param>
		public AbilityData(int pw, int df, int sd, int ws)
		{ Set(pw, df, sd, ws); }


		// Public type
		/// <summary>
		/// power
		/// </summary>
		[IgnoreDataMember]
		public int pow
		{
			// The getter writes the clamped value back to _pow, so even a read changes the stored
			// field; def, spd and wis behave the same way.
			get { return _pow = Math.Min(DataSetDef.MAX_ABILITYDATA_POW, Math.Max(DataSetDef.MIN_ABILITYDATA_POW, _pow)); }
			set { _pow = value; }
		}

		/// <summary>
		/// defense
		/// </summary>
		[IgnoreDataMember]
		public int def
		{
			get { return _def = Math.Min(DataSetDef.MAX_ABILITYDATA_DEF, Math.Max(DataSetDef.MIN_ABILITYDATA_DEF, _def)); }
			set { _def = value; }
		}
		/// <summary>
		/// speed
		/// </summary>
		[IgnoreDataMember]
		public int spd
		{
			get { return _spd = Math.Min(DataSetDef.MAX_ABILITYDATA_SPD, Math.Max(DataSetDef.MIN_ABILITYDATA_SPD, _spd)); }
			set { _spd = value; }
		}

		/// <summary>
		/// wisdom
		/// </summary>
		[IgnoreDataMember]
		public int wis
		{
			get { return _wis = Math.Min(DataSetDef.MAX_ABILITYDATA_WIS, Math.Max(DataSetDef.MIN_ABILITYDATA_WIS, _wis)); }
			set { _wis = value; }
		}

		/// <summary>
		/// ability data set
		/// </summary>
		/// <param name="dat">set data</param>
		public void Set(AbilityData dat)
		{
			_pow = dat.pow;
			_def = dat.def;
			_spd = dat.spd;
			_wis = dat.wis;
		}
		/// <summary>
		/// ability data set
		/// </summary>
		/// <param name="pw">power</param>
		/// <param name="df">defense</param>
		/// <param name="sd">speed</param>
		/// <param name="ws">wisdom</param>
		public void Set(int pw, int df, int sd, int ws)
		{
			// Values are stored as given and clamped on the next property read.
			_pow = pw;
			_def = df;
			_spd = sd;
			_wis = ws;
		}

		/// <summary>
		/// ability data add
		/// </summary>
		/// <param name="dat">add data</param>
		public void Add(AbilityData dat)
		{
			// Adds the other object's clamped stats, not its raw fields.
			AddPow(dat.pow);
			AddDef(dat.def);
			AddSpd(dat.spd);
			AddWis(dat.wis);
		}
		/// <summary>
		/// ability data add
		/// </summary>
		/// <param name="p">add power value</param>
		/// <param name="d">add defense value</param>
		/// <param name="s">add speed value</param>
		/// <param name="w">add wisdom value</param>
		public void Add(int p, int d, int s, int w)
		{
			AddPow(p);
			AddDef(d);
			AddSpd(s);
			AddWis(w);
		}
		/// <summary>
		/// ability data add
		/// </summary>
		/// <param name="val"></param>
		public void Add(int val)
		{
			// Adds the same amount to all four stats, e.g. Add(5) raises pow, def, spd and wis by
			// 5 each.
			AddPow(val);
			AddDef(val);
			AddSpd(val);
			AddWis(val);
		}

		/// <summary>
		/// ability data sub
		/// </summary>
		/// <param name="dat"></param>
		public void Sub(AbilityData dat)
		{
			// Subtracts the other object's clamped stats; pow 50 minus 70 stores -20, which reads
			// back as no lower than MIN_ABILITYDATA_POW.
			AddPow(-dat.pow);
			AddDef(-dat.def);
			AddSpd(-dat.spd);
			AddWis(-dat.wis);
		}
		/// <summary>
		/// ability data sub
		/// </summary>
		/// <param name="p">add power value</param>
		/// <param name="d">add defense value</param>
		/// <param name="s">add speed value</param>
		/// <param name="w">add wisdom value</param>
		public void Sub(int p, int d, int s, int w)
		{
			AddPow(-p);
			AddDef(-d);
			AddSpd(-s);
			AddWis(-w);
		}
		/// <summary>
		/// ability data sub
		/// </summary>
		/// <param name="val"></param>
		public void Sub(int val)
		{
			AddPow(-val);
			AddDef(-val);
			AddSpd(-val);
			AddWis(-val);
		}

		/// <summary>
		/// power add value
		/// </summary>
		/// <param name="val">add value</param>
		public void AddPow(int val)
		{ pow += val; }
		/// <summary>
		/// defense add value
		/// </summary>
		/// <param name="val">add value</param>
		public void AddDef(int val)
		{ def += val; }
		/// <summary>
		/// speed add value
		/// </summary>
		/// <param name="val">add value</param>
		public void AddSpd(int val)
		{ spd += val; }
		/// <summary>
		/// wisdom add value
		/// </summary>
		/// <param name="val">add value</param>
		public void AddWis(int val)
		{ wis += val; }

		/// <summary>
		/// ability mul value
		/// </summary>
		/// <param name="p">multiply power</param>
		/// <param name="d">multiply defense</param>
		/// <param name="s">multiply speed</param>
		/// <param name="w">multiply wisdom</param>
		public void Mul(DOUBLE p, DOUBLE d, DOUBLE s, DOUBLE w)
		{
			MulPow(p);
			MulDef(d);
			MulSpd(s);
			MulWis(w);
		}
		/// <summary>
		/// ability mul value(all ability value)
		/// </summary>
		/// <param name="val">multiply value</param>
		public void Mul(DOUBLE val)
		{
			MulPow(val);
			MulDef(val);
			MulSpd(val);
			MulWis(val);
		}
		/// <summary>
		/// ability mul value(all ability value)
		/// </summary>
		/// <param name="val">multiply value</param>
		public void Mul(AbilityData val)
		{
			// Multiplies each stat by the other object's matching stat, not by a ratio: pow 10
			// with an other pow of 3 gives 30.
			MulPow((DOUBLE)val.pow);
			MulDef((DOUBLE)val.def);
			MulSpd((DOUBLE)val.spd);
			MulWis((DOUBLE)val.wis);
		}

		/// <summary>
		/// power mul value
		/// </summary>
		/// <param name="val">multiply value</param>
		public void MulPow(DOUBLE val)
		{ pow = (int)((DOUBLE)pow * val); }
		/// <summary>
		/// defense mul value
		/// </summary>
		/// <param name="val">multiply value</param>
		public void MulDef(DOUBLE val)
		{ def = (int)((DOUBLE)def * val); }
		/// <summary>
		/// speed mul value
		/// </summary>
		/// <param name="val">multiply value</param>
		public void MulSpd(DOUBLE val)
		{ spd = (int)((DOUBLE)spd * val); }
		/// <summary>
		/// wisdom mul value
		/// </summary>
		/// <param name="val">multiply value</param>
		public void MulWis(DOUBLE val)
		{ wis = (int)((DOUBLE)wis * val); }

		public void MulPer(int pw, int df, int sp, int ws)
		{
			MulPerPow(pw);
			MulPerDef(df);
			MulPerSpd(sp);
			MulPerWis(ws);
			// Runs after all four stats are scaled, so a percentage that drives a stat to 0 still
			// leaves it at 1.
			Limit1All();
		}
		public void MulPer(int per)
		{
			MulPerPow(per);
			MulPerDef(per);
			MulPerSpd(per);
			MulPerWis(per);
			Limit1All();
		}
		/// <summary>
		/// Per cent scaling cast back to int: pow 150 at 80 gives 150 * 80 / 100 = 120.
		/// </summary>
		public void MulPerPow(int per)
		{ pow = (int)((DOUBLE)pow * (DOUBLE)per / 100); }
		public void MulPerDef(int per)
		{ def = (int)((DOUBLE)def * (DOUBLE)per / 100); }
		public void MulPerSpd(int per)
		{ spd = (int)((DOUBLE)spd * (DOUBLE)per / 100); }
		public void MulPerWis(int per)
		{ wis = (int)((DOUBLE)wis * (DOUBLE)per / 100); }

		/// <summary>
		/// ability div value
		/// </summary>
		/// <param name="p">divisor power</param>
		/// <param name="d">divisor defense</param>
		/// <param name="s">divisor speed</param>
		/// <param name="w">divisor wisdom</param>
		public void Div(DOUBLE p, DOUBLE d, DOUBLE s, DOUBLE w)
		{
			DivPow(p);
			DivDef(d);
			DivSpd(s);
			DivWis(w);
		}
		/// <summary>
		/// ability div value(all ability value)
		/// </summary>
		/// <param name="val">divisor</param>
		public void Div(DOUBLE val)
		{
			DivPow(val);
			DivDef(val);
			DivSpd(val);
			DivWis(val);
		}
		/// <summary>
		/// power div value
		/// </summary>
		/// <param name="val">divisor</param>
		public void DivPow(DOUBLE val)
		{ pow = (int)((DOUBLE)pow / val); }
		/// <summary>
		/// defense div value
		/// </summary>
		/// <param name="val">divisor</param>
		public void DivDef(DOUBLE val)
		{ def = (int)((DOUBLE)def / val); }
		/// <summary>
		/// speed div value
		/// </summary>
		/// <param name="val">divisor</param>
		public void DivSpd(DOUBLE val)
		{ spd = (int)((DOUBLE)spd / val); }
		/// <summary>
		/// wisdom div value
		/// </summary>
		/// <param name="val">divisor</param>
		public void DivWis(DOUBLE val)
		{ wis = (int)((DOUBLE)wis / val); }

		/// <summary>
		/// mag all ability value
		/// </summary>
		/// <param name="mag">magnification</param>
		public void EncMag(DOUBLE mag)
		{
			// Same effect as Mul(mag), written out directly.
			pow = (int)((DOUBLE)pow * mag);
			def = (int)((DOUBLE)def * mag);
			spd = (int)((DOUBLE)spd * mag);
			wis = (int)((DOUBLE)wis * mag);
		}

		/// <summary>
		/// /2
		/// </summary>
		public void HalfAll()
		{
			// Integer division drops the remainder, so 3 becomes 1 and 1 becomes 0; the Limit1All
			// call below lifts 0 back to 1.
			pow /= 2;
			def /= 2;
			spd /= 2;
			wis /= 2;
			Limit1All();
		}

		/// <summary>
		/// Raises every stat below 1 to 1; this is separate from the MIN clamp in the getters and
		/// runs only where it is called.
		/// </summary>
		public void Limit1All()
		{
			pow = (pow < 1) ? 1 : pow;
			def = (def < 1) ? 1 : def;
			spd = (spd < 1) ? 1 : spd;
			wis = (wis < 1) ? 1 : wis;
		}

		/// <summary>
		/// initialize
		/// </summary>
		public void Init()
		{
			Set(DataSetDef.INIT_ABILITYDATA_POW, DataSetDef.INIT_ABILITYDATA_DEF, DataSetDef.INIT_ABILITYDATA_SPD, DataSetDef.INIT_ABILITYDATA_WIS);
		}

		/// <summary>
		/// get value(list)
		/// </summary>
		/// <returns>list value(0=POW, 1=DEF, 2=SPD, 3=WIS)</returns>
		public System.Collections.Generic.List<int> GetList()
		{
			// The index order POW, DEF, SPD, WIS is part of what this returns.
			System.Collections.Generic.List<int> lis = new System.Collections.Generic.List<int>();
			lis.Add(pow);
			lis.Add(def);
			lis.Add(spd);
			lis.Add(wis);
			return lis;
		}
	}

}
