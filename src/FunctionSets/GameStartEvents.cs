/*
 * Starts a new playthrough from a settings object and reports which start options are unlocked by
 * saved flags. OnGameStart writes difficulty, start week and day, and mode into the user game
 * data, then branches on the clear count. After a clear, it applies the bonus choices and either
 * rebuilds divisions and units (over 1) or heals the kept units (over 0). On a first run, it
 * builds start divisions and adds resources and item caps scaled by difficulty. It then resets
 * alignment, route, scenario flags, heroine progress, the cutin queue and the scene log, while the
 * query methods read _Flg and _sFlg and treat missing keys as false or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FunctionSets
{
	public class GameStartEvents : FunctionSetBase
	{
		/// <summary>
		/// Order matters: the item-cap helpers give the first ID the first amount and every other
		/// ID the second. Each ID must exist in the user's item list, or FindItem returns null and
		/// the assignment throws.
		/// </summary>
		private static readonly string[] StartItemIds = new string[]
		{
			"E15-01",
			"E15-02",
			"E15-03",
			"E15-04",
			"E15-05",
			"E15-06",
			"E15-07"
		};

		public GameStartEvents()
		{
		}

		/// <summary>
		/// Reads the "unitUnchanging" flag and returns false when the key is absent. OnGameStart
		/// clears this flag on its over 1 path.
		/// </summary>
		public bool GetGameSettingDeusMode()
		{
			bool unchanging = false;
			if (_Flg.ContainsKey("unitUnchanging"))
			{
				unchanging = (bool)_Flg["unitUnchanging"];
			}
			return unchanging;
		}

		/// <summary>
		/// True when any one of the three clear flags in _sFlg is set; a missing key counts as
		/// false.
		/// </summary>
		public bool GetGameSettingTrueClear()
		{
			bool clearLaw = false;
			bool clearChaos = false;
			bool clearTrue = false;
			if (_sFlg.ContainsKey("sysClearLaw"))
			{
				clearLaw = (bool)_sFlg["sysClearLaw"];
			}
			if (_sFlg.ContainsKey("sysClearChaos"))
			{
				clearChaos = (bool)_sFlg["sysClearChaos"];
			}
			if (_sFlg.ContainsKey("sysClearTrue"))
			{
				clearTrue = (bool)_sFlg["sysClearTrue"];
			}
			return clearLaw || clearChaos || clearTrue;
		}

		/// <summary>
		/// The flag must reach 4: sysClearMaxDiff 4 gives true, 3 gives false, and a missing key
		/// reads as 0 and gives false.
		/// </summary>
		public bool GetGameSettingNightMare()
		{
			int maxDifficulty = 0;
			if (_sFlg.ContainsKey("sysClearMaxDiff"))
			{
				maxDifficulty = (int)_sFlg["sysClearMaxDiff"];
			}
			return maxDifficulty >= 4;
		}

		/// <summary>
		/// Clamps d by n: n 0 or 1 gives 0, and n 2 to 4 cap d at n, so d=5 with n=3 gives 3. Any
		/// other n, including a negative one, returns d unchanged.
		/// </summary>
		public int GetGameSettingBerserkCheck(int d, int n)
		{
			switch (n)
			{
			case 0:
			case 1:
				return 0;
			case 2:
				return Math.Min(d, 2);
			case 3:
				return Math.Min(d, 3);
			case 4:
				return Math.Min(d, 4);
			default:
				return d;
			}
		}

		/// <summary>
		/// Options 0 to 4 are always open, 5 needs sysClearMaxBerserk of at least 4, and 6 needs at
		/// least 5. Every other n is closed.
		/// </summary>
		public bool GetGameSettingBerserkOpen(int n)
		{
			int maxBerserk = 0;
			if (_sFlg.ContainsKey("sysClearMaxBerserk"))
			{
				maxBerserk = (int)_sFlg["sysClearMaxBerserk"];
			}
			switch (n)
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
				return true;
			case 5:
				return maxBerserk >= 4;
			case 6:
				return maxBerserk >= 5;
			default:
				return false;
			}
		}

		/// <summary>
		/// n 0 is always allowed, 1 and 2 need dif 2, 3 needs 3, 4 needs 4, and 5 to 9 need 5. n
		/// outside 0 to 9 gives false.
		/// </summary>
		public bool GetGameSettingBerserk(int n, int dif)
		{
			switch (n)
			{
			case 0:
				return true;
			case 1:
			case 2:
				return dif >= 2;
			case 3:
				return dif >= 3;
			case 4:
				return dif >= 4;
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				return dif >= 5;
			default:
				return false;
			}
		}

		/// <summary>
		/// When clear is above zero, gs.bonus must hold at least five entries, because indices 0 to
		/// 4 are read.
		/// </summary>
		public void OnGameStart(GameStartEvents.GameSettingData gs)
		{
			Debug.Log(StringExtensions.Yellow("Call OnGameStart"));
			_user.gameData.difficulty = gs.difficulty;
			_user.gameData.difficulty2 = gs.difficulty2;
			_user.gameData.startTime[0] = gs.week;
			_user.gameData.startTime[1] = gs.day;
			_user.gameData.SetTime();
			UserDataSet.Save.gameData.storyLog = "ui_story_s004";
			UserDataSet.Save.forceData.missions.Clear();
			UserDataSet.Save.gameData.mission = string.Empty;
			UserDataSet.Save.gameData.missionData = null;
			// Any non-zero mode maps to game mode 1.
			_user.gameData.gameMode = gs.mode == 0 ? 0 : 1;
			// Example: clear 0 gives 10, clear 1 gives 20, and clear 5 gives 60, which the cap
			// lowers to 30. Game mode 1 then forces the value to 1 whatever the clear count.
			_user.gameData.moved = (_user.gameData.clear + 1) * 10;
			if (_user.gameData.moved > 30)
			{
				_user.gameData.moved = 30;
			}
			if (_user.gameData.gameMode == 1)
			{
				_user.gameData.moved = 1;
			}
			if (UserDataSet.Save.gameData.clear > 0)
			{
				_user.gameData.atheist = gs.bonus[0];
				for (int i = 0; i < 4; i++)
				{
					// bonus[1..4] select resources 0..3; a chosen bonus sets 1,000,000 and an
					// unchosen one sets 10,000, replacing the previous amount.
					_user.forceData.resource[i].now = gs.bonus[i + 1] ? 1000000 : 10000;
				}
				// Values other than 0 and 1 leave divisions, units and newArmyMode untouched.
				switch (gs.over)
				{
				case 1:
					// Each division is cleared, then reinitialised by index, before units are
					// recreated, so CreateStartDivisions fills a freshly reset slot 0.
					for (int i = 0; i < _user.divisions.player.Count; i++)
					{
						DataSet.DivisionData division = _user.divisions.player[i];
						FunctionSet.Instance.division.ClearDivision(division);
						_user.divisions.InitDivisionDataPlayer(division, i);
					}
					FunctionSet.Instance.equip.OnRejectUnitEquipAll(false, false);
					_user.unitData.CreateUnitData(UserDataSet.unitDataSet);
					CreateStartDivisions();
					_Flg["newArmyMode"] = true;
					_Flg["unitUnchanging"] = false;
					foreach (DataSet.HeroineData heroine in _user.heroineData)
					{
						heroine.spawns.open = false;
						heroine.status = 0;
					}
					break;
				case 0:
					_Flg["newArmyMode"] = false;
					for (int i = 0; i < _user.unitData.player.Count; i++)
					{
						_user.unitData.player[i].hp.Full();
					}
					break;
				}
			}
			else
			{
				for (int i = 0; i < _user.divisions.player.Count; i++)
				{
					DataSet.DivisionData division = _user.divisions.player[i];
					_user.divisions.InitDivisionDataPlayer(division, i);
				}
				CreateStartDivisions();
				// Resources are added to the current amounts. Difficulty 3 sets the item caps to
				// exactly 20 and 3, while the others add to them. Difficulties outside 0 to 5 add
				// nothing.
				switch (_user.gameData.difficulty)
				{
				case 0:
					AddStartResources(5000, 10000);
					AddStartItemMax(20, 5);
					break;
				case 1:
					AddStartResources(4000, 10000);
					AddStartItemMax(20, 4);
					break;
				case 2:
					AddStartResources(2000, 10000);
					AddStartItemMax(20, 3);
					break;
				case 3:
					AddStartResources(1500, 10000);
					SetStartItemMax(20, 3);
					break;
				case 4:
					AddStartResources(1000, 10000);
					AddStartItemMax(20, 3);
					break;
				case 5:
					AddStartResources(2000, 4000);
					AddStartItemMax(20, 3);
					break;
				}
			}
			_user.gameData.law = 0;
			_user.gameData.chaos = 0;
			_user.gameData.route = 0;
			DataFlagSet flags = CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg;
			flags["lastMainScenario"] = string.Empty;
			flags["selectRoute"] = string.Empty;
			flags["openIndeviScenario"] = false;
			flags["selectRoute"] = string.Empty;
			flags["fb_LvPlus"] = false;
			if (_user.gameData.clear != 0)
			{
				foreach (DataSet.HeroineData heroine in _user.heroineData)
				{
					heroine.joinedAdv = false;
					heroine.scenarioSelectable = false;
					heroine.lastScenario = string.Empty;
					heroine.lastSpawnScenario = string.Empty;
					heroine.love = 0;
					heroine.spawns.chaos = false;
					heroine.spawns.pointNow = heroine.spawns.pointMax;
				}
				flags["DispHowto"] = false;
			}
			// Runs after the zero reset, so difficulty 4 starts with law and chaos at 15 and
			// difficulty 5 at 25.
			switch (_user.gameData.difficulty)
			{
			case 4:
				_user.gameData.law = 15;
				_user.gameData.chaos = 15;
				break;
			case 5:
				_user.gameData.law = 25;
				_user.gameData.chaos = 25;
				break;
			}
			List<string> removeUnitIds = new List<string>();
			removeUnitIds.Add("m1058");
			foreach (string removeUnitId in removeUnitIds)
			{
				// Looks up each listed id among player units and hands the match to
				// RemoveUnitData.
				DataSet.UnitData unit = _user.unitData.player.Find(x => x.id == removeUnitId);
				CoreSystem.RootManager.DefaultNodeEventClass.RemoveUnitData(unit);
			}
			InformationCutinControl.ClearQueue();
			CoreSystem.AdvSystem.AdvDataControlUser advData = CoreSystem.GameDataSaveSet.Instance.advDataControlUser;
			advData.ClearSceneLog();
			CoreSystem.RootManager.RootManager.SetOverflag(0, string.Empty);
			_user.gameData.turn = 0;
			_user.gameData.progress = 0;
		}

		private void CreateStartDivisions()
		{
			// Runs only for index 0: the first enemy division set fills the first player division.
			for (int i = 0; i < 1; i++)
			{
				DataSet.DivisionDataSet enemySet = UserDataSet.enemyDivisions[i];
				DataSet.DivisionData division = _user.divisions.player[i];
				_user.divisions.CreateDivisionDataTest(division, enemySet);
			}
		}

		/// <summary>
		/// Example for difficulty 5: resources 0 to 2 gain 2000 each and resource 3 gains 4000.
		/// </summary>
		private void AddStartResources(int baseAmount, int lastAmount)
		{
			_user.forceData.resource[0].now += baseAmount;
			_user.forceData.resource[1].now += baseAmount;
			_user.forceData.resource[2].now += baseAmount;
			_user.forceData.resource[3].now += lastAmount;
		}

		private DataSet.ItemData FindItem(string id)
		{
			return _user.itemData.Find(x => x.id == id);
		}

		private void AddStartItemMax(int firstAmount, int otherAmount)
		{
			for (int i = 0; i < StartItemIds.Length; i++)
			{
				// Example with AddStartItemMax(20, 4): E15-01 gains 20 and the other six items
				// gain 4.
				FindItem(StartItemIds[i]).max += i == 0 ? firstAmount : otherAmount;
			}
		}

		private void SetStartItemMax(int firstAmount, int otherAmount)
		{
			for (int i = 0; i < StartItemIds.Length; i++)
			{
				FindItem(StartItemIds[i]).max = i == 0 ? firstAmount : otherAmount;
			}
		}

		public class GameSettingData
		{
			public int mode;

			public int over;

			public int difficulty;

			public int difficulty2;

			public int week;

			public int day;

			/// <summary>
			/// Holds five entries: index 0 sets atheist, and 1 to 4 pick the boosted starting
			/// amount for resources 0 to 3.
			/// </summary>
			public bool[] bonus;

			public GameSettingData()
			{
				this.mode = 0;
				this.over = 0;
				this.difficulty = 0;
				this.difficulty2 = 0;
				this.week = 0;
				this.day = 0;
				this.bonus = new bool[5];
			}
		}
	}
}
