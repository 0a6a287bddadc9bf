/*
 * Serializable record holding one integer index, with a loader type built on the generic
 * LDDataSetBase; the copy constructor and Set copy the index from another instance.
 */
using UnityEngine;
using DataSet;
using System.Runtime.Serialization;

namespace DataSet {
	///////////////////////////////////////////////////////////
	//Data common all
	public class LDDialogScriptDataSet : LDDataSetBase<LDDialogScriptDataSet, DialogScriptDataSet>
	{
	}
	
	
	///////////////////////////////////////////////////////////////////
	//data
	[DataContract]
	public class DialogScriptDataSet : DataSetBase
	{
		[DataMember]public int index;
		
		/// <summary>
		/// コンストラクター。
		/// </summary>
		public DialogScriptDataSet()
		{
			index = 0;
		}
	    
		public DialogScriptDataSet(DialogScriptDataSet dat)
		{
			Set(dat);
		}
	    
		public void Set(DialogScriptDataSet dat)
		{
			// A null dat throws NullReferenceException here.
			this.index = dat.index;	
		}
	}
}
