/*
 * Keeps a newest-first list of log lines capped at MaxLine entries; only the list itself is marked
 * for serialization, and the cap is not.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using System.Collections.Generic;
using System.Runtime.Serialization;

[DataContract]
public class ActiveLogControl
{
	[DataMember]
	List<string> _ActiveLog;

	[IgnoreDataMember]
	int MaxLine = 20;

	public ActiveLogControl()
	{
		_ActiveLog = new List<string>();
	}
	public ActiveLogControl(int n)
	{
		MaxLine = n;
		_ActiveLog = new List<string>();
	}
	[IgnoreDataMember]
	public List<string> ActiveLog{ get { return _ActiveLog; } }
	[IgnoreDataMember]
	public int Count{ get { return _ActiveLog.Count; } }

	public void AddActiveLog(string s)
	{
		_ActiveLog.Insert(0, s);
		// The new line goes in at the front, so removing index MaxLine drops the oldest entry:
		// with MaxLine 20, the 21st add leaves entries 0 to 19.
		if(_ActiveLog.Count > MaxLine)
		{
			_ActiveLog.RemoveAt(MaxLine);
		}
	}
	public void ClearActiveLog()
	{
		_ActiveLog.Clear();
	}
}
