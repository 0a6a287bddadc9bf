/*
 * Defines the mission record loaded from CSV, its loader collection, and the CSV pre and post
 * hooks bound to LDMissionDataSet by attribute. A record holds the mission's identity, map
 * references, limits, costs, rewards, win, loss and special conditions, and scenario names. Set
 * copies one record into another field by field, and the copy constructor builds through it. The
 * pre hook checks and rejoins each raw line, and the post hook receives each decoded record.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
namespace DataSet
{
    public class LDMissionDataSet : LDDataSetBase<LDMissionDataSet, MissionDataSet>
    {

    }
    [DataContract()]
    public class MissionDataSet : DataSetBase
    {
        [DataMember]
        public int index;
        [DataMember]
		public string ident;
		[DataMember]
		public string name;
		[DataMember]
		public int chapter;
        [DataMember]
		public string title;
        [DataMember]
        public int type;
        [DataMember]
        public int category;
        [DataMember]
        public int difficulty;
        [DataMember]
		public string display;
        [DataMember]
		public string maps;
        [DataMember]
        public List<string> mapdata;
        [DataMember]
		public string connect;
        [DataMember]
		public string comments;
        [DataMember]
        public int limit;
        [DataMember]
		public string advanceLimit;
        [DataMember]
        public List<int> character;
        [DataMember]
        public int moved;
        [DataMember]
        public int costTurn;
		[DataMember]
		public string image;

        [DataMember]
        public int provision;
        [DataMember]
        public int goal;
        [DataMember]
        public int attacks;

        [DataMember]
        public int battleReward;
        [DataMember]
        public RewardData reward;

        [DataMember]
        public int conditions;
        [DataMember]
        public string winConditions;
        [DataMember]
        public string loseConditions;
        [DataMember]
        public string spConditions;

		[DataMember]
		public string preScenario;
		[DataMember]
		public string openScenario;
		[DataMember]
		public string challenge;
		[DataMember]
		public string enemys;
		[DataMember]
		public string missionFace;
		[DataMember]
		public string situation;

        /// <summary>
        /// 初期値入力
        /// </summary>
        public MissionDataSet()
        {
            // Text fields start as DataSetDef.NULL, and most numeric fields start at the matching
            // DataSetDef minimum constants.
            index = 0;
			ident = DataSetDef.NULL;
			name = DataSetDef.NULL;
			chapter = DataSetDef.MIN_MISSIONDATASET_CHAPTER;
			title = DataSetDef.NULL;
            type = DataSetDef.MIN_MISSIONDATASET_TYPE;
            category = DataSetDef.MIN_MISSIONDATASET_CATEGORY;
            difficulty = DataSetDef.MIN_MISSIONDATASET_DIFF;
			display = DataSetDef.NULL;
			maps = DataSetDef.NULL;
            // mapdata is built by DataSetDef.SetInitialize with a count of 3 and DataSetDef.NULL
            // as the fill value. character is built with MISSIONDATASET_CHARACTER entries of
            // NONINDEX.
            mapdata = DataSetDef.SetInitialize<string>(3, DataSetDef.NULL);
			connect = DataSetDef.NULL;
			comments = DataSetDef.NULL;
            limit = DataSetDef.MIN_MISSIONDATASET_LIMIT;
			advanceLimit = DataSetDef.NULL;
            character = DataSetDef.SetInitialize<int>(DataSetDef.MISSIONDATASET_CHARACTER, DataSetDef.NONINDEX);
            moved = DataSetDef.MIN_MISSIONDATASET_MOVED;
            costTurn = DataSetDef.MIN_MISSIONDATASET_COSTTURN;
			image = DataSetDef.NULL;

            provision = DataSetDef.MIN_MISSIONDATASET_PROVISION;
            goal = DataSetDef.MIN_MISSIONDATASET_PROVISION;
            attacks = DataSetDef.MIN_MISSIONDATASET_ATTACKS;

            // battleReward starts at DataSetDef.NONINDEX, and reward starts as a new RewardData.
            battleReward = DataSetDef.NONINDEX;
            reward = new RewardData();

            conditions = 0;
			winConditions = DataSetDef.NULL;
			loseConditions = DataSetDef.NULL;
			spConditions = DataSetDef.NULL;
			preScenario = DataSetDef.NULL;
			openScenario = DataSetDef.NULL;
			challenge = DataSetDef.NULL;
			enemys = DataSetDef.NULL;
			missionFace = DataSetDef.NULL;
			situation = DataSetDef.NULL;
        }

		/// <summary>
		/// Builds the copy through Set, so adding a field only needs a change there and in the
		/// default constructor.
		/// </summary>
		public MissionDataSet(MissionDataSet dat)
		{
			Set(dat);
		}
        /// <summary>
        /// メインテナンス用に　一律でセットする
        /// </summary>
        /// <param name="dat"></param>
        public void Set(MissionDataSet dat)
		{
			// Scalar and string fields are assigned directly, and the two lists pass through
			// DataSetDef.ListCopy. The reward is a new RewardData built from dat's, so this record
			// never holds the same reward object as dat.
			index = dat.index;
			ident = dat.ident;
			name = dat.name;
			chapter = dat.chapter;
			title = dat.title;
			type = dat.type;
			category = dat.category;
			difficulty = dat.difficulty;
			display = dat.display;
			maps = dat.maps;
			mapdata = DataSetDef.ListCopy(dat.mapdata);
			connect = dat.connect;
			comments = dat.comments;
			limit = dat.limit;
			advanceLimit = dat.advanceLimit;
			character = DataSetDef.ListCopy(dat.character);
			moved = dat.moved;
			costTurn = dat.costTurn;
			image = dat.image;

			provision = dat.provision;
			goal = dat.goal;
			attacks = dat.attacks;
			battleReward = dat.battleReward;
            reward = new RewardData(dat.reward);
			
			conditions = dat.conditions;
			winConditions = dat.winConditions;
			loseConditions = dat.loseConditions;
			spConditions = dat.spConditions;
			preScenario = dat.preScenario;
			openScenario = dat.openScenario;
			challenge = dat.challenge;
			enemys = dat.enemys;
			missionFace = dat.missionFace;
			situation = dat.situation;
		}
    }
    /// <summary>
    /// MissionDataSet のプレプロセス
    /// </summary>
    [CsvPreDecoderEvent("LDMissionDataSet")]
    public class MissionDataSetPreProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// Column positions in a raw mission row, with position 0 being the marker field. Character
        /// takes two columns and the reward takes six resource and six special columns. Only ID,
        /// IDENT and NAME are read here, for the error message.
        /// </summary>
        private const int CONST_ID                  = 1;
        private const int CONST_IDENT               = 2; 
		private const int CONST_NAME                = 3;
        private const int CONST_CHAPTER             = 4;
        private const int CONST_TITLE               = 5;
        private const int CONST_TYPE                = 6;
        private const int CONST_CATEGORY            = 7;
        private const int CONST_DIFFICULTY          = 8;
        private const int CONST_DISPLAY             = 9;
        private const int CONST_MAPDATA             = 10;
        private const int CONST_CONNECT             = 11;
        private const int CONST_COMMENT             = 12;
        private const int CONST_LIMIT               = 13;
        private const int CONST_ADVANCELIMIT        = 14;
        private const int CONST_CHARACTER_0         = 15;
        private const int CONST_CHARACTER_1         = 16;
        private const int CONST_MOVED               = 17;
        private const int CONST_COSTTURN            = 18;
        private const int CONST_IMAGE               = 19;
        private const int CONST_PROVISION           = 20;
        private const int CONST_GOAL                = 21;
        private const int CONST_ATTACKS             = 22;
        private const int CONST_BATTLEREWARD        = 23;
        private const int CONST_REWARD_RESOURCE_0   = 24;
        private const int CONST_REWARD_RESOURCE_1   = 25;
        private const int CONST_REWARD_RESOURCE_2   = 26;
        private const int CONST_REWARD_RESOURCE_3   = 27;
        private const int CONST_REWARD_RESOURCE_4   = 28;
        private const int CONST_REWARD_RESOURCE_5   = 29;
        private const int CONST_REWARD_SPECIAL_0    = 30;
        private const int CONST_REWARD_SPECIAL_1    = 31;
        private const int CONST_REWARD_SPECIAL_2    = 32;
        private const int CONST_REWARD_SPECIAL_3    = 33;
        private const int CONST_REWARD_SPECIAL_4    = 34;
        private const int CONST_REWARD_SPECIAL_5    = 35;
        private const int CONST_CONDITIONS          = 36;
		private const int CONST_WINCONDITIONS       = 37;
		private const int CONST_LOSECONDITIONS      = 38;
		private const int CONST_SPCONDITIONS        = 39;
		/// <summary>
		/// Wraps the message in red colour tags for the Unity console.
		/// </summary>
		private string errStr = "<" + "color=red>" + "エラー　_id = {0}    _ident = {1}    _name = {2}" + "</color>";
		public MissionDataSetPreProcess()
        {
		
        }

        public override object OnProcess(object obj)
        {
			string org = obj as string;
			List<string> b = new List<string>();
			List<string> err = new List<string>();
			
            string rtn = org;
			if(!string.IsNullOrEmpty(org))
			{
				b.AddRange(org.Split(','));
				// A row with an empty first field, or with no '#' in it, produces an error naming
				// its id, ident and name columns.
				if (string.IsNullOrEmpty(b[0]) || b[0].IndexOf("#") == -1)
				{
					err.Add(string.Format(errStr, b[CONST_ID],b[CONST_IDENT],b[CONST_NAME]));
				}
				if(err.Count > 1)
				{
					foreach(string er in err)
					{
						Debug.Log(er);
					}
				}else{
					// With at most one error, the fields are rejoined with commas and returned as
					// the line to decode.
					rtn = string.Join(",", b.ToArray());
				}
			}
			return rtn;
        }
    }
    /// <summary>
    /// MissionDataSet のポストプロセス
    /// </summary>
    [CsvPostDecoderEvent("LDMissionDataSet")]
    public class MissionDataSetProcess : CsvPrePostProcessBass
    {
        public MissionDataSetProcess()
        {

        }
        public override object OnProcess(object obj)
        {
			// The decoded record is passed on unchanged.
			MissionDataSet dat = obj as MissionDataSet;
			 
			if (!string.IsNullOrEmpty(dat.name))
			{
				
			}
			return dat;
        }
    }
}
