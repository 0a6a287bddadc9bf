/*
 * Per-save heroine state layered over the LDHeroineDataSet master table. HeroineData stores only
 * progress (love, flags, scenarios, spawn points) plus _idx, and its read-only properties forward
 * to the master row at _idx. Setting status moves _idx to another row listed in _exchange.
 * HeroineSpawns tracks an open flag and a point pool whose cap follows the matching player unit's
 * level. HeroineDataControl builds one HeroineData per master row and hands out filtered or
 * mother-ordered subsets of it.
 */
using System.Collections.Generic ;
using System.Runtime.Serialization ;
using UnityEngine ;

namespace DataSet
{
    /// <summary>
    /// Spawn state and action points for one heroine; every data member is copied by the copy
    /// constructor except unitID.
    /// </summary>
    [DataContract]
    public class HeroineSpawns
    {
        const int TURN_ADD_POINT = 10;

        /// <summary>
        /// Not a data member, so it is not serialized; HeroineData.spawns and HeroineData.Set
        /// refill it from the master row before it is used.
        /// </summary>
        public string unitID;
        [DataMember]
        private bool _open;

        [DataMember]
        private int _count;

        [DataMember]
        private int _level;

        [DataMember]
        private bool _chaos;

        [DataMember]
        private int _pointNow;

        [DataMember]
        private int _pointMax;

        public HeroineSpawns()
        {
            _open = false;
            _count = 0;
            _level = 0;
            _chaos = false;
            _pointNow = 0;
            _pointMax = 0;
        }

        public HeroineSpawns( HeroineSpawns d )
        {
            _open = d._open;
            _count = d._count;
            _level = d._level;
            _chaos = d._chaos;
            _pointNow = d._pointNow;
            _pointMax = d._pointMax;
        }

        [IgnoreDataMember]
        public bool open{ get{ return _open ; } set{ _open = value ; } }

        [IgnoreDataMember]
        public int count { get { return _count; } set { _count = value; } }

        [IgnoreDataMember]
        public int level { get { return _level; } set { _level = value; } }

        [IgnoreDataMember]
        public bool chaos { get { return _chaos; } set { _chaos = value; } }

        [IgnoreDataMember]
        public int pointNow { get { return _pointNow; } set { _pointNow = value; } }

        /// <summary>
        /// Computed on every read rather than read from _pointMax: 10 plus the player unit's LEVEL
        /// minus 1, so a level 5 unit gives 14, and no matching unit gives 10.
        /// </summary>
        [IgnoreDataMember]
        public int pointMax { get {
                const int BASE_POINT = 10;
                int sumPoint = BASE_POINT;

                UnitData unitData = UserDataSet.Save.unitData.player.Find(x => x.id == unitID);
                if (unitData != null)
                    sumPoint = BASE_POINT + unitData.LEVEL-1;
                
                return sumPoint;
            } }

        //秋の祭へ挑戦するときの初期化
        public void InitPointNow()
        {
            // Fills the pool to the current cap, which depends on unitID having been set through
            // HeroineData.spawns.
            pointNow = pointMax;
        }

        //ターン経過ごとにポイントを付与する
        public void TurnPointNowAdd(int n)
        {
            // Clamps at pointMax after adding, so with pointNow 12, cap 14 and n 10 the pool ends
            // at 14.
            pointNow += n;
            if(pointNow > pointMax) {
                pointNow = pointMax;
            }
        }

        //ポイント減算
        public bool PointSub(int cost)
        {
            // Fails without touching the pool when it is short, so pointNow 3 with cost 5 returns
            // false and stays 3.
            if (pointNow < cost) return false;
            pointNow -= cost;
            return true;
        }
    }

    /// <summary>
    /// Saved progress for one heroine; the master data it reports is looked up through _idx each
    /// time rather than stored.
    /// </summary>
    [DataContract]
    public class HeroineData : DataSetBase
    {
        [DataMember]
        private int _idx;
        [DataMember]
        private bool _joinedAdv;
        [DataMember]
        private bool _scenarioSelectable;
        [DataMember]
        private string _lastScenario;
        [DataMember]
        private string _lastSpawnScenario;
        [DataMember]
        private int _love;
        [DataMember]
        private bool _gotTitleLow;
        [DataMember]
        private HeroineSpawns _spawns;
        [DataMember]
        private int _status;
        [DataMember]
        private List<int> _exchange;

