/*
 * Post-decode hook for LDMapBaseDataSet records that rescales map positions in place and returns
 * the same object.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using DataSet;
using UnityEngine;

namespace DataSet
{
	[CsvPostDecoderEvent("LDMapBaseDataSet")]
	public class MapBaseDataSetProcess : CsvPrePostProcessBass
	{
		public override object OnProcess(object obj)
		{
			MapBaseDataSet obj2 = obj as MapBaseDataSet;

			if( !string.IsNullOrEmpty( obj2.name ) )
			{
				// Named records map 0..4096 onto -204.8..204.8 with Y flipped: posX 2048 gives 0,
				// and posY 0 gives 204.8.
				float maxPos = 4096;
				float rateX = obj2.posX / maxPos;
				float rateY = ( maxPos - obj2.posY ) / maxPos;
				float perX = maxPos / 10;
				float perY = maxPos / 10;

				obj2.posX = ( perX * rateX ) - ( perX / 2 );
				obj2.posY = ( perY * rateY ) - ( perY / 2 );
			}
			return obj2;
		}
	}
}
