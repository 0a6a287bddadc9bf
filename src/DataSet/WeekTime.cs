/*
 * Holds an in-game week and time-slot pair that clamps itself to the DataSetDef ranges whenever it
 * is read. The setters store raw values, while the week and time getters clamp and write the
 * clamped value back. SetTime and IncTime return the pair as a new double array. GetWeekCoef
 * combines the current week with a list of divine values to produce a rate, and GetTag formats the
 * pair as a tag string.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ionic.Zlib;
using Utage;

namespace DataSet
{
	//################################################################################
	//	週時間データ
	//	
	//################################################################################
	//	週時間
	[DataContract]
	public class WeekTime : DataSetBase
	{
		/// <summary>
		/// Only these backing fields are serialized. The public accessors carry IgnoreDataMember,
		/// so values are saved as they were set, without clamping.
		/// </summary>
		[DataMember] private int _week;
		[DataMember] private int _time;
		
		//--------------------------------------------------------------------------------
		//
		//	関数名	：	initialize
		//	処理内容：	初期化
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public WeekTime()
		{
			week = DataSetDef.MIN_WEEK;
			time = DataSetDef.MIN_TIME;
		}

		public WeekTime(int wk, int tm)
		{
			week = wk;
			time = tm;
		}

		/// <summary>
		/// Only the first two elements are read, so the list must hold at least two.
		/// </summary>
		public WeekTime(List<int> startTime)
		{
			week = startTime[0];
			time = startTime[1];
		}
		public WeekTime(double[] startTime)
		{
			// The cast truncates toward zero, so 2.9 becomes week 2.
			week = (int)startTime[0];
			time = (int)startTime[1];
		}

		public WeekTime(WeekTime dat)
		{
			week = dat.week;
			time = dat.time;
		}
		
		
		
		//	アクセサ
		//--------------------------------------------------------------------------------
		//
		//	関数名	：	
		//	処理内容：	week
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		[IgnoreDataMember]
		public int week
		{
			// Reading clamps the value into MIN_WEEK to MAX_WEEK and stores the result. An
			// out-of-range value therefore stays in the field until the first read.
			get { return _week = Math.Min(DataSetDef.MAX_WEEK, Math.Max(DataSetDef.MIN_WEEK, _week)); }
			set { _week = value; }
		}

		[IgnoreDataMember]
		public int time
		{
			get { return _time = Math.Min(DataSetDef.MAX_TIME, Math.Max(DataSetDef.MIN_TIME, _time)); }
			set { _time = value; }
		}

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	
		//	処理内容：	データセット
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public void Set(int wk, int tm)
		{
			week = wk;
			time = tm;
		}

		public void Set(WeekTime dat)
		{
			week = dat.week;
			time = dat.time;
		}


		//--------------------------------------------------------------------------------
		//
		//	関数名	：	
		//	処理内容：	時間
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public bool Day
		{
			// Compares the clamped time with the literal 0, not with MIN_TIME.
			get { return (time == 0 ? true : false); }
		}

		[IgnoreDataMember]
		public string GetWeekS
		{
			// Indexes STR_WEEK with the clamped week, so the table needs an entry at every
			// position from MIN_WEEK to MAX_WEEK.
			get { return DataSetDef.STR_WEEK[week]; }
		}


		[IgnoreDataMember]
		public string GetTimeS
		{
			get { return DataSetDef.STR_TIME[time]; }
		}

		[IgnoreDataMember]
		private double[] GetTimeList
		{
			// A new array is built on each read, so callers may change the returned array without
			// affecting this object.
			get { return new double[] { week, time }; }
		}

		public double[] GetTime()
		{
			return GetTimeList;
		}

		public double[] SetTime(WeekTime wktm)
		{
			return SetTime(wktm.week, wktm.time);
		}

		public double[] SetTime(double[] wktm)
		{
			return SetTime((int)wktm[0], (int)wktm[1]);
		}
		public double[] SetTime(List<int> wktm)
		{
			return SetTime(wktm[0], wktm[1]);
		}
		public double[] SetTime(double wk, double tm)
		{
			return SetTime((int)wk, (int)tm);
		}

		/// <summary>
		/// Every SetTime overload ends here. The values are stored raw, and the returned array
		/// holds them clamped.
		/// </summary>
		public double[] SetTime(int wk, int tm)
		{
			week = wk;
			time = tm;
			return GetTimeList;
		}

		public double[] IncTime()
		{
			// Advances one slot and rolls over. At MAX_TIME the time returns to MIN_TIME and the
			// week advances, and past MAX_WEEK the week wraps to MIN_WEEK, so the last slot of the
			// last week becomes the first slot of the first week.
			if (time == DataSetDef.MAX_TIME)
			{
				time = DataSetDef.MIN_TIME;
				if (week == DataSetDef.MAX_WEEK)
				{
					week = DataSetDef.MIN_WEEK;
				}
				else
				{
					week++;
				}
			}
			else
			{
				time++;
			}
			return GetTimeList;
		}

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	曜日補正
		//	処理内容：	
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public int GetWeekCoef(List<int> divine)
		{
			// Starts at RATE100, adds DEG_WEEK for each divine that CheckWeekCoef rates -1 and
			// adds ENH_WEEK for each one rated 1. Entries rated 0 change nothing, so an empty list
			// returns RATE100.
			int rate = DataSetDef.RATE100;

			for (int cnt = 0; cnt < divine.Count; cnt++)
			{
				switch (CheckWeekCoef(divine[cnt]))
				{
					case -1:
						rate += DataSetDef.DEG_WEEK;
						break;
					case 1:
						rate += DataSetDef.ENH_WEEK;
						break;
				}
			}
			return rate;
		}

		public int CheckWeekCoef(int divine)
		{
			int ret = 0;
			// A divine of -1 means none and yields 0; any weekday and divine pair not listed below
			// also yields 0.
			if (divine != -1)
			{
				if ( ( week == (int)DataSetDef.WEEK.SUN && divine == (int)DataSetDef.DIVINE.AQUARIUS)
				   ||( week == (int)DataSetDef.WEEK.MON && divine == (int)DataSetDef.DIVINE.ARIES)
				   ||( week == (int)DataSetDef.WEEK.TUE && divine == (int)DataSetDef.DIVINE.TAURUS)
			       ||( week == (int)DataSetDef.WEEK.WED && divine == (int)DataSetDef.DIVINE.GEMINI)
				   ||( week == (int)DataSetDef.WEEK.THU && divine == (int)DataSetDef.DIVINE.CANCER)
				   ||( week == (int)DataSetDef.WEEK.FRI && divine == (int)DataSetDef.DIVINE.LEO)
				   )
				{
					ret = 1;
				}
				else if( (week == (int)DataSetDef.WEEK.SUN && divine == (int)DataSetDef.DIVINE.ARIES)
				       ||( week == (int)DataSetDef.WEEK.MON && divine == (int)DataSetDef.DIVINE.AQUARIUS)
				       ||( week == (int)DataSetDef.WEEK.TUE && divine == (int)DataSetDef.DIVINE.GEMINI)
				       ||( week == (int)DataSetDef.WEEK.WED && divine == (int)DataSetDef.DIVINE.TAURUS)
				       ||( week == (int)DataSetDef.WEEK.THU && divine == (int)DataSetDef.DIVINE.LEO)
				       ||( week == (int)DataSetDef.WEEK.FRI && divine == (int)DataSetDef.DIVINE.CANCER)
				       )
				{
					ret = -1;
				}
			}
			return ret;
		}


		//--------------------------------------------------------------------------------
		//
		//	関数名	：	タグ文字列
		//	処理内容：	
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public string GetTag()
		{
			// The no-argument form uses 5 as the round value, which gives for example "round
			// value=5 week=2 time=1".
			return GetTag(5);
		}

		public string GetTag(int val)
		{
			return ( ("round value="  + val.ToString()
			  + " week="              + week.ToString()
			  + " time="              + time.ToString()));
		}
	}
}
