/*
 * Turns the battle state kept in BattleCalc into encoded tag strings for the battle presentation.
 * InitBattleUnit runs the setup calculations in a fixed order and then emits the opening tags.
 * SkillExecAttack resolves one attack and its counter, updating HP, rankings and score before
 * emitting action and update tags. TagEndSkillIgnition and the TagDefend family emit post-damage
 * tags. CreateResultTag and FinalBattleTag summarise the battle, and CreateResultTag also adds to
 * the save data. Many methods clear and refill the shared tags list and return that same list, so
 * callers must consume its contents before the next such call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using CoreSystem;
using System.Collections;

namespace BattleSystem {

	/// <summary>
	/// Derives from MonoBehaviour so that SkillExecAttack can start EncountedPlaySound as a
	/// coroutine. Its collaborators are serialized fields assigned in the Inspector rather than
	/// created here.
	/// </summary>
	public class BattleExec : MonoBehaviour {

		[SerializeField]
		private TagTestController tagTestCtrl;
		/// <summary>
		/// Read for its scriptEvent setting (0, 1 or 2 decide whether scripted conversations are
		/// shown) and for viewVersus, which adds a versus panel to each attack.
		/// </summary>
		[SerializeField]
		private BattleView view;
		/// <summary>
		/// Supplies procPhaseLoopCount and legionScope for TagEndSkillIgnition, which also writes
		/// its isDawn flag.
		/// </summary>
		[SerializeField]
		private BattleControl ctrl;
		/// <summary>
		/// Holds the battle divisions, per-side lists, field data and counters that nearly every
		/// method here reads and writes; most tags are built straight from its current state.
		/// </summary>
		[SerializeField]
		private BattleCalc calc;
		[SerializeField]
		private BattleUiHandler handl;
		[SerializeField]
		private MainPanelControl main;

		/// <summary>
		/// Shared output buffer: InitBattleUnit, TagDivision, TagDefend, SkillExecAttack,
		/// CreateAssistcutin and PreScriptEvent clear it and return it by reference, so a returned
		/// list is overwritten by the next of these calls.
		/// </summary>
		[HideInInspector]
		public List<string> tags;
		/// <summary>
		/// TagDefend reads indices 0 to 3 whenever this list is non-empty: two display particles
		/// followed by two sounds, in the order SetTacticsEffects appends them.
		/// </summary>
		private List<string> tacticalEffects = new List<string>();
		/// <summary>
		/// Copied into the cutin flags of the versus panel, action, update and tactics-icon tags
		/// that SkillExecAttack builds.
		/// </summary>
		private bool isCutin;
		/// <summary>
		/// Skill ids that GetAilmentSkills reports as ailments when a unit's skill list contains
		/// them.
		/// </summary>
		private List<string> ailmentID = new List<string>()
		{
			"H103",
			"H104",
			"H105",
			"H106",
			"H107",
			"H108",
			"H109",
			"H110",
			"H111",
			"H112",
			"H114",
			"H115"
		};
		#region [データ参照ショートカット]
		/// <summary>
		/// Each shortcut reads UserDataSet on every access, so it always reflects the currently
		/// loaded save rather than a value cached at start-up.
		/// </summary>
		private DataSet.GameData gamedata {
			get { return UserDataSet.Save.gameData; }
		}
		private DataSet.UnitDataControl unitdata {
			get { return UserDataSet.Save.unitData; }
		}
		private DataSet.DivisionDataControl divisions {
			get { return UserDataSet.Save.divisions; }
		}
		private DataSet.LDUnitDataSet unitDataSet {
			get { return UserDataSet.unitDataSet; }
		}
		private DataSet.ItemDataControl itemDC {
			get { return UserDataSet.Save.itemData; }
		}
		private DataSet.LDGeographDataSet geodata {
			get { return UserDataSet.geographDataSet; }
		}
		#endregion
		#region メソッド

		/// <summary>
		/// 異常スキルリストの取得
		/// </summary>
		private List<string> GetAilmentSkills(DataSet.UnitData ud)
		{
			// Keeps the unit's own skill order and drops repeats. For example, skills H104, X,
			// H104, H110 give [H104, H110]; ids missing from ailmentID are ignored.
			List<string> list = new List<string>();
			foreach(SkillConfig.SkillBase sk in ud.skills.skills.skill)
			{
				if (list.FindIndex(a => a == sk.id) == -1 && ailmentID.Find(a => a == sk.id) != null)
				{
					list.Add(sk.id);
				}
			}
			return list;
		}

		/// <summary>
		/// 戦術のエフェクトを登録
		/// </summary>
		public void SetTacticsEffects(List<string> display, List<string> sound)
		{
			// Clearing first makes each registration replace the previous one instead of adding to
			// it.
			ResetTacticsEffects();
			tacticalEffects.AddRange(display);
			tacticalEffects.AddRange(sound);
			Debug.Log("戦術エフェクト：" + string.Join ("/", tacticalEffects.ConvertAll<string>((string a) => { return a; } ).ToArray()));
		}

		/// <summary>
		/// 戦術エフェクトをリセット
		/// </summary>
		public void ResetTacticsEffects()
		{
			tacticalEffects.Clear();
		}
		/// <summary>
		/// Tag作成【初回】ユニット情報
		/// </summary>
		public void SetTagMake()
		{
			// Appends without clearing; InitBattleUnit clears tags just before calling this.
			tags.AddRange(TagMake(false));
		}

		/// <summary>
		/// Tag作成ユニット情報
		/// </summary>
		public List<string> TagMake(bool remake)
		{
			// Builds one UnitSpriteCode per occupied slot of every division that has units, then
			// appends the division plates from CreateDivisionPlate.
			List<string> list = new List<string>();
			int p = 0;
			int e = 0;
			// p and e count the player and enemy divisions that hold at least one unit; every unit
			// then carries its side's count as legion.
			for (int i = 0; i < calc.BTL_Player.Count; i++)
			{
				if (calc.BTL_Player[i].CheckUnit() == 0)
				{
					continue;
				}
				p++;
			}
			for (int i = 0; i < calc.BTL_Enemy.Count; i++)
			{
				if (calc.BTL_Enemy[i].CheckUnit() == 0)
				{
					continue;
				}
				e++;
			}
			for (int g = 0; g < calc.battleDivision.Count; g++)
			{
				if (calc.battleDivision[g].CheckUnit() == 0)
				{
					continue;
				}
				// Every division has six slots, so num gives a battle-wide slot number: for
				// example, division 4, slot 2 gives 4 * 6 + 2 = 26.
				for (int i = 0; i < 6; i++)
				{
					if (calc.battleDivision[g].CheckUnit(i) == false)
					{
						continue;
					}
					UnitSpriteCode unit = new UnitSpriteCode();
					DataSet.UnitData ud = calc.battleDivision[g].unit[i];

					unit.dominion = calc.battleDivision[g].DOMINIONS;
					unit.num = g * 6 + i;
					unit.index = calc.battleDivision[g].unit[i].index;
					// Divisions 0 to 2 are treated as the player side and the rest as the enemy
					// side. With two occupied player divisions and three enemy ones, player units
					// get legion 2 and enemy units get legion 3.
					unit.legion = g < 3 ? p : e;
					unit.image = ud.unitDatas.image1[0];
					unit.name = ud.unique;
					unit.particle = ud.unitDatas.effects[0];
					unit.sound = ud.unitDatas.effects[1];
					unit.job = ud.unitDatas.job;
					unit.divine = ud.divine;
					unit.hp = new List<int>() { ud.HP, ud.MAXHPBATTLE };
					// Dead units are sent without an ailment list.
					if (ud.DEATH == false)
					{
						unit.ailment = GetAilmentSkills(ud);
					}
					// Stats are always sent in the order POW, DEF, SPD, WIS; the update tags
					// elsewhere use the same order.
					unit.status.Add(ud.POW);
					unit.status.Add(ud.DEF);
					unit.status.Add(ud.SPD);
					unit.status.Add(ud.WIS);
					unit.remake = remake;
					unit.enable = ud.DEATH ? false : true;
					
					// Only the slot matching the division's leader index is marked; all other
					// slots keep the code's default.
					if (calc.battleDivision[g].leader == i)
					{
						unit.leader = true;
					}
					list.Add(unit.Encode());

				}
			}
			Debug.Log("自軍⇨敵軍 の目標リスト：" + string.Join("/", calc.Player2EnemyTargetList.ConvertAll<string>((int a) => { return a.ToString(); }).ToArray()));
			Debug.Log("敵軍⇨自軍 の目標リスト：" + string.Join("/", calc.Enemy2PlayerTargetList.ConvertAll<string>((int a) => { return a.ToString(); }).ToArray()));
			// Plates come after all unit entries, so the returned list holds units first and then
			// divisions.
			list.AddRange(CreateDivisionPlate());

			return list;
		}

		/// <summary>
		/// 師団プレート表示生成
		/// </summary>
		public List<string> CreateDivisionPlate()
		{
			// One plate per division whose ENABLE is true; legion is the raw battleDivision index,
			// not the side count TagMake uses.
			List<string> list = new List<string>();
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].ENABLE == false)
				{
					continue;
				}
				DiviPlateCode dip = new DiviPlateCode();
				dip.dominion = calc.battleDivision[i].DOMINIONS;
				dip.legion = i;
				dip.name = calc.battleDivision[i].unique;
				// A tactic counts only when the tactics object exists and its id is non-empty. Its
				// level is then looked up by that id in tacticsDataSet; otherwise the plate shows
				// an empty name and level 0.
				if (!calc.battleDivision[i].tactics.IsNull() && !StringExtensions.IsEmpty (calc.battleDivision[i].tactics.id)) {
					dip.tactical = calc.battleDivision[i].tactics.name;
					dip.level = UserDataSet.tacticsDataSet.Find (a => a.id == calc.battleDivision[i].tactics.id).USELEVEL;
				} else {
					dip.tactical = string.Empty;
					dip.level = 0;
				}
				list.Add (dip.Encode ());
			}
			return list;
		}

		/// <summary>
		/// 軍団数のカウントを返す
		/// </summary>
		private int GetLegionCount(int side)
		{
			int c = 0;
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				if (calc.battleDivision[i].dominion == side)
				{
					c++;
				}
			}
			return c;
		}

		/// <summary>
		/// Tag作成【軍の戦力値】
		/// </summary>
		public void SetTagRegist()
		{
			// Appends the single registration tag; like SetTagMake it relies on the caller to
			// clear tags first.
			tags.AddRange(TagRegist());
		}

		/// <summary>
		/// Tag作成【軍の戦力値】
		/// </summary>
		private List<string> TagRegist()
		{
			// Builds one RegistCode describing the arena: name and scenery come from the geography
			// entry indexed by battleData.battleField, and music and ambient sound come from
			// GetBGM and GetSound.
			List<string> list = new List<string>();
			RegistCode rc = new RegistCode();
			Debug.Log("battleField=" + gamedata.battleData.battleField);
			Debug.Log("geographDataSet=" + UserDataSet.geographDataSet.Count);
			rc.arena = UserDataSet.geographDataSet[gamedata.battleData.battleField].name;
			rc.time = gamedata.weekTime.time;
			// Every division index whose shift value is above zero is listed as a surprise entry.
			for (int i = 0; i < calc.shift.Count; i++)
			{
				if (calc.shift[i] > 0)
				{
					rc.surprise.Add(i);
				}
			}
			// Uses battleDivision[3], the first enemy-side slot. If its enemy background equals
			// DataSetDef.NULL, the geography's first image is used instead.
			rc.scenery = calc.battleDivision[3].enemyDivision.bg == DataSetDef.NULL ? UserDataSet.geographDataSet[gamedata.battleData.battleField].image[0] : calc.battleDivision[3].enemyDivision.bg;
			rc.music = GetBGM();
			rc.sound = GetSound(calc.battleDivision);
			// Field effect index i is keyed by the tribe name DataSetDef.STR_TRIBE[i]; zero
			// effects are left out, so only active modifiers are sent.
			for (int i = 0; i < UserDataSet.geographDataSet[gamedata.battleData.battleField].effect.Count; i++)
			{
				if (UserDataSet.geographDataSet[gamedata.battleData.battleField].effect[i] == 0)
				{
					continue;
				}
				rc.ground.Add(DataSetDef.STR_TRIBE[i], UserDataSet.geographDataSet[gamedata.battleData.battleField].effect[i]);
			}
			list.Add(rc.Encode());
			return list;
		}

		/// <summary>
		/// BGM名を取得
		/// </summary>
		private string GetBGM()
		{
			// Picks one music track from the enemy divisions' bgm fields using a fixed priority
			// ranking, with fallbacks when none of them is ranked.
			string bgm = string.Empty;
			List<string> list = new List<string>();
			// Only enabled enemy divisions with a non-empty bgm take part, in list order.
			for (int i = 0; i < calc.BTL_Enemy_Count; i++)
			{
				if (calc.BTL_Enemy[i].ENABLE && !StringExtensions.IsEmpty(calc.BTL_Enemy[i].enemyDivision.bgm))
				{
					list.Add(calc.BTL_Enemy[i].enemyDivision.bgm);
				}
			}
			// p holds the rank of the best track found so far, and a track replaces it only when
			// its rank is higher. For the list [tn15_bgm64, tn15_bgm20], the first sets p to 1 and
			// the second then wins with p = 7, so the result does not depend on list order.
			int p = 0;
			for (int i = 0; i < list.Count; i++)
			{
				if (p < 17 && list[i] == "td15_song_OP")
				{
					bgm = list[i];
					p = 17;
				}
				if (p < 16 && list[i] == "td15_song_OPoke")
				{
					bgm = list[i];
					p = 16;
				}
				if (p < 15 && list[i] == "td15_song_ED")
				{
					bgm = list[i];
					p = 15;
				}
				if (p < 14 && list[i] == "td15_song_EDoke")
				{
					bgm = list[i];
					p = 14;
				}
				if (p < 13 && list[i] == "tn15_bgm62")
				{
					bgm = list[i];
					p = 13;
				}
				if (p < 12 && list[i] == "tn15_bgm61")
				{
					bgm = list[i];
					p = 12;
				}
				if (p < 11 && list[i] == "tn15_bgm56")
				{
					bgm = list[i];
					p = 11;
				}
				if (p < 10 && list[i] == "tn15_bgm51")
				{
					bgm = list[i];
					p = 10;
				}
				if (p < 9 && list[i] == "tn15_bgm42")
				{
					bgm = list[i];
					p = 9;
				}
				if (p < 8 && list[i] == "tn15_bgm32")
				{
					bgm = list[i];
					p = 8;
				}
				if (p < 7 && list[i] == "tn15_bgm20")
				{
					bgm = list[i];
					p = 7;
				}
				if (p < 6 && list[i] == "tn15_bgm17")
				{
					bgm = list[i];
					p = 6;
				}
				if (p < 5 && list[i] == "tn15_bgm14")
				{
					bgm = list[i];
					p = 5;
				}
				if (p < 4 && list[i] == "tn15_bgm67")
				{
					bgm = list[i];
					p = 4;
				}
				if (p < 3 && list[i] == "tn15_bgm66")
				{
					bgm = list[i];
					p = 3;
				}
				if (p < 2 && list[i] == "tn15_bgm65")
				{
					bgm = list[i];
					p = 2;
				}
				if (p < 1 && list[i] == "tn15_bgm64")
				{
					bgm = list[i];
					p = 1;
				}
			}
			// With no ranked track, the first enemy track is used. With no enemy tracks at all,
			// the choice is made from the chapter (below 6 or not) and battleData.mode.
			if (StringExtensions.IsEmpty (bgm)) {
				if (list.Count > 0) {
					bgm = list [0];
				} else {
					if (UserDataSet.Save.gameData.chapter < 6) {
						if (gamedata.battleData.mode) {
							bgm = DataSetDef.STR_BGM1;
						} else {
							bgm = DataSetDef.STR_BGM1E;
						}

					} else {
						if (gamedata.battleData.mode) {
							bgm = DataSetDef.STR_BGM2;
						} else {
							bgm = DataSetDef.STR_BGM2E;
						}
					}
				}
			}

			return bgm;
		}

		/// <summary>
		/// 環境音のファイル名を取得
		/// </summary>
		private string GetSound(List<DataSet.DivisionData> dv)
		{
			// Always returns the first entry of DataSetDef.STR_BATTLE_SOUNDS.
			string se = DataSetDef.STR_BATTLE_SOUNDS[0];
			return se;
		}

		/// <summary>
		/// 戦場のランダムタグを初期化
		/// </summary>
		public void InitBattleField()
		{
			// Clears tags so that following Set/Create calls start an empty batch.
			tags.Clear();
		}

		/// <summary>
		/// 地形効果と気象状態とバリアデータ作成
		/// </summary>
		public void CreateFieldTag()
		{
			// CalcField runs before the tag is built so the field values it sets are current. The
			// null argument makes the barrier damage pair -1, -1.
			calc.CalcField();
			tags.AddRange(TagField(null));
		}

		/// <summary>
		/// 地形効果と気象状態とバリアデータ作成
		/// </summary>
		public List<string> SetFieldTag(List<int> damages)
		{
			// damages holds two battleDivision indices whose barrierAbsorption values are
			// reported, as TagEndSkillIgnition passes them.
			return TagField(damages);
		}
		private List<string> TagField(List<int> damages)
		{
			// Builds one FieldDatacode holding round counters, the strength ratio, barrier and
			// wall values per side, per-division data and the panel lists collected so far.
			List<string> list = new List<string>();
			FieldDatacode fdc = new FieldDatacode();
			// round holds [battleCount, battleRound].
			fdc.round = new List<int>()
			{
				gamedata.battleCount,gamedata.battleRound
			};
			fdc.week = gamedata.weekTime.week;
			fdc.time = gamedata.weekTime.time;

			//勢力比
			List<DataSet.DivisionData> l = new List<DataSet.DivisionData>();
			// Divisions 0 to 2 form the left group and 3 to 5 the right group. Empty divisions are
			// skipped, and the two groups give the strength ratio through GetDifference. Indexing
			// up to 5 requires at least six battle divisions.
			for (int i = 0; i < 3; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				l.Add(calc.battleDivision[i]);
			}
			List<DataSet.DivisionData> r = new List<DataSet.DivisionData>();
			for (int i = 3; i < 6; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				r.Add(calc.battleDivision[i]);
			}
			fdc.ratio = (float)divisions.GetDifference(l, r);
			Debug.Log("勢力比：" + fdc.ratio);
			// divisionField has one entry per side: index 0 and index 1 give the two sides'
			// barrier and wall values.
			fdc.barrier = new List<int>() { calc.divisionField[0].barrier, calc.divisionField[1].barrier };
			Debug.Log("城　壁：" + string.Join("/", calc.divisionField.ConvertAll<string>((DataSet.DivisionDataField a) => { return a.wall.ToString(); }).ToArray()));
			Debug.Log("バリア：" + string.Join("/", calc.divisionField.ConvertAll<string>((DataSet.DivisionDataField a) => { return a.barrier.ToString(); }).ToArray()));
			fdc.wall = new List<int>() { calc.divisionField[0].wall, calc.divisionField[1].wall };

			// Example: damages [2, 5] reports barrierAbsorption[2] and barrierAbsorption[5].
			// Without damages, -1 marks that no absorption is shown.
			if (damages != null)
			{
				fdc.barrierDamage = new List<int>() { calc.barrierAbsorption[damages[0]], calc.barrierAbsorption[damages[1]] };
			}
			else
			{
				fdc.barrierDamage = new List<int>() { -1,-1 };
			}
			//師団の属性データを取得
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				// Every division gets an entry, even when empty, so the list position always
				// equals the division index; empty ones carry -1, an empty icon and 0 correction.
				FieldDatacode.FieldDivisionData f = new FieldDatacode.FieldDivisionData();
				f.num = i;
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					f.force = -1;
					f.icon = string.Empty;
					f.policy = -1;
					f.alignment = -1;
					f.correction = 0;
				}
				else
				{
					f.force = calc.battleDivision[i].force;
					f.icon = calc.battleDivision[i].unit[calc.battleDivision[i].leader].unitDatas.image1[0];
					f.policy = calc.battleDivision[i].policy;
					f.alignment = calc.battleDivision[i].alignment;
					// The force correction is the difference between the division's O001 and O002
					// values. For example, 12 and 5 give 7.
					f.correction = calc.battleDivision[i].work.CalcO001[0] - calc.battleDivision[i].work.CalcO002[0];
				}
				fdc.division.Add(f);
				Debug.Log ("フォース補正値[" + i + "]：" + f.correction);
			}
			// The panel lists are encoded before ResetPanelLists runs, so the panels gathered
			// since the last field tag are sent once and then reset for the next batch.
			fdc.panelLists = calc.panelLists;
			Debug.Log ("panelLists[0]＝" + string.Join ("/", calc.panelLists [0].ToArray ()));
			Debug.Log ("panelLists[1]＝" + string.Join ("/", calc.panelLists [1].ToArray ()));
			list.Add(fdc.Encode());
			calc.ResetPanelLists();
			return list;
		}
		/// <summary>
		/// 戦闘師団データ初期処理
		/// </summary>
		public List<string> InitBattleUnit()
		{
			// Battle setup. It resets the fields and per-division work data, applies
			// initial-timing passives, runs BattleCalc's initial calculations in a fixed order and
			// then returns the opening tag batch.
			tags.Clear();
			for (int i = 0; i < calc.divisionField.Count; i++)
			{
				calc.divisionField[i].Init();
			}
			// A round counter below 1 is raised to 1 before the battle count is set.
			gamedata.battleRound = gamedata.battleRound < 1 ? 1 : gamedata.battleRound;
			gamedata.SetBattleCount();

			calc.SetBattleData();   //ステージ進行によるリアルタイム計算用データの初期化
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				// For every division with units, tactics data, backup and skill queue are reset
				// before any skill runs.
				calc.battleDivision[i].work.InitTacticsData();
				calc.battleDivision[i].work.BackUpInit();
				calc.battleDivision[i].work.ClearQ();
			}
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				// Current and maximum battle HP are set for each occupied division before any
				// passive or status step reads them.
				calc.battleDivision[i].BTL_SetHPMaxNow();
			}
			// When gamedata.atheist is set, tactics data is cleared on every division, including
			// empty ones.
			if (gamedata.atheist)
			{
				for (int i = 0; i < calc.battleDivision.Count; i++)
				{
					calc.battleDivision[i].ClearTacticsData();
				}
			}

			//全部隊の条件スキルを実際の条件リストクリアゲート
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				// Clears each occupied division's enabled tactics-skill list before the initial
				// skills run, so conditions from an earlier battle do not carry over.
				calc.battleDivision[i].ClearEnableTacticsSkill();
			}

			// Only enabled divisions run initial-timing passives, and within each division
			// Passive0 runs before Passive1.
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].ENABLE == false)
				{
					continue;
				}
				calc.battleDivision[i].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive0, SkillConfig.SkillBase.SkillTiming.初期);
				calc.battleDivision[i].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.初期);
			}
			// These BattleCalc steps run in a set order: statuses and the O001/O004 tactics
			// calculation precede processing of the skill queue, and targets are built only after
			// CalcMovement.
			calc.InitStatusBattleInitSkillExecCalc2();
			calc.FoolsLie();
			calc.InitStatusDivisionAll();
			calc.InitStatusBattleInitSkillExecCalc();
			calc.TacticsO001O004ExecCalc();
			calc.ProcSkillQ();
			calc.CalcMovement();
			// The target lists built here are the ones TagMake logs as Player2EnemyTargetList and
			// Enemy2PlayerTargetList.
			calc.CreateTargetList(calc.BTL_Player, calc.BTL_Enemy);
			calc.SetEnemyTactics();
			calc.SetPlayerTactics();
			calc.InitTactics();
			gamedata.battleRound = gamedata.battleRound < 1 ? 1 : gamedata.battleRound;
			gamedata.SetBattleCount();
			// The batch is cleared again so the returned list starts with the registration tag,
			// followed by unit and plate tags, the field tag, the tactics icons and the two
			// control tags.
			tags.Clear();
			SetTagRegist();
			SetTagMake();
			CreateFieldTag();
			// CreateTacticsEffectTag removes zero entries from calc.tacticsEffectPanel itself, so
			// that panel is also changed by this call.
			tags.Add(CreateTacticsEffectTag(calc.tacticsEffectPanel,false));
			tags.Add("diviStatus");
			tags.Add("makeStart");
			return tags;
		}

		/// <summary>
		/// 戦術アイコン用リザルト生成
		/// </summary>
		public string CreateTacticsEffectTag(List<Dictionary<string,int>> dic,bool cutin)
		{
			// dic holds one dictionary per side: its list index becomes each icon's side, and each
			// key/value pair becomes one icon.
			TacticsEffectIconCode build = new TacticsEffectIconCode();
			build.cutin = cutin;
			for(int i = 0; i < dic.Count; i++) {
				// Zero-valued keys are collected first and removed afterwards, because a
				// Dictionary cannot be changed while it is being enumerated. These removals stay
				// in the caller's dictionaries.
				List<KeyValuePair<string,int>> list = dic [i].Where (a => a.Value == 0).ToList ();
				foreach (var item in list) {
					dic [i].Remove (item.Key);
				}
				// Example: side 1 holding {攻: 5, 治: 3, X: 0} yields two icons: 攻 with the positive
				// markup around "+5", and 治 with empty text; X was removed.
				foreach (var item in dic[i]) {
					TacticsEffectIconCode.TacticsEffetInstance tei = new TacticsEffectIconCode.TacticsEffetInstance ();
					tei.side = i;
					tei.icon = item.Key;
					// The four stat keys use a two-section numeric format (positive;negative) so
					// that gains and losses get different markup. Zero never reaches this point.
					switch (tei.icon) {
					default:
						tei.text = item.Value.ToString ();
						break;
					case "攻":
					case "防":
					case "速":
					case "知":
						tei.text = item.Value.ToString("<color＝&b2ffff>+#<・color>;<color＝&ff7f7f>-#<・color>;");
						break;
					// This key shows only its icon, with no number.
					case "治":
						tei.text = string.Empty;
						break;
					}
					build.eff.Add (tei);
				}
			}
			return build.Encode ();
		}

		/// <summary>
		/// アシストカットイン用タグ作成
		/// </summary>
		public List<string> CreateAssistcutin()
		{
            Debug.Log ("アシストスキルカットインタグ作成");
            // Builds at most two tags, one per side: side 0 reads BTL_Player and side 1 reads
            // BTL_Enemy.
            tags.Clear();
			List<AssistCutinCode> list = new List<AssistCutinCode>();
			for (int i = 0; i < 2; i++)
			{
				list.Add(new AssistCutinCode());
				list[i].side = i;
				List<DataSet.DivisionData> q = i == 0 ? calc.BTL_Player : calc.BTL_Enemy;
				foreach (DataSet.DivisionData div in q)
				{
					if (div.ENABLE == false)
					{
						continue;
					}
					if (div.enemyDivision != null)
					{
						Debug.Log ("[" + div.unique + "]アシスト使用フラグ[BE]:" + div.enemyDivision.useAssist);
					}
					// A division contributes only when its assist unit exists, has been placed
					// (position 0 is -1 when not) and is alive. The null test comes first, so
					// DEATH is never read on a missing unit.
					if (!div.ASSISTUNIT.IsNull() && div.ENABLE && div.assistUnitPosition[0] > -1 && div.ASSISTUNIT.DEATH == false)
					{
						list[i].id.Add(div.ASSISTUNIT.id);
						list[i].unit.Add(div.assistUnitPosition[0]);
						list[i].image.Add(div.ASSISTUNIT.image1[0]);
						list[i].voice.Add(string.Empty);
						list[i].text.Add(div.assist[0].name);
					}
				}
				// A side with no usable assist unit adds no tag, so the result can hold zero, one
				// or two entries.
				if (list[i].unit.Count > 0)
				{
					tags.Add(list[i].Encode());
				}
			}
			return tags;
		}

		/// <summary>
		/// ダメージ後の各ユニットのタグ生成
		/// </summary>
		public List<string> TagDefensAll(List<DataSet.DivisionData> divi, bool cutin = false)
		{
			// Emits defence tags for every occupied slot of the given divisions, then a division
			// status tag for each, and finally clears buff and debuff flags across all battle
			// divisions.
			List<string> tagList = new List<string>();
			for (int i = 0; i < divi.Count; i++)
			{
				// Null entries and divisions without units are skipped, so callers may pass fixed
				// pairs of divisions.
				if (divi[i].IsNull())
				{
					continue;
				}
				if (divi[i].CheckUnit() == 0)
				{
					continue;
				}
				// se stays true until the first unit with a buff, debuff or non-zero damage has
				// been tagged, so later units in the same division are tagged without a sound.
				bool se = true;
				for (int u = 0; u < divi[i].unit.Count; u++)
				{
					if (divi[i].CheckUnit(u))
					{
						Debug.Log ("" + divi [i].unit [u].unique + " 死亡チェック：" + divi [i].unit [u].DEATH +
						" " + "死亡フラグ：" + divi [i].unit [u].work.Death +
						" " + "異常フラグ：" + divi [i].unit [u].work.ailment +
						" " + "治療フラグ(.work.cure)：" + divi [i].unit [u].work.cure);
						Debug.Log("[" + calc.BTL_Position(divi[i].unit[u]) + "組" + divi[i].unit[u].location + "番] 【" + divi[i].unit[u].unique + "】 " + "ダメージ値:" + divi[i].unit[u].work.BattleDamages);
						// Buff and debuff are kept per division; they are copied to each unit so
						// that TagDefend can pick particles from the unit alone.
						divi[i].unit[u].work.buff = divi[i].work.buff;
						divi[i].unit[u].work.debuff = divi[i].work.debuff;
						if (se)
						{
							if (divi[i].unit[u].work.buff || divi[i].unit[u].work.debuff || divi[i].unit[u].work.BattleDamages != 0)
							{
                                // TagDefend returns the shared tags list, and AddRange copies its
                                // contents at once, so the next call can safely clear that buffer.
                                tagList.AddRange(TagDefend(se, divi[i].unit[u], cutin, false, true));
                                se = false;
                            }
                            else
                            {
                                tagList.AddRange(TagDefend(se, divi[i].unit[u], cutin, false, true));
                            }
						}
						else
						{
							tagList.AddRange(TagDefend(se, divi[i].unit[u], cutin, false, true));
						}
						// Cure and ailment flags are cleared after each unit is reported so they
						// are not shown again in a later batch.
						divi[i].unit[u].work.cure = false;
						divi[i].unit[u].work.ailment = false;
					}
				}
				tagList.AddRange(TagDivision(divi[i],cutin));
			}
			// The reset covers every battle division with units, not only the ones passed in, so
			// all buff and debuff flags start false after each call.
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].CheckUnit() == 0)
				{
					continue;
				}
				calc.battleDivision[i].work.buff = false;
				calc.battleDivision[i].work.debuff = false;
				//戦術用データ初期化
				calc.battleDivision[i].work.InitTacticsField();
				for (int u = 0; u < calc.battleDivision[i].unit.Count; u++)
				{
					if (calc.battleDivision[i].CheckUnit(u))
					{
						calc.battleDivision[i].unit[u].work.buff = false;
						calc.battleDivision[i].unit[u].work.debuff = false;
					}
				}
			}
			return tagList;
		}

		/// <summary>
		/// ダメージ後の戦闘師団タグ生成
		/// </summary>
		public List<string> TagDivision(DataSet.DivisionData div,bool cutin)
		{
			// Builds one DiviUpdateCode for the division: per-slot HP and life, pending recoveries
			// and summed stats.
			Debug.Log("Tag生成：師団ステータス【" + div.unique + "】");
			tags.Clear();
			DiviUpdateCode duc = new DiviUpdateCode();
			// The division field is the battleDivision index returned by GetDivisionLocation, not
			// the side.
			duc.division = calc.GetDivisionLocation(div,false);
			duc.cutin = cutin;
			// hp and life are written by slot index, so DiviUpdateCode must already hold an entry
			// for every slot; empty slots receive a blank HP entry.
			for (int i = 0; i < div.unit.Count; i++)
			{
				DiviUpdateCode.HP hp = new DiviUpdateCode.HP();
				if (div.CheckUnit(i))
				{
					duc.locate.Add(i);
					hp.loc = i;
					hp.max = div.unit[i].MAXHPBATTLE;
					hp.now = div.unit[i].HP;

					duc.life[i] = GetLife(div.unit[i]);
					// A unit that is dead but holds a recovery amount is also listed in recovery
					// with that amount against its maximum HP.
					if (div.unit[i].DEATH && div.unit[i].work.Recoverys > 0)
					{
						DiviUpdateCode.HP recovery = new DiviUpdateCode.HP();
						recovery.loc = i;
						recovery.now = div.unit[i].work.Recoverys;
						recovery.max = hp.max;
						duc.recovery.Add(recovery);
					}
					// status[0..3] sum POW, DEF, SPD and WIS over the occupied slots.
					duc.status[0] += div.unit[i].POW;
					duc.status[1] += div.unit[i].DEF;
					duc.status[2] += div.unit[i].SPD;
					duc.status[3] += div.unit[i].WIS;
				}
				duc.hp[i] = hp;
			}
			tags.Add(duc.Encode());
			return tags;
		}



		/// <summary>
		/// ダメージ後の防御アクション生成
		/// </summary>
		public List<string> TagDefend(bool se, DataSet.UnitData ud, bool cutin, bool friendlyFire, bool damagedPhase)
		{
			Debug.Log("Tag生成：防御【" + ud.unique + "】");
			// Returns up to two tags: a defence ActionCode, when the unit is alive or has just
			// died, and always a UnitUpdateCode.
			tags.Clear();
			ActionCode DefenceAction = new ActionCode();
			DefenceAction.type = 1;
			DefenceAction.division = calc.BTL_Position(ud);
			// locate is relative to the unit's own side and num to the whole battle. For example,
			// a unit at location 2 of side 1 in battle division 4 gets locate 8 and num 26.
			DefenceAction.locate = ud.DOMINIONS * 6 + ud.location;
			DefenceAction.num = DefenceAction.division * 6 + ud.location;
			DefenceAction.image = ud.unitDatas.image1[0];
			DefenceAction.life = GetLife(ud);
			DefenceAction.range = true;
			// Zero damage with no ailment is shown as "normal". Otherwise a negative value is a
			// heal and a positive one a hit, and the raw number is sent as text.
			if (ud.work.BattleDamages == 0 && ud.work.ailment == false)
			{
				DefenceAction.mode = "normal";
			}
			else
			{
				DefenceAction.mode = ud.work.BattleDamages < 0 ? "Heal" : "Hit";
				DefenceAction.value = ud.work.BattleDamages.ToString();
			}

			DefenceAction.target = new List<int>();
			Debug.Log("tacticalEffects.Count=" + tacticalEffects.Count);
			// When tactical effects are registered, heals, cures and buffs use entries 0 and 2,
			// while damage, ailments and debuffs use entries 1 and 3. Sound is set only when se is
			// true.
			if (tacticalEffects.Count > 0) {
				DefenceAction.particle = ud.work.BattleDamages < 0 || ud.work.cure || ud.work.buff ? tacticalEffects[0] : ud.work.BattleDamages > 0 || ud.work.ailment || ud.work.debuff ? tacticalEffects[1] : string.Empty;
				if (se) {
					DefenceAction.sound = ud.work.BattleDamages < 0 ||  ud.work.cure || ud.work.buff ? tacticalEffects[2] : ud.work.BattleDamages > 0 || ud.work.ailment || ud.work.debuff ? tacticalEffects[3] : string.Empty;
				}
			} else {
				// Without tactical effects, default heal or damage particles and sounds are chosen
				// by the sign of the damage alone.
				DefenceAction.particle = ud.work.BattleDamages < 0 ? "KYME_healCircle" : ud.work.BattleDamages > 0 ? "KYME_damage" : string.Empty;
				if (se) {
					DefenceAction.sound = ud.work.BattleDamages < 0 ? DataSetDef.STR_BATTLE_SOUNDS [3] : ud.work.BattleDamages > 0 ?  DataSetDef.STR_BATTLE_SOUNDS [4] : string.Empty;
				}
			}

			Debug.Log("【Tag生成：防御[se:" + se + "]】ユニット：" + ud.unique);
			DefenceAction.panels.att = ud.work.PanelAtt;
			DefenceAction.panels.def = ud.work.PanelDef;
			DefenceAction.panels.env = ud.work.PanelEnv;
			// During a Recovery or Revive, the HP shown is the recovered amount rather than the
			// current HP.
			if (DefenceAction.life == "Recovery" || DefenceAction.life == "Revive")
			{
				DefenceAction.hp = new List<int>();
				DefenceAction.hp.Add(ud.work.Recoverys);
				DefenceAction.hp.Add(ud.MAXHPBATTLE);
			}
			else
			{
				DefenceAction.hp.Add(ud.HP);
				DefenceAction.hp.Add(ud.MAXHPBATTLE);
			}
			DefenceAction.cutin = cutin;

			DefenceAction.friendlyFire = friendlyFire;
			DefenceAction.dawn = damagedPhase;
			DefenceAction.ailment = GetAilmentID(ud.skills.skills.GetAilmentID());
			// A unit that was already dead before this batch (DEATH true, work.Death false)
			// produces no action tag, only the update tag below.
			if (ud.DEATH == false || ud.work.Death == true)
			{
				tags.Add(DefenceAction.Encode());
			}
			UnitUpdateCode uuc = new UnitUpdateCode();
			uuc.num = DefenceAction.num;
			uuc.locate = DefenceAction.locate;
			uuc.division = DefenceAction.division;
			uuc.cutin = cutin;
			uuc.status.Add(ud.POW);
			uuc.status.Add(ud.DEF);
			uuc.status.Add(ud.SPD);
			uuc.status.Add(ud.WIS);
			uuc.life = DefenceAction.life;
			Debug.Log (ud.unique + "死亡状況[" + ud.work.Death + "]：" + DefenceAction.life + " Recoverys=" + ud.work.Recoverys + " Resuscitation=" + ud.work.Resuscitation);
			// For a Recovery, the update shows HP 0 with the recovery amount separately. In every
			// other case the update reuses the action's hp list object.
			if (DefenceAction.life == "Recovery")
			{
				uuc.recovery = new List<int>();
				uuc.recovery.Add(ud.work.Recoverys);
				uuc.recovery.Add(ud.MAXHPBATTLE);
				uuc.hp.Add(0);
				uuc.hp.Add(ud.MAXHPBATTLE);
			} else {
				uuc.hp = DefenceAction.hp;
			}
			tags.Add(uuc.Encode());

			return tags;
		}
		/// <summary>
		/// 死亡フラグ・リカバー・リバイブ情報をセット
		/// </summary>
		private string GetLife(DataSet.UnitData ud)
		{
			// Later checks override earlier ones, so the order sets the priority. Example:
			// work.Death true, Recoverys 30, Revive true and Resuscitation 0 gives "Revive"; any
			// Resuscitation above 0 with work.Death gives "Resuscitation".
			string s = "Normal";
			if (ud.DEATH)
			{
				s = "Death";
			}
			if (ud.work.Death && ud.work.Recoverys > 0)
			{
				s = "Recovery";
			}
			if (ud.work.Death && ud.work.Recoverys > 0 && ud.work.Revive)
			{
				s = "Revive";
			}
			if (ud.work.Death && ud.work.Resuscitation > 0)
			{
				s = "Resuscitation";
			}
			return s;
		}

		/// <summary>
		/// 異常状態ID取得
		/// </summary>
		private List<string> GetAilmentID(List<string> id)
		{
			// Removes repeats while keeping first-seen order: [H104, H104, H110] becomes [H104,
			// H110].
			List<string> list = new List<string>();
			foreach (string s in id)
			{
				if (list.FindIndex(a => a == s) == -1)
				{
					list.Add(s);
				}
			}
			return list;
		}

		/// <summary>
		/// スキル発動入露タグ作成(範囲攻撃時はループ数が複数回行われる)
		/// </summary>
		public List<string> TagEndSkillIgnition()
		{
			// Post-damage batch for one step of the phase loop. Index k = procPhaseLoopCount
			// selects player division k and battle divisions k and k + 3.
			List<string> list = new List<string>();
			Debug.Log("継続ループカウント：" + ctrl.procPhaseLoopCount);
			// dmgc[0] and dmgc[1] record whether any unit on the player or enemy side of step k
			// took non-zero damage or healing.
			List<bool> dmgc = DataSetDef.SetInitialize<bool>(2, false);
			List<DataSet.UnitData> ulist = calc.BTL_Player[ctrl.procPhaseLoopCount].GetUnitData();
			foreach (DataSet.UnitData u in ulist)
			{
				if(u.work.BattleDamages != 0)
				{
					dmgc[0] = true;
				}
			}
			ulist = calc.BTL_Enemy[ctrl.procPhaseLoopCount].GetUnitData();
			foreach (DataSet.UnitData u in ulist)
			{
				if (u.work.BattleDamages != 0)
				{
					dmgc[1] = true;
				}
			}
			Debug.Log("　ダメージチェック：" + string.Join("/", dmgc.ConvertAll<string>((bool a) => { return a.ToString(); }).ToArray()));
			Debug.Log("　ダメージ吸収量：" + string.Join("/", calc.barrierAbsorption.ConvertAll<string>((int a) => { return a.ToString(); }).ToArray()));
			// With no damage on either side and no barrier absorption at k or k + 3, an empty list
			// is returned and no tags are played.
			if (dmgc.Contains(true) == false && calc.barrierAbsorption[ctrl.procPhaseLoopCount] == 0 && calc.barrierAbsorption[ctrl.procPhaseLoopCount + 3] == 0)
			{
				Debug.Log("　---双方ダメージ値がないのでタグ実行しない。");
				return list;
			}
			// "modal" comes first, followed by the defence tags for divisions k and k + 3 and a
			// field tag that reports those two indices' barrier absorption.
			list.Add("modal");
			list.AddRange(TagDefensAll(new List<DataSet.DivisionData>()
			{
				calc.battleDivision[ctrl.procPhaseLoopCount],
				calc.battleDivision[ctrl.procPhaseLoopCount + 3]
			}));
			list.AddRange(SetFieldTag(new List<int>()
			{
				ctrl.procPhaseLoopCount,
				ctrl.procPhaseLoopCount + 3
			}));
			Debug.Log("　継続数：" + ctrl.procPhaseLoopCount + " 最小レギオン：" + ctrl.legionScope[0] + " 最大レギオン：" + ctrl.legionScope[1]);
			Debug.Log("　生成タグ数：" + list.Count);
			// Example: with legionScope [0, 3], step k = 2 is the last one; it appends
			// "lastAttack" and clears isDawn, while earlier steps set isDawn.
			if (ctrl.procPhaseLoopCount == ctrl.legionScope[1] -1)
			{
				ctrl.isDawn = false;
				list.Add("lastAttack");
			}
			else
			{
				ctrl.isDawn = true;
			}
			// "restore" is always the final tag of a non-empty batch.
			list.Add("restore");
			return list;
		}

		/// <summary>
		/// スクリプトイベントタグ作成
		/// </summary>
		public List<string> TagScriptEvent(int side, string name, string image, string voice,string line,bool end = false)
		{
			// Returns a single encoded line of dialogue.
			ScriptCode sc = new ScriptCode();
			sc.side = side;
			// Empty name, image and voice are replaced with DataSetDef.NULL; the line text is
			// passed through unchanged.
			sc.name = (name == string.Empty) ? DataSetDef.NULL : name;
			sc.image = (image == string.Empty) ? DataSetDef.NULL : image;
			sc.voice = (voice == string.Empty) ? DataSetDef.NULL : voice;
			sc.lines = line;
			// end marks the final line of a conversation.
			if (end)
			{
				sc.end = true;
			}
			List<string> list = new List<string>();
			list.Add(sc.Encode());
			return list;
		}
		/// <summary>
		/// 戦闘前会話
		/// </summary>
		public List<string> PreScriptEvent(int n)
		{
			// Pre-battle conversation (type 0) for script id n. It uses the shared tags list.
			Debug.Log("戦闘前会話(表示設定：" + view.scriptEvent + ")");
			List<DataSet.ScriptEventDataSet> sed = new List<DataSet.ScriptEventDataSet>();
			tags.Clear();
			sed.AddRange(UserDataSet.scriptEventDataSet.FindAll(a => a.id == n && a.type == 0));
			// Nothing is shown when no lines exist, when scriptEvent is 2, or when scriptEvent is
			// 1 and gamedata.scripts already marks this id as seen.
			if (sed.Count == 0 || view.scriptEvent == 2 || (view.scriptEvent == 1 && gamedata.scripts[sed[0].id]))
			{
				return tags;
			}
			Debug.Log("SED.Count=" + sed.Count);
			for (int i = 0; i < sed.Count; i++)
			{
				// Each line is followed by "waitunlock pause" and "scriptEnd", and only the last
				// one carries end = true.
				tags.AddRange(TagScriptEvent(sed[i].side, sed[i].name,sed[i].image,sed[i].voice, sed[i].text,(i == sed.Count - 1) ? true : false));
				tags.Add("waitunlock pause");
				tags.Add("scriptEnd");
			}
			return tags;
		}
		/// <summary>
		/// 戦闘後会話_
		/// </summary>
		public List<string> PostScriptEvent(int n, bool result)
		{
			Debug.Log("戦闘後会話(表示設定：" + view.scriptEvent + ")");
			List<DataSet.ScriptEventDataSet> sed = new List<DataSet.ScriptEventDataSet>();
			List<string> list = new List<string>();
			// Type 1 lines are used after a win and type 2 after a loss. A fresh list is returned
			// rather than the shared tags buffer.
			sed.AddRange(UserDataSet.scriptEventDataSet.FindAll(a => a.id == n && a.type == (result ? 1 : 2)));
			Debug.Log("SED.Count=" + sed.Count + " view.scriptEvent=" + view.scriptEvent);
			if (sed.Count == 0 || view.scriptEvent == 2 || (view.scriptEvent == 1 && gamedata.scripts[sed[0].id]))
			{
				return list;
			}
			for (int i = 0; i < sed.Count; i++)
			{
				list.AddRange(TagScriptEvent(sed[i].side, sed[i].name,sed[i].image,sed[i].voice, sed[i].text, (i == sed.Count - 1) ? true : false));
				list.Add("waitunlock pause");
				list.Add("scriptEnd");

			}

			// Only a win marks the script as seen, so with scriptEvent set to 1 a loss
			// conversation plays again the next time.
			if (result) {
				gamedata.scripts [sed [0].id] = true;
			}

			return list;
		}

		/// <summary>
		/// Tag作成【更新】ユニット情報
		/// </summary>
		public List<string> TagUpdate(int battledivisionNumber, DataSet.UnitData unit, bool cutin)
		{
			// Builds a single unit update tag from the given battle division number and unit.
			List<string> list = new List<string>();
			UnitUpdateCode uuc = new UnitUpdateCode();
			// Example: division 3, location 1 gives num 19. Unlike TagDefend, locate is the plain
			// location with no side offset.
			uuc.num = battledivisionNumber * 6 + unit.location;
			uuc.locate = unit.location;
			uuc.division = battledivisionNumber;
			uuc.hp = new List<int>()
			{
				unit.HP,
				unit.MAXHPBATTLE
			};
			uuc.status = new List<int>()
			{
				unit.POW,
				unit.DEF,
				unit.SPD,
				unit.WIS
			};
			uuc.recovery = new List<int>();
			uuc.cutin = cutin;
			// Ailments are taken from the unit's skills and converted to strings.
			uuc.ailment = unit.skills.skills.GetAilment().ConvertAll<string>(a => a.ToString());
			list.Add(uuc.Encode());
			return list;
		}

		/// <summary>
		/// リザルト結果テキスト取得
		/// </summary>
		private string GetResultText(int s, int r)
		{
			// s is the attacker side and r the battle result. Negative results are player wins,
			// positive ones losses, and any other value (including 0) gives the draw text.
			if (s == 0)
			{
				switch (r)
				{
					case -1:
						return "完勝";
					case -2:
						return "優勢";
					case -3:
						return "勝利s";
					case 1:
						return "全滅";
					case 2:
						return "敗走";
					case 3:
						return "撤退";
					default:
						return "引分";
				}
			}
			else
			{
				// When s is not 0, results -2 and 2 give the same text, and 1 gives a different
				// loss text than for s = 0.
				switch (r)
				{
					case -1:
						return "完勝";
					case -2:
						return "防衛";
					case -3:
						return "勝利s";
					case 1:
						return "陥落";
					case 2:
						return "防衛";
					case 3:
						return "撤退";
					default:
						return "引分";
				}
			}
		}
		/// <summary>
		/// リザルト結果イメージ指定
		/// </summary>
		private int GetResultImage(int r)
		{
			// Results -1 and -3 use image 0, -2 uses image 1, and every other value uses image 2.
			switch (r)
			{
				case -1:
					return 0;
				case -3:
					return 0;
				case -2:
					return 1;
				default:
					return 2;
			}
		}

		/// <summary>
		/// 最大コストの取得
		/// </summary>
		private int GetMaxCostEnemys()
		{
			// Finds the highest unit cost across enemy divisions with units; null slots count as
			// 0, and the result is 0 when no division qualifies.
			int m = 0;
			foreach (DataSet.DivisionData n in calc.BTL_Enemy)
			{
				if (n.CheckUnit() > 0)
				{
					// Example: enemy divisions with costs [3, empty, 7] and [5] give 7.
					if (m < n.unit.ConvertAll<int>((DataSet.UnitData a) => (a.IsNull()) ? 0 : a.cost).Max())
					{
						m = n.unit.ConvertAll<int>((DataSet.UnitData a) => (a.IsNull()) ? 0 : a.cost).Max();
					}
				}
			}
			return m;
		}

		/// <summary>
		/// リザルトタグ作成
		/// </summary>
		public List<string> CreateResultTag(ref ResultCode res)
		{
			List<string> list = new List<string>();
			//パラメータリセット
			calc.gold = 0;
			// Gold, exp and score are zeroed because the steps below add to them for this result
			// only.
			calc.exp = 0;
			calc.score = 0;
			List<int> exp = new List<int>();
			// Result -1: drop items are rolled, empty entries are removed, and gold is collected
			// from each enemy division with units, plus calc.saleIngot.
			if (gamedata.battleData.result == -1)
			{
				calc.CreateDropItems(ref res.materials, ref res.equips, ref res.trehun);
				Debug.Log("　獲得装備：" + string.Join ("/", res.equips.ConvertAll<string> ((string a) => { return a; }).ToArray ()));	
				Debug.Log("　獲得素材：" + string.Join ("/", res.materials.ConvertAll<string> ((string a) => { return a; }).ToArray ()));	
				res.materials.RemoveAll(a => a == string.Empty);
				res.equips.RemoveAll(a => a == string.Empty);
				foreach (DataSet.DivisionData div in calc.BTL_Enemy)
				{
					if (div.CheckUnit() > 0)
					{
						calc.gold += div.GetWinings();
						div.SetRelocationCounter();
						div.SetStandby(3);
					}
				}
				calc.gold += calc.saleIngot;
			}
			// Result -3 puts enemy divisions on relocation and a standby of 3 but gives no gold or
			// drops.
			if (gamedata.battleData.result == -3)
			{
				foreach (DataSet.DivisionData div in calc.BTL_Enemy)
				{
					if (div.CheckUnit() > 0)
					{
						div.SetRelocationCounter();
						div.SetStandby(3);
					}
				}
			}
			// Result -2: only enemy divisions that are no longer enabled get the relocation
			// counter, while every enemy division with units gets standby 3.
			if (gamedata.battleData.result == -2)
			{
				Debug.Log("gamedata.battleData.attacker=" + gamedata.battleData.attacker);
				if (gamedata.battleData.attacker == 0)
				{
					foreach (DataSet.DivisionData div in calc.BTL_Enemy)
					{
						if (div.CheckUnit() > 0)
						{
							if (div.ENABLE == false)
							{
								div.SetRelocationCounter();
							}
							div.SetStandby(3);
						}
					}
				}
				else
				{
					foreach (DataSet.DivisionData div in calc.BTL_Enemy)
					{
						if (div.CheckUnit() > 0)
						{
							if (div.ENABLE == false)
							{
								div.SetRelocationCounter();
							}
							div.SetStandby(3);
						}
					}
				}
			}
			// Any positive result (a loss) only sets standby 3 on the enemy divisions with units.
			if (gamedata.battleData.result > 0)
			{
				foreach (DataSet.DivisionData div in calc.BTL_Enemy)
				{
					if (div.CheckUnit() > 0)
					{
						div.SetStandby(3);
					}
				}
			}

			// Enemy figures are stored at offset 3 + i and player figures at i. Example: an enemy
			// division with max HP 500 and HP 120 stores a difference of 380 and adds 380 to
			// res.result.
			for (int i = 0; i < calc.BTL_Enemy.Count; i++)
			{
				if (calc.BTL_Enemy[i].CheckUnit() == 0)
				{
					continue;
				}
				res.difference[3 + i] = (calc.BTL_Enemy[i].MAXHPBATTLE - calc.BTL_Enemy[i].HP);
				res.HP[3 + i] = calc.BTL_Enemy[i].HP;
				res.maxHP[3 + i] = (calc.BTL_Enemy[i].MAXHPBATTLE);
				res.result += (calc.BTL_Enemy[i].MAXHPBATTLE - calc.BTL_Enemy[i].HP);
			}
			// res.damage sums the HP each player division lost, in the same way res.result sums
			// the enemy losses.
			for (int i = 0; i < calc.BTL_Player.Count; i++)
			{
				if (calc.BTL_Player[i].CheckUnit() == 0)
				{
					continue;
				}
				res.difference[i] = (calc.BTL_Player[i].MAXHPBATTLE - calc.BTL_Player[i].HP);
				res.HP[i] = calc.BTL_Player[i].HP;
				res.maxHP[i] = (calc.BTL_Player[i].MAXHPBATTLE);
				res.damage += (calc.BTL_Player[i].MAXHPBATTLE - calc.BTL_Player[i].HP);
				Debug.Log("自軍損害[" + i + "]：" + (calc.BTL_Player[i].MAXHPBATTLE - calc.BTL_Player[i].HP) + " ");
			}
			// A win increments resultNow[0] and the win ranking of every player division; a draw
			// or loss increments resultNow[1].
			if (gamedata.battleData.result < 0)
			{
				UserDataSet.Save.forceData.resultNow[0]++;
				foreach (DataSet.DivisionData div in calc.BTL_Player)
				{
					div.IncRankingWinner();
				}
			}
			else
			{
				UserDataSet.Save.forceData.resultNow[1]++;
			}
			// The total number of player units is passed to every GetEXP call.
			int units = 0;
			foreach (DataSet.DivisionData div in calc.BTL_Player)
			{
				units += div.CheckUnit();
			}
			foreach (DataSet.DivisionData div1 in calc.BTL_Player)
			{
				if (div1.CheckUnit() == 0)
				{
					continue;
				}
				div1.IncRankingBattles();
				foreach (DataSet.DivisionData Div2 in calc.BTL_Enemy)
				{
					if (Div2.CheckUnit() == 0)
					{
						continue;
					}
					int work = 0;
					List<int> e = new List<int>();
					// For each pair of occupied player and enemy divisions, GetEXP returns exp for
					// calc.exp, writes a score amount into work and lists per-unit exp in e.
					calc.exp += div1.GetEXP(Div2, units, ref work, ref e);
					UserDataSet.Save.forceData.exp += work;
					calc.score += work;
					exp.AddRange(e);
				}
				// The enemy maximum cost is recomputed on every call.
				div1.GetResultStatus(GetMaxCostEnemys());
			}
			res.image = GetResultImage(gamedata.battleData.result);
			res.text = GetResultText(gamedata.battleData.attacker, gamedata.battleData.result);
			// Zero entries are dropped before averaging, and the result is truncated. Example: [0,
			// 40, 50] becomes [40, 50], giving an average of 45; an empty list gives 0.
			exp.RemoveAll(a => a == 0);
			res.exp = exp.Count == 0 ? 0 : (int)exp.Average();
			res.gold = calc.gold;
			res.score = calc.score;
			// Gold goes into resource[3]. The score is added both to the current chapter's result
			// and to resultNow[4].
			UserDataSet.Save.forceData.resource[3].now += calc.gold;
			res.reward = calc.TotalPayment();
			UserDataSet.Save.forceData.result[gamedata.chapter].score += calc.score;
			UserDataSet.Save.forceData.resultNow[4] += calc.score;

			//素材または装備品が獲得できたらjson形式の文字列を作って配列に入れる //
			List<FinalResultTreasureCode> treasures = new List<FinalResultTreasureCode> ();

			// Each non-empty drop becomes one treasure entry with count 1 and its item name looked
			// up by id.
			foreach (string box in res.equips) {
				if (StringExtensions.IsEmpty (box)) {
					continue;
				}
				treasures.Add (new FinalResultTreasureCode () {
					id = box,
					name = UserDataSet.itemDataSet.Find(a => a.id == box).name,	
					count = 1
				});
			}
			foreach (string box in res.materials) {
				if (StringExtensions.IsEmpty (box)) {
					continue;
				}
				treasures.Add (new FinalResultTreasureCode () {
					id = box,
					name = UserDataSet.itemDataSet.Find(a => a.id == box).name,	
					count = 1
				});
			}

			// finalItemList and finalRewardList are added to, not replaced, so they build up over
			// successive battles.
			foreach (FinalResultTreasureCode t in treasures) {

				gamedata.finalItemList.Add (t.Encode ());
			}

			gamedata.finalRewardList [0] += res.reward [0];
			gamedata.finalRewardList [1] += res.reward [1];
			gamedata.finalRewardList [2] += res.reward [2];
			gamedata.finalRewardList [3] += res.reward [3];
			gamedata.finalRewardList [4] += res.result;	//戦果
			gamedata.finalRewardList [5] += res.damage;	//損害

			Debug.Log("結　果：" + gamedata.battleData.result);
			Debug.Log("戦　果：" + res.result);
			Debug.Log("損　害：" + res.damage);
			Debug.Log("経　験：" + res.exp);
			Debug.Log("資　金：" + res.gold + "(" + calc.saleIngot + ")");
			Debug.Log("スコア：" + res.score);
			Debug.Log("支払報酬：" + string.Join("/", res.reward.ConvertAll<string>((int a) => { return a.ToString(); }).ToArray()));
			Debug.Log ("トレハン：" + res.trehun);
			Debug.Log (" --獲得素材-- " + res.materials.Count);
			foreach (string s in res.materials) {
				Debug.Log (" [" + s + "] " + UserDataSet.itemDataSet.Find (a => a.id == s).name);
			}
			Debug.Log (" --獲得装備-- " + res.equips.Count);
			foreach (string s in res.equips) {
				Debug.Log (" [" + s + "] " + UserDataSet.itemDataSet.Find (a => a.id == s).name);
			}

			// A negative result makes the player the winning side (side 0); any other result makes
			// it the enemy.
			List<DataSet.DivisionData> wins;
			List<DataSet.DivisionData> loses;
			if (gamedata.battleData.result < 0)
			{
				res.side = 0;
				wins = calc.BTL_Player;
				loses = calc.BTL_Enemy;
			}
			else
			{
				res.side = 1;
				wins = calc.BTL_Enemy;
				loses = calc.BTL_Player;
			}

			// The featured unit is drawn from the winners' living units, or from the losers' if no
			// winner survived.
			List<DataSet.UnitData> ud = new List<DataSet.UnitData>();
			foreach (DataSet.DivisionData div in wins)
			{
				for (int i = 0; i < div.unit.Count; i++)
				{
					if (div.CheckAlive(i))
					{
						ud.Add(div.unit[i]);
					}
				}
			}
			if (ud.Count == 0)
			{
				foreach (DataSet.DivisionData div in loses)
				{
					for (int i = 0; i < div.unit.Count; i++)
					{
						if (div.CheckAlive(i))
						{
							ud.Add(div.unit[i]);
						}
					}
				}
			}
			Debug.Log("戦闘結果：" + gamedata.battleData.result + " 勝利側生存ユニット数：" + ud.Count + " List=" + string.Join("/", ud.ConvertAll<string>((DataSet.UnitData a) => { return a.IsNull() ? "none" : a.unique; }).ToArray()));

			// Random.Range with int bounds excludes the upper bound, so every index from 0 to
			// ud.Count - 1 can be picked.
			DataSet.UnitData wud = ud[UnityEngine.Random.Range(0, ud.Count)];
			res.unit = wud.unitDatas.image1[0];
			res.unique = wud.unique;

			res.unit = wud.unitDatas.image1[0];
			res.unique = wud.unique;

			// The title joins the names of the unit's first two titles, and the comment is drawn
			// from winComm indices 0 to 2.
			res.title = wud.titles[0].name + wud.titles[1].name;
			res.comment = wud.unitDatas.winComm[UnityEngine.Random.Range(0, 3)];
			list.Add(res.Encode());
			return list;
		}
		/// <summary>
		/// リザルトタグ作成
		/// </summary>
		public string FinalBattleTag(ResultCode res)
		{
			// Summarises one battle for the final report. It expects a ResultCode already filled
			// by CreateResultTag, because it reads difference, HP and maxHP from it.
			FinalResultBattleCode frbc = new FinalResultBattleCode();
			Debug.Log("----第" + gamedata.countBattle + "戦闘----");
			int rpl = calc.BTL_Player.ConvertAll<bool>((DataSet.DivisionData a) => { return a.CheckUnit() > 0; }).Count;
			int rel = calc.BTL_Enemy.ConvertAll<bool>((DataSet.DivisionData a) => { return a.CheckUnit() > 0; }).Count;
			frbc.index = gamedata.countBattle;
			// side is the attacker. Side 0 shows dominion name 0 as the invader; otherwise the
			// dominion of the first enemy division's enemyDivision is shown.
			frbc.side = gamedata.battleData.attacker;
			frbc.field = "<color＝#ffff7f>" + gamedata.battleData.baseName + "</color>";
			if (frbc.side == 0)
			{
				frbc.invader = string.Format("<color＝#84c1ff>{0}</color>", DataSetDef.STR_DOMINIONS_NAME[0]);
			}
			else
			{
				frbc.invader = string.Format("<color＝#d7003a>{0}</color>", DataSetDef.STR_DOMINIONS_NAME[calc.BTL_Enemy[0].enemyDivision.dominion]);
			}
			frbc.result = gamedata.battleData.result;

			for (int i = 0; i < calc.BTL_Enemy.Count; i++)
			{
				if (calc.BTL_Enemy[i].CheckUnit() > 0)
				{
					FinalResultBattleCode.Divisions div = new FinalResultBattleCode.Divisions();
					div.name = calc.BTL_Enemy[i].unique;
					// Enemy entries read res at offset 3 + i and player entries read it at i,
					// matching how CreateResultTag stored them.
					div.damage = res.difference[3 + i];
					div.hp = res.HP[3 + i];
					// percent is the remaining HP fraction: 120 / 500 gives 0.24.
					div.percent = (float)res.HP[3 + i] / (float)res.maxHP[3 + i];
					Debug.Log("個別戦果[" + i + "]：" + res.difference[3 + i]);
					for(int j = 0; j < calc.BTL_Enemy[i].unit.Count; j++)
					{
						if(calc.BTL_Enemy[i].CheckUnit(j))
						{
							// Icons are placed by unit location, and a dead unit's image name gets
							// "*" appended.
							div.icon[calc.BTL_Enemy[i].unit[j].location] = calc.BTL_Enemy[i].unit[j].DEATH ? calc.BTL_Enemy[i].unit[j].unitDatas.image1[0] + "*" : calc.BTL_Enemy[i].unit[j].unitDatas.image1[0];
						}
					}
					frbc.enemys.Add(div);
				}
			}
			for (int i = 0; i < calc.BTL_Player.Count; i++)
			{
				if (calc.BTL_Player[i].CheckUnit() > 0)
				{
					FinalResultBattleCode.Divisions div = new FinalResultBattleCode.Divisions();
					div.name = calc.BTL_Player[i].unique;
					div.damage = res.difference[i];
					div.hp = res.HP[i];
					div.percent = (float)res.HP[i] / (float)res.maxHP[i];
					Debug.Log("個別損害[" + i + "]：" + res.difference[i]);
					for (int j = 0; j < calc.BTL_Player[i].unit.Count; j++)
					{
						if (calc.BTL_Player[i].CheckUnit(j))
						{
							div.icon[calc.BTL_Player[i].unit[j].location] = calc.BTL_Player[i].unit[j].DEATH ? calc.BTL_Player[i].unit[j].unitDatas.image1[0] + "*" : calc.BTL_Player[i].unit[j].unitDatas.image1[0];
						}
					}
					frbc.players.Add(div);
				}
			}
			return frbc.Encode();
		}

		/// <summary>
		/// 方針補正の補正倍率を計算
		/// </summary>
		private double GetPolicyDamageMagnitude(int att, int def)
		{
			// Cyclic advantage: policy 0 beats 2, 1 beats 0 and 2 beats 1, each giving 1.25; every
			// other pair, including unknown values, gives 1.00.
			double p = 1.00;
			switch (att)
			{
				case 0:
					if (def == 2)
					{
						p = 1.25;
					}
					break;
				case 1:
					if (def == 0)
					{
						p = 1.25;
					}
					break;
				case 2:
					if (def == 1)
					{
						p = 1.25;
					}
					break;
			}
			return p;
		}

		/// <summary>
		/// 性格補正の補正倍率を計算
		/// </summary>
		private double GetAlignmentDamageMagnitude(int att, int def)
		{
			// Alignment 0 beats 1, 1 beats 0, 2 beats both 0 and 1, and 3 beats 2, each at 1.25.
			// Stacked with the policy factor, the largest total is 1.25 × 1.25 = 1.5625.
			double p = 1.00;
			switch (att)
			{
				case 0:
					if (def == 1)
					{
						p = 1.25;
					}
					break;
				case 1:
					if (def == 0)
					{
						p = 1.25;
					}
					break;
				case 2:
					if (def == 0 || def == 1)
					{
						p = 1.25;
					}
					break;
				case 3:
					if (def == 2)
					{
						p = 1.25;
					}
					break;
			}
			return p;
		}

		/// <summary>
		/// 通常攻撃スキル
		/// </summary>
		public List<string> SkillExecAttack(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, bool J031)
		{
			// Resolves one normal attack from unitFrom on the unitTo list, including the first
			// target's counter, self-destructs, drains and deaths. It applies HP loss and then
			// emits the tags; the timer feeds only the log.
			float time = Time.realtimeSinceStartup;
			// The acting entry is initiativeList[initiativeListNo - 1]. Its side orders the versus
			// panel, and gIdx * 6 + uIdx is the slot the counter aims at.
			BattleCalc.InitiativeData ini = calc.initiativeList[calc.initiativeListNo - 1];
			Debug.Log("<color=red><b>★★★ 攻撃行動(Y001) ★★★</b></color>");
			Debug.Log("攻撃者：" + unitFrom.unique);
			Debug.Log("反撃者：" + unitTo[0].unique + "　防御者：" + string.Join("/", unitTo.ConvertAll<string>((DataSet.UnitData a) => { return a.unique; }).ToArray()));
			tags.Clear();
			
			// dc receives the value returned by SubHP or Sub1HP, which is then added to
			// calc.barrierAbsorption for the damaged division.
			int dc = 0;List<string> dt = DataSetDef.SetInitialize<string>(6, string.Empty);
			List<int> df = DataSetDef.SetInitialize(6, -1);
			// assist holds the dominion whose assist unit died in this exchange, or -1 if none
			// did.
			int assist = -1;
			// Set when the assist units of both sides died, which makes the status recalculation
			// cover all divisions.
			bool attackAssist = false;
			// A division protecting one of its units appends that unit as unitTo[1]. It is shown
			// as covered but takes no damage; unitTo[0] absorbs the hit.
			if (divTo.work.targetBackUp > -1)
			{
				unitTo.Add(divTo.unit[divTo.work.targetBackUp]);
				calc.isProtect = true;
				Debug.Log("庇われる者：" + unitTo[1].unique);
			}
			else
			{
				calc.isProtect = false;
			}
			// The versus panel lists the side-0 unit first: the attacker leads when the acting
			// side is 0, and the defender leads otherwise.
			if (view.viewVersus)
			{
				VersusPanelCode vpc = new VersusPanelCode();
				vpc.side = ini.side;
				if (isCutin)
				{
					vpc.cutin = true;
				}
				VersusPanelCode.VsUnitInfo fr = new VersusPanelCode.VsUnitInfo();
				fr.job = unitFrom.job;
				fr.hp = new List<int>() { unitFrom.HP, unitFrom.MAXHPBATTLE };
				fr.status = new List<int>() { unitFrom.POW, unitFrom.DEF, unitFrom.SPD, unitFrom.WIS };
				fr.unique = unitFrom.unique;
				VersusPanelCode.VsUnitInfo to = new VersusPanelCode.VsUnitInfo();
				to.job = unitTo[0].job;
				to.hp = new List<int>() { unitTo[0].HP, unitTo[0].MAXHPBATTLE };
				to.status = new List<int>() { unitTo[0].POW, unitTo[0].DEF, unitTo[0].SPD, unitTo[0].WIS };
				to.unique = unitTo[0].unique;
				if (vpc.side == 0)
				{
					vpc.units.Add(fr);
					vpc.units.Add(to);
				}
				else
				{
					vpc.units.Add(to);
					vpc.units.Add(fr);
				}
				tags.Add(vpc.Encode());
			}
			// attAction describes the attacker, and defAction holds one action per target in
			// unitTo order.
			ActionCode attAction = new ActionCode();
			List<ActionCode> defAction = DataSetDef.SetInitialize<ActionCode>(unitTo.Count);
			//自爆ダメージ（位置別）
			List<DOUBLE> damageSelf = new List<DOUBLE>()
			{
				0,0,0,0,0,0,
			};
			// damageSelf, indexed by target location, collects defenders' self-destruct damage,
			// which is later added to the attacker's counter damage. destructRes is the attacker's
			// own self-destruct, applied only to the first target.
			DOUBLE destructRes = 0;       //攻撃側の自爆ダメージ
			DOUBLE healdmg = 0;
			DOUBLE tmpsub = 0;
			// damage is recomputed for each target, while tmpRes is computed only for the first
			// target and then carries the attacker's total damage after the loop.
			DOUBLE damage = 0;            //攻撃ダメージ
			DOUBLE tmpRes = 0;            //反撃ダメージ　(反撃した時に書き換わる…
			bool counterParry = false;
			bool defendParry = false;
			bool parry = false;
			// These BattleCalc fields expose the current participants to its helper methods;
			// calc.def is updated for each target inside the loop.
			calc.att = unitFrom;
			calc.adi = divFrom;
			calc.ddi = divTo;
			Debug.Log("＊＊＊攻撃側タグデータ【" + unitFrom.unique + "】");
			attAction.type = 0;
			attAction.division = calc.BTL_Position(unitFrom);
			// Same numbering as TagDefend: num is battle-wide (division * 6 + location) and locate
			// is side-relative.
			attAction.num = attAction.division * 6 + unitFrom.location;
			attAction.locate = divFrom.DOMINIONS * 6 + unitFrom.location;
			attAction.image = unitFrom.unitDatas.image1[0];
			Debug.Log("＠　攻撃側師団勢力：" + divFrom.DOMINIONS + "(" + unitFrom.DOMINIONS + ")　戦闘師団番号：" + attAction.division + "　師団内位置：" + unitFrom.location + "　相対位置：" + attAction.locate);
			// J021/J022 state is cleared on both divisions so that death handling later in this
			// attack starts fresh.
			divFrom.ClearJ021J022();
			divTo.ClearJ021J022();
			Debug.Log("unitTo.Count=" + unitTo.Count + " 防御者リスト：" + string.Join("/", unitTo.ConvertAll<string>((DataSet.UnitData a) => { return a.unique; }).ToArray()));
			// Per target: block, parry and evade checks, then base damage, multipliers, criticals
			// and skill bonuses, then the counter (first target only), the halving and quartering
			// rules, drains, ailments and self-destruct, and finally the HP change.
			for (int i = 0; i < unitTo.Count; i++)
			{
				calc.def = unitTo[i];
				defAction[i].type = 1;
				defAction[i].division = calc.BTL_Position(unitTo[i]);
				defAction[i].num = defAction[i].division * 6 + unitTo[i].location;
				defAction[i].locate = divTo.DOMINIONS * 6 + unitTo[i].location;
				defAction[i].image = unitTo[i].unitDatas.image1[0];
				Debug.Log("＊＊＊[" + i + "]★防御側タグデータ★【" + unitTo[i].unique + "/" + defAction[i].num + "】");
				Debug.Log("＃　防御側師団勢力：" + divTo.DOMINIONS + "(" + unitTo[i].DOMINIONS + ")　戦闘師団番号：" + defAction[i].division + "　師団内位置：" + unitTo[i].location + "　相対位置：" + defAction[i].locate);

				//【火炎斬撃】
				if (unitFrom.work.CalcI013[0] > 0 && calc.attackCount > 1 && attAction.panels.att.FindIndex(a => a == ("I013;" + calc.attackCount)) == -1)
				{
					// One I013 marker is added per attack count, matched exactly as "I013;n", so
					// repeated targets do not duplicate it.
					attAction.panels.att.Add("I013;" + calc.attackCount);
				}

				//【暴走】
				unitFrom.BTL_CriticalDamageUp(unitTo[i]);
				Debug.Log("【暴走】：暴走攻撃チェック"+"\t"+"From:" + unitFrom.unique + "\t"+"To:" + unitTo[i].unique);
				Debug.Log(unitFrom.unique + ".暴走攻撃値："+unitFrom.work.CalcI029[0] + " 友軍攻撃結果：" + unitFrom.work.CalcI029_2[0] + "/" + unitFrom.work.friendly);
				// CriticalDamageUp has just set the critical state that the parry check and
				// BTL_GetCriticalDamage read further down.
				if (unitFrom.work.CalcI029[0] > 0)
				{
					Debug.Log("【暴走】：暴走攻撃あり");
					if (attAction.panels.att.FindIndex(a => a == "I029") == -1)
					{
						attAction.panels.att.Add("I029");
					}
				}


				//【攻撃ブロック】

				Debug.Log("ブロックチェック" + "\t" + "From:" + unitFrom.unique + "\t" + "To:" + unitTo[i].unique);
				// A block is only marked here. It later quarters the damage, suppresses drain and
				// after-damage ailments, and sets the display mode.
				if (unitTo[i].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), unitFrom.work.CalcI029[0]))
                {
                    //モーションに表示させるだけの項目なので、攻撃力には影響しない
                    Debug.Log("ブロック成功");
                    defAction[i].panels.def.Add("J012");
					unitTo[i].work.IsBlock = true;

                }

                //【カウンターパリング、イベイド】
                Debug.Log("パリングチェック" + "\t"  + "From:" + unitFrom.unique + "\t" + "To:" + unitTo[i].unique);
                // A parry needs the attacker to lack active I016 and to have no critical.
                // defendParry later stops the attacker's J020 protection against the counter.
                if (unitFrom.skills.skills.GetSkillIdActiveCount("I016") == 0 && unitTo[i].BTL_CheckParrying(unitFrom.work.CalcI022[0], unitFrom.work.CalcI029[0]) && unitFrom.work.criticalDamageUP == 0)
				{
					Debug.Log("パリング成功");
					defAction[i].panels.def.Add("J011");
					defendParry = true;
				}
				Debug.Log("イベイドチェック" + "\t"  + "From:" + unitFrom.unique + "\t" + "To:" + unitTo[i].unique);
				if (unitTo[i].BTL_CheckEvade(divTo, unitFrom, 0))
				{
					Debug.Log("イベイド成功");
					defAction[i].panels.def.Add("J013");
					// Evade overrides parry: J013 replaces any J011 on the same target.
					defAction[i].panels.def.Remove("J011");
				}
				unitTo[i].BTL_CheckI016I018(unitFrom, ref attAction.panels.att);
				if (unitTo[i].work.CalcJ032[0] > 0 && unitFrom.work.CalcI016[0] > 0)
				{
					defAction[i].panels.def.Add("J032");
				}
				// The covered unit (any target after the first while isProtect holds) gets no
				// pre-damage ailments and no HP change.
				bool protect = false;
				if (i > 0 && calc.isProtect)
				{
					protect = true;
				}
				if (defAction[i].panels.def.FindIndex(a => a == "J012" || a == "J013") == -1 && !protect)
				{
					defAction[i].ailment = calc.SetAilmentBefore(defAction[i].ailment, 0, unitFrom, unitTo[i], divTo, i, ref attAction.panels.att, ref defAction[i].panels.def);
				}
				Debug.Log("defAction[" + i + "].ailment=:" + string.Join("/", defAction[i].ailment.ToArray()));
				// Example: base 200 × policy 1.25 × alignment 1.25 gives 312.5 before criticals.
				damage = unitFrom.BTL_GetAttackDamage(divTo, unitTo[i]);
				Debug.Log("攻撃ダメージ：" + damage);
				damage *= GetPolicyDamageMagnitude(divFrom.policy, divTo.policy);
				damage *= GetAlignmentDamageMagnitude(divFrom.alignment, divTo.alignment);
				Debug.Log("方針＆性格ダメージボーナス加算(攻撃)：" + damage + "　方針倍率：" + GetPolicyDamageMagnitude(divFrom.policy, divTo.policy) + "　性格倍率：" + GetAlignmentDamageMagnitude(divFrom.alignment, divTo.alignment));
				damage = unitFrom.BTL_GetCriticalDamage(damage);
				if (unitFrom.work.criticalDamageUP > 0)
				{
					defAction[i].panels.def.Add("V001");
					if (unitFrom.work.CalcI017[0] > 0)
					{
						defAction[i].panels.env.Add("I017");
					}
				}
				Debug.Log("クリティカルダメージ：" + damage);
				// The BTL_GetTokkouDamage bonus is skipped when the target parried or evaded.
				if (defAction[i].panels.def.FindIndex(a => a == "J011" || a == "J013") == -1)
				{
					damage = unitFrom.BTL_GetTokkouDamage(divFrom, unitTo[i], (DOUBLE)damage, ref defAction[i].panels.env, ref defAction[i].panels.def);
				}
				Debug.Log("攻撃側特攻：" + damage);
				damage = unitFrom.BTL_GetZenryokuDamage(damage, ref attAction.panels.att);
				damage = unitFrom.BTL_GetMultiAttack(damage, ref attAction.panels.att);
				// J029 cuts damage by its percentage unless the attacker has I023 or J029 itself.
				// Example: 300 with J029 20 gives 240.
				if (unitTo[i].work.CalcJ029[0] > 0 && unitFrom.work.CalcI023[0] == 0 && unitFrom.work.CalcJ029[0]==0)
				{
					damage -= damage * unitTo[i].work.CalcJ029[0] / 100;
					defAction[i].panels.def.Add("J029");
					Debug.Log("無形体躯処理：" + damage);
				}
				// I023, I025 and I028 each add their percentage in turn. Example: 240 with I023 50
				// gives 360. I028 is skipped when the target has active J034.
				if (unitFrom.work.CalcI023[0] > 0)
				{
					Debug.Log("【心核穿ち】 " + ((damage + (damage * (DOUBLE)unitFrom.work.CalcI023[0] / 100))) + " = " + damage + " + x " + unitFrom.work.CalcI023[0] + "÷ 100");
					damage += damage * (DOUBLE)unitFrom.work.CalcI023[0] / 100;
					if (attAction.panels.att.FindIndex(a => a == "I023") == -1)
					{
						attAction.panels.att.Add("I023");
					}
					Debug.Log("心核穿ち：" + damage);
				}
				if (unitFrom.work.CalcI025[0] > 0)
				{
					damage += damage * (DOUBLE)(unitFrom.work.CalcI025[0]) / 100;
					if (attAction.panels.att.FindIndex(a => a == "I025") == -1)
					{
						attAction.panels.att.Add("I025");
					}
					Debug.Log("無効喰い：" + damage);
				}
				if (unitFrom.work.CalcI028[0] > 0 && unitTo[i].skills.skills.GetSkillIdActiveCount("J034") == 0)
				{
					damage += damage * (DOUBLE)(unitFrom.work.CalcI028[0]) / 100;
					if (attAction.panels.att.FindIndex(a => a == "I028") == -1)
					{
						attAction.panels.att.Add("I028");
					}
					Debug.Log("巨人狩り：" + damage + "(" + unitFrom.work.CalcI028[0] + ")");
				}
				if (unitFrom.skills.skills.GetSkillIdActiveCount("I026") > 0 && unitFrom.work.CalcI026[1] == 1)
				{
					if (attAction.panels.att.FindIndex(a => a == "I026") == -1)
					{
						attAction.panels.att.Add("I026");
					}
				}
				// BTL_GetDiffBody receives 25 when the attacker has I028 and 0 otherwise.
				damage = unitTo[i].BTL_GetDiffBody(unitFrom.work.CalcI028[0] > 0 ? 25 : 0, damage, ref defAction[i].panels.def);

				// The last flag is true when the target lacks active J030 and the attacking
				// division's TOTALP010[0] is above 0.
				damage = unitTo[i].BTL_ExclusiveDefense(damage, ref defAction[i].panels.def, ref attAction.panels.att, unitTo[i].skills.skills.GetSkillIdActiveCount("J030") == 0 && divFrom.TOTALP010[0] > 0 ? true : false);
				Debug.Log("攻撃ダメージ(専守)：" + damage + " 挑発：" + divFrom.TOTALP010[0]);

				if (unitFrom.work.CalcM053[0] > 0)
				{
					// M053 grows with the round count: M053 10 in round 3 multiplies damage by 10
					// × 3 / 100 + 1 = 1.3.
					damage *= (float)(unitFrom.work.CalcM053[0]) * calc.GetRoundCount() / 100 + 1;
				}
				Debug.Log("職相性補正（防御側）");
				damage = unitFrom.BTL_JobCorrect(unitTo[i], (DOUBLE)damage, ref defAction[i].panels.env);
				Debug.Log("攻撃ダメージ(職相性補正)：" + damage);

				//【反撃】
				Debug.Log("反撃行動：" + unitTo[i].unique);
				// Only the first target counters, and only when CheckCounter allows it and the
				// attack is not friendly fire.
				if (i == 0 && calc.CheckCounter() && unitFrom.work.friendly == false)
				{
					if (unitTo[i].skills.skills.GetSkillIdActiveCount("I012") > 0 && divFrom.GetActiveSkills("遠隔無効") == 0)
					{
						defAction[i].panels.att.Add("I012");
					}
					// A defender with I024 sets parry, which makes the attacker's HP loss use
					// Sub1HP instead of SubHP after the loop.
					if (unitTo[i].work.CalcI024[0] > 0)
					{
						parry = true;
					}

					Debug.Log("#### 反撃計算[" + unitTo[i].unique + "] ####");
					tmpRes = 0f;
					// The counter targets the acting unit's battle-wide slot.
					defAction[i].target.Add(ini.gIdx * 6 + ini.uIdx);
					defAction[i].particle = unitFrom.unitDatas.effects[0];
					defAction[i].sound = unitTo[i].unitDatas.effects[1];

					//【暴走】
					unitTo[i].BTL_CriticalDamageUp(unitFrom);
					Debug.Log("【暴走】：ブロックチェック" + "\t" + "From:" + unitFrom.unique + "\t" + "To:" + unitTo[i].unique);
					// The counter repeats the attack checks with the roles swapped; block, parry
					// and evade on the attacker are checked with zero skill arguments.
					if (unitFrom.BTL_CheckBlock(unitTo[i].skills.skills.GetSkillIdActiveCount("I027"), 0))
					{
						Debug.Log("【暴走】：ブロック成功");
						attAction.panels.def.Add("J012");
						unitFrom.work.IsBlock = true;
					}
					Debug.Log("【暴走】：パリングチェック" + "\t"  + "From:" + unitFrom.unique + "\t" + "To:" + unitTo[i].unique);
					// counterParry later stops the defender's J020 protection in the same way
					// defendParry does for the attacker.
					if (unitFrom.BTL_CheckParrying(0, 0) && unitTo[i].work.criticalDamageUP == 0)
					{
						Debug.Log("【暴走】：パリング成功");
						attAction.panels.def.Add("J011");
						counterParry = true;
					}
					Debug.Log("【暴走】：イベイドチェック" + "\t"  + "From:" + unitFrom.unique + "\t" + "To:" + unitTo[i].unique);
					if (unitFrom.BTL_CheckCounterEvade(divFrom, unitTo[i], 0))
					{
						Debug.Log("【暴走】：イベイド成功");
						attAction.panels.def.Add("J013");
						attAction.panels.def.Remove("J011");
					}
					if (attAction.panels.def.FindIndex(a => a == "J012" || a == "J013") == -1)
					{
						attAction.ailment = calc.SetAilmentBefore(attAction.ailment, 1, unitTo[i], unitFrom, divFrom, i, ref defAction[i].panels.att, ref defAction[i].panels.def);
					}
					// The counter chain mirrors the attack chain: policy and alignment with
					// swapped roles, critical, tokkou unless parried, zenryoku, resist, J029 and
					// I023, DiffBody, ExclusiveDefense, M053 and job correction.
					tmpRes = unitFrom.BTL_GetAttackDamageCounter(divFrom, unitTo[i]);
					Debug.Log("反撃ダメージ：" + tmpRes);
					tmpRes *= GetPolicyDamageMagnitude(divTo.policy, divFrom.policy);
					tmpRes *= GetAlignmentDamageMagnitude(divTo.alignment, divFrom.alignment);
					Debug.Log("方針＆性格ダメージボーナス加算(反撃)：" + tmpRes + "　方針倍率" + GetPolicyDamageMagnitude(divTo.policy, divFrom.policy) + "　性格倍率：" + GetAlignmentDamageMagnitude(divTo.alignment, divFrom.alignment));
					tmpRes = unitTo[i].BTL_GetCriticalDamage(tmpRes);
					if (unitTo[i].work.criticalDamageUP > 0)
					{
						attAction.panels.def.Add("V001");
						if (unitTo[i].work.CalcI017[0] > 0)
						{
							defAction[i].panels.att.Add("I017");
						}
					}
					if (attAction.panels.def.FindIndex(a => a == "J011") == -1)
					{
						Debug.Log("反撃倍加：" + unitTo[i].work.CalcI015[0]);
						tmpRes = (DOUBLE)unitTo[i].BTL_GetTokkouDamageCounter(divTo, unitFrom, (DOUBLE)tmpRes, ref defAction[i].panels.att, ref attAction.panels.def, ref attAction.panels.env);
					}
					tmpRes = (DOUBLE)unitFrom.BTL_GetZenryokuDamage(tmpRes, ref attAction.panels.att);
					tmpRes = (DOUBLE)unitFrom.BTL_GetResistDamageCounter(tmpRes, ref attAction.panels.def);
					if (unitFrom.work.CalcJ029[0] > 0 && unitTo[i].work.CalcI023[0] == 0 && unitTo[i].work.CalcJ029[0] == 0)
					{
						tmpRes -= tmpRes * unitFrom.work.CalcJ029[0] / 100;
						attAction.panels.def.Add("J029");
					}
					if (unitTo[i].work.CalcI023[0] > 0)
					{
						Debug.Log("【心核穿ち】 " + ((tmpRes + (tmpRes * (DOUBLE)unitTo[i].work.CalcI023[0] / 100))) + " = " + tmpRes + " + x " + unitTo[i].work.CalcI023[0] + "÷ 100");
						tmpRes += tmpRes * (DOUBLE)unitTo[i].work.CalcI023[0] / 100;
						if (defAction[i].panels.att.FindIndex(a => a == "I023") == -1)
						{
							defAction[i].panels.att.Add("I023");
						}
					}
					tmpRes = (DOUBLE)unitFrom.BTL_GetDiffBody(0, tmpRes, ref attAction.panels.def);
					tmpRes = unitFrom.BTL_ExclusiveDefense(tmpRes, ref attAction.panels.def, ref defAction[i].panels.att, unitFrom.skills.skills.GetSkillIdActiveCount("J030") == 0 && divTo.TOTALP010[0] > 0 ? true : false);
					Debug.Log("反撃ダメージ(専守)：" + tmpRes + " 挑発：" + divTo.TOTALP010[0]);
					if (unitTo[i].work.CalcM053[0] > 0)
					{
						tmpRes *= (float)(unitTo[i].work.CalcM053[0]) * calc.GetRoundCount() / 100 + 1;
					}

					Debug.Log("<b>職相性補正（攻撃側）</b>");
					tmpRes = (DOUBLE)unitTo[i].BTL_JobCorrect(unitFrom, (DOUBLE)tmpRes, ref attAction.panels.env);
				}
				else
				{
					// Targets that do not counter get an empty target list and no particle or
					// sound.
					defAction[i].target = new List<int>();
					defAction[i].particle = string.Empty;
					defAction[i].sound = string.Empty;
				}

				Debug.Log("かばう　被保護者位置：" + divTo.work.targetBackUp);
				Debug.Log("かばう　　保護スキル：" + divTo.work.changeTargetSkill);
				// The first target shows a covering panel chosen by changeTargetSkill (1 gives
				// J015, 0 gives J016, 2 gives L032); the covered unit is flagged protect.
				if (calc.isProtect)
				{
					if (i == 0)
					{
						Debug.Log("**かばう効果***");
						Debug.Log(" -かばう対象者：" + divTo.work.targetBackUp);
						Debug.Log(" -かばうスキル：" + divTo.work.changeTargetSkill);
						if (divTo.work.changeTargetSkill == 1)
						{
							defAction[i].panels.def.Add("J015");
						}
						if (divTo.work.changeTargetSkill == 0)
						{
							defAction[i].panels.def.Add("J016");
						}
						if (divTo.work.changeTargetSkill == 2)
						{
							defAction[i].panels.def.Add("L032");
						}
					}
					else
					{
						defAction[i].protect = true;
					}
				}
				if (J031)
				{
					defAction[i].panels.def.Add("J031");
				}
				// A multi-target attack without covering is marked as ranged on each target.
				if (!calc.isProtect && unitTo.Count > 1)
				{
					Debug.Log("範囲攻撃[" + i + "]：" + defAction[i].range);
					defAction[i].range = true;
				}
				// A parried or evaded hit deals 0 and loses its critical panel; the counter gets
				// the same treatment below.
				if (defAction[i].panels.def.FindIndex(a => a == "J011" || a == "J013") != -1)
				{
					damage = 0;
					defAction[i].panels.def.Remove("V001");
					Debug.Log("攻撃ダメージ(防御側イベイドパリング)：" + damage);
				}
				if (attAction.panels.def.FindIndex(a => a == "J011" || a == "J013") != -1)
				{
					tmpRes = 0;
					attAction.panels.def.Remove("V001");
					Debug.Log("反撃ダメージ(攻撃側イベイドパリング)：" + tmpRes);
				}
				// With Convergence 1, damage is halved. A legion attack halves every target unless
				// its all-area attack applies unblocked; otherwise only targets after the first
				// are halved. Example: 400 on three targets gives 400, 200 and 200.
				if (unitFrom.work.Convergence == 1)
				{
					bool legionHalf = false;
					if (unitFrom.skills.skills.GetSkillNameActiveCount("軍団攻撃") > 0)
					{
						if (unitFrom.skills.skills.GetSkillNameActiveCount("全域攻撃") <= 0 || divTo.GetActiveSkills("全域無効") != 0 || divTo.GetActiveSkills("範囲無効") != 0)
						{
							damage /= 2;
							Debug.Log("軍団半減効果：" + damage);
							legionHalf = true;
						}
					}
					if (!legionHalf)
					{
						if (i > 0)
						{
							damage /= 2;
						}
						Debug.Log("範囲半減効果：" + damage);
					}
				}
				// Convergence above 1 multiplies the first target's damage and records the factor
				// with one decimal, for example "I027;2.0".
				if (i == 0 && unitFrom.work.Convergence > 1)
				{
					Debug.Log("【集約攻撃】 " + ((damage * unitFrom.work.Convergence)) + " = " + damage + " x " + unitFrom.work.Convergence);
					damage *= unitFrom.work.Convergence;
					if (attAction.panels.att.FindIndex(a => a == "I027") == -1)
					{
						attAction.panels.att.Add("I027;" + ((double)unitFrom.work.Convergence).ToString("0.0"));
					}
				}
				// A block quarters the damage (400 becomes 100), and a block on the counter
				// quarters tmpRes for the first target only.
				if (defAction[i].panels.def.FindIndex(a => a == "J012") != -1)
				{
					damage /= 4;
				}
				if (attAction.panels.def.FindIndex(a => a == "J012") != -1 && i == 0)
				{
					tmpRes /= 4;
				}

				// Each side's J020 protection receives both damage values; it is skipped when the
				// opposing side parried.
				if (!counterParry && unitTo[i].work.CalcJ020[0] > 0)
				{
					damage = unitTo[i].BTL_DragonScaleProtection(unitFrom, damage, tmpRes, ref defAction[i].panels.def, "att");
					Debug.Log("竜鱗守護（攻撃）：" + damage);
				}
				if (i == 0 && !defendParry && unitFrom.work.CalcJ020[0] > 0)
				{
					tmpRes = unitFrom.BTL_DragonScaleProtection(unitTo[i], tmpRes, damage, ref attAction.panels.def, "def");
					Debug.Log("竜鱗守護（反撃）：" + tmpRes);
				}
				// The attacker drains only from unblocked, uncovered targets hit for at least 1,
				// and without H105 or H106. Only the first target is drained unless 複数異常 is
				// active; healdmg accumulates across targets.
				if (!unitTo[i].work.IsBlock && !defAction[i].protect && unitFrom.skills.skills.GetSkillIdActiveCount("H105") == 0 && !unitFrom.work.CHECK_H106 && damage >= 1)
				{
					if (unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0 || i == 0)
					{
						healdmg += unitFrom.BTL_DamageHeal(unitTo[i], ref attAction.panels.att);
					}

				}
				if (healdmg > 0)
				{
					Debug.Log(unitFrom.unique + ".吸血攻撃[回復値]（攻撃側）=" + healdmg);
				}

				// tmpsub is the first target's drain from the counter and is reset for every
				// target.
				tmpsub = 0f;
				if (i == 0)
				{
					if (!unitFrom.work.IsBlock && unitTo[0].skills.skills.GetSkillIdActiveCount("H105") == 0 && !unitTo[0].work.CHECK_H106 && tmpRes >= 1 && unitTo[0].skills.skills.GetSkillNameActiveCount("反撃異常") > 0)
					{
						tmpsub = unitTo[0].BTL_DamageHeal(unitFrom, ref defAction[0].panels.att);
					}
					if (tmpsub > 0)
					{
						Debug.Log(unitTo[i].unique + ".吸血攻撃[回復値]（反撃側） =" + tmpsub);
					}
				}

				// After-damage ailments need at least 1 damage and an unblocked, uncovered target,
				// or an unblocked attacker for the counter.
				if (!unitTo[i].work.IsBlock && !defAction[i].protect)
				{
					Debug.Log("ダメージ後状態異常(攻撃⇨防御");
					if (damage >= 1)
					{
						defAction[i].ailment = calc.SetAilmentAfter(defAction[i].ailment, 0, unitFrom, unitTo[i], divTo, i, ref attAction.panels.att, ref defAction[i].panels.def);
					}
				}
				if (!unitFrom.work.IsBlock && i == 0)
				{
					Debug.Log("ダメージ後状態異常(防御⇨攻撃");
					if (tmpRes >= 1)
					{
						attAction.ailment = calc.SetAilmentAfter(attAction.ailment, 1, unitTo[i], unitFrom, divFrom, i, ref defAction[i].panels.att, ref defAction[i].panels.def);
					}
				}

				//更新情報リストに吸血を追加＋初期化
				Debug.Log("攻撃値:" + damage + " - 反撃側吸血回復値:" + tmpsub + " = " + (damage - tmpsub));
				// Each side's drain reduces the other side's damage: damage 300 with tmpsub 40
				// gives 260. The counter is reduced by healdmg only for the first target, when
				// healdmg holds that target's drain.
				damage -= tmpsub;
				if (i == 0)
				{
					Debug.Log("反撃ダメージ:" + tmpRes + " - 攻撃側吸血値:" + healdmg + " = " + (tmpRes - healdmg));
					tmpRes -= healdmg;
				}



				//戦闘後のスキル発動計算
				calc.CalcJ027028();
				// A defender with I019 self-destructs when barrier + HP − damage ≤ 0. Example:
				// barrier 50, HP 100 and damage 160 gives −10, so it triggers.
				if (unitTo[i].work.CalcI019[0] > 0)
				{
					Debug.Log("自決自爆(防[" + unitTo[i].unique + "])：" + unitTo[i].work.CalcI013[0] + "  divTo.barrier:" + calc.divisionField[divTo.DOMINIONS].barrier + " + unitTo[" + i + "].HP:" + unitTo[i].HP + " - attack:" + damage + " = " + ((float)(calc.divisionField[divTo.DOMINIONS].barrier + unitTo[i].HP) - damage));
				}
				if (!defAction[i].protect && unitTo[i].work.CalcI019[0] > 0 && (((float)(calc.divisionField[divTo.DOMINIONS].barrier + unitTo[i].HP) - damage) <= 0))
				{
					Debug.Log("自爆スキルダメージ計算（防御側死亡時）");
					damageSelf[unitTo[i].location] = (DOUBLE)unitTo[i].BTL_DestructDamage(unitFrom);
					if (divFrom.work.CalcJ028[0] > 0)
					{
						attAction.panels.def.Add("J028");
					}
					if (unitFrom.work.CalcJ027[0] > 0)
					{
						attAction.panels.def.Add("J027");
					}

					// Because && binds tighter than ||, the ranged branch (I011 or I012) needs the
					// division check, while I016, J020 or the 炎/超 tribe check halve the damage on
					// their own.
					if ((unitFrom.skills.skills.GetSkillIdActiveCount("I011") > 0 || unitFrom.skills.skills.GetSkillIdActiveCount("I012") > 0) && divTo.GetActiveSkills("遠隔I") == 0 ||
						(unitFrom.skills.skills.GetSkillIdActiveCount("I016") > 0 || unitFrom.skills.skills.GetSkillIdActiveCount("J020") > 0 || MyStringExtensions.NTCompareStr(unitFrom.tribe, new string[]{ "炎", "超" }))
					)
					{
						damageSelf[unitTo[i].location] /= 2;
						if (attAction.panels.def.FindIndex(a => a == "V005") == -1)
						{
							attAction.panels.def.Add("V005");
						}
					}
					Debug.Log(unitTo[i].unique + ".自爆ダメージ[" + i + "]=" + damageSelf[unitTo[i].location]);
					defAction[i].panels.def.Add("I019");
					defAction[i].selfExp = true;
				}
				// destructRes is reset for every target and set only when i is 0, so the
				// attacker's self-destruct is added to the first target's damage alone.
				destructRes = 0f;
				if (i == 0)
				{
					if (unitFrom.work.CalcI019[0] > 0)
					{
						Debug.Log("自決自爆(攻[" + unitFrom.unique + "])：" + unitFrom.work.CalcI013[0] + "  divFrom.barrier:" + calc.divisionField[divFrom.DOMINIONS].barrier + " + unitFrom.HP:" + unitFrom.HP + " - counter:" + tmpRes + " = " + ((float)(calc.divisionField[divFrom.DOMINIONS].barrier + unitFrom.HP) - tmpRes));
					}
					if (unitFrom.work.CalcI019[0] > 0 && (((float)(calc.divisionField[divFrom.DOMINIONS].barrier + unitFrom.HP) - tmpRes) <= 0))
					{
						Debug.Log("自爆スキルダメージ計算（攻撃側死亡時）");
						destructRes = (DOUBLE)unitFrom.BTL_DestructDamage(unitTo[i]);
						if (divTo.work.CalcJ028[0] > 0)
						{
							defAction[i].panels.def.Add("J028");
						}
						if (unitTo[i].work.CalcJ027[0] > 0)
						{
							defAction[i].panels.def.Add("J027");
						}

						if ((unitTo[i].skills.skills.GetSkillIdActiveCount("I011") > 0 || unitTo[i].skills.skills.GetSkillIdActiveCount("I012") > 0) && divFrom.GetActiveSkills("遠隔無効") == 0 ||
							(unitTo[i].skills.skills.GetSkillIdActiveCount("I016") > 0 || unitTo[i].skills.skills.GetSkillIdActiveCount("J020") > 0 || MyStringExtensions.NTCompareStr (unitTo [i].tribe, new string[]{ "炎", "超" }))
						)
						{
							destructRes /= 2;
							if (defAction[i].panels.def.FindIndex(a => a == "V005") == -1)
							{
								defAction[i].panels.def.Add("V005");
							}
						}
						Debug.Log(unitFrom.unique + ".自爆ダメージ[" + i + "]=" + destructRes);
						attAction.panels.att.Add("I019");
						attAction.selfExp = true;
					}
				}
				damage += destructRes;

				// F009 cuts damage by the highest power among the target's active F009 skills: 260
				// with power 30 gives 182.
				List<SkillConfig.SkillBase> jump = unitTo[i].skills.skills.GetSkillIdActive("F009");
				if (jump.Count > 0)
				{
					int pow = jump.Max<SkillConfig.SkillBase>((a) => a.power);
					damage -= damage * pow / 100;
					defAction[i].panels.def.Add("F009");
				}
				// The fractional damage is truncated toward zero by the cast before it is stored
				// and applied.
				unitTo[i].work.BattleDamages = (int)(double)damage;
				df [unitTo [i].location] = (int)(double)damage;
				// Covered units skip HP loss, scoring and death handling, and their panels are
				// cleared at the end.
				if (!defAction[i].protect)
				{
					Debug.Log("【" + unitTo[i].unique + "(HP:" + unitTo[i].hp.now + ")】 最終ダメージ値[攻撃値:(DOUBLE)" + damage + "]：" + unitTo[i].work.BattleDamages + " " + "【" + unitFrom.unique + "】の不殺：" + unitFrom.work.CalcI024[0]);
					//バリア死亡処理
					if (unitFrom.work.CalcI024[0] == 0)
					{
						dc = divTo.SubHP(unitTo[i].location, unitTo[i].work.BattleDamages, (unitTo[i].dominion == 0) ? calc.BTL_Player : calc.BTL_Enemy);
					}
					else
					{
						dc = divTo.Sub1HP(unitTo[i].location, unitTo[i].work.BattleDamages);
						if (attAction.panels.att.FindIndex(a => a == "I024") == -1)
						{
							attAction.panels.att.Add("I024");
						}
					}
					// Absorption is added at the damaged division's battle index, which
					// TagEndSkillIgnition and TagField read later.
					calc.barrierAbsorption[calc.GetDivisionLocation(divTo, false)] += dc;



					// ranking.attack keeps the largest single hit dealt.
					unitFrom.ranking.attack = unitFrom.ranking.attack < unitTo[i].work.BattleDamages ? unitTo[i].work.BattleDamages : unitFrom.ranking.attack;



					// Damage dealt by the player side adds damage × target cost to the score;
					// damage dealt by the enemy subtracts it.
					if (divFrom.DOMINIONS == 0)
					{
						calc.attack += unitTo[i].work.BattleDamages;
						calc.score += unitTo[i].work.BattleDamages * unitTo[i].cost;
					}
					else
					{
						calc.damage += unitTo[i].work.BattleDamages;
						calc.score -= unitTo[i].work.BattleDamages * unitTo[i].cost;
					}
					// work.Death records the death state right after this hit; GetLife and
					// TagDefend use it to tell a new death from an old one.
					unitTo[i].work.Death = unitTo[i].DEATH;	//実際の判定に必要
					if (unitTo[i].DEATH)
					{
						// Records the dominion when the unit that died is its division's assist
						// unit.
						if (!divTo.ASSISTUNIT.IsNull() && divTo.ASSISTUNIT.index == unitTo[i].index)
						{
							assist = divTo.DOMINIONS;
						}
						Debug.Log(unitTo[i].unique + "死亡判定(HP:" + unitTo[i].hp.now + ")");
						unitTo[i].skills.skills.BattleJ021ExecCalc(divTo, divTo, unitTo[i], new List<DataSet.UnitData>() { unitTo[i] });
						// J022 is evaluated for the division's units in order and stops at the
						// first unit whose J022 value becomes positive.
						for (int j = 0; j < divTo.unit.Count; j++)
						{
							if (divTo.CheckUnit(j) == false)
							{
								continue;
							}
							divTo.unit[j].skills.skills.BattleJ022ExecCalc(divTo, divTo.unit[j]);
							if (divTo.unit[j].work.CalcJ022[0] > 0)
							{
								break;
							}
						}
						calc.CalcJ022(divTo, unitTo[i]);
						string life = calc.RecoveryExec(divTo, unitTo[i], new List<int>() { unitTo[i].work.CalcJ021[0], unitTo[i].work.CalcJ022_2[0] }, new List<string>() { "リカバリ", "リバイブ" }, new List<string>() { "J021", "J022" });
						unitFrom.ranking.kill++;
						unitTo[i].ranking.death++;
						defAction[i].life = "Death";
						// On recovery, HP is raised by the recovered amount, the tag shows that
						// amount against max HP, and life takes the value returned by
						// RecoveryExec.
						if (unitTo[i].work.Recoverys > 0)
						{
							Debug.Log("リカバリ・リバイブ処理    location = " + unitTo[i].location + "    unique = " + unitTo[i].unique);
							defAction[i].hp = new List<int>() { unitTo[i].work.Recoverys, unitTo[i].MAXHPBATTLE };
							unitTo[i].hp.now += unitTo[i].work.Recoverys;
							defAction[i].life = life;
						}
						else
						{
							dc++;
						}
					}
					Debug.Log("unitTo[" + i + "].location=" + unitTo[i].location);
					dt[unitTo[i].location] = defAction[i].life;
					Debug.Log("＊＊＊防御タグデータ【" + unitTo[i].unique + "】");
					defAction[i].friendlyFire = unitFrom.work.friendly;
					defAction[i].value = unitTo[i].work.BattleDamages.ToString();
					// Later checks override earlier ones, so the shown mode is Evade over Block
					// over Parry over Hit.
					defAction[i].mode = "Hit";
					if (defAction[i].panels.def.FindIndex(a => a == "J011") != -1 || defAction[i].panels.def.FindIndex(a => a == "J020") != -1)
					{
						Debug.Log("パリィ");
						defAction[i].mode = "Parry";
					}
					if (defAction[i].panels.def.FindIndex(a => a == "J012") != -1)
					{
						Debug.Log("ブロック");
						defAction[i].mode = "Block";
					}
					if (defAction[i].panels.def.FindIndex(a => a == "J013") != -1 || defAction[i].panels.def.FindIndex(a => a == "J019") != -1)
					{
						Debug.Log("イベイド");
						defAction[i].mode = "Evade";
					}
					if (damage == 0)
					{
						defAction[i].panels.def.Remove("V001");
					}
					// I014 is shown only while a critical panel remains, that is, after the
					// zero-damage removal above.
					if (defAction[i].panels.def.FindIndex(a => a == "V001") != -1 && unitFrom.work.CalcI014[0] > 0)
					{
						if (attAction.panels.att.FindIndex(a => a == "I014") == -1)
						{
							attAction.panels.att.Add("I014");
						}
					}
					// effectType 0 gives every damaged target the effect, staggered by delay i; 1
					// shows it on the first target only; any other value shows it on the first
					// target as an explosion.
					if (unitTo[i].work.BattleDamages != 0)
					{
						defAction[i].delay = 0;
						if (unitFrom.unitDatas.effectType == 0)
						{
							defAction[i].particle = unitFrom.unitDatas.effects[0];
							defAction[i].sound = unitFrom.unitDatas.effects[1];
							defAction[i].delay = i;
						}
						else if (unitFrom.unitDatas.effectType == 1)
						{
							if (i == 0)
							{
								defAction[i].particle = unitFrom.unitDatas.effects[0];
								defAction[i].sound = unitFrom.unitDatas.effects[1];
							}
						}
						else
						{
							if (i == 0)
							{
								defAction[i].particle = unitFrom.unitDatas.effects[0];
								defAction[i].sound = unitFrom.unitDatas.effects[1];
								defAction[i].typeExplosion = true;
							}
						}
					}
					// Panels collected on the unit's work data during the calculation are appended
					// to its defence action.
					defAction[i].panels.att.AddRange(unitTo[i].work.PanelAtt);
					defAction[i].panels.def.AddRange(unitTo[i].work.PanelDef);
					defAction[i].panels.env.AddRange(unitTo[i].work.PanelEnv);
				}
				else
				{
					defAction[i].panels.Clear();
				}
			}
			// BTL_ForceUp returns three values. force[0] goes to the attacking division unless the
			// first target evaded, force[1] goes to the defending division unless the counter was
			// evaded, and force[2] is subtracted from the defender only when neither evaded.
			List<int> force = unitFrom.BTL_ForceUp(unitTo[0], divTo, defAction[0].panels.def.FindIndex(a => a == "J013") != -1 || defAction[0].panels.def.FindIndex(a => a == "J019") != -1);    //バトルコントロールではリザルトタブの中に格納されている
			if (defAction[0].panels.def.FindIndex(a => a == "J013") == -1)
			{
				if (defAction[0].panels.def.FindIndex(a => a == "J019") == -1)
				{
					divFrom.force += force[0];
				}
			}
			if (attAction.panels.def.FindIndex(a => a == "J013") == -1)
			{
				if (attAction.panels.def.FindIndex(a => a == "J019") == -1)
				{
					divTo.force += force[1];
					//【反撃】
					if (defAction[0].panels.def.FindIndex(a => a == "J013") == -1)
					{
						if (defAction[0].panels.def.FindIndex(a => a == "J019") == -1)
						{
							divTo.force -= force[2];
						}
					}
				}
			}


			// Self-destruct damage from all targets is added to the counter before the attacker's
			// F009 reduction.
			DOUBLE allDamage = (DOUBLE)damageSelf.Sum((DOUBLE a) => (double)a);
			tmpRes += allDamage;
			List<SkillConfig.SkillBase> checkJump = unitFrom.skills.skills.GetSkillIdActive("F009");
			if (checkJump.Count > 0)
			{
				int pow = checkJump.Max<SkillConfig.SkillBase>((a) => a.power);
				tmpRes -= tmpRes * pow / 100;
				attAction.panels.def.Add("F009");
			}
			// The attacker's total is truncated, then applied through Sub1HP when the first target
			// had I024 and through SubHP otherwise.
			unitFrom.work.BattleDamages = (int)(double)tmpRes;
			Debug.Log("【" + unitFrom.unique + "(HP:" + unitFrom.hp.now + ")】 ダメージ値[反撃値(DOUBLE):" + tmpRes + "]：" + unitFrom.work.BattleDamages + " " + "【" + unitTo[0].unique + "】の不殺(" + unitTo[0].work.CalcI024[0] + ")：" + parry);
			if (!parry)
			{
				dc = divFrom.SubHP(unitFrom.location, unitFrom.work.BattleDamages, (unitFrom.dominion == 0) ? calc.BTL_Player : calc.BTL_Enemy);
			}
			else
			{
				dc = divFrom.Sub1HP(unitFrom.location, unitFrom.work.BattleDamages);
				if (defAction[0].panels.att.FindIndex(a => a == "I024") == -1)
				{
					defAction[0].panels.att.Add("I024");
				}
			}
			calc.barrierAbsorption[calc.GetDivisionLocation(divFrom, false)] += dc ;
			//戦果計算
			unitTo[0].ranking.strike = unitTo[0].ranking.strike < unitFrom.work.BattleDamages ? unitFrom.work.BattleDamages : unitTo[0].ranking.strike;
			// ranking.strike keeps the largest damage a unit dealt back: the counter for the first
			// target and self-destruct damage for every target.
			for(int i = 0; i < unitTo.Count; i++)
			{
				unitTo[i].ranking.strike = unitTo[i].ranking.strike < (int)(double)damageSelf[unitTo[i].location] ? (int)(double)damageSelf[unitTo[i].location] : unitTo[i].ranking.strike;
			}

			// Counter scoring mirrors the attack: damage to an enemy attacker adds to the score,
			// and damage to a player attacker subtracts from it.
			if (divTo.DOMINIONS == 0)
			{
				calc.attack += unitFrom.work.BattleDamages;
				calc.score += unitFrom.work.BattleDamages * unitFrom.cost;
			}
			else
			{
				calc.damage += unitFrom.work.BattleDamages;
				calc.score -= unitFrom.work.BattleDamages * unitFrom.cost;
			}
			unitFrom.work.Death = unitFrom.DEATH;	//実際の判定に必要
			if (unitFrom.DEATH) {
				// If the defending side's assist unit already died in this attack, attackAssist is
				// set; otherwise the attacker's side is recorded.
				if (!divFrom.ASSISTUNIT.IsNull() && divFrom.ASSISTUNIT.index == unitFrom.index) {
					if (assist > -1) {
						attackAssist = true;
					}else {
						assist = divFrom.DOMINIONS;
					}
				}
				Debug.Log (unitFrom.unique + "死亡判定[" + unitFrom.unique + "](HP:" + unitFrom.hp.now + ")");
				unitFrom.skills.skills.BattleJ021ExecCalc (divFrom, divFrom, unitFrom, new List<DataSet.UnitData> () { unitFrom });
				for (int i = 0; i < divFrom.unit.Count; i++) {
					if (divFrom.CheckUnit (i) == false) {
						continue;
					}
					divFrom.unit [i].skills.skills.BattleJ022ExecCalc (divFrom, divFrom.unit [i]);
					if (divFrom.unit [i].work.CalcJ022 [0] > 0) {
						break;
					}
				}
				calc.CalcJ022 (divFrom, unitFrom);
				string life = calc.RecoveryExec (divFrom, unitFrom, new List<int> () { unitFrom.work.CalcJ021 [0], unitFrom.work.CalcJ022_2 [0] }, new List<string> () { "リカバリ", "リバイブ" }, new List<string> () { "J021", "J022" });
				unitTo[0].ranking.kill++;
				unitFrom.ranking.death++;
				attAction.life = "Death";
				// An attacker's death increments resultNow[2] for side 0 and resultNow[3] for the
				// other side.
				if (divFrom.DOMINIONS == 0)
				{
					UserDataSet.Save.forceData.resultNow[2]++;
				}
				else
				{
					UserDataSet.Save.forceData.resultNow[3]++;
				}
				if (unitFrom.work.Recoverys > 0)
				{
					unitFrom.hp.now += unitFrom.work.Recoverys;
					attAction.hp = new List<int>() { unitFrom.work.Recoverys, unitFrom.MAXHPBATTLE };
					attAction.life = life;
				}
				else
				{
					dc++;
				}
			}
			float elapsed = Time.realtimeSinceStartup - time;
			Debug.Log("--[" + unitFrom.unique + ".戦闘計算時間：" + elapsed.ToString("0.00000") + "]");
			// Statuses are recalculated for all divisions when both assist units died, for one
			// dominion when one did, and otherwise only for the two fighting divisions.
			if (attackAssist)
			{
				calc.StatusDivisionAll();
				Debug.Log("ステータス再計算：両軍アシストユニット死亡時のステータス更新(全師団)");
			}
			else
			if (assist > -1)
			{
				calc.StatusDivisionAll(assist);
				Debug.Log("ステータス再計算：アシストユニット死亡時のステータス更新(対象軍団)");
			}
			else
			{
				calc.StatusDivisionAll(divFrom);
				calc.StatusDivisionAll(divTo);
				Debug.Log("ステータス再計算：戦闘師団のステータス更新");
			}

			// When battleData.mode is false, no action tags are built; a sound plays instead,
			// which is death_sound whenever an assist unit died.
			if (gamedata.battleData.mode == false)
			{
				if (assist == -1)
				{
					base.StartCoroutine(EncountedPlaySound(unitFrom.unitDatas.effects[1]));
				}
				else
				{
					base.StartCoroutine(EncountedPlaySound("death_sound"));
				}
			}
			else
			{
				// Everything from here on runs only when battleData.mode is true and builds the
				// full set of action and update tags.
				if (!calc.isProtect && unitTo.Count > 1)
				{
					Debug.Log("範囲攻撃：" + attAction.range);
					attAction.range = true;
				}
				if (tmpRes == 0)
				{
					attAction.panels.def.Remove("V001");
				}
				if (attAction.panels.def.FindIndex(a => a == "V001") != -1 && unitTo[0].work.CalcI014[0] > 0)
				{
					defAction[0].panels.att.Add("I014");
				}
				// In these cases the attacker is shown as hit only when the counter or
				// self-destruct damage is non-zero; in every other case the counter value is shown
				// as a hit.
				if ((unitFrom.work.friendly || unitTo[0].work.CHECK_H104_2) ||
					 ((unitTo[0].work.CHECK_H106) ||
					 (unitFrom.skills.skills.GetSkillIdActiveCount("I011") > 0 || unitFrom.skills.skills.GetSkillIdActiveCount("I012") > 0) && (divTo.GetActiveSkills("遠隔無効") == 0 && allDamage == (DOUBLE)0) ||
					 (unitFrom.skills.skills.GetSkillIdActiveCount("I016") > 0 && allDamage == (DOUBLE)0)))
				{
					if (tmpRes == (DOUBLE)0 && allDamage == (DOUBLE)0)
					{
						attAction.mode = "";
					}
					else
					{
						attAction.value = unitFrom.work.BattleDamages.ToString();
						attAction.mode = "Hit";
					}
				}
				else
				{
					attAction.value = unitFrom.work.BattleDamages.ToString();
					attAction.mode = "Hit";
				}
				// A zero value is shown as "Zero", and then the same Evade over Block over Parry
				// priority as for defenders is applied.
				if (attAction.value == "0")
				{
					attAction.mode = "Zero";
				}
				if (attAction.panels.def.FindIndex(a => a == "J011") != -1 || attAction.panels.def.FindIndex(a => a == "J020") != -1)
				{
					attAction.mode = "Parry";
				}
				if (attAction.panels.def.FindIndex(a => a == "J012") != -1)
				{
					attAction.mode = "Block";
				}
				if (attAction.panels.def.FindIndex(a => a == "J013") != -1 || attAction.panels.def.FindIndex(a => a == "J019") != -1)
				{
					attAction.mode = "Evade";
				}

				//範囲パネルセット【攻⇨防】
				Debug.Log("範囲パネル");
				Debug.Log("　2.貫通攻撃:" + unitFrom.work.CheckAttackSkill[4]);
				Debug.Log("　3.扇形攻撃:" + unitFrom.work.CheckAttackSkill[5]);
				Debug.Log("　4.十字攻撃:" + unitFrom.work.CheckAttackSkill[6]);
				Debug.Log("　6.全域攻撃:" + unitFrom.work.CheckAttackSkill[7]);
				Debug.Log(" 18.軍団攻撃:" + unitFrom.work.CheckAttackSkill[8]);
				// Area panels come from CheckAttackSkill[4] to [8]; index 6 adds both I001 and
				// I002.
				if (unitFrom.work.CheckAttackSkill[4])
				{
					attAction.panels.att.Add("I001");
				}
				if (unitFrom.work.CheckAttackSkill[5])
				{
					attAction.panels.att.Add("I002");
				}
				if (unitFrom.work.CheckAttackSkill[6])
				{
					attAction.panels.att.Add("I001");
					attAction.panels.att.Add("I002");
				}
				if (unitFrom.work.CheckAttackSkill[7])
				{
					attAction.panels.att.Add("I004");
				}
				if (unitFrom.work.CheckAttackSkill[8])
				{
					attAction.panels.att.Add("I005");
				}
				//無効パネルセット【防⇨攻】
				Debug.Log("無効パネル");
				Debug.Log("　J001.側面無効:" + divTo.work.CheckDefenceSkill[0]);
				Debug.Log("　J002.遠隔無効:" + divTo.work.CheckDefenceSkill[1]);
				Debug.Log("　J003.貫通無効:" + divTo.work.CheckDefenceSkill[2]);
				Debug.Log("　J004.扇形無効:" + divTo.work.CheckDefenceSkill[3]);
				Debug.Log("  J005.十字無効:" + divTo.work.CheckDefenceSkill[4]);
				Debug.Log("  J006.全域無効:" + divTo.work.CheckDefenceSkill[5]);
				Debug.Log("  J007.範囲無効:" + divTo.work.CheckDefenceSkill[6]);
				// Immunity panels are added only against area attacks and never to covered units.
				// J005 removes J003 and J004, and J007 comes last, so with J003 and J007 set only
				// J007 remains.
				if (unitFrom.skills.skills.GetSkillNameActiveCount("貫通攻撃") > 0 || 
					unitFrom.skills.skills.GetSkillNameActiveCount("扇形攻撃") > 0 || 
					unitFrom.skills.skills.GetSkillNameActiveCount("十字攻撃") > 0 || 
					unitFrom.skills.skills.GetSkillNameActiveCount("全域攻撃") > 0 || 
					unitFrom.skills.skills.GetSkillNameActiveCount("軍団攻撃") > 0
				)
				{
					for (int i = 0; i < defAction.Count; i++)
					{
						if (defAction[i].protect)
						{
							continue;
						}
						if (divTo.work.CheckDefenceSkill[0] > 0)
						{
							defAction[i].panels.def.Add("J001");
						}
						if (divTo.work.CheckDefenceSkill[1] > 0)
						{
							defAction[i].panels.def.Add("J002");
						}
						if (divTo.work.CheckDefenceSkill[5] > 0)
						{
							defAction[i].panels.def.Add("J006");
						}
						if (divTo.work.CheckDefenceSkill[2] > 0)
						{
							defAction[i].panels.def.Add("J003");
						}
						if (divTo.work.CheckDefenceSkill[3] > 0)
						{
							defAction[i].panels.def.Add("J004");
						}
						if (divTo.work.CheckDefenceSkill[4] > 0)
						{
							defAction[i].panels.def.Add("J005");
							defAction[i].panels.def.Remove("J003");
							defAction[i].panels.def.Remove("J004");
						}
						if (divTo.work.CheckDefenceSkill[6] > 0)
						{
							defAction[i].panels.def.Add("J007");
							defAction[i].panels.def.Remove("J003");
							defAction[i].panels.def.Remove("J004");
							defAction[i].panels.def.Remove("J005");
							defAction[i].panels.def.Remove("J006");
						}

					}
				}

				//射程パネルセット【攻⇨防】
				Debug.Log("射程パネル");
				Debug.Log("　I010.側面攻撃[" + unitFrom.work.CalcI010[0] + "]:" + unitFrom.work.CheckAttackSkill[0]);
				Debug.Log("　I011.遠隔攻撃:" + unitFrom.work.CheckAttackSkill[1]);
				Debug.Log("　I016.次元斬撃:" + unitFrom.work.CheckAttackSkill[3]);
				// I016 replaces I011 when both apply.
				if (unitFrom.work.CheckAttackSkill[0])
				{
					attAction.panels.att.Add("I010");
				}
				if (unitFrom.work.CheckAttackSkill[1])
				{
					attAction.panels.att.Add("I011");
				}
				if (unitFrom.work.CheckAttackSkill[3])
				{
					attAction.panels.att.Add("I016");
					attAction.panels.att.Remove("I011");
				}
				Debug.Log("攻撃ターゲットタグ指定-目標数：" + unitTo.Count);
				Debug.Log("　目標位置：" + string.Join("/", defAction.ConvertAll<string>((ActionCode a) => { return a.num.ToString(); }).ToArray()));
				// The attacker's targets are listed by battle-wide slot numbers.
				for (int i = 0; i < unitTo.Count; i++)
				{
					attAction.target.Add(defAction[i].num);
				}
				//攻⇨反状態異常
				attAction.ailment = GetAilmentID(unitFrom.skills.skills.GetAilmentID());
                // The target's effects are shown on the attacker only when it actually took
                // counter damage and the attack was not friendly fire.
                if (!unitFrom.work.friendly && unitFrom.work.BattleDamages != 0)
				{
					attAction.particle = unitTo[0].unitDatas.effects[0];
					attAction.sound = unitTo[0].unitDatas.effects[1];
				}
                // The script holds the attacker's name followed by the two lines from
                // GetAttackScript.
                attAction.script.Add(unitFrom.unique);
				attAction.script.AddRange(GetAttackScript (unitFrom));//攻撃の発言の部分

                // friendly is reset here so the next attack starts without the friendly-fire flag.
                unitFrom.work.friendly = false;
				attAction.panels.att.AddRange(unitFrom.work.PanelAtt);
				attAction.panels.def.AddRange(unitFrom.work.PanelDef);
				attAction.panels.env.AddRange(unitFrom.work.PanelEnv);
				attAction.cutin = isCutin;

				//防御側ステ更新コード(スキル発動の影響を含む)
				List<UnitUpdateCode> uc = new List<UnitUpdateCode>();
				// One update per occupied defender slot. Cursor 1 marks targeted slots, and HP is
				// filled only for slots that have a defence action, in the recovery form when that
				// action recovered or revived.
				for (int i = 0; i < divTo.unit.Count; i++)
				{
					if (divTo.CheckUnit(i))
					{
						UnitUpdateCode uuc = new UnitUpdateCode();
						Debug.Log("防御側ステ更新：" + divTo.unit[i].unique + " stu:" + string.Format("{0}/{1}/{2}/{3}", divTo.unit[i].POW, divTo.unit[i].DEF, divTo.unit[i].SPD, divTo.unit[i].WIS));
						uuc.division = calc.BTL_Position(divTo.unit[i]);
						uuc.num = uuc.division * 6 + divTo.unit[i].location;
						uuc.locate = divTo.DOMINIONS * 6 + divTo.unit[i].location;
						for (int j = 0; j < unitTo.Count; j++)
						{
							if (divTo.unit[i].location == unitTo[j].location)
							{
								uuc.cursor = 1;
							}
						}
						int index;
						if ((index = defAction.FindIndex(a => a.num == uuc.num)) != -1)
						{
							if (defAction[index].life == "Recovery" || defAction[index].life == "Revive")
							{
								uuc.recovery = new List<int>();
								uuc.recovery.Add(divTo.unit[i].work.Recoverys);
								uuc.recovery.Add(divTo.unit[i].MAXHPBATTLE);
								uuc.hp.Add(0);
								uuc.hp.Add(divTo.unit[i].MAXHPBATTLE);
							}
							else
							{
								uuc.hp.Add(divTo.unit[i].HP);
								uuc.hp.Add(divTo.unit[i].MAXHPBATTLE);
							}
						}
						uuc.life = divTo.unit[i].DEATH ? "Death" : string.Empty;
						uuc.status.Add(divTo.unit[i].POW);
						uuc.status.Add(divTo.unit[i].DEF);
						uuc.status.Add(divTo.unit[i].SPD);
						uuc.status.Add(divTo.unit[i].WIS);
						uuc.cutin = isCutin;
						uc.Add(uuc);
					}
				}
				//攻撃側ステ更新コード(スキル発動の影響を含む)
				List<UnitUpdateCode> udc = new List<UnitUpdateCode>();
				// Same update for the attacking division, with cursor 0 on the attacker's slot and
				// HP filled only for the attacker.
				for (int i = 0; i < divFrom.unit.Count; i++)
				{
					if (divFrom.CheckUnit(i))
					{
						UnitUpdateCode uuc = new UnitUpdateCode();
						Debug.Log("攻撃側ステ更新：" + divFrom.unit[i].unique + " stu:" + string.Format("{0}/{1}/{2}/{3}", divFrom.unit[i].POW, divFrom.unit[i].DEF, divFrom.unit[i].SPD, divFrom.unit[i].WIS));
						uuc.division = calc.BTL_Position(divFrom.unit[i]);
						uuc.num = uuc.division * 6 + divFrom.unit[i].location;
						uuc.locate = divFrom.DOMINIONS * 6 + divFrom.unit[i].location;
						if (divFrom.unit[i].location == unitFrom.location)
						{
							uuc.cursor = 0;
						}
						if (attAction.num == uuc.num)
						{
							if (attAction.life == "Recovery" || attAction.life == "Revive")
							{
								uuc.recovery = new List<int>();
								uuc.recovery.Add(divFrom.unit[i].work.Recoverys);
								uuc.recovery.Add(divFrom.unit[i].MAXHPBATTLE);
								uuc.hp.Add(0);
								uuc.hp.Add(divFrom.unit[i].MAXHPBATTLE);
							}
							else
							{
								uuc.hp.Add(divFrom.unit[i].HP);
								uuc.hp.Add(divFrom.unit[i].MAXHPBATTLE);
							}
						}

						uuc.life = divFrom.unit[i].DEATH ? "Death" : string.Empty;
						uuc.status.Add(divFrom.unit[i].POW);
						uuc.status.Add(divFrom.unit[i].DEF);
						uuc.status.Add(divFrom.unit[i].SPD);
						uuc.status.Add(divFrom.unit[i].WIS);
						uuc.cutin = isCutin;
						udc.Add(uuc);
					}
				}

				//師団画像系とキャラクター画像系の移動の違いのために師団ステータスをここに配置
				//師団ステータス
				List<DiviUpdateCode> dc2 = new List<DiviUpdateCode>();
				// One status tag per occupied division. locate lists the attacker's slot for the
				// attacking division and the targets' slots for the defending one, and att and def
				// place the cursors through GetDivisionLocation.
				for (int i = 0; i < calc.battleDivision.Count; i++)
				{
					if (calc.battleDivision[i].CheckUnit() == 0)
					{
						continue;
					}
					DiviUpdateCode duc = new DiviUpdateCode();
					duc.division = i;
					if (i == attAction.division)
					{
						duc.locate.Add(unitFrom.location);
					}
					else if (i == defAction[0].division)
					{
						duc.locate = unitTo.ConvertAll<int>((DataSet.UnitData a) => { return a.location; });
					}
					else
					{
						duc.locate.Clear();
					}
					Debug.Log("[" + i + "]カーソル表示(攻撃) 攻撃師団:" + calc.GetDivisionLocation(divFrom, false));
					if (calc.GetDivisionLocation(divFrom, false) == i)
					{
						Debug.Log("カーソル表示(攻撃)：" + unitFrom.location);
						duc.att = unitFrom.location;
					}
					Debug.Log("[" + i + "]カーソル表示(攻撃) 防御師団:" + calc.GetDivisionLocation(divTo, false));
					if (calc.GetDivisionLocation(divTo, false) == i)
					{
						Debug.Log("カーソル表示(防御)：" + string.Join("/", unitTo.ConvertAll<string>((DataSet.UnitData a) => { return a.location.ToString(); }).ToArray()));
						duc.def = unitTo.ConvertAll<int>((DataSet.UnitData a) => { return a.location; });
					}
					for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
					{
						DiviUpdateCode.HP hp = new DiviUpdateCode.HP();
						Debug.Log("attAction.division=" + attAction.division);
						if (calc.battleDivision[i].CheckUnit(j))
						{
							Debug.Log("ユニット：" + calc.battleDivision[i].unit[j].IsNull());
							hp.loc = j;
							Debug.Log("ユニット名[" + i + "]：" + calc.battleDivision[i].unit[j].unique);
							hp.now = calc.battleDivision[i].unit[j].HP;
							hp.max = calc.battleDivision[i].unit[j].MAXHPBATTLE;
							duc.life[j] = calc.battleDivision[i].unit[j].DEATH ? "Death" : string.Empty;
						}
						duc.hp[j] = hp;
					}
					// These totals are summed from the raw status fields of each unit, whereas
					// TagDivision sums the POW, DEF, SPD and WIS properties.
					duc.status = new List<int>() {
							calc.battleDivision[i].unit.Sum(a => a.IsNull() ? 0 : a.status.pow),
							calc.battleDivision[i].unit.Sum(a => a.IsNull() ? 0 : a.status.def),
							calc.battleDivision[i].unit.Sum(a => a.IsNull() ? 0 : a.status.spd ),
							calc.battleDivision[i].unit.Sum(a => a.IsNull() ? 0 : a.status.wis )
					};
					duc.cutin = isCutin;
					dc2.Add(duc);
				}

				//コードのデータを書き込む
				tags.Add(attAction.Encode());
				// Output order: attack action, attacker updates, defence actions, defender
				// updates, then division updates.
				for (int i = 0; i < udc.Count; i++)
				{
					tags.Add(udc[i].Encode());
				}
				for (int i = 0; i < defAction.Count; i++)
				{
					tags.Add(defAction[i].Encode());
				}
				for (int i = 0; i < uc.Count; i++)
				{
					tags.Add(uc[i].Encode());
				}
				for (int i = 0; i < dc2.Count; i++)
				{
					tags.Add(dc2[i].Encode());
				}
			}
			// FoolsLie and the tactics icon tag run in both modes, so the batch always ends with
			// the icon tag.
			calc.FoolsLie();
			tags.Add(CreateTacticsEffectTag(calc.tacticsEffectPanel, isCutin));
			time = Time.realtimeSinceStartup - time;
			Debug.Log("--[" + unitFrom.unique + ".全戦闘計算<Y001>RD処理時間：" + time.ToString("0.00000") + "]");
			return tags;
		}
		/// <summary>
		/// 攻撃側の発言をクリティカルが発動したら変える部分。
		/// </summary>
		private List<string> GetAttackScript(DataSet.UnitData ud)
		{
			// Returns two lines: the normal line normally, the critical line after a critical, and
			// the defeat line whenever the unit is dead or holds a recovery amount. The second
			// line is always empty, so ud.attack needs at least three entries.
			List<string> list = new List<string>() {
				ud.attack[0], string.Empty
			};
			if (ud.work.criticalDamageUP > 0)
			{
				list[0] = ud.attack[1];
			}
			if (ud.DEATH || (!ud.DEATH && ud.work.Recoverys > 0))
			{
				list[0] = ud.attack[2];
				list[1] = string.Empty;
			}
			return list;
		}
		/// <summary>
		/// スクリプトデータを返す
		/// </summary>
		public string CreateEncountScript()
		{
			// Collects the battle-wide positions of every living player unit, picks one at random
			// and returns its name and info line.
			List<int> lst = new List<int>();
			for (int i = 0; i < calc.BTL_Player.Count; i++)
			{
				for (int j = 0; j < calc.BTL_Player[i].unit.Count; j++)
				{
					if (calc.BTL_Player[i].CheckAlive(j))
					{
						lst.Add(calc.ConvertGlobalLocation(i, j));
					}
				}
			}
			EncountScript sc = new EncountScript();
			// Random.Range with int bounds excludes lst.Count, so every collected position can be
			// chosen.
			int m = UnityEngine.Random.Range(0, lst.Count);
			sc.num = lst[m];
			// ConvertLocalLocation turns the battle-wide position back into [division, slot] for
			// BTL_Player.
			List<int> list = calc.ConvertLocalLocation(lst[m], false);
			sc.script.Add(calc.BTL_Player[list[0]].unit[list[1]].unique);
			sc.script.Add(calc.BTL_Player[list[0]].unit[list[1]].GetInfoScript());
			Debug.Log("[uds[" + m + "]=" + lst[m] + " == sc.num:" + sc.num + "][" + list[0] + "," + list[1] + "]エンカウント用セリフ取得：" + string.Join("/", sc.script.ConvertAll<string> ((string a) =>  { return a; } ).ToArray ()));
			return sc.Encode();
		}

		private string GetScream(string tribe)
		{
			string fn = string.Empty;

			if (tribe.IndexOf("蟲") != -1)
			{
				fn = "effectaudio/SE1001_scream06";
			}
			if (tribe.IndexOf("竜") != -1)
			{
				fn = "effectaudio/SE1001_scream05";
			}
			if (tribe.IndexOf("獣") != -1)
			{
				fn = "effectaudio/SE1001_scream04";
			}
			if (tribe.IndexOf("器") != -1)
			{
				fn = "effectaudio/SE1001_scream03";
			}
			if (tribe.IndexOf("男") != -1)
			{
				fn = "effectaudio/SE1001_scream02";
			}
			if (tribe.IndexOf("女") != -1)
			{
				fn = "effectaudio/SE1001_scream01";
			}
			Debug.Log("SetScream.悲鳴ファイル＝" + fn);
			return fn;
		}
		//エンカウントUIの戦闘遭遇時の音は"Assets/AssetBundleResources/SFX/effectaudio/death_sound"に設定
		private IEnumerator EncountedPlaySound(string fn)
		{
			// Waits until the asset bundle is mounted before playing, so the clip has been loaded
			// by the time PlaySound runs.
			yield return AssetLoad.AssetBundleMount("effectaudio / " + fn);
			CoreSystem.SoundManager.SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + fn, 0f);
			yield break;
		}
		#endregion
	}
}
