/*
 * Item record collection declared through LDDataSetBase, with no members of its own.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace DataSet
{
	public class LDItemDataSet : LDDataSetBase<LDItemDataSet, ItemDataSet> {}
}
