/*
 * Pairs a dest list of DivisionData with an optional from list, filled directly or from a
 * UIMapData's divisions and unselected units.
 */
namespace DataSet
{
	using System.Collections.Generic;

	public class MapDivisions
	{
		public List<DivisionData> dest = null;
		public List<DivisionData> from = null;

		public MapDivisions()
		{
			dest = null;
			from = null;
		}

		public MapDivisions( List<DivisionData> d )
		{
			dest = d;
			from = null;
		}
		public MapDivisions( List<DivisionData> d, List<DivisionData> f )
		{
			dest = d;
			from = f;
		}

		public MapDivisions( UIMapData um )
		{
			dest = um.GetDivisions();
			from = um.unselectUnit;
		}

		/// <summary>
		/// Indexing reads only dest.
		/// </summary>
		public DivisionData this[ int index ]
		{
			get{ return dest[index]; }
		}

		/// <summary>
		/// Count is 0 when dest is null and never counts from.
		/// </summary>
		public int Count
		{
			get{ return dest != null ? dest.Count : 0; }
		}
	}
}
