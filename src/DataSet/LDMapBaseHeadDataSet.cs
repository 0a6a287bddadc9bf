/*
 * Plain generic list of MapBaseHeadDataSet records with no added members.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace DataSet
{
	public class LDMapBaseHeadDataSet : System.Collections.Generic.List<MapBaseHeadDataSet> {}
}
