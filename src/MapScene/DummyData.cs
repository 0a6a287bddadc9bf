/*
 * Seeds the save data for a map-scene test run, once RootManager calls StartCallBack and only
 * while firstMapScene is set. Inspector fields set resources, mission, difficulty and map header,
 * and may override the two scene names. The enemy division set for the difficulty is loaded, and
 * its first four entries shape player divisions 0 to 3. Four heroines are marked as joined, and
 * the enemy divisions are then rebuilt from the header's enemy list.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.RootManager;
using System.Collections.Generic;
using DataSet;

namespace MapScene
{
	public class DummyData : MonoBehaviour , IGameStarterCallback
	{
		// マップ番号
		[SerializeField]int _category;

		// ミッション番号
		[SerializeField]int _missions;

		// イベント番号テスト
		[SerializeField]bool _event;

		// イベント名テスト
		[SerializeField]string _mission = string.Empty;

		// 背景テスト
		[SerializeField]string _maps0 = string.Empty;
		[SerializeField]string _maps1 = string.Empty;

		// プレイマップデータ名
		[SerializeField]string _mapdata = "Maps_999h";

		// 難易度テスト
		[SerializeField]int _difficulty = 1;

		// リソース初期値
		[SerializeField]int _food = 99999;
		[SerializeField]int _magic = 99999;
		[SerializeField]int _material = 99999;
		[SerializeField]int _gold = 99999;

		void Awake()
		{}

		void Start()
		{}

		void Update()
		{}

		//---------------------------------------------------------------------
		// RootManager Callsback
		public void AwakeCallBack()
		{}

		// RootManager Callsback
		public void StartCallBack()
		{
			if(UserDataSet.Save.mapData.firstMapScene)
			{
				RootManager.isStart = true;

				// 初期リソース設定
				UserDataSet.Save.forceData.resource[0].now = _food;
				// Resource slots 0 to 3 are food, magic, material and gold, in that order.
				UserDataSet.Save.forceData.resource[1].now = _magic;
				UserDataSet.Save.forceData.resource[2].now = _material;
				UserDataSet.Save.forceData.resource[3].now = _gold;

				// ミッション素材番号
				UserDataSet.Save.gameData.missions = _missions;
				// 難易度
				UserDataSet.Save.gameData.difficulty = _difficulty;

				// 難易度別敵部隊読込
				int n = UserDataSet.Save.gameData.difficulty;
				string path = "dataset/LDDivisionDataSet_{0}".Params(n);
				// The enemy set is loaded by difficulty before the header load; the loop below
				// needs at least four entries in it.
				UserDataSet.enemyDivisions = AssetLoad.ReadDataSet<LDDivisionDataSet>(path);

				// マップ番号記憶
				MissionDataSet mdd = new MissionDataSet();
				mdd.mapdata[0] = _mapdata;
				mdd.category = _category;
				UserDataSet.Save.gameData.missionData = mdd;

				// テスト要求データ読み込み
				UserDataSet.Save.mapData.LoadMapHeader(mdd.mapdata[0],0,_difficulty);
				if(!_maps0.IsEmpty())UserDataSet.Save.mapData.headData.scene[0] = _maps0;
				if(!_maps1.IsEmpty())UserDataSet.Save.mapData.headData.scene[1] = _maps1;

				for(int i=0;i < 4;i++)
				{
					DivisionDataSet dds = UserDataSet.enemyDivisions[i];
					DivisionData dd = UserDataSet.Save.divisions.player[i];
					CreateDivisionDataTest(dd,dds);
					// index is set to i after CreateDivisionDataTest copied dds.index, so i is the
					// value kept.
					dd.index = i;

					Debug.Log("StartCallBack = " + dds.unique);
				}

				if(true)
				{
					UserDataSet.Save.heroineData[1].joinedAdv = true;
					UserDataSet.Save.heroineData[2].joinedAdv = true;
					UserDataSet.Save.heroineData[3].joinedAdv = true;
					UserDataSet.Save.heroineData[4].joinedAdv = true;
				}

				// Enemy divisions are created only after the header, which holds the enemy list,
				// has loaded.
				CreateDivisionData();
			}
		}

		/// <summary> ダミー用 </summary>
		public DivisionData dummytest(int i,ref int n,int dm)
		{
			// i=12 gives id "e0012". n=0 gives units 0 to 5, and n comes back as 6.
			DivisionData dd = new DivisionData(){index = i , id = "e"+i.ToString("0000") , dominion = dm , leader = 0 , divs = new List<int>(){n,n+1,n+2,n+3,n+4,n+5}};
			n = n + 6;
			return dd;
		}

		// 要望データから部隊設定
		public void CreateDivisionData()
		{
			List<string> creates = UserDataSet.Save.mapData.headData.enemys;
			// Both enemy lists are emptied first; null or empty names in the header are skipped.
			UserDataSet.Save.divisions.enemy.Clear();
			UserDataSet.Save.unitData.enemy.Clear();
			for(int d = 0 ; d < creates.Count ; d++)
			{
				if(!string.IsNullOrEmpty(creates[d]))
				{
					UserDataSet.Save.divisions.CreateDivisionData(-1,creates[d],0,true);
				}
			}
		}

		/// <summary>
		/// 師団データを生成、ユニットを登録処理
		/// </summary>
		public void CreateDivisionDataTest(DivisionData DD , DivisionDataSet dds)
		{
			DD.force = dds.force;
			DD.leader = dds.leader;
			DD.dominion = dds.dominion;
			DD.index = dds.index;
			DD.unique = dds.unique;
			DD.position = -1;
			SetUnit(DD,dds,1);
		}

		//-----------------------------------------------
		/// <summary>
		/// ユニットを登録してレベル戴冠する
		/// </summary>
		private void SetUnit(DivisionData div , DivisionDataSet dds , int lv)
		{
			// The loop runs over div.divs but reads dds.divs[i], so the set must have at least as
			// many entries. Units not found are left unchanged.
			for(int i = 0; i < div.divs.Count; i++)
			{
				UnitData dat = UserDataSet.Save.unitData.player.Find(a=>a.id == dds.divs[i].id);
				if(dat.IsNull())
				{
					continue;
				}
				// With lv 1 this is SetExp(2).
				dat.levelData.SetExp(1 + lv);
				dat.CalcStatus();
				// The entry becomes the unit's index in the player unit list.
				div.divs[i] = UserDataSet.Save.unitData.player.FindIndex(a=>a.id == dat.id);
				Debug.Log("師団 ["+div.unit[i].id+"]("+div.unit[i].unitDatas.id+")SetUnit.end = " + div.unit[i].id + " /Division No=" + div.unit[i].division + " /Location=" + div.unit[i].location + " [" + div.unit[i].unique + "]");
			}
			div.FullAll();

			if(div.HP == 0)
			{
				div.FullAll();
			}
		}
	}
}