        public HeroineData()
        {
            _idx = 0;
            _joinedAdv = false;
            _scenarioSelectable = false;
            _lastScenario = string.Empty;
            _lastSpawnScenario = string.Empty;
            _love = 0;
            _gotTitleLow = false;
            _spawns = new HeroineSpawns();
            _exchange = new List<int> { 0, 0, 0 };
            _status = 0;
        }
        
        /// <summary>
        /// _idx must be assigned before _exchange, because dataset reads the master row at _idx to
        /// seed the exchange list.
        /// </summary>
        public HeroineData( int i) {
            _idx = i;
            _joinedAdv = false;
            _scenarioSelectable = false;
            _lastScenario = string.Empty;
            _lastSpawnScenario = string.Empty;
            _love = 0;
            _gotTitleLow = false;
            _spawns = new HeroineSpawns();
            _exchange = new List<int>(dataset.exchange);
            _status = 0;
        }

        /// <summary>
        /// Every master-data property goes through this lookup, so changing _idx (via status or
        /// Set) changes all of them at once.
        /// </summary>
        [IgnoreDataMember]
        private HeroineDataSet dataset { get { return LDHeroineDataSet.Instance[_idx]; } } 

        [IgnoreDataMember]
        public bool joinedAdv{get{return _joinedAdv;}set{_joinedAdv = value;}}//加入してますか？

        [IgnoreDataMember]
        public bool scenarioSelectable{get{return _scenarioSelectable;}set{_scenarioSelectable = value;}}//ヒロインを決定後1日1回でも祭りに参加したヒロインシナリオを選択可能であるか

        [IgnoreDataMember]
        public string lastScenario{get{return _lastScenario;}set{_lastScenario = value ;}}//アドベンチャー後に飛ぶシナリオを選択する為のID

        [IgnoreDataMember]
        public string lastSpawnScenario{get{return _lastSpawnScenario;}set{_lastSpawnScenario = value ;}}

        [IgnoreDataMember]
        public int love{get{return _love;}set{_love = value ;}}//ヒロインとの友好度

        [IgnoreDataMember]
        public bool gotTitleLow{get{return _gotTitleLow;}set{_gotTitleLow = value ;}}//GTLを獲得済みか

        /// <summary>
        /// Refreshes unitID from the current master row on each read, so pointMax finds the right
        /// player unit even after a load or a status change.
        /// </summary>
        [IgnoreDataMember]
        public HeroineSpawns spawns{get{
                _spawns.unitID = this.unitId;
                return _spawns;
            } set{_spawns = value;}}

        /// <summary>
        /// _status indexes _exchange, so it must lie within that list (three entries by default);
        /// the setter also moves _idx to _exchange[_status], switching the master row.
        /// </summary>
        [IgnoreDataMember]
        public int status{get{return _status;} set{
                _status = value;
                _idx = _exchange[_status];
            } }

        [IgnoreDataMember]
        public List<int> exchange { get { return _exchange; } }

        [IgnoreDataMember]
        public int index{get{return dataset.index;}}

        [IgnoreDataMember]
        public string advId{get{return dataset.advId;}}

        [IgnoreDataMember]
        public string unitId{get{return dataset.unitId;}}

        [IgnoreDataMember]
        public string name{get{return dataset.name;}}

        [IgnoreDataMember]
        public string origin{get{return dataset.origin;}}

        [IgnoreDataMember]
        public int type{get{return dataset.type;}}//属性

        [IgnoreDataMember]
        public bool personalScenario{get{return dataset.personalScenario;}}//個別シナリオの有無

        [IgnoreDataMember]
        public int endBorder{get{return dataset.endBorder;}}//最終再会の友好度境界

        [IgnoreDataMember]
        public HeroineUniqueTitles titleLists{get{return dataset.titleLists;}}

        [IgnoreDataMember]
        public List<HeroineResources> resources{get{return dataset.resources;}}

        [IgnoreDataMember]
        public string iconImage{get{return dataset.iconImage;}}

        [IgnoreDataMember]
        public string listImage{get{return dataset.listImage;}}

        [IgnoreDataMember]
        public string comment{get{return dataset.comment;}}

        [IgnoreDataMember]
        public int mother{get{return dataset.mother; }}//秋の祭でデータを使いまわすためのテーブルリンク
        
        /// <summary>
        /// Copies spawns and exchange into new objects so the two HeroineData do not share them;
        /// unitID is taken from this.dataset after _idx has been copied, which means it comes from
        /// the source's master row.
        /// </summary>
        public void Set ( HeroineData dat )
        {
        	//リンクテーブルは再算出するため、戻り値の引継ぎなし
            _idx = dat._idx;
            _joinedAdv = dat._joinedAdv ;
            _scenarioSelectable = dat._scenarioSelectable ;
            _lastScenario = dat._lastScenario ;
            _lastSpawnScenario = dat._lastSpawnScenario;
            _love = dat._love ;
            _gotTitleLow = dat._gotTitleLow ;
            _spawns = new HeroineSpawns(dat._spawns);
            _spawns.unitID = this.dataset.unitId;
            _exchange = new List<int>(dat._exchange);
            _status = dat._status;
        }

