/*
 * Wraps save data stored in player prefs and JSON files through BinaryLoad. OptionSaveSet keeps
 * its option set in one static field shared by all instances, GameDatasData<T> keeps its set per
 * instance in saves, and InstancedDataSet<T> offers a lazily created static set per type.
 */
using System;
using System.Runtime.Serialization;
using CoreSystem;
using UnityEngine;

namespace CoreSystem
{
	[DataContractAttribute]
	public class OptionSaveSet
	{
		[IgnoreDataMember]
		public static OptionDataSet Save  = null;
		/// <summary>
		/// Each construction replaces the shared static set with a new default one.
		/// </summary>
		public OptionSaveSet()
		{
			Save = new OptionDataSet();
		}
		public void SaveDataPf(string name, bool d)
		{
			BinaryLoad.SetPlayerPrefs<OptionDataSet>(name, Save);
		}
		
		/// <summary>
		/// The current set is passed in with the key, and the result replaces it.
		/// </summary>
		public void LoadDataPf(string name)
		{
			Save = BinaryLoad.GetPlayerPrefs<OptionDataSet>(name, Save);
		}
	}
	[DataContract]
	public class GameDatasData<T> where  T : class ,new()
	{
		[DataMember]
		public T saves ;

		public GameDatasData ()
		{
		}
		public void LoadData(string name)
		{
			saves = BinaryLoad.ReadToJsonSave<T>(name); 
		}

		public void SaveData(string name)
		{
			this.SaveData(name,false);
		}
		public void SaveData(string name, bool d)
		{
			BinaryLoad.WriteToJsonSave(saves, name);
		}
		public void SaveDataPf(string name, bool d){
			
			BinaryLoad.SetPlayerPrefs<T>(name, saves);
			
		}

		public void LoadDataPf(string name){
			saves = BinaryLoad.GetPlayerPrefs<T>(name, saves); 
		}

		
		/// <summary>
		/// Calls compile away unless UNITY_EDITOR is defined, and even then the dump happens only
		/// when d is true.
		/// </summary>
		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public void ToDumpJson(string name, bool d)
		{
			if (d)
			{
				BinaryLoad.DumpJson(saves, name); 
			}
		}
	}

	/// <summary>
	/// Instanced data set.
	/// </summary>
	[Obsolete]
	[DataContract]
	public abstract class InstancedDataSet<T>
	where T : class, new()
	{
		[IgnoreDataMember]
		private static T _saveSet = null;

		protected InstancedDataSet ()
		{
		}

		[IgnoreDataMember]
		public static T Save {
			get {
				return _saveSet;
			}
		}


		public static T GetSaveSet ()
		{
			// Created on first access and kept afterwards; each closed generic type has its own
			// static set.
			T so = _saveSet;
			if (so == null) {
				so = new T ();
			}
			_saveSet = so;
			return _saveSet;
		}


		public static void SetSaveSet (T o)
		{
			_saveSet = o;
		}

	}
}
//ユーザーのセーブデータ用Attachオブジェクト
[Serializable]
public class UserSavedataAttach
{
	public string name;
	public long playTime;
	public string saveTime;
	public string gameSeriale;
	
	public DataFlagSetBf values;
	
	public UserSavedataAttach()
	{
		name = string.Empty;
		playTime = 0;
		saveTime = "2015/01/01 01:01:01";
		values = new DataFlagSetBf();
		gameSeriale = string.Empty;
	}

	/// <summary>
	/// Copies fields from c, with values rebuilt as a new DataFlagSetBf from c's; a null c gives
	/// the same defaults as the parameterless constructor.
	/// </summary>
	public UserSavedataAttach(UserSavedataAttach c)
	{
		if (c == null) 
		{
			name = string.Empty;
			playTime = 0;
			saveTime = "2015/01/01 01:01:01";
			values = new DataFlagSetBf();
			gameSeriale = string.Empty;
		}
		else
		{
			name = c.name;
			playTime = c.playTime;
			saveTime = c.saveTime;
			values = new DataFlagSetBf(c.values);
			gameSeriale = c.gameSeriale;
		}
	}
}
