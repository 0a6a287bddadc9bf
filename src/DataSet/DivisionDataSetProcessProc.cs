/*
 * Post-decode step that returns the decoded DivisionDataSet object unchanged; the object must not
 * be null.
 */
using UnityEngine;
using DG.Tweening;

namespace DataSet
{
	public class DivisionDataSetProcessProc : CsvPrePostProcessBass	
	{
		public DivisionDataSetProcessProc() {}
		
		public override object OnProcess(object obj)
		{
			DivisionDataSet data = obj as DivisionDataSet;

			if(!string.IsNullOrEmpty(data.name)) {}
		
			return data;
		}
	}
}