        /// <summary>
        /// Despite its name this only looks up the master row for exchange slot n; it changes
        /// neither _status nor _idx.
        /// </summary>
        public HeroineDataSet SetStatusData(int n)
        {
            return LDHeroineDataSet.Instance[_exchange[n]] ;
        }
    }
    
    /// <summary>
    /// The saved heroine list; entry i starts out linked to master row i.
    /// </summary>
    [DataContract]
    public class HeroineDataControl : List<HeroineData>
    {
        public HeroineDataControl(){}
        public HeroineDataControl( LDHeroineDataSet da ){ Set ( da ) ; }
        /// <summary>
        /// Rebuilds from scratch, so any saved progress in the list is discarded.
        /// </summary>
        public void Set ( LDHeroineDataSet da )
        {
            Clear();
            for ( int i = 0 ; i < da.Count ; i ++ ) Add(new HeroineData(i));
            Debug.Log ( "HeroineDataControl = " + Count ) ;
        }

        //各ヒロインの情報を持ってきます(mother蘇生はスキップしない)
        public List<HeroineData> GetHeroine( bool b = false )
        {
            // Finds the largest mother value, which is used only as the initial capacity of the
            // result.
            int count = -1 ;

            //母数を仲良し組
            for ( int i = 0 ; i < this.Count ; i ++ )
            {
                if ( count < this[i].mother ) count = this[i].mother ;
            }

            List<HeroineData> parHero = new List<HeroineData>( Mathf.Max ( 0 , count ) ); //仲良し母数のリストを作成

            // Scans a fixed 17 entries, so the list must hold at least 17 heroines; entries with
            // mother -1 are left out and order follows list position.
            for ( int i = 0 ; i < 17 ; i ++ ) //仲良し登録人数分回します。
            {
                if ( this[i].mother > -1 ) parHero.Add ( this[i] ) ;       //mother = 仲良し番号と解釈した時、親子同時に町に来ない限り無視出来る数になる。
            }

            return parHero ;
        }

        //各ヒロインの情報を持ってきます(mother蘇生/復活可能判定無し=順番に並びます)
        public List<HeroineData> GetHeroineEnable()
        {
            List<HeroineData> parHero = new List<HeroineData>(); //仲良し母数のリストを作成
            
            for ( int i = 0 ; i < 17 ; i ++ ) //仲良し登録人数分回します。
            {
                // Same as GetHeroine but also requires the heroine's spawns to be open.
                if ( this[i].mother > -1 && this[i].spawns.open )
                {
                    parHero.Add(this[i]);       //mother = 仲良し番号と解釈した時、親子同時に町に来ない限り無視出来る数になる。
                }
            }

            return parHero ;
        }

        //各ヒロインの情報を持ってきます(mother蘇生/復活可能判定無し=mother番目に並びます)
        public List<HeroineData> GetHeroineEnableIndex()
        {
            //基本的にパーティー上限がmaxを超える事もないので事故らないとは思いますが...
            List<HeroineData> parHero = new List<HeroineData>(); //仲良し母数のリストを作成
            // Pre-fills 13 null slots so heroines can be placed at their mother number; mother
            // must be below 13, unfilled slots stay null and a later heroine with the same mother
            // overwrites an earlier one.
            for ( int i = 0 ; i < 13 ; i ++ ) parHero.Add(null);

            for ( int i = 0 ; i < 17 ; i ++ ) //仲良し登録人数分回します。
            {
                if ( this[i].mother > -1 )
                {
                    parHero[this[i].mother] = this[i]; //mother = 仲良し番号と解釈した時、親子同時に町に来ない限り無視出来る数になる。
                }
            }
            return parHero ;
        }

        public HeroineData GetAdvIdToHeroineData(string id){
            // Finds the master row by advId; List.Find returns null if no row matches.
            HeroineDataSet dat = LDHeroineDataSet.Instance.Find(x => x.advId == id);       //仲良し組
            // A first exchange entry other than -1 redirects to the saved heroine at that
            // position; otherwise the row's own index is used.
            if(dat.exchange[0] != -1){
                return this[dat.exchange[0]];
            }
            
            return this[dat.index];
        }

    }
}
