/*
 * Builds one line for each linked pair of map nodes, creates a prefab SpriteLine for each under
 * _list, and keeps them in lines in creation order. DrawLines(List<MapData>) stores the map list
 * and does the first build. DrawLinesUpdate recomputes the data from that list and applies it to
 * lines by index, so GetLineData must list the lines in the same order each time. The other
 * methods find lines by endpoint ids, move the main camera onto a line, and show or hide lines for
 * a selected group by alpha.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;
using DG.Tweening;

public class LineDrawer : MonoBehaviour {

	// スプライト線
	[SerializeField]GameObject _prefab;

	[SerializeField]Transform _list;

	[SerializeField]List<SpriteLine> lines;

	private List<MapData> _mapdata;

	//---------------------------------------------------------------------
	// Use this for initialization
	void Start()
	{}
	
	// Update is called once per frame
	void Update()
	{}

	/// <summary> 比較的重たい処理 </summary>
	private List<LineData> GetLineData(List<MapData> map)
	{
		List<LineData> lineData = new List<LineData> ();
		for (int i = 0; i < map.Count; i ++)
		{
			MapData fm = map [i];
			// A link is used only from the node with the lower id, so a link 3↔7 yields one line,
			// made while node 3 is handled.
			for (int j = 0; j < fm.link.Count; j ++) {

				// 片方だけ線を引く
				if(fm.id < fm.link[j])
				{
					// This is a linear search for each link, which makes the whole pass quadratic
					// in node count; links to ids not in map are skipped.
					MapData md = map.Find ((a) => a.id == fm.link [j]);
					if (md != null)
					{
						Vector2 from = new Vector2 (fm.posX, fm.posY);
						Vector2 dest = new Vector2 (md.posX, md.posY);
						int num = 0;
						// Same dominion: -1 gives 0, PLYER_DOMINION gives 1, any higher value
						// gives 2, and any other value keeps 0. Different dominions give 3.
						if (fm.dominion == md.dominion)
						{
							if (map[i].dominion == -1)
							{
								num = 0;
							}
							else if (map[i].dominion == DataSetDef.PLYER_DOMINION)
							{
								num = 1;
							}
							else if (map[i].dominion > DataSetDef.PLYER_DOMINION)
							{
								num = 2;
							}
						}
						else
						{
							num = 3;
						}
						// linkm is read in step with link and becomes the line's type.
						int mm = fm.linkm[j];
						// map holds the endpoint ids, the lower id first.
						lineData.Add(new LineData(from, dest, num, mm, false , new int[2]{fm.id , md.id}));
					}
				}
			}
		}

		return lineData;
	}

	private void DrawLines(List<LineData> m)
	{
		for (int i = 0 ; i < m.Count ; i ++) 
		{
			GameObject go = GameObject.Instantiate(_prefab);
			go.transform.SetParent(_list);
			// lines grows by m.Count on every call and is never cleared here.
			go.name = "line_"+i;

			SpriteLine sl = go.GetComponent<SpriteLine>();
			sl.SetTransform(m[i]);
			lines.Add(sl);
		}
	}

	/// <summary> 線を最初に引いてあとはフラグを切り替えて色調整する </summary>
	public void DrawLines(List<MapData> map)
	{
		_mapdata = map;
		DrawLines(GetLineData(_mapdata));
	}

	public void DrawLinesUpdate()
	{
		List<LineData> lineData = GetLineData (_mapdata);
		for(int i = 0; i < lines.Count ; i++)
		{
			// lineData[i] must be the same link as lines[i]; this holds while the map's links and
			// ids are the same as when the lines were drawn.
			lines[i].SetTransform(lineData[i]);
		}
	}

	public void OnLineFocus(int n , float dl)
	{
		// A camera move still running is killed, so the new one doesn't fight it.
		DOTween.Kill(Camera.main.transform);
		Vector3 mp = Camera.main.transform.position;
		// Only x and z are taken from the line, so the camera keeps its height; it moves over 1 s
		// with OutQuart after dl seconds.
		mp.x = lines[n].transform.position.x;
		mp.z = lines[n].transform.position.z;
		Camera.main.transform.DOMove(mp , 1f).SetEase(Ease.OutQuart).SetDelay(dl);
	}

	public SpriteLine GetSpriteLine(int m0 , int m1)
	{
		SpriteLine l = null;
		for (int i=0;i<lines.Count;i++)
		{
			LineData ld = lines[i].lineData;
			// Ids match in either order; the first match is returned, or null when there is none.
			if((ld.map[0] == m0 && ld.map[1] == m1) || (ld.map[0] == m1 && ld.map[1] == m0))
			{
				l = lines[i];
				break;
			}
		}
		return l;
	}

	public List<SpriteLine> GetSpriteLines(List<MapData> ms)
	{
		List<SpriteLine> m = new List<SpriteLine>();

		// ms[0] is the centre and ms must not be empty; it is paired with every other entry,
		// compared by reference.
		MapData s = ms[0];
		for(int i = 0; i < ms.Count; i ++)
		{
			if(s != ms[i])
			{
				SpriteLine l = GetSpriteLine(s.id,ms[i].id);
				if(l != null)
					m.Add(l);
			}
		}

		// Adds lines between pairs of entries whose dominion is 0, in both orders.
		for(int i = 1; i < ms.Count; i ++)
		{
			for(int j = 0; j < ms.Count; j ++)
			{
				if(ms[i] != ms[j] && ms[i].dominion == ms[j].dominion && ms[i].dominion == 0)
				{
					SpriteLine l = GetSpriteLine(ms[i].id,ms[j].id);
					if(l != null)
						m.Add(l);
				}
			}
		}

		return m;
	}

	public void SetLineColorReseet()
	{
		for(int i=0;i<lines.Count;i++)
		{
			// Every line gets full alpha back and is then updated from its data.
			lines[i].SetAlpha(1);
			lines[i].UpdatePosition();
		}
	}

	public void SetLineColor(List<MapData> ms)
	{
		List<SpriteLine> cl = GetSpriteLines(ms);
		for(int i = 0; i < lines.Count ; i ++)
		{
			// Flash is turned off on all lines, and only lines from GetSpriteLines stay visible;
			// Contains means a line listed twice is still just shown.
			lines[i].SetFlash(false);
			if(cl.Contains(lines[i]))
			{
				lines[i].SetAlpha(1);
			}
			else
			{
				lines[i].SetAlpha(0);
			}
		}
	}

	/// <summary> 完了ずみ </summary>
	public class LineData
	{
		public Vector3 from;
		public Vector3 dest;
		// 0 = 非所属
		// 1 = プレイヤー
		// 2 = エネミー
		// 3 = その間
		public int number;

		public int type;

		// 両方引かない場合は片方を反転させる用
		public bool flip;

		// ラインの始点終点id
		public int[] map;

		/// <summary>
		/// Map (x, y) becomes (x, 0, y) on the ground plane.
		/// </summary>
		public LineData(Vector2 f , Vector2 d , int n , int t , bool p , int[] mp)
		{
			from = new Vector3(f.x , 0 , f.y);
			dest = new Vector3(d.x , 0 , d.y);
			number = n;
			type = t;
			flip = p;
			map = mp;
		}
	}
}
