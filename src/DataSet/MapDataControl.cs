/*
 * Holds the saved state of the strategy map: every land as a MapData entry, the view and player
 * positions, mission phase, win counter, menu locks and a queue of pending enemy advances.
 * Override only updates entries already in _datas, which SetMapDataControl builds, all disabled,
 * from a base set. LoadMapdataData loads the enemy division table and picks the map file for the
 * current mission phase. LoadMapHeader then merges the base and chosen difficulty headers, and
 * Override enables the matching lands. Queries filter lands by enabled flag, dominion and head
 * flag, and GetEnemyCue takes enemy advances from the front of the queue.
 */
using CoreSystem;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
/// <summary>
/// マップデータ集合
/// </summary>
namespace DataSet
{
    /// <summary>
    /// マップデータコントロール.
    /// </summary>
    [DataContract]
    public class MapDataControl
    {
        /// <summary>
        /// Every land of the map in base-set order. The enabled flag marks lands active for the
        /// loaded difficulty, and the indexer addresses this list by position, not by id.
        /// </summary>
        [DataMember]
        List<MapData> _datas;
        /// <summary>
        /// Map view position: reset to (0, 40, 0) on construction and in SetMapDataControl, and
        /// replaced by GetStartPos.
        /// </summary>
        [DataMember]
        Vector3 _position;
		[DataMember]
		Vector3 _plyerposition;
        /// <summary>
        /// Merged header for the loaded map: the base difficulty row with the chosen difficulty row
        /// laid over it in LoadMapHeader. SetWinCount reads winData from it.
        /// </summary>
        [DataMember]
        MapBaseHeadDataSet _headData = null;

        /// <summary>
        /// マップの状態
        /// </summary>
        [DataMember]
        int _mapstate = 0;
        /// <summary>
        /// Pending enemy advances, taken from index 0 by GetEnemyCue. It is marked
        /// IgnoreDataMember, so it is not written with the rest of the state.
        /// </summary>
        [IgnoreDataMember]
        List<UIMapData> _enemyCue = null;
        [IgnoreDataMember]
        public int result = 0;
		[IgnoreDataMember]
		public UIMapData UIDatas;
		[DataMember]
		bool _firstMapScene = false;
        //-- ミッションフェーズ カウント
        [DataMember]
        int _missionPhase = 0;
        /// <summary>
        /// 勝利条件カウンタ
        /// </summary>
        [DataMember]
        int _winCount = 0;


		/// <summary>
		/// クリアー後の メニューロック処理
		/// true = ロック
		/// </summary>
		[DataMember]
		List<bool> _menuLock;

        /// <summary> コンストラクタ </summary>
        public MapDataControl()
        {
            // Height 40 is the same fixed Y that GetPos uses for land positions.
            _position = new Vector3(0.0f, 40f, 0.0f);
            _headData = null;
            _datas = new List<MapData>();
            _enemyCue = new List<UIMapData>();
            UIDatas = new UIMapData();
            _firstMapScene = false;
            _missionPhase = 0;
            _winCount = 0;
            _mapstate = 0;

			// Five lock flags, all false (unlocked); ResetMenuLock clears them without changing
			// the count.
			_menuLock = new List<bool>() { false, false, false, false, false };
        }
        /// <summary>[IX] インデックス参照 </summary>
        [IgnoreDataMember]
        public MapData this[int index]
        {
            // Positional index into _datas; use GetID to look a land up by its id.
            get { return _datas[index]; }
        }
        /// <summary>カウント</summary>
        [IgnoreDataMember]
        public int Count
        {
            // Returns 0 rather than throwing when _datas is null.
            get { return _datas != null ? _datas.Count : 0; }
        }
        /// <summary> マップポジション </summary>
        [IgnoreDataMember]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
		/// <summary> プレイヤーポジション </summary>
		[IgnoreDataMember]
		public Vector3 plyerposition
		{
			get { return _plyerposition; }
			set { _plyerposition = value; }
		}
        /// <summary> ヘッダーデータ(参照のみ) </summary>
        [IgnoreDataMember]
        public MapBaseHeadDataSet headData
        {
            get { return _headData; }
            set { _headData = value; }
        }
        /// <summary> マップ状態 </summary>
        [IgnoreDataMember]
        public UIMapState mapstate
        {
            // The state is kept as an int field so it serializes as a number. The getter converts
            // it back to UIMapState, and the setter also logs each change.
            get { return (UIMapState)Enum.ToObject(typeof(UIMapState), _mapstate); }
            set { _mapstate = (int)value; UnityEngine.Debug.Log( ("state = {0}").Params(value).Magenta()); }
        }
        /// <summary> 初回出動確認 </summary>
        [IgnoreDataMember]
        public bool firstMapScene{
			get { return _firstMapScene; }
			set{ _firstMapScene = value; }
		}
        /// <summary>ミッションフェーズ カウント </summary>
        [IgnoreDataMember]
        public int missionPhase
        {
            get { return _missionPhase; }
            set { _missionPhase = value; }
        }
        /// <summary>勝利条件カウンタ </summary>
        [IgnoreDataMember]
        public int winCount
        {
            get { return _winCount; }
            set { _winCount = value; }
        }

