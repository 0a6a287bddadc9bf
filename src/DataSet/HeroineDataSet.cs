/*
 * Master-table row describing one heroine as read from CSV, holding identity, mother link,
 * exchange targets, attribute, title lists, resources and image names.
 */
using System.Collections.Generic ;
using System.Runtime.Serialization ;

namespace DataSet
{
    [DataContract]
    public class HeroineDataSet : DataSetBase
    {
        [DataMember]
        public int index;               //ヒロインのアイデンティティ
        [DataMember]
        public string advId;            //heroine.csvのアイデンティティを参照する
        [DataMember]
        public string unitId;           //ユニットのアイデンティティ
        [DataMember]
        public string name;             //名前
        /// <summary>
        /// Defaults to -1, which HeroineDataControl treats as not belonging to any mother slot.
        /// </summary>
        [DataMember]
        public int mother;
        
        [DataMember]
        public string origin;           //登場ゲーム
        [DataMember]
        public List<int> exchange ;     //再会時の交換

        [DataMember]
        public int type;                //属性
        [DataMember]
        public bool personalScenario;   //個別シナリオの有無
        [DataMember]
        public int endBorder;            //最終再会の境界値 無し・・・-1

        [DataMember]
        public HeroineUniqueTitles titleLists;
        
        [DataMember]
        public List<HeroineResources> resources;
        
        [DataMember]
        public string comment;
        
        [DataMember]
        public string iconImage;
        [DataMember]
        public string listImage;

        /// <summary>
        /// Sizes the fixed lists the CSV columns fill: six prefix and six suffix titles, seven
        /// resource sets and three exchange slots, each exchange slot starting at -1, meaning none.
        /// </summary>
        public HeroineDataSet()
        {
            index = 0;
            advId = string.Empty;
            unitId = string.Empty;
            name = string.Empty;
            comment = string.Empty;
            origin = string.Empty;
            type = -1;
            personalScenario = false ;
            endBorder = -1 ;
            mother = -1 ;
            titleLists = new HeroineUniqueTitles();
            resources = new List<HeroineResources>(DataSetDef.SetInitialize<HeroineResources>(7));
            exchange = new List<int>(DataSetDef.SetInitialize<int>(3, -1));
            iconImage = string.Empty ;
            listImage = string.Empty ;
        }

        public HeroineDataSet(HeroineDataSet dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Builds new lists and new title and resource objects, so the copy and dat share no list
        /// or nested object.
        /// </summary>
        public void Set(HeroineDataSet dat)
        {
            index = dat.index;
            advId = dat.advId;
            unitId = dat.unitId;
            name = dat.name ;
            comment = dat.comment;
            origin = dat.origin;
            type = dat.type ;
            personalScenario = dat.personalScenario ;
            endBorder = dat.endBorder ;
            mother = dat.mother ;
            titleLists = new HeroineUniqueTitles(dat.titleLists);
            resources = new List<HeroineResources>();
            foreach ( HeroineResources hr in dat.resources ){ resources.Add( new HeroineResources(hr) ); }
            exchange = new List<int>();
            foreach (int i in dat.exchange) { exchange.Add(i); }
            iconImage = dat.iconImage ;
            listImage = dat.listImage ;
        }
    }
}
