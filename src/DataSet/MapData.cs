/*
 * Holds the changeable state of one map node and reads its fixed data through
 * LDMapBaseDataSet.Instance[_idx]. The changeable state is three corps slots of division ids, four
 * material slots, dominion, country, the head and enabled flags, and difficulty. Only the
 * underscore fields are serialized; every property is marked to be ignored. Most methods read or
 * rewrite the three corps slots. They resolve ids to DivisionData from a passed list, a
 * DivisionDataControl or UserDataSet.Save.divisions, and many set each moved division's position
 * to this node's id, or to -1 when it leaves. Other methods build index codes for moves and
 * removals, or test whether another node can be attacked from here.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DG.Tweening;
using UnityEngine.Networking;
using Text = TMPro.TextMeshProUGUI;
using Image = UnityEngine.UI.Image;
using Color = UnityEngine.Color;
using Button = UnityEngine.UI.Button;

namespace DataSet {
	[DataContract]
	public class MapData {

		/// <summary>
		/// Index into LDMapBaseDataSet.Instance that backs every read-through property; Set does
		/// not copy it, so the copy constructor assigns it itself.
		/// </summary>
		[DataMember] int _idx;
		[DataMember] bool _head;
		[DataMember] bool _enabled;

		/// <summary>
		/// Three slots of division ids where string.Empty marks a free slot; most methods index 0
		/// to 2 directly, so the list must keep at least three entries.
		/// </summary>
		[DataMember] List<string> _corps;
		[DataMember] List<int> _material;
		[DataMember] int _dominion;
		[DataMember] int _country;
		[DataMember] int _difficulty;

		#region "IGNORE"
		/// <summary>
		/// Looked up again on every access, so all read-through properties follow whatever the base
		/// data set holds at that moment.
		/// </summary>
		[IgnoreDataMember] public MapBaseDataSet dataset { 
			get { return LDMapBaseDataSet.Instance[_idx]; }
		}
		[IgnoreDataMember] public int id { 
			get { 
				return dataset.id; 
			}
		}
		[IgnoreDataMember] public string name { 
			get { return dataset.name; }
		}
		[IgnoreDataMember] public float posX { 
			get { return dataset.posX; }
		}
		[IgnoreDataMember] public float posY { 
			get { return dataset.posY; }
		}
		[IgnoreDataMember] public List<int> link { 
			get { return dataset.link; }
		}
		[IgnoreDataMember] public List<int> linkm { 
			get { return dataset.linkm; }
		}
		[IgnoreDataMember] public bool head {
			get { return _head; }
			set { _head = value; }
		}
		[IgnoreDataMember] public bool enabled { 
			get { return _enabled; }
			set { _enabled = value; }
		}
		[IgnoreDataMember] public List<int> geograph { 
			get { return dataset.geograph; }
		}
		[IgnoreDataMember] public List<string> corps { 
			get { return _corps; }
			set { _corps = value; }
		}
		[IgnoreDataMember] public List<int> material { 
			get { return _material; }
			set { _material = value; }
		}
		[IgnoreDataMember] public int dominion {
			get { return _dominion; }
			set { _dominion = value; }
		}
		[IgnoreDataMember] public int country {
			get { return _country; }
			set { _country = value; }
		}
		[IgnoreDataMember] public int structure {
			get { return dataset.structure; }
		}
		[IgnoreDataMember] public int admin {
			get { return dataset.admin; }
		}
		/// <summary>
		/// Has no setter; only Init, Set and Override change the backing field.
		/// </summary>
		[IgnoreDataMember] public int difficulty {
			get { return _difficulty; }
		}
		#endregion


		public MapData() {
			Init(0);
		}
		public MapData(int n) {
			Init(n);
		}
		public MapData(MapData d) {
			_idx = d._idx;
			this.Set(d);
		}
		/// <summary>
		/// Resets to an empty node: three empty corps slots, four materials of -1, and no country
		/// or dominion (-1).
		/// </summary>
		void Init(int n) {
			_idx = n;
			_enabled = false;
			_head = false;
			_corps = ListExtensions.New<string>(string.Empty, 3);
			_material = new List<int>() {-1,
										-1,
									    -1,
										-1};
			_country = -1;
			_dominion = -1;
			_difficulty = 0;
		}
		/// <summary>
		/// Copies every serialized field except _idx.
		/// </summary>
		public void Set(MapData d) {
			_enabled = d._enabled;
			_head = d._head;
			_corps = d._corps.Copy();
			_material = d._material.Copy();
			_country = d._country;
			_dominion = d._dominion;
			_difficulty = d._difficulty;
		}
		/// <summary>
		/// Merges base data over the current state: corps entries that are not empty, materials
		/// that are not -1, and a country or dominion that is not -1 replace current values, while
		/// head and difficulty are always overwritten. For example, current corps ["a","",""] with
		/// base ["","b",""] becomes ["a","b",""].
		/// </summary>
		public void Override(MapBaseDataSet d) {
			_head = d.head;
			for (int i = 0; i < _corps.Count; i++) {
				if (d.corps [i] != string.Empty)
					_corps [i] = d.corps [i];
			}
			for (int i = 0; i < _material.Count; i++) {
				if (d.material[i] != -1)
					_material [i] = d.material[i];
			}
			if (d.country != -1)
				_country = d.country;
			if (d.dominion != -1)
				_dominion = d.dominion;
			
			_difficulty = d.difficulty;
		}
		/// <summary>
		/// Resets state to the base data but leaves _enabled and _difficulty unchanged.
		/// </summary>
		public void Restor() {
			_head = dataset.head;
			_corps = dataset.corps.Copy();
			_material = dataset.material.Copy();
			_country = dataset.country;
			_dominion = dataset.dominion;
		}
		public int[] GetLink() {
			List<int> ls = new List<int>();
			for (int j = 0; j < link.Count; j++) {
				if (link [j] != -1)
					ls.Add (link [j]);
			}
			return ls.ToArray ();
		}
		/// <summary>
		/// Keeps each linkm entry whose matching link entry is not -1, so the result lines up index
		/// by index with GetLink; link [3,-1,5] with linkm [0,2,1] gives [0,1].
		/// </summary>
		public int[] GetLinkM() {
			List<int> ls = new List<int>();
			for (int j = 0; j < link.Count; j++) {
				if (link [j] != -1)
					ls.Add (linkm [j]);
			}
			return ls.ToArray ();
		}
		public void UpdateCorps() {
		}
		public int CountCorps() {
			int c = 0;
			for (int i = 0; i < 3; i++) {
				if (corps[i] != string.Empty)
					c++;
			}
			return c;
		}
		public int GetCorpsCount() {
			int c = 0;
			for (int i = 0; i < 3; i++) {
				if (corps[i] != string.Empty)
					c++;
			}
			return c;
		}
		/// <summary>
		/// True when the free slots number at least n; one occupied slot and n = 2 gives 3 - 1
		/// &gt;= 2, so true.
		/// </summary>
		public bool IsCorpsCount(int n) {
			return (3 - GetCorpsCount()) >= n;
		}
		public List<string> GetCorpsList() {
			List<string> ds = new List<string>();
			for (int i = 0; i < 3; i++) {
				if (corps [i] != string.Empty)
					ds.Add (corps[i]);
			}
			Debug.Log ("GetCorpsList = {0},{1},{2}".Params (corps[0],corps[1],corps[2]));
			return ds;
		}
		/// <summary>
		/// Takes the first three ids of val and clears the remaining slots; ids beyond three are
		/// ignored, and division positions are not touched.
		/// </summary>
		public void SetCorpsList(List<string> val) {
			for (int i = 0; i < 3; i++) {
				if (i < val.Count)
					corps [i] = val [i];
				else
					corps [i] = string.Empty;
			}
			Debug.Log ("SetCorpsList = {0},{1},{2}".Params (corps[0],corps[1],corps[2]));
		}
		public void SetCorps(int ix, string de) {
			corps [ix] = de;
		}
		/// <summary>
		/// Keeps the divisions of d whose id sits in a slot, in d's order.
		/// </summary>
		public List<DivisionData> GetDivsNew(List<DivisionData> d) {
			List<DivisionData> td = new List<DivisionData> ();
			for (int i = 0; i < d.Count; i++) {
				for (int j = 0; j < 3; j++) {
					if (corps [j] == d [i].id) {
						td.Add (d [i]);
						break;
					}
				}
			}
			return td;
		}
		/// <summary>
		/// For each slot, the 1-based index in d of the matching division, or 0; if an id occurs
		/// twice in d, the later index wins.
		/// </summary>
		public int[] GetCorpsMove(List<DivisionData> d) {
			List<int> ds = new List<int>();
			for ( int j = 0; j < 3; j++ ) {
				ds.Add (0);
				for (int i = 0; i < d.Count; i++) {
					if (corps[j] == d[i].id) 
						ds[j] = i + 1;
				}
			}		
			return ds.ToArray ();
		}
		/// <summary>
		/// For each slot: -1 when empty or matched at the same index as the slot, i+1 when matched
		/// elsewhere, 0 when occupied but not found; val[3] counts matches, then becomes count+1 if
		/// below d.Count, else 0. Corps ["a","b",""] with d [a,c,b] gives [-1,3,-1,3].
		/// </summary>
		public int[] GetCorpsRemove(List<DivisionData> d) {
			int[] val = new int[4];

			for ( int j = 0; j < 3; j++ ) {
				val [j] = -1;
				Debug.Log (StringExtensions.Red ("corps[{0}]({1}) = {2}".Params (j,corps[j],!corps[j].IsEmpty())));
				if (!corps [j].IsEmpty()) {
					val [j] = 0;
					for (int i = 0; i < d.Count; i++) {
						if (corps [j] == d [i].id) {
							if (j == i) {
								val [j] = -1;
								val [3]++;
							} else {
								val [j] = i + 1;
								val [3]++;
							}
						}
					}
				}
			}
			val [3] = (val [3] < d.Count) ? val [3] + 1 : 0;
			Debug.Log (StringExtensions.Red ("GetCorpsRemove = {0}.{1}.{2} {3}".Params (val [0], val [1], val [2], val [3])));
			return val;
		}
		/// <summary>
		/// Unmatched slots get negative codes: -(j+1) when st is set, otherwise numbers that
		/// continue after m's occupied slots. With two corps in m and slots 1 and 2 unmatched,
		/// those become -3 and -4.
		/// </summary>
		public int[] GetCorpsMove(List<DivisionData> d, MapData m, bool st = false) {
			int co = m.CountCorps ();
			List<int> ds = new List<int>();
			for ( int j = 0; j < 3; j++ ) {
				ds.Add (0);
				for (int i = 0; i < d.Count; i++) {
					if (corps[j] == d[i].id)  
						ds[j] = i + 1;
				}
				if(ds[j] == 0) {
					if (st)
						ds [j] = -(j + 1);
					else {
						ds [j] = -(co + 1);
						co++;
					}
				}
			}		
			return ds.ToArray ();
		}
		/// <summary>
		/// Returns the occupied slot count minus one, or -1 when d is empty; two occupied slots and
		/// a non-empty d give 1.
		/// </summary>
		public int GetCorpsMoveNew(List<DivisionData> d) {
			int val = -1;
			if (d.Count > 0) {
				for (int j = 0; j < 3; j++) {
					if (!corps[j].IsEmpty())
						val++;
				}
			}
			Debug.Log ("GetCorpsMoveNew = {0}".Params (val));
			return val;
		}
		/// <summary>
		/// Array aligned with the slots; empty slots stay null, and lookup results are stored
		/// without a null check.
		/// </summary>
		public DivisionData[] GetDivisions() {
			DivisionData[] val = new DivisionData[3];
			for (int i = 0; i < 3; i++) {
				if (!corps [i].IsEmpty()) {
					DivisionData d = UserDataSet.Save.divisions.FindDivision (corps [i]);
					val [i] = d;
				}
			}
			return val;
		}
		public List<DivisionData> GetDivisionsList() {
			List<DivisionData> val = new List<DivisionData>();
			for (int i = 0; i < 3; i++) {
				if (!corps [i].IsEmpty()) {
					DivisionData d = UserDataSet.Save.divisions.FindDivision (corps [i]);
					if(d!=null)
						val.Add (d);
				}
			}
			return val;
		}
		/// <summary>
		/// Unlike GetCorpsMove, an unmatched slot always gets -(j+1).
		/// </summary>
		public int[] GetCorpsMoveUnSlide(List<DivisionData> rd) {
			List<int> ds = new List<int>();
			for (int j = 0; j < 3; j++) {
				int p = -(j + 1);
				for (int i = 0; i < rd.Count; i++) {
					if (corps[j] == rd[i].id) {
						p = i + 1;
					}
				}
				ds.Add (p);
			}
			return ds.ToArray ();
		}
		/// <summary>
		/// Writes ids only; unlike CorpsSet, no division's position changes.
		/// </summary>
		public void SetCorps(List<DivisionData> d) {
			for (int i = 0; i < 3; i++) {
				if (i < d.Count) {
					corps [i] = d [i].id;
				} else {
					corps[i] = string.Empty;
				}
			}
		}

		/// <summary>
		/// Clears position on the divisions currently here first, so divisions that stay end up
		/// with this id rather than -1.
		/// </summary>
		public void SetCorps(List<DivisionData> d, List<DivisionData> dl) {
			MapDivisions ds = GetCorps2Div ();
			for (int j = 0; j < ds.Count; j++) {
				ds [j].position = -1;
			}
			for (int i = 0; i < 3; i++) {
				if (i < d.Count) {
					corps [i] = d [i].id;
					d [i].position = this.id;
				} else {
					corps[i] = string.Empty;
				}
			}
		}

		public bool IsCorps() {
			bool val = false;
			for (int i = 0; i < 3; i++)
				val = corps [i] != string.Empty ? true : val;
			return val;
		}

		/// <summary>
		/// Order matters: de is emptied before d.from is placed into it, while d.dest is appended
		/// here behind any remaining corps.
		/// </summary>
		public void CorpsShift(MapData de, MapDivisions d) {
			de.CorpsRemove ();
			CorpsAdd (d.dest);
			de.CorpsSet (d.from);
		}

		/// <summary>
		/// Does nothing when dv is absent; otherwise drops it, sets its position to -1 and packs
		/// the remaining ids into the front slots.
		/// </summary>
		public void CorpsRemove(DivisionData dv) {
			if (corps.Contains (dv.id)) {
				List<string> ds = new List<string> ();
				for (int j = 0; j < 3; j++) {
					if (corps [j] != string.Empty) {
						if (corps [j] == dv.id)
							dv.position = -1;
						else
							ds.Add (corps [j]);
					}
				}
				for (int i = 0; i < 3; i++) {
					if (i < ds.Count)
						corps [i] = ds [i];
					else
						corps [i] = string.Empty;
				}
			}
		}
		/// <summary>
		/// Every occupied slot must resolve in the saved divisions, because the result is used
		/// without a null check.
		/// </summary>
		public void CorpsRemove() {
			for (int i = 0; i < 3; i++) {
				if (corps [i] != string.Empty) {
					DivisionData d = UserDataSet.Save.divisions.FindDivision (corps [i]);
					d.position = -1;
					corps [i] = string.Empty;
				}
			}
		}
		/// <summary>
		/// Returns the divisions whose CheckAlive() is above zero; corps is not changed.
		/// </summary>
		public List<DivisionData> CorpsRemoveDie(List<DivisionData> dl) {
			List<DivisionData> dd = new List<DivisionData> ();
			for (int j = 0; j < dl.Count; j++) {
				if (dl [j].CheckAlive () > 0) {
					dd.Add (dl [j]);
				}
			}
			return dd;
		}
		public void CorpsSet(List<DivisionData> d) {
			for (int i = 0; i < 3; i++) {
				if (i < d.Count) {
					corps [i] = d [i].id;
					d [i].position = this.id;
				} else {
					corps[i] = string.Empty;
				}
			}
		}
		/// <summary>
		/// Appends after the packed existing ids and sets each added division's position here; ids
		/// past the third slot are dropped from corps even though their position was set, so
		/// callers pass at most the free slot count, as SetEnemyReinforcements does.
		/// </summary>
		public void CorpsAdd(List<DivisionData> d) {
			List<string> ds = new List<string> ();
			for (int j = 0; j < 3; j++) {
				if (corps [j] != string.Empty)
					ds.Add (corps [j]);
			}
			for (int i = 0; i < d.Count; i++) {
				ds.Add (d [i].id);
				d [i].position = this.id;
			}
			for (int j = 0; j < 3; j++) {
				if (j < ds.Count)
					corps [j] = ds [j];
				else
					corps [j] = string.Empty;
			}
		}

		public void TownShift(int dm) {
			dominion = dm;
		}

		/// <summary>
		/// Resolves ids from dl when it is given, otherwise from the saved divisions, and skips ids
		/// that are not found.
		/// </summary>
		public MapDivisions GetCorps2Div(List<DivisionData> dl = null) {
			List<DivisionData> dd = new List<DivisionData> ();
			for (int i = 0; i < 3; i++) {
				if (!corps [i].IsEmpty ()) {
					DivisionData d = (dl != null) ? dl.Find (a => a.id == corps [i]) : UserDataSet.Save.divisions.FindDivision (corps [i]);
					if(d!=null)
						dd.Add (d);
				}
			}
			return new MapDivisions (dd);
		}

        /// <summary>
        /// Get the compliment
        /// </summary>
        public List<DivisionData> GetCorps2DivComp(List<DivisionData> dl) {
            var dd = new List<DivisionData>();
            for (int j = 0; j < dl.Count; j++)
            { 
                var d = dl[j];
                for (int i = 0; i < 3; i++)
                {
                    if (dl[j].id == corps[i])
                    {
                        d = null;
                        break;
                    }
                }
                if (d != null)
                    dd.Add(d);
            }
            return dd;
        }

        /// <summary>
        /// Get the corps2 Div.
        /// </summary>
        public MapDivisions GetCorps2Div(bool[] bc, List<DivisionData> dl) {
			List<DivisionData> dd = new List<DivisionData> ();
			List<DivisionData> df = new List<DivisionData> ();
			for (int i = 0; i < 3; i++) {
				DivisionData d = dl.Find (a => a.id == corps [i]);
				if(d!=null) {
					if(bc[i])
						dd.Add (d);
					else
						df.Add (d);
				}
			}
			string[] str = new string[2]{ string.Empty,string.Empty };
			int j;
			for (j = 0; j < dd.Count; j++)
				str [0] += (dd [j].index + ",");
			for (int i = 0; i < df.Count; i++)
				str [1] += (df [i].index + ",");
			Debug.LogFormat ("GetCorps2Div dest= {0} from= {1}", str [0], str [1]);
			return new MapDivisions (dd, df);
		}

        /// <summary>
        /// Get the corps2 Div.
        /// </summary>
        public MapDivisions GetCorps2AliveDiv(bool[] bc, List<DivisionData> dl)
        {
            List<DivisionData> dd = new List<DivisionData>();
            List<DivisionData> df = new List<DivisionData>();
            
            for (int i = 0; i < 3; i++)
            {
                DivisionData d = dl.Find(a => a.id == corps[i]);
                if (d != null && d.CheckAlive() > 0 )
                {
                    if (bc[i])
                        dd.Add(d);
                    else
                        df.Add(d);
                }
            }
            string[] str = new string[2] { string.Empty, string.Empty };
            int j;
            for (j = 0; j < dd.Count; j++)
                str[0] += (dd[j].index + ",");
            for (int i = 0; i < df.Count; i++)
                str[1] += (df[i].index + ",");
            Debug.LogFormat("GetCorps2Div dest= {0} from= {1}", str[0], str[1]);
            return new MapDivisions(dd, df);
        }

        /// <summary>
        /// Get the corps2 Div.
        /// </summary>
        public MapDivisions GetCorps2AliveDiv(List<DivisionData> dl) {
			List<DivisionData> dd = new List<DivisionData> ();
			for (int i = 0; i < 3; i++) {
				DivisionData d = dl.Find (a => a.id == corps [i]);
				if(d!=null && d.CheckAlive () > 0 )
					dd.Add (d);
			}
			string[] str = new string[2]{ string.Empty,string.Empty };
			for (int i = 0; i < dd.Count; i++)
				str [0] += (dd [i].index + ",");
			Debug.LogFormat ("GetCorps2Div dest= {0} from= {1}", str [0], str [1]);
			return new MapDivisions (dd, null);
		}

		public MapDivisions GetCorps2Div(DivisionDataControl dvc) {
			List<DivisionData> dd = new List<DivisionData> ();
			for (int i = 0; i < 3; i++) {
				DivisionData d = dvc.FindDivision (corps[i]);
				if (d != null)
					dd.Add (d);
			}
			return new MapDivisions (dd);
		}

		/// <summary>
		/// True when m.id is among the links and, for that link, a non-zero linkm value matches no
		/// division's land in dv. With link [4,7], linkm [0,2], m.id 7 and a division whose land is
		/// 2, the result is false.
		/// </summary>
		public bool GetMapAttack(MapData m,DivisionData[] dv) {
			bool val = false;
			int[] li = GetLink ();
			int[] lm = GetLinkM ();

			string str = "GetMapAttack(" + id + "->" + m.id + ") = ";
			for (int j = 0; j < li.Length; j++)
				str += (li [j] + ",");
			Debug.Log (str);
			
			for ( int i = 0; i < li.Length; i++ ) {
				if ( li[i] == m.id ) {
					val = true;
					if ( lm [i] != 0 ) {
						for (int j = 0; j < dv.Length; j++) {
							if (dv [j] != null) {
								if (lm [i] == dv [j].land)
									val = false;
							}
						}
					}
				}
			}
			return val;
		}

		/// <summary>
		/// Moves up to 3-c divisions off the front of e, consuming them, into the free slots, and
		/// records a UIMapData whose selectIndex is the first filled slot. With c = 1 and five
		/// enemies, two move and three stay in e.
		/// </summary>
		public void SetEnemyReinforcements(List<UIMapData> ret,List<DivisionData> e) {
			int c = CountCorps();
			if(c<3&&e.Count>0) {
				UIMapData uet = new UIMapData ();
				uet.selectTown = this;
				uet.selectIndex = c;
				List<DivisionData> dt = new List<DivisionData>();
				for (int j = 0; j < 3-c; j++) {
					if(e.Count>0) {
						dt.Add (e [0]);
						e.RemoveAt (0);
					}
				}
				CorpsAdd (dt);
				ret.Add (uet);
			}
		}
	} 
}