		/// <summary>メニューロック </summary>
		[IgnoreDataMember]
		public List<bool> menuLock
		{
			get { return _menuLock; }
			set { _menuLock = value; }
		}
        /// <summary>
        /// マップデータの初期化
        /// </summary>
        /// <param name="d">LDMapBaseDataSet データセット</param>
        public void SetMapDataControl(LDMapBaseDataSet d)
        {
            _position = new Vector3(0.0f, 40f, 0.0f);

            // Rebuilds the land list with one entry per row of d, numbered by row index and
            // overridden from that row. Each entry stays disabled until Override enables the ones
            // for the current difficulty.
            _datas.Clear();
            for (int i = 0; i < d.Count; i++)
            {
                MapData md = new MapData(i);
                md.Override(d[i]);
                md.enabled = false;
                _datas.Add(md);
            }
        }
        /// <summary>
        /// マップヘッダーの読み込み
        /// </summary>
        /// <param name="ms">mapdata"</param>
        /// <param name="md">ベースの難易度</param>
        /// <param name="od">適用する難易度</param>
        public void LoadMapHeader(string ms, int md, int od)
        {
            // Header rows for every difficulty of map ms are read from the dataset folder. md
            // selects the base row, and od selects the row whose values are laid over it.
            LDMapBaseHeadDataSet ld = AssetLoad.ReadDataSet<LDMapBaseHeadDataSet>("dataset/" + ms);

            _headData = ld.Find(a => { return a.difficulty == md; });

            MapBaseHeadDataSet hd = ld.Find(a => { return a.difficulty == od; });

            // When no row exists for od, the base header is used unchanged.
            if (hd != null)
            {
                _headData.Override(hd);
            }

            // The header's file field names the land dataset, whose rows are then merged into
            // _datas for difficulties md and od.
            LDMapBaseDataSet ms2 = AssetLoad.ReadDataSet<LDMapBaseDataSet>("dataset/" + _headData.file);
			UnityEngine.Debug.Log(ms2);
            Override(ms2, md, od);
        }
        /// <summary>
        /// 勝利条件カウントのセット
        /// </summary>
        public void SetWinCount()
        {
            // Needs the header loaded by LoadMapHeader first.
            _winCount = _headData.winData;
        }
        /// <summary>
        /// 一旦クリアー
        /// </summary>
        public void ClearData()
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                // CorpsRemove is applied to every land, enabled or not.
                _datas[i].CorpsRemove();
            }
        }
        /// <summary>
        /// オーバーライド
        /// </summary>
        /// <param name="ld">ロードデータセット</param>
        /// <param name="bdif">基本の難易度</param>
        /// <param name="dif">適正難易度</param>
        public void Override(List<MapBaseDataSet> ld, int bdif, int dif)
        {
            // Starts with every land disabled, so only lands that have a row for dif or bdif end
            // up enabled. Rows are applied in list order, so when a land has rows for both
            // difficulties, the later row's values win. Example: with bdif 0 and dif 2, rows of
            // difficulty 0 and 2 for id 5 are both applied, and a row of difficulty 1 is skipped.
            SetEnableAll(false);
            for (int i = 0; i < ld.Count; i++)
            {
                if (ld[i].difficulty == dif)
                {
                    // The land is matched by id, so _datas must already hold an entry with this id
                    // from SetMapDataControl.
                    MapData dd = _datas.Find(a => { return a.id == ld[i].id; });
                    dd.Override(ld[i]);
                    dd.enabled = true;
                    continue;
                }else if (ld[i].difficulty == bdif)
                {
                    MapData dd = _datas.Find(a => { return a.id == ld[i].id; });
                    dd.Override(ld[i]);
                    dd.enabled = true;
                    continue;
                }
            }
        }
        /// <summary>
        /// 表示オフ
        /// </summary>
        /// <param name="e"></param>
        public void SetEnableAll(bool e)
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                _datas[i].enabled = e;
            }
        }
        /// <summary>
        /// 表示データのみ取得
        /// </summary>
        /// <returns>List</returns>
        public List<MapData> GetEnable()
        {
            // Returns a new list on each call. The MapData objects in it are the same instances
            // held in _datas.
            List<MapData> dd = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                {
                    dd.Add(_datas[i]);
                }
            }
            return dd;
        }
        /// <summary>
        /// プレイヤー・エネミーに属する表示データのみ取得
        /// </summary>
        /// <returns>List</returns>
        public List<MapData> GetEnable(int d)
        {
            // Same filter as GetEnableDminion: enabled lands whose dominion equals d.
            List<MapData> dd = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled && _datas[i].dominion == d)
                {
                    dd.Add(_datas[i]);
                }
            }
            return dd;
        }
        /// <summary>
        /// 表示データのみ取得
        /// </summary>
        /// <returns>List</returns>
        public List<MapData>[] GetEnablePlayerEnemy()
        {
            // Index 0 collects enabled lands with dominion 0. Index 1 collects enabled lands with
            // any dominion other than 0 and -1. Lands with dominion -1 and disabled lands go in
            // neither list. GetFrontLines and GetEnablePlayerMove treat index 0 as the player's
            // side and index 1 as the enemy's.
            List<MapData>[] dd = { new List<MapData>(), new List<MapData>() };

            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                {
                    if (_datas[i].dominion == 0)
                    {
                        dd[0].Add(_datas[i]);
                        continue;
                    }
                    if (_datas[i].dominion != -1)
                    {
                        dd[1].Add(_datas[i]);
                        continue;
                    }
                }
            }
            return dd;
        }
        /// <summary>
        /// プレイヤー・エネミーに属する表示データのみ取得
        /// </summary>
        /// <returns>List</returns>
        public List<MapData> GetEnableDminion(int d)
        {
            List<MapData> dd = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled && _datas[i].dominion == d)
                {
                    dd.Add(_datas[i]);
                }
            }
            return dd;
        }
        /// <summary>
        /// プレイヤー・エネミーに属する本拠地表示データのみ取得
        /// </summary>
        /// <param name="d">プレイヤー　０　エネミー　1　</param>
        /// <returns>List</returns>
        public List<MapData> GetEnableDminionHead(int d)
        {
            List<MapData> dd = new List<MapData>();
            // Filters the dominion-d lands a second time, down to those flagged as head.
            List<MapData> dl = GetEnableDminion(d);

            for (int i = 0; i < dl.Count; i++)
            {
                if(dl[i].head)
                {
                    dd.Add(dl[i]);
                }
            }
            return dd;
        }
        /// <summary>
        /// プレイヤー・エネミーに属する本拠地表示データのカウント
        /// </summary>
        /// <param name="d">プレイヤー or エネミー</param>
        /// <param name="b">dnの場合　true... = n :false... != n</param>
        /// <returns></returns>
        public int GetEnableDminionHeadCount(int d, bool b = true)
        {
            int c = 0;
            for (int i = 0; i < _datas.Count; i++)
            {
                // When b is true, counts enabled head lands with dominion d. When false, counts
                // enabled head lands of every other dominion, -1 included. Example: enabled heads
                // with dominions 0, 1 and -1 and d = 0 give 1 for b true and 2 for b false.
                if(b){
                    if (_datas[i].enabled && _datas[i].head && _datas[i].dominion == d)
                    {
                        c++;
                    }
                }else{
                    if (_datas[i].enabled && _datas[i].head && _datas[i].dominion != d)
                    {
                        c++;
                    }
                }
            }
            return c;
        }
        /// <summary>
        /// IDからMapDataを取得
        /// </summary>
        /// <param name="i">検索ID</param>
        /// <returns>該当データ or null</returns>
        public MapData GetID(int i)
        {
            // Returns null when no land has id i.
            return _datas.Find(a => { return a.id == i; });
        }
        /// <summary>
        /// 指定した土地のポジションを返す
        /// </summary>
        /// <returns>プレイヤー本拠地 or Vector3(0,40,-2)</returns>
        public Vector3 GetPos()
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                // Picks the first enabled head land in list order whose dominion is
                // DataSetDef.PLYER_DOMINION. Map posX becomes world X, map posY shifted by -2
                // becomes world Z, and height is fixed at 40. Example: posX 10 and posY 5 give
                // (10, 40, 3). With no such land, the fallback (0, 40, -2) is returned.
                if (_datas[i].enabled && _datas[i].dominion == DataSetDef.PLYER_DOMINION && _datas[i].head)
                {
                    return new Vector3(_datas[i].posX, 40f, _datas[i].posY -2.0f);
                }
            }
            return new Vector3(0.0f,40f,-2.0f);
        }
        /// <summary>
        /// 指定した土地のポジションを返す
        /// </summary>
        /// <param name="n">指定ID</param>
        /// <returns>指定ID or Vector3(0,40,-2)</returns>
        public Vector3 GetPos(int n)
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                // Matches the id regardless of the enabled flag; an unknown id gives the (0, 40,
                // -2) fallback.
                if (_datas[i].id == n)
                {
                    return new Vector3(_datas[i].posX, 40f, _datas[i].posY -2.0f);
                }
            }
            return new Vector3(0.0f, 40f, -2.0f);
        }
        /// <summary>
        /// 開始時の座標
        /// </summary>
        public void GetStartPos()
        {
            // Stores the player head position from GetPos as the map view position.
            _position = GetPos();
        }
        /// <summary>
        /// 開始時の座標
        /// </summary>
        public void GetStartPos(int n)
        {
            _position = GetPos(n);
        }
        /// <summary>
        /// 敵の侵攻
        /// </summary>
        /// <param name="f">from id</param>
        /// <param name="t">to id</param>
        /// <param name="d">[n]1-3部隊</param>
        public void AddEnemyCue(int f,int t,string[] d)
        {
            UIMapData ui = new UIMapData();

            // Both lands are looked up by id and stay null when the id is missing.
            ui.selectTown = _datas.Find(a => { return a.id == f; });
            ui.targetTown = _datas.Find(a => { return a.id == t; });

            _enemyCue.Add(ui);
        }
        /// <summary>
        /// 敵の侵攻先
        /// </summary>
        public void AddEnemyCue(UIMapData m)
        {
            _enemyCue.Add(m);
        }
        /// <summary>
        /// 敵の侵攻先
        /// </summary>
        public void AddEnemyCue(List<UIMapData> m)
        {
            for(int i=0; i<m.Count; i++)
            {
                _enemyCue.Add(m[i]);
            }
        }
		/// <summary>
		/// 突撃部隊の追加
		/// </summary>
		public void AddEnemyCueReinforcements()
		{
			UIMapData ui = new UIMapData();
			// The entry is queued only when SetReinDivision reports a count above zero.
			if (ui.SetReinDivision() > 0)
			{
				_enemyCue.Add(ui);
			}
		}
		/// <summary>
		/// 敵の侵攻先
		/// </summary>
		public void AddEnemyCueReset(UIMapData uc)
		{
			// Inserted at the front, so the next GetEnemyCue returns this entry before older ones.
			_enemyCue.Insert(0,uc);
		}
			
        /// <summary>
        /// 敵の侵攻先再取得
        /// </summary>
        public void ClearEnemyCue()
        {
            _enemyCue.Clear();
        }
        /// <summary>
        /// 敵の侵攻先
        /// </summary>
        public UIMapData GetEnemyCue(UIMapData ui)
        {
            UIMapData ud = null;
            // Takes the front entry, copies it into ui through Set, removes it and returns the
            // removed entry. On an empty queue it returns null and leaves ui as it was.
            if (_enemyCue.Count > 0)
            {
                ud = _enemyCue[0];
                ui.Set(_enemyCue[0]);
                _enemyCue.RemoveAt(0);
            }
            UnityEngine.Debug.Log("GetEnemyCue.Count = " + _enemyCue.Count);
            return ud;
        }
		/// <summary>敵ターゲットキューの数</summary>
		public int CountEnemyCue{ get{ return _enemyCue.Count; }}
        /// <summary>敵ターゲットキューの有無</summary>
        public bool IsEnemyCue { get { return _enemyCue.Count > 0; } }
        /// <summary>
        /// FrontLines 快適な Linq クエリが無いだと・・・？
        /// </summary>
        public class FrontLines : Dictionary<MapData, List<MapData>>
        {
            /// <summary>
            /// Set by GetFrontLines when any player land bordering an enemy land has a corps.
            /// </summary>
            public bool upper;
        }
        /// <summary>
        /// フロント情報の取得（快適な Linq クエリが無いだと・・・？）
        /// </summary>
        /// <returns>フロント敵「プレイヤー所有土地」, List<MapData>フロント「敵陣土地」</returns>
        public FrontLines GetFrontLines()
        {
            FrontLines ds = new FrontLines();
            // For each enabled enemy land, its link ids are looked up among enabled player lands.
            // The enemy land becomes a key only when at least one neighbour matches. Example: an
            // enemy land linking ids 3, 4 and 9, where 3 and 9 are player lands, maps to a list of
            // those two lands.
            List<MapData>[] pe = GetEnablePlayerEnemy();

            for (int i = 0; i < pe[1].Count; i++)
            {
                List<MapData> ls = new List<MapData>();
                int[] ln = pe[1][i].GetLink();
                for (int l = 0; l < ln.Length; l++)
                {
                    MapData md = pe[0].Find(a => { return a.id == ln[l]; });

                    if (md != null)
                    {
                        if (md.IsCorps())
                        {
                            ds.upper = true;
                        }
                        ls.Add(md);
                    }
                }
                if (ls.Count > 0)
                {
                    ds[pe[1][i]] = ls;
                }
            }
            return ds;
        }
        /// <summary>
        /// プレイヤーの移動可能な土地の取得
        /// </summary>
        public List<MapData> GetEnablePlayerMove(MapData mp, UIMapData um, bool ub = false)
        {
            List<MapData> dd = new List<MapData>();
            // The start land is always the first entry; when divisions are locked, it is the only
            // one.
            dd.Add(mp);
            //-- 選択部隊数が0の場合はアンロック
            if (um.IsUnLockDivisions)
            {
                List<MapData>[] pe = GetEnablePlayerEnemy();
                int dc = um.GetDivisionCount();
                int[] lds = um.GetLands();
                int[] ln = mp.GetLink();
                // GetLinkM is read in parallel with GetLink, one value per link at the same index.
                int[] lnm = mp.GetLinkM();
                for (int l = 0; l < ln.Length; l++)
                {
                    MapData md = pe[1].Find(a => { return a.id == ln[l]; });

                    if (md != null)
                    {
                        Debug.Log(("c = {0} {1}={2}:{3}={4}:{5}={6}" ).Tests( md.dominion, lds[0], lnm[l], lds[1], lnm[l], lds[2], lnm[l]));
                        // A neighbouring enemy land is reachable when its link value is 0, or when
                        // the value matches none of the three values from um.GetLands. Example:
                        // lands {2, 0, 0} block a link valued 2 and allow one valued 5.
                        if (md.dominion != 0 && (lnm[l] == 0 || lds[0] != lnm[l] && lds[1] != lnm[l] && lds[2] != lnm[l]))
                        {
                            dd.Add(md);
                        }
                    }
                }
                for (int i = 0; i < pe[0].Count; i++)
                {
                    // With ub, every enabled player land is added, mp included a second time.
                    // Otherwise, only other player lands for which IsCorpsCount(dc) holds are
                    // added, dc being the selected division count.
                    if (ub)
                    {
                        dd.Add(pe[0][i]);
                    }
                    else if ((pe[0][i] != mp) && pe[0][i].IsCorpsCount(dc))
                    {
                        dd.Add(pe[0][i]);
                    }
                }
            }
            return dd;
        }
        /// <summary>
        /// ディビジョン場所を都市に
        /// </summary>
        public void SetDiv2TownPosion()
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                MapData md = _datas[i];
                if (md.IsCorps())
                {
                    // Each corps land's divisions are resolved against the saved division set and
                    // given the land id as their position.
                    MapDivisions divs = md.GetCorps2Div( UserDataSet.Save.divisions);
                    for(int l = 0; l < divs.Count; l++)
                    {
                        divs[l].position = md.id;
                    }
                }

            }
        }
		/// <summary>
		/// マップデータの初期化
		/// 制圧ランク差分処理を含む
		/// 
		/// </summary>
		/// <param name="n"></param>
		public void LoadMapdataData(int n)
		{
			// The phase is stored before loading; the parameterless overload picks the map from
			// the phase held in UserDataSet.Save.mapData.
			missionPhase = n;
			LoadMapdataData();
		}
        /// <summary>
        /// マップデータの初期化
        /// 制圧ランク差分処理を含む
        /// </summary>
        public void LoadMapdataData()
        {
            // The save's difficulty selects the enemy division table file. It also selects the
            // header overlay applied over base difficulty 0.
            int d = UserDataSet.Save.gameData.difficulty;

			string fp = ("dataset/LDDivisionDataSet_{0}").Params(d);

			//-- SAVE
			UserDataSet.enemyDivisions = AssetLoad.ReadDataSet<LDDivisionDataSet > (fp);

            // The mission's mapdata list is indexed by the mission phase, so the phase must lie
            // within that list.
            string ms = UserDataSet.Save.gameData.missionData.mapdata[UserDataSet.Save.mapData.missionPhase];

            LoadMapHeader(ms, 0, d);

            // Runs after the header load because it reads the enemy list from the saved map
            // header.
            CreateDivisionData();
        }
        /// <summary>
        /// マップデータ から DivisionData を作成
        /// </summary>
        public void CreateDivisionData()
        {
            // Enemy divisions and units in the save are cleared first, so each call rebuilds them
            // from the header. Blank entries in the enemy list are skipped.
            List<string> ldc = UserDataSet.Save.mapData.headData.enemys;
            UserDataSet.Save.divisions.enemy.Clear();
            UserDataSet.Save.unitData.enemy.Clear();

            for (int i = 0; i < ldc.Count; i++)
            {
                if (!string.IsNullOrEmpty(ldc[i]))
                {
                    UserDataSet.Save.divisions.CreateDivisionData(-1, ldc[i], 0, true);
                }
            }
        }
        /// <summary>
        /// メニューロックのリセット
        /// </summary>
        public void ResetMenuLock()
        {
            // Keeps the number of flags and sets each one back to false.
            for (int i = 0; i < _menuLock.Count; i++)
            {
                _menuLock[i] = false;
            }
        }
    }
}
