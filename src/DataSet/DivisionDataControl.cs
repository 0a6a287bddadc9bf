/*
 * Holds the player's and the enemy's division lists and builds enemy divisions and their units
 * from the division and unit template tables. The constructor creates the player divisions, while
 * enemy divisions are appended by CreateDivisionData. That method copies a DivisionDataSet
 * template and, through CreateEnemyUnits, turns each template slot into a UnitData added to
 * UserDataSet.Save.unitData.enemy, storing that list position back in the division's divs. Unit
 * level and random equipment depend on difficulty, turn count, stored flags and the mission index
 * mapped through GetRandomRank. The lookup methods search these lists by list position, by the
 * divisions' own index field or by id, and GetDifference compares the weighted HP of two division
 * lists.
 */
using UnityEngine;
using CoreSystem;

namespace DataSet
{
    /// <summary>
    /// 師団データ操作クラス
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class DivisionDataControl : DataSetBase
    {
        #region ----Internal Class
        /// <summary>
        /// Formation record for field battles; each new instance starts with six unit slots and a
        /// leader, all set to -1.
        /// </summary>
        [System.Runtime.Serialization.DataContract()]
        public class PlayerStor
        {
            public PlayerStor()
            {
                divs = new System.Collections.Generic.List<int>() { -1, -1, -1, -1, -1, -1 };
                leader = -1;
            }
            [System.Runtime.Serialization.DataMember()]
            public System.Collections.Generic.List<int> divs;
            [System.Runtime.Serialization.DataMember()]
            public int leader;
        }
        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public DivisionDataControl()
        {
            // Builds 30 player divisions whose index equals their list position and whose id is
            // "p" plus that position in four digits, so position 7 gets "p0007";
            // FindDivision(string) relies on that "p" to pick the player list. ResetUnique
            // receives the one-based number.
            _player = new System.Collections.Generic.List<DivisionData>();
            for (int i = 0; i < 30; i++)
            {
                DivisionData DD = new DivisionData();
                DD.index = i;
                DD.id = "p" + i.ToString("0000");
                DD.ResetUnique(i + 1);
                _player.Add(DD);
            }
            _playerStor = new System.Collections.Generic.List<PlayerStor>();
            // Creates 96 formation records, each with the six -1 slots and -1 leader set by
            // PlayerStor's constructor.
            for (int i = 0; i < 96; i++)
            {
                _playerStor.Add(new PlayerStor());
            }
        }

        #region ----プレイヤー師団データ
        /// <summary>
        /// Serialized under the field name because the public property is excluded from the
        /// contract, so renaming this field changes the stored member name.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private System.Collections.Generic.List<DivisionData> _player;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public System.Collections.Generic.List<DivisionData> player
        {
            // A null list is replaced with an empty one on read, so callers never get null even
            // when the constructor did not run; the setter accepts null and the next read replaces
            // it.
            get
            {
                // シーンによって初期化されない問題対策
                _player = _player ?? new System.Collections.Generic.List<DivisionData>();
                return _player;
            }
            set
            {
                _player = value;
            }
        }
        #endregion

        #region ----プレイヤー師団【旧データ】
        /// <summary>
        /// Not marked as a data member, so under the data contract it is neither written nor read
        /// back.
        /// </summary>
        [System.Obsolete]
        private System.Collections.Generic.List<DivisionData> _players;
        [System.Obsolete]
        public System.Collections.Generic.List<DivisionData> players
        {
            get
            {
                return _players;
            }
            set
            {
                _players = value;
            }
        }
        [System.Obsolete]
        public int selectPlayers { get; set; }
        #endregion

        #region ----敵師団データ
        /// <summary>
        /// No enemy divisions are created by the constructor; they are appended by
        /// CreateDivisionData and found by their index field rather than by list position.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private System.Collections.Generic.List<DivisionData> _enemy;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public System.Collections.Generic.List<DivisionData> enemy
        {
            // Same null-to-empty replacement as the player getter.
            get
            {
                // シーンによって初期化されない問題対策
                _enemy = _enemy ?? new System.Collections.Generic.List<DivisionData>();
                return _enemy;
            }
            set
            {
                _enemy = value;
            }
        }
        #endregion

        #region 野戦編成（ユニットを乗せる師団が違うだけだからここに置いておく）
        /// <summary>
        /// The playerStor getter returns this field as it is, without replacing null.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<PlayerStor> _playerStor;
        [System.Runtime.Serialization.IgnoreDataMember()]
        public System.Collections.Generic.List<PlayerStor> playerStor
        {
            get
            {
                return _playerStor;
            }
            set
            {
                _playerStor = value;
            }
        }
        #endregion

        [System.Runtime.Serialization.DataMember()]
        private System.Collections.Generic.List<int> _group;

        /// <summary>
        /// ユニットデータインデックスに該当する師団の検索＋取得
        /// </summary>
        /// <param name="ud">ユニットインデックス</param>
        /// <returns>師団データ</returns>
        public DivisionData GetDivisionData(UnitData ud)
        {
            DivisionData dd = null;
            // Chooses the list by the unit's EnemyDivision flag, then returns the first division
            // in list order that holds ud.index in one of its DIVISIONDATASET_DIVS slots.
            // Divisions whose CheckUnit() is zero or less are skipped, and null means no division
            // matched.
            if (!ud.EnemyDivision)
            {
                for (int d = 0; d < this.player.Count; d++)
                {
                    if (this.player[d].CheckUnit() <= 0) continue;
                    for (int k = 0; k < DataSetDef.DIVISIONDATASET_DIVS; k++)
                    {
                        if (this.player[d].divs[k] == ud.index)
                        {
                            dd = this.player[d];
                            // This break only leaves the slot loop; the dd check below leaves the
                            // division loop.
                            break;
                        }
                    }
                    if (dd != null) break;
                }
            }
            else
            {
                for (int d = 0; d < this.enemy.Count; d++)
                {
                    if (this.enemy[d].CheckUnit() <= 0) continue;
                    for (int k = 0; k < DataSetDef.DIVISIONDATASET_DIVS; k++)
                    {
                        if (this.enemy[d].divs[k] == ud.index)
                        {
                            dd = this.enemy[d];
                            break;
                        }
                    }
                    if (dd != null) break;
                }
            }
            return dd;
        }

        /// <summary>
        /// 総HPの差を出力
        /// </summary>
        /// <param name="pd">プレイヤー側師団リスト</param>
        /// <param name="ed">敵側師団リスト</param>
        /// <returns>引き分けなら-1、それ以外は0までの割合（プレイヤーが攻め側でHP6割なら0.6）</returns>
        public double GetDifference(System.Collections.Generic.List<DivisionData> pd, System.Collections.Generic.List<DivisionData> ed)
        {
            // Each side's total is the sum, over occupied slots (CheckUnit(i)), of HP times cost.
            // The result is the player total over both totals: player 300 and enemy 200 gives 300
            // / 500 = 0.6, and both zero gives -1.
            int CalcPDHP = 0;
            for (int d = 0; d < pd.Count; d++)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (!pd[d].CheckUnit(i)) continue;
                    CalcPDHP += pd[d].unit[i].HP * pd[d].unit[i].cost;
                }
            }
            int CalcEDHP = 0;
            for (int d = 0; d < ed.Count; d++)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (!ed[d].CheckUnit(i)) continue;
                    CalcEDHP += ed[d].unit[i].HP * ed[d].unit[i].cost;
                }
            }
            // The ratio passes through float before being returned as double, so it carries single
            // precision.
            return (CalcPDHP + CalcEDHP) == 0 ? -1 : (float)((double)CalcPDHP / (double)(CalcPDHP + CalcEDHP));
        }

        /// <summary>
        /// Returns the divisions of the chosen side whose index field equals each value of n, in
        /// the order of n; values with no division are skipped, and a value matching several
        /// divisions yields only the first.
        /// </summary>
        public System.Collections.Generic.List<DivisionData> GetDivision(int[] n, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            System.Collections.Generic.List<DivisionData> ret = new System.Collections.Generic.List<DivisionData>();
            System.Collections.Generic.List<DivisionData> d = side == DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍 ? this.player : this.enemy;
            for (int i = 0; i < n.Length; i++)
            {
                DivisionData dd = d.Find(a => a.index == n[i]);
                if (dd != null) ret.Add(dd);
            }
            return ret;
        }

        /// <summary>
        /// 師団取得（プレイヤー＆敵で共通）
        /// </summary>
        /// <param name="ix">師団インデックス</param>
        /// <param name="dm">師団保有国</param>
        /// <returns>師団データ</returns>
        public DivisionData FindDivision(int ix, int dm)
        {
            // A negative owner returns null; PLYER_DOMINION selects the player list and any other
            // non-negative value the enemy list, then the first division with the matching index
            // field is returned.
            if (dm > -1)
            {
                System.Collections.Generic.List<DivisionData> d = (dm == DataSetDef.PLYER_DOMINION) ? this.player : this.enemy;
                return d.Find(a => a.index == ix);
            }
            return null;
        }

        /// <summary>
        /// 師団取得（プレイヤー＆敵）（シリアル亚で共通）
        /// </summary>
        /// <param name="id">師団ID</param>
        /// <returns>師団データ</returns>
        public DivisionData FindDivision(string id)
        {
            // Any id containing "p" anywhere is searched in the player list, whose constructor ids
            // have that form; all other ids go to the enemy list. The match itself is on the exact
            // id.
            System.Collections.Generic.List<DivisionData> d = id.Contains("p") ? this.player : this.enemy;
            return d.Find(a => a.id == id);
        }

        /// <summary>
        /// プレイヤー師団の取得
        /// </summary>
        /// <param name="n">プレイヤー師団インデックス</param>
        /// <returns>プレイヤーの師団データ</returns>
        public DivisionData GetPlayer(int n)
        {
            // Looks up by list position, not by the index field; a position at or past the end
            // returns null.
            return (this._player.Count > n) ? this._player[n] : null;
        }

        /// <summary>
        /// Enemy divisions keyed by their index field; excluded from serialization and filled only
        /// by UpdateEnemyDic.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember()]
        private System.Collections.Generic.Dictionary<int, DivisionData> _enemyDic;
        public void UpdateEnemyDic()
        {
            // The map is built once, on the first call while it is null, and later calls keep it
            // even if _enemy has changed. Divisions sharing an index leave the last one in the
            // map.
            if (_enemyDic == null)
            {
                _enemyDic = new System.Collections.Generic.Dictionary<int, DivisionData>();
                foreach (DivisionData d in _enemy)
                {
                    this._enemyDic[d.index] = d;
                }
            }
        }
        /// <summary>
        /// 敵師団の取得
        /// </summary>
        /// <param name="n">敵師団インデックス</param>
        /// <returns>敵師団データ</returns>
        public DivisionData GetEnemy(int n)
        {
            // Linear search by the index field returning the first match; it does not read
            // _enemyDic.
            return this._enemy.Find(a => a.index == n);
        }

        public System.Collections.Generic.List<DivisionData> GetEnemys(int[] n)
        {
            System.Collections.Generic.List<DivisionData> ret = new System.Collections.Generic.List<DivisionData>();
            // Logs the requested indices and every enemy division before matching; the result is
            // then built as in GetDivision for the enemy side.
            Debug.Log("**********  _enemy");
            foreach (int t in n)
            {
                Debug.Log($"index = {t}");
            }
            foreach (DivisionData dd in _enemy)
            {
                Debug.Log($"index = {dd.index}    {dd.unique}");
            }
            for (int i = 0; i < n.Length; i++)
            {
                DivisionData dv = _enemy.Find(a => a.index == n[i]);
                if (dv != null)
                {
                    ret.Add(dv);
                    Debug.Log($"DivisionData index = {dv.index}");
                }
            }
            return ret;
        }

        /// <summary>
        /// 敵師団リストの作製
        /// </summary>
        /// <param name="pos">師団開始位置</param>
        /// <param name="legion">師団No.集</param>
        /// <param name="enemyAddLevel">敵ユニットレベル補正</param>
        public void CreateDivisionData(int pos, System.Collections.Generic.List<int> legion, int enemyAddLevel = 0)
        {
            int count = 0;

            // 一括で指定された師団を作ります
            var list = new System.Collections.Generic.List<DivisionData>();
            // Each legion number becomes a division without units, and units for all of them are
            // built afterwards in one pass with a freshly built unit cache. A number at or below
            // NONINDEX still yields an empty division in the list passed on.
            for (int i = 0; i < legion.Count; i++)
            {
                list.Add(CreateDivisionData(pos, legion[i], enemyAddLevel, false));
            }

            CreateEnemyUnits(list, enemyAddLevel);
        }
        /// <summary>
        /// 敵師団リストの作製
        /// </summary>
        /// <param name="pos">師団開始位置</param>
        /// <param name="legion">師団No.</param>
        /// <param name="enemyAddLevel">敵ユニットレベル補正</param>
        public DivisionData CreateDivisionData(int pos, int legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            DivisionData DD = new DivisionData();

            // legion is used as a position in enemyDivisionsDS, not matched against the templates'
            // index field; a value at or below NONINDEX returns an empty division that is not
            // added.
            if (legion > DataSetDef.NONINDEX)
            {
                DivisionDataSet DDS = enemyDivisionsDS[legion];
                DD.force = DDS.force;
                DD.leader = DDS.leader;
                DD.dominion = DDS.dominion;
                DD.index = DDS.index;
                DD.unique = DDS.unique;
                DD.position = pos;
                // The new division is appended to divisionD.enemy; its position comes from the
                // caller, not from the template.
                this.divisionD.enemy.Add(DD);
            }
            // With createUnitFlag the units are built at once, reusing the unit cache unless it is
            // missing or empty.
            if (createUnitFlag) CreateEnemyUnits(DD, enemyAddLevel);
            return DD;
        }
        /// <summary>
        /// 敵師団リストの作製
        /// </summary>
        /// <param name="pos">師団開始位置</param>
        /// <param name="legion">師団ID</param>
        /// <param name="enemyAddLevel">敵ユニットレベル補正</param>
        public DivisionData CreateDivisionData(int pos, string legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            DivisionData DD = new DivisionData();
            // Looks the template up by exact id; a null or empty id, or an id with no template,
            // returns an empty division that is not added. Unlike the position-based overload,
            // this one also copies the id and reinforcements.
            if (!string.IsNullOrEmpty(legion))
            {
                System.Predicate<DivisionDataSet> match = (a) => a.id == legion;
                var DDS = this.enemyDivisionsDS.Find(match);
                Debug.Log("dds({0})={1}".Params(legion, DDS));
                if (DDS != null)
                {
                    DD.force = DDS.force;
                    DD.leader = DDS.leader;
                    DD.dominion = DDS.dominion;
                    DD.index = DDS.index;
                    DD.id = legion;
                    DD.unique = DDS.unique;
                    DD.position = pos;
                    DD.reinforcements = DDS.reinforcements;
                    this.divisionD.enemy.Add(DD);
                }
            }
            if (createUnitFlag) CreateEnemyUnits(DD, enemyAddLevel);
            return DD;
        }

        /// <summary>
        /// Unit templates keyed by id, so each slot id resolves without scanning unitDS; filled by
        /// CreateCash.
        /// </summary>
        System.Collections.Generic.Dictionary<string, UnitDataSet> sc = new System.Collections.Generic.Dictionary<string, UnitDataSet>();

        private void CreateCash()
        {
            // Rebuilt from unitDS on every call; a later template with the same id replaces an
            // earlier one.
            sc = new System.Collections.Generic.Dictionary<string, UnitDataSet>();
            foreach (UnitDataSet s in this.unitDS)
            {
                sc[s.id] = s;
            }
        }
        public void CreateEnemyUnits(System.Collections.Generic.List<DivisionData> div, int adds = 0)
        {
            // A null or empty list is only reported in the log.
            if (div == null || div.Count == 0) Debug.LogError("Enemy division not found.");

            // The cache is rebuilt here so the per-division overload below reuses it instead of
            // building its own.
            CreateCash();
            Debug.Log($"敵ユニット作成＋＋＋\u3000Unit:{this.unitDS.Count} Cache:{sc.Count}");

            for (int n = 0; n < div.Count; n++) CreateEnemyUnits(div[n], adds);

            Debug.Log($"敵ユニットデータ：" + this.unitD.enemy.Count);
        }
        public void CreateEnemyUnits(DivisionData div, int adds = 0)
        {
            // Called on its own, this builds the cache only if it is missing or empty, so a cache
            // left from an earlier call is reused.
            if (sc == null || sc.Count == 0) CreateCash();

            int n1 = 0;
            int n2 = 0;
            // The turn and flag bonuses apply only when setFreeBattle returns 0. n2 is the turn
            // divided by the first TURNLEVEL entry for the difficulty, capped at the second: turn
            // 25 with entries 10 and 3 gives 2.
            if (this.setFreeBattle() == 0)
            {
                n2 = this.gameD.turn / ExtraConstants.TURNLEVEL[this.gameD.difficulty][0];
                n2 = (n2 > ExtraConstants.TURNLEVEL[this.gameD.difficulty][1]) ? ExtraConstants.TURNLEVEL[this.gameD.difficulty][1] : n2;
                n1 = (int)(CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["plusEnemyLevel"]);
            }

            Debug.Log($"師団情報[" + div.unique + "] divs：" + string.Join("/", div.enemyDivision.divs.ConvertAll(a=>a.id).ToArray()));

            // Template slot k lines up with slot k of div.divs; slots whose id is not in the cache
            // are skipped and keep their previous divs value.
            for (int k = 0; k < div.enemyDivision.divs.Count; k++)
            {
                string iD = div.enemyDivision.divs[k].id;
                if (!sc.ContainsKey(iD)) continue;

                UnitDataSet uds = sc[iD];
                // The slot's first two item values pick equipment: -1 asks for a random item of
                // the equipment's type, and any other value is an item index looked up together
                // with that type.
                int[] modifCollection = { div.enemyDivision.divs[k].items[0], div.enemyDivision.divs[k].items[1] };
                System.Collections.Generic.List<ItemDataSet> getEquip = DataSetDef.SetInitialize<ItemDataSet>(2, null);

                /***難易度”難”以上はランダムに武器を与えられる***/
                UnitData ud = new UnitData(uds, UserDataSet.Save.unitData.enemy.Count, -1);
                // Equipment is chosen only above difficulty 2; otherwise both entries keep what
                // SetInitialize gave them, and the IsNull checks below decide whether anything is
                // equipped.
                if (UserDataSet.Save.gameData.difficulty > 2)
                {
                    getEquip[0] = (modifCollection[0] == -1) ? ChoicetRandomEquip(ud.unitDatas.equipID[0]) : ChoicetRandomEquip(ud.unitDatas.equipID[0], modifCollection[0]);
                    getEquip[1] = (modifCollection[1] == -1) ? ChoicetRandomEquip(ud.unitDatas.equipID[1]) : ChoicetRandomEquip(ud.unitDatas.equipID[1], modifCollection[1]);
                }

                Debug.Log("getEquip[0]=" + getEquip[0]);
                Debug.Log("getEquip[1]=" + getEquip[1]);
                if (!getEquip[0].IsNull()) ud.SetEquipEnemy(0, getEquip[0].index);
                if (!getEquip[1].IsNull()) ud.SetEquipEnemy(1, getEquip[1].index);

                int lv = div.enemyDivision.divs[k].level;
                // Above difficulty 0 the slot's level gains the ADDLEVEL value for difficulty2
                // plus adds, n2 and n1: level 10 with 2, 1, 2 and 0 gives 15. At difficulty 0
                // every unit gets level 1.
                if (UserDataSet.Save.gameData.difficulty > 0)
                {
                    //ただし、「さらに強い」はここではなくバトルレンダーで付与されるので要注意！
                    lv += ExtraConstants.ADDLEVEL[UserDataSet.Save.gameData.difficulty2] + adds + n2 + n1;
                }
                else
                {
                    lv = 1;
                }
                // Growth is set before the level's experience, and CalcStatus runs after both so
                // stats reflect the final level.
                ud.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK);
                ud.levelData.SetExp(lv);
                ud.CalcStatus();
                ud.EnemyDivision = true;

                // The slot stores the unit's position in the save's enemy unit list; it is read
                // before Add, so it equals the position the unit lands at, the same value passed
                // to the UnitData constructor.
                div.divs[k] = UserDataSet.Save.unitData.enemy.Count;
                UserDataSet.Save.unitData.enemy.Add(ud);

                if (div.unit[k] != null)
                {
                    Debug.Log("師団 (" + ud.index + ")[" + k + ":" + div.unit[k].id + "](" + uds.id + ")CreateEnemyUnitData.end = " + ud.id + " /Division No=" + ud.division + " /Location=" + ud.location + " [" + ud.unique + "]");
                }
            }
            Debug.Log($"師団情報2[" + div.unique + "] divs：" + string.Join("/", div.divs.ConvertAll(a => a.ToString()).ToArray()));
            // FullAll runs once every slot has been processed.
            div.FullAll();
        }

        /// <summary>
        /// 該当装備種別の装備をランダムに選択する
        /// </summary>
        /// <param name="poss">装備種別</param>
        /// <returns>ランダムに選ばれた装備</returns>
        private ItemDataSet ChoicetRandomEquip(int poss)
        {
            ItemDataSet ret;
            int[] rnk = this.GetRandomRank(UserDataSet.Save.gameData.missionData.index);

            // Random.Range with int arguments excludes its maximum, hence the +1: bounds 6 and 8
            // draw 6, 7 or 8. One item is then drawn evenly among those with that rarity and
            // equipment type.
            int getRank = Random.Range(rnk[0], rnk[1] + 1);
            System.Collections.Generic.List<ItemDataSet> ids = itemDS.FindAll(match: a => a.rare == getRank && a.equipType.id == poss);

            ret = ids.Count > 0 ? ids[Random.Range(0, ids.Count)] : null;

            if (ret.IsNull())
            {
                Debug.Log("選択装備：無し");
                return null;
            }
            else
            {
                Debug.Log("選択装備：" + ret.name);
                // Returns a new ItemDataSet built from the chosen template; no candidate gives
                // null.
                return new ItemDataSet(ret);
            }
        }
        /// <summary>
        /// 指定した装備種別の装備をリストから探す
        /// </summary>
        /// <param name="poss">装備種別</param>
        /// <param name="index">装備ID</param>
        /// <returns>ランダムに選ばれた装備</returns>
        private ItemDataSet ChoicetRandomEquip(int poss, int index)
        {
            Debug.Log($" 種別：" + poss + " Idx=" + index);
            // Both the item index and the equipment type must match; otherwise null is returned
            // and the slot gets no equipment.
            ItemDataSet ret = itemDS.Find(match: a => (a.index == index && a.equipType.id == poss));

            if (ret.IsNull())
            {
                Debug.Log("選択装備：無し");
                return null;
            }
            else
            {
                Debug.Log("選択装備：" + ret.name);
                return new ItemDataSet(ret);
            }
        }

        #region マップインデックスによって変わるランク四捨五入database
        /// <summary>
        /// Maps the mission index to a stage from 1 to 10, with unlisted missions using 4, then
        /// reads rarity bounds for that stage from tables chosen by difficulty and game mode.
        /// Mission 36 gives stage 7, which at difficulty 4 and game mode 0 yields bounds 6 and 8.
        /// </summary>
        private int[] GetRandomRank(int stage)
        {

            switch (stage)
            {
                case 11:
                    stage = 1;
                    break;
                case 12:
                    stage = 2;
                    break;
                case 13:
                    stage = 3;
                    break;
                case 14:
                    stage = 3;
                    break;
                case 15:
                    stage = 4;
                    break;
                case 16:
                    stage = 4;
                    break;
                case 17:
                    stage = 5;
                    break;
                case 18:
                    stage = 3;
                    break;
                case 19:
                    stage = 3;
                    break;
                case 20:
                    stage = 4;
                    break;
                case 21:
                    stage = 4;
                    break;
                case 22:
                    stage = 5;
                    break;
                case 23:
                    stage = 5;
                    break;
                case 24:
                    stage = 3;
                    break;
                case 25:
                    stage = 3;
                    break;
                case 26:
                    stage = 4;
                    break;
                case 27:
                    stage = 4;
                    break;
                case 28:
                    stage = 5;
                    break;
                case 29:
                    stage = 3;
                    break;
                case 30:
                    stage = 3;
                    break;
                case 31:
                    stage = 4;
                    break;
                case 32:
                    stage = 4;
                    break;
                case 33:
                    stage = 5;
                    break;
                case 34:
                    stage = 6;
                    break;
                case 35:
                    stage = 6;
                    break;
                case 36:
                    stage = 7;
                    break;
                case 37:
                    stage = 7;
                    break;
                case 38:
                    stage = 8;
                    break;
                case 39:
                    stage = 9;
                    break;
                case 40:
                    stage = 7;
                    break;
                case 41:
                    stage = 8;
                    break;
                case 42:
                    stage = 9;
                    break;
                case 43:
                    stage = 10;
                    break;
                case 76:
                    stage = 5;
                    break;
                case 141:
                    stage = 5;
                    break;
                case 161:
                    stage = 5;
                    break;
                case 198:
                    stage = 1;
                    break;
                case 199:
                    stage = 3;
                    break;
                case 200:
                    stage = 5;
                    break;
                case 201:
                    stage = 2;
                    break;
                case 202:
                    stage = 4;
                    break;
                case 203:
                    stage = 6;
                    break;
                case 204:
                    stage = 2;
                    break;
                case 205:
                    stage = 4;
                    break;
                case 206:
                    stage = 6;
                    break;
                case 207:
                    stage = 2;
                    break;
                case 208:
                    stage = 4;
                    break;
                case 209:
                    stage = 6;
                    break;
                case 210:
                    stage = 2;
                    break;
                case 211:
                    stage = 4;
                    break;
                case 212:
                    stage = 6;
                    break;
                case 213:
                    stage = 5;
                    break;
                case 214:
                    stage = 6;
                    break;
                case 215:
                    stage = 7;
                    break;
                case 216:
                    stage = 8;
                    break;
                case 217:
                    stage = 9;
                    break;
                case 218:
                    stage = 8;
                    break;
                case 219:
                    stage = 9;
                    break;
                case 220:
                    stage = 10;
                    break;
                default:
                    stage = 4;
                    break;
            }
            int[] rank_1;
            int[] rank_3;
            // Difficulties 4 and 5 have their own tables and every other value uses the default
            // pair; within each, game mode 0 has the smaller values.
            switch (UserDataSet.Save.gameData.difficulty)
            {
                default:
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {

                        rank_1 = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 };
                        rank_3 = new int[] { 2, 3, 3, 4, 4, 5, 5, 6, 6, 7 };
                    }
                    else
                    {
                        rank_1 = new int[] { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 };
                        rank_3 = new int[] { 3, 4, 4, 5, 5, 6, 6, 7, 7, 8 };
                    }
                    break;
                case 4:
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {
                        rank_1 = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 };
                        rank_3 = new int[] { 5, 6, 6, 7, 7, 8, 8, 9, 9, 10 };
                    }
                    else
                    {
                        rank_1 = new int[] { 4, 4, 5, 5, 6, 6, 7, 7, 8, 8 };
                        rank_3 = new int[] { 6, 7, 7, 8, 8, 9, 9, 10, 10, 11 };
                    }
                    break;
                case 5:
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {
                        rank_1 = new int[] { 5, 5, 6, 6, 7, 7, 8, 8, 9, 9 };
                        rank_3 = new int[] { 7, 8, 8, 9, 9, 10, 10, 11, 11, 12 };
                    }
                    else
                    {
                        rank_1 = new int[] { 6, 6, 7, 7, 8, 8, 9, 9, 10, 10 };
                        rank_3 = new int[] { 9, 9, 10, 11, 11, 12, 12, 13, 13, 14 };
                    }
                    break;
            }

            // The stage is one-based, so stage 1 reads the first entry; the first table gives the
            // lowest rarity and the second the highest, and each of the ten entries of the first
            // is no greater than the second.
            int[] rank = new int[] { rank_1[stage - 1], rank_3[stage - 1] };
            return rank;
        }
        #endregion
        /// <summary>
        /// On every call writes fb_LvPlus as 1 for one mission name and 0 for all others, then
        /// returns it; CreateEnemyUnits adds turn and flag bonuses only when this is 0.
        /// </summary>
        private int setFreeBattle()
        {
            switch (UserDataSet.Save.gameData.mission)
            {
                case "XXXXXXX": CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 1; break;
                default: CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 0; break;
            }
            return (int)CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"];
        }

        /// <summary>
        /// Returns the list position of the first player division holding unit fn and the slot it
        /// sits in, as a two-element array, or null when no player division holds it.
        /// </summary>
        public int[] FindUnitDivision(int fn)
        {
            for (int i = 0; i < player.Count; i++)
            {
                int num = FindUnitDivision(i, fn);
                if (num != -1)
                {
                    return new int[2]
                    {
                        i,
                        num
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as FindUnitDivision but returns the division itself; only the first six
        /// slots are checked.
        /// </summary>
        public DivisionData FindUnitDivisionData(int fn)
        {
            for (int i = 0; i < player.Count; i++)
            {
                DivisionData DD = player[i];
                for (int j = 0; j < 6; j++)
                {
                    if (DD.divs[j] == fn)
                    {
                        return DD;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// dn is a list position in player; returns the first of six slots equal to fn, or -1 when
        /// none is.
        /// </summary>
        public int FindUnitDivision(int dn, int fn)
        {
            DivisionData DD = player[dn];
            for (int j = 0; j < 6; j++)
            {
                if (DD.divs[j] == fn)
                {
                    return j;
                }
            }

            return -1;
        }

        /// <summary>
        /// 全師団の戦闘状態を解除する
        /// </summary>
        public void ClearForceAll()
        {
            // Only player divisions are cleared; enemy divisions keep their state.
            for (int i = 0; i < this.player.Count; i++) this.player[i].ClearForce();
        }

        /// <summary>
        /// Copies a template onto an existing division and binds its slots to player units found by
        /// id, resetting each bound unit to experience 0 and setting release to 1. Each bound slot
        /// stores the unit's position in the save's player unit list, and slots whose id has no
        /// player unit keep their previous value.
        /// </summary>
        public void CreateDivisionDataTest(DivisionData DD, DivisionDataSet dds)
        {
            DD.force = dds.force;
            DD.leader = dds.leader;
            DD.dominion = dds.dominion;
            DD.index = dds.index;
            DD.unique = dds.unique;
            DD.position = -1;
            for (int k = 0; k < DD.divs.Count; k++)
            {
                UnitData UD = UserDataSet.Save.unitData.player.Find(a => a.id == dds.divs[k].id);
                if (UD.IsNull()) continue;
                UD.levelData.SetExp(0);
                UD.CalcStatus();
                UD.release = 1;
                DD.divs[k] = UserDataSet.Save.unitData.player.FindIndex(a => a.id == UD.id);

                if (DD.unit[k] != null)
                {
                    UnityEngine.Debug.Log("師団 [" + DD.unit[k].id + "](" + DD.unit[k].unitDatas.id + ")SetUnit.end = " + DD.unit[k].id + " /Division No=" + DD.unit[k].division + " /Location=" + DD.unit[k].location + " [" + DD.unit[k].unique + "]");
                }
            }
            DD.FullAll();
            if (DD.HP == 0) DD.FullAll();
        }
        /// <summary>
        /// Resets a player division to its defaults; the name uses the one-based number, so n 0
        /// gives 第1師団.
        /// </summary>
        public void InitDivisionDataPlayer(DivisionData DD, int n)
        {
            DD.force = 0;
            DD.leader = -1;
            DD.dominion = 0;
            DD.index = n;
            DD.unique = "第{0}師団".Params(n + 1);
            DD.position = -1;

        }
    }
}
