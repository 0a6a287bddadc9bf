/*
 * Keeps one unit's saved state: level, HP, stats, loyalty, valor, equipment, titles and a skill
 * controller. It links that state by index to a master UnitDataSet entry in unitDS. Many property
 * getters clamp their backing field, or re-derive it from that master entry, on every read and
 * store the result back, so reading a property can change a field. SetUnitDataSet or Set must fill
 * the unit first; SetBaseSkill then rebuilds the skill controller from master skills, assists,
 * titles and equipment. The BTL_* methods read per-battle counters in the BattleSkillWork object
 * and turn them into hit rolls and damage factors; the BTL_Init* methods must reset those counters
 * before each calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static DataSetDef;
using LitJson;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// Under DataContract only the [DataMember] fields are serialized, so _work, _statusBase and
	/// skillDirive are not stored; their getters or creators rebuild them when they are null.
	/// </summary>
	[DataContract]
	public class UnitData : DataSetBase {

		/// <summary>
		/// Position in unitDS that unitDatas reads. Nearly every derived getter (id, cost, job,
		/// tribe, category, CALCMAXHP) goes through it, so it must point at a valid master entry
		/// before those getters are read.
		/// </summary>
		[DataMember]private int						_baseIndex;			// ユニットデータリストのインデックス
		/// <summary>
		/// This unit instance's own index, which can differ from _baseIndex. LEADER compares it
		/// with the division leader, DelSkill keys skill removal by it, and GetStandby finds the
		/// unit's division by it.
		/// </summary>
		[DataMember]private int						_index;				// ユニットデータリストのインデックス
		[DataMember]private string					_id;				// ユニットID
		[DataMember]private string					_unique;			// ユニーク名
		[DataMember]private int						_parent;			// 陣営
		[DataMember]private bool					_favorite;
		[DataMember]private bool					_barracks;			// 兵舎連携か？
		/// <summary>
		/// The category getter overwrites this on every read with the position of the master
		/// category string in STR_UNITDATASET_CATEGORY, and that position is -1 when the string is
		/// not in the list.
		/// </summary>
		[DataMember]private int						_category;			// 種別のインデックス
		[DataMember]private LevelData				_levelData;			// レベルデータ
		[DataMember]private int						_cost;				// 配置コスト
		[DataMember]private int						_job;				// 適正職業
		[DataMember]private int						_pay;				// お給料
		[DataMember]private List<int>				_divine;			// 徳性
		[DataMember]private AbilityData				_status;			// ステータス
		[DataMember]private HPMPBTL					_hp;				// HP
		[DataMember]private RankingData				_ranking;			// ランキングデータ
		[DataMember]private int						_loyalty;			// 忠誠
		[DataMember]private int						_valor;				// 軍功
		[DataMember]private string					_tribe;				// 種族名
		[DataMember]private string					_special;			// 特攻印付与の記録
		[DataMember]private int						_assess;			// 期待値達成率	[0～150]
		[DataMember]private int						_magnitude;			// 戦力	[100	250	450	700	1000	∞]
		[DataMember]private List<SkillData>			_skillItem;			// アイテムスキル
		[DataMember]private	List<EquipData>			_equips;			// 装備している装備のデータリストのインデックスData
		[DataMember]private List<SkillData>			_skillTitle;		// スキルタイトル
		[DataMember]private List<TitleData>			_titles;			// スキルタイトルデータ
		[DataMember]private SkillConfig.SkillDataControl	_skills;		// スキルコントローラー
		[DataMember]private List<int>				_savedSkill;		// 習得スキル記憶
		/// <summary>
		/// The IsStandBy check and the standby property read this stored value, while GetStandby
		/// works the state out again from the division data. The two can give different answers.
		/// </summary>
		[DataMember]private int						_standby;			// 待機状態 0:待機 / 1:配置中 / 2:部署配置 / 3:部隊休憩
		[DataMember]private int						_release;			// 解放状態 0:未登用 / 1:登用済
		[DataMember]private int						_motherBonus;		// 母艦ボーナス持続時間

		[DataMember]private int						_employ;			// 登用状態 0:他名士化＋未登用 /1:別ユニットと登用状態
		
		[DataMember]private bool					_EnemyDivision;		// 敵部隊？
		
		/// <summary>
		/// Per-battle counters and flags. Code should go through the work getter, which creates a
		/// new BattleSkillWork whenever this field is null.
		/// </summary>
		[IgnoreDataMember]private BattleSkillWork	_work;
		[IgnoreDataMember]private AbilityData		_statusBase;
		/// <summary>
		/// Built on the first LockExecActiveBase call, and stays null until then.
		/// </summary>
		private List<SkillDirive> skillDirive;

		/// <summary>
		/// Sets every field to the MIN_/INIT_ constants. _baseIndex is NONINDEX, so unitDatas
		/// returns null; getters that dereference it without a check (id, cost, category, tribe)
		/// need SetUnitDataSet or Set to run first.
		/// </summary>
		public UnitData() {
			_index				= NONINDEX;			// ユニットデータリストのインデックス
			_baseIndex			= NONINDEX;			// ユニットデータリストのインデックス
			_id					= NULL;				// ユニットID
			_unique				= NULL;				// ユニーク名
			_parent				= NONINDEX;			// 陣営
			_barracks			= false;			// 兵舎連携か？

			_favorite			= false;
			_category			= MIN_UNITDATA_CATEGORY;			// 種別のインデックス
			_levelData			= new LevelData();	// LevelData型
			_cost				= MIN_UNITDATA_COST;				// 配置コスト
			_job				= MIN_JOB;				// 適正職業
			_pay				= MIN_PAY;				// お給料
			_divine				= SetInitialize<int>(UNITDATA_DIVINE,MIN_DIVINE);			// 徳性
			_status				= new AbilityData();	// AbilityData型	ステータス
			_hp					= new HPMPBTL();	// HPMPBTL	型
			_ranking			= new RankingData();// RankingData型
			_loyalty			= INIT_UNITDATA_LOYALTY;				// 忠誠
			_valor				= INIT_UNITDATA_VALOR;				// 軍功
			_tribe 				= NULL;				// 種族名
			_special			= NULL;				// 特攻印付与の記録
			_assess				= MIN_UNITDATA_ASSESS;				// 期待値達成率	[0～150]
			_magnitude			= INIT_UNITDATA_MAGNITUDE;				// 戦力	[100	250	450	700	1000	∞]
			_skillItem			= SetInitialize<SkillData>(UNITDATA_SKILLITEM);		// アイテムスキル
			_equips 			= SetInitialize<EquipData>(UNITDATA_EQUIPS);		// 装備している装備のデータリストのインデックスData
			_skillTitle			= SetInitialize<SkillData>(UNITDATA_SKILLTITLE);		// スキルタイトル
			_titles				= SetInitialize<TitleData>(UNITDATA_TITLES);		// スキルタイトルデータ
			_skills				= new SkillConfig.SkillDataControl();// SkillConfig.SkillDataControl型
			_savedSkill			= new List<int>();		// 習得スキル記憶
			_standby			= MIN_STANDBY;				// 待機状態 0:待機 / 1:配置中 / 2:部署配置 / 3:部隊休憩
			_release			= MIN_RELEASE;				// 解放状態 0:未登用 / 1:登用済
			_motherBonus		= 0;				// 母艦ボーナス持続時間
			_employ				= INIT_EMPLOY;				// 登用状態 0:他名士化＋未登用 /1:別ユニットと登用状態
			_EnemyDivision		= false;			// 敵部隊？
			
			_work				= new BattleSkillWork();// BattleSkillWork	型
		}
		
		/// <summary>
		/// Copies state from dat by reading dat's getters, so the values arrive already clamped and
		/// re-derived from dat's master entry.
		/// </summary>
		public UnitData(UnitData dat) { Set(dat); }
		/// <summary>
		/// SetUnitDataSet already rebuilds skills with dominion -1; the parent is applied
		/// afterwards and SetParent turns negative values into NONINDEX.
		/// </summary>
		public UnitData(UnitDataSet dat, int unitIndex, int parentIndex) {
			SetUnitDataSet(dat, unitIndex);
			SetParent(parentIndex);
		}
		/// <summary>
		/// Passing NONINDEX makes _index take dat.index, so the instance index and the master index
		/// are equal.
		/// </summary>
		public UnitData(UnitDataSet dat) { SetUnitDataSet(dat, NONINDEX); }


		/// <summary>
		/// Returns null when _baseIndex is NONINDEX or below, when it is past the end of unitDS, or
		/// when unitDS itself is null. It reads the raw field, not the clamped baseIndex.
		/// </summary>
		[IgnoreDataMember]public UnitDataSet	unitDatas			{ get { return _baseIndex > NONINDEX && unitDS != null && _baseIndex < unitDS.Count ? unitDS[_baseIndex] : null; } }// ユニットデータセットリストのインデックス
		/// <summary>
		/// Each read clamps _baseIndex to [NONINDEX, MAXINDEX] and writes it back, so a read can
		/// change the stored value.
		/// </summary>
		[IgnoreDataMember]public  int			baseIndex			{ get { return _baseIndex = Math.Min(MAXINDEX,Math.Max(NONINDEX,_baseIndex)); } }// ユニットデータリストのインデックス
		[IgnoreDataMember]public  int			index				{ get { return _index = Math.Min(MAXINDEX,Math.Max(NONINDEX,_index)); } }// ユニットデータリストのインデックス
		/// <summary>
		/// The getter replaces _id with the master id on every read, so a value set through the
		/// setter only lasts until the next read.
		/// </summary>
		[IgnoreDataMember]public  string		id					{ get { return _id = unitDatas.id; } set { _id = value; } }// ユニットID
		/// <summary>
		/// Units whose master category equals STR_UNITDATASET_CATEGORY[0] always return the master
		/// name. For other units the stored name goes through CheckStr, and null becomes NULL.
		/// Either result is written back.
		/// </summary>
		[IgnoreDataMember]public  string		unique				{ get { return _unique = unitDatas.category == STR_UNITDATASET_CATEGORY[0] ? unitDatas.name : _unique == null ? NULL : CheckStr(_unique); } set { _unique = value; } }// ユニーク名
		[IgnoreDataMember]public  int			parent				{ get { return _parent = Math.Min(MAX_UNITDATA_PARENT,Math.Max(NONINDEX,_parent)); } set { _parent = value; } }// 陣営
		[IgnoreDataMember]public  bool			favorite			{ get { return _favorite; } set { _favorite = value; } }
		[IgnoreDataMember]public  bool			barracks			{ get { return _barracks; } set { _barracks = value; } }// 兵舎連携か？

		/// <summary>
		/// division, location, dominion and divisionEnable each call divisionD.GetDivisionData
		/// afresh. With no division they fall back to NONINDEX, or to true for divisionEnable.
		/// </summary>
		[IgnoreDataMember]public  int			division			{ get { var dd = DIVISION; return dd != null ? dd.index : NONINDEX; } }// 所属部隊のインデックス
		[IgnoreDataMember]public  int			location			{ get { var dd = DIVISION; return dd != null ? dd.GetUnitLocation(this) : NONINDEX; } }//　部隊内の配置
		[IgnoreDataMember]public  int			dominion			{ get { var dd = DIVISION; return dd != null ? dd.dominion : NONINDEX; } }		//　0＝味方/1＝敵陣営
		[IgnoreDataMember]public  bool			divisionEnable		{ get { var dd = DIVISION; return dd != null ? dd.enable : true; } }		//　部隊が動員待機可能か？
		/// <summary>
		/// Re-derived from the master category string on each read, so a value set through the
		/// setter is lost on the next read.
		/// </summary>
		[IgnoreDataMember]public  int			category			{ get { return _category = STR_UNITDATASET_CATEGORY.FindIndex(a=>a == unitDatas.category); } set { _category = value; } }// 種別のインデックス
		[IgnoreDataMember]public  LevelData		levelData			{ get { return _levelData ?? (_levelData = new LevelData()); } set { _levelData = value; } }// LevelData型
		/// <summary>
		/// There is no setter; the stored cost always follows the master entry when it is read.
		/// </summary>
		[IgnoreDataMember]public  int			cost				{ get { return _cost = unitDatas.cost; } }// 配置コスト
		[IgnoreDataMember]public  int			job					{ get { return _job = unitDatas.job; } set { _job = value; } }// 適正職業
		[IgnoreDataMember]public  int			pay					{ get { return _pay = unitDatas.pay; } set { _pay = value; } }// お給料
		/// <summary>
		/// The list goes through SetList with UNITDATA_DIVINE and MIN_DIVINE, and then each entry
		/// is clamped in place to [MIN_DIVINE, MAX_DIVINE]. The caller gets the stored list itself,
		/// so writes such as divine[0] = d1 in ChangeDivine change the unit.
		/// </summary>
		[IgnoreDataMember]public  List<int>		divine				{ 
			get {
				_divine = SetList<int>(_divine, UNITDATA_DIVINE, MIN_DIVINE);
				for (int i=0; i<_divine.Count; i++) _divine[i] = Math.Min(MAX_DIVINE,Math.Max(MIN_DIVINE,_divine[i]));
				return _divine;
			} set { _divine = value; } }// 徳性
		/// <summary>
		/// The lower bound of each stat is its INIT_ABILITYDATA_* constant, not a minimum constant.
		/// The same object is returned, so battle code that writes status.def changes what DEF
		/// reports from then on.
		/// </summary>
		[IgnoreDataMember]public  AbilityData	status				{ 
			get {
				_status				= _status ?? new AbilityData();
				_status.pow			= Math.Min(MAX_ABILITYDATA_POW,Math.Max(INIT_ABILITYDATA_POW,_status.pow));
				_status.def			= Math.Min(MAX_ABILITYDATA_DEF,Math.Max(INIT_ABILITYDATA_DEF,_status.def));
				_status.spd			= Math.Min(MAX_ABILITYDATA_SPD,Math.Max(INIT_ABILITYDATA_SPD,_status.spd));
				_status.wis			= Math.Min(MAX_ABILITYDATA_WIS,Math.Max(INIT_ABILITYDATA_WIS,_status.wis));
				return _status ?? (_status = new AbilityData());
			} set { _status = value; } }// AbilityData型	ステータス
		/// <summary>
		/// Each read calls SetMax(CALCMAXHP), so max HP follows the current level and the master
		/// HP. Reading hp, HP or MAXHP therefore depends on unitDatas being present.
		/// </summary>
		[IgnoreDataMember]public  HPMPBTL		hp					{ get { _hp = _hp ?? new HPMPBTL(); _hp.SetMax(CALCMAXHP); return _hp; } set { _hp = value; } }// HPMPBTL	型
		[IgnoreDataMember]public  RankingData	ranking				{ get { return _ranking ?? (_ranking = new RankingData()); } set { _ranking = value; } }// RankingData型
		[IgnoreDataMember]public  int			loyalty				{ get { return _loyalty = Math.Min(MAX_UNITDATA_LOYALTY,Math.Max(MIN_UNITDATA_LOYALTY,_loyalty)); } set { _loyalty = value; } }// 忠誠
		/// <summary>
		/// There is no setter; valor changes only through SetValor or CalcFeatsOfArms, which write
		/// _valor directly, and each read clamps it to [MIN_UNITDATA_VALOR, MAX_UNITDATA_VALOR].
		/// </summary>
		[IgnoreDataMember]public  int			valor				{ get { return _valor = Math.Min(MAX_UNITDATA_VALOR,Math.Max(MIN_UNITDATA_VALOR,_valor)); } }// 軍功
		[IgnoreDataMember]public  string		tribe				{ get { return _tribe = MyStringExtensions.NTCheckStr(unitDatas.tribe,STR_TRIBE); } set { _tribe = value; } }// 種族名
		/// <summary>
		/// Unlike tribe, this getter does not write back, so _special keeps the raw string that
		/// AddTitleSpecial built.
		/// </summary>
		[IgnoreDataMember]public  string		special				{ get { return MyStringExtensions.NTCheckStr(_special,STR_SPECIAL); } set { _special = value; } }// 特攻印付与の記録
		[IgnoreDataMember]public  int			assess				{ get { return _assess = Math.Min(MAX_UNITDATA_ASSESS,Math.Max(MIN_UNITDATA_ASSESS,_assess)); } set { _assess = value; } }// 期待値達成率	[0～150]
		[IgnoreDataMember]public  int			magnitude			{ get { return _magnitude = Math.Min(MAX_UNITDATA_MAGNITUDE,Math.Max(MIN_UNITDATA_MAGNITUDE,_magnitude)); } set { _magnitude = value; } }// 戦力	[100	250	450	700	1000	∞]
/// <summary> セリフ </summary>
		[IgnoreDataMember]public  List<string>	script				{ get { return unitDatas != null ? unitDatas.script : SetInitialize<string>(UNITDATASET_SCRIPT, NULL); } }
/// <summary> 攻撃時のセリフ </summary>
		[IgnoreDataMember]public  List<string>	attack				{ get { return unitDatas != null ? unitDatas.attack : SetInitialize<string>(UNITDATASET_ATTACK, NULL); } }
/// <summary> 勝利時のセリフ </summary>
		[IgnoreDataMember]public  List<string>	winComm				{ get { return unitDatas != null ? unitDatas.winComm : SetInitialize<string>(UNITDATASET_WINCOMM, NULL); } }
/// <summary> 名士研究ノートHTML章立て </summary>
		[IgnoreDataMember]public  string		comment				{ get { return unitDatas != null ? unitDatas.comment : NULL; } }
		/// <summary>
		/// The four list getters pass their list through SetList with its UNITDATA_* size and store
		/// the result back. SetSkillEquip and SetSkillTitleSkill index these lists by slot.
		/// </summary>
		[IgnoreDataMember]public  List<SkillData>	skillItem				{ get { return _skillItem = SetList<SkillData>(_skillItem, UNITDATA_SKILLITEM); } set { _skillItem = value; } }// アイテムスキル
		[IgnoreDataMember]public  List<EquipData>	equips					{ get { return _equips = SetList<EquipData>(_equips, UNITDATA_EQUIPS); } set { _equips = value; } }// 装備している装備のデータリストのインデックスData
		[IgnoreDataMember]public  List<SkillData>	skillTitle				{ get { return _skillTitle = SetList<SkillData>(_skillTitle, UNITDATA_SKILLTITLE); } set { _skillTitle = value; } }// スキルタイトル
		[IgnoreDataMember]public  List<TitleData>	titles					{ get { return _titles = SetList<TitleData>(_titles, UNITDATA_TITLES); } set { _titles = value; } }// スキルタイトルデータ
		/// <summary>
		/// With no master entry, movement, assist and tactics return new default lists, so changes
		/// to those lists are not kept.
		/// </summary>
		[IgnoreDataMember]public  List<SkillData>	movement				{ get { return unitDatas != null ? unitDatas.movement : SetInitialize<SkillData>(UNITDATASET_MOVEMENT); } }// 移動スキル
		[IgnoreDataMember]public  List<SkillData>	assist					{ get { return unitDatas != null ? unitDatas.assist : SetInitialize<SkillData>(UNITDATASET_ASSIST); } }// アシストスキル
		[IgnoreDataMember]public  List<TacticsData>	tactics					{ get { return unitDatas != null ? unitDatas.tactics : SetInitialize<TacticsData>(UNITDATASET_TACTICS); } }// 得意戦術ー＞開放レベル
		[IgnoreDataMember]public  SkillConfig.SkillDataControl	skills			{ get { return _skills ?? (_skills = new SkillConfig.SkillDataControl()); } set { _skills = value; } }// SkillConfig.SkillDataControl型
		[IgnoreDataMember]public  List<int>		savedSkill				{ get { return _savedSkill = _savedSkill ?? new List<int>(); } set { _savedSkill = value; } }// 習得スキル記憶
		[IgnoreDataMember]public  int			standby					{ get { return _standby = Math.Min(MAX_STANDBY,Math.Max(MIN_STANDBY,_standby)); } set { _standby = value; } }// 待機状態 0:待機 / 1:配置中 / 2:部署配置 / 3:部隊休憩
		[IgnoreDataMember]public  int			release					{ get { return _release = Math.Min(MAX_RELEASE,Math.Max(MIN_RELEASE,_release)); } set { _release = value; } }// 解放状態 0:未登用 / 1:登用済
		[IgnoreDataMember]public  int			motherBonus				{ get { return _motherBonus; } set { _motherBonus = value; } }// 母艦ボーナス持続時間
		[IgnoreDataMember]public  int			employ					{ get { return _employ; } set { _employ = value; } }// 登用状態 0:他名士化＋未登用 /1:別ユニットと登用状態
		[IgnoreDataMember]public  bool			EnemyDivision			{ get { return _EnemyDivision; } set { _EnemyDivision = value; } }// 敵部隊？
		[IgnoreDataMember]public  BattleSkillWork	work				{ get { return _work ?? (_work = new BattleSkillWork()); } set { _work = value; } }//　特攻判定計算用
		/// <summary>
		/// A player unit gets the single STRENGTH_PLAYER value for all five rates. An enemy unit
		/// reads five entries in a row starting at difficulty*5; difficulty 2 gives entries 10 to
		/// 14 for HP, Pow, Def, Spd and Wis.
		/// </summary>
		[IgnoreDataMember]public  AbilityBase	strength				{ get { return new AbilityBase(
							PLAYER?ExtraConstants.STRENGTH_PLAYER:ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5],
							PLAYER?ExtraConstants.STRENGTH_PLAYER:ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5+1],
							PLAYER?ExtraConstants.STRENGTH_PLAYER:ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5+2],
							PLAYER?ExtraConstants.STRENGTH_PLAYER:ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5+3],
							PLAYER?ExtraConstants.STRENGTH_PLAYER:ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5+4]
							); } }//  HP、Pow、Def、Spd、Wis のレート

		/// <summary>
		/// Same indexing as strength, but each factor is multiplied by 100 and truncated to int, so
		/// a factor of 1.25 becomes 125.
		/// </summary>
		[IgnoreDataMember]public  AbilityBase	strengthMagnitude		{ get { return new AbilityBase(
							PLAYER?(int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER*100):(int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5]*100),
							PLAYER?(int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER*100):(int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5+1]*100),
							PLAYER?(int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER*100):(int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5+2]*100),
							PLAYER?(int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER*100):(int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5+3]*100),
							PLAYER?(int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER*100):(int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5+4]*100)
							); } }//  HP、Pow、Def、Spd、Wis の補正	戦力 ＝ (HP差*Rate_HP + 攻差* Rate_A + 防差 * Rate_D + 速差* Rate_S + 知差* Rate_I) /100 の値（切り上げ）
		[IgnoreDataMember]public  AbilityData	statusBase				{ get { return _statusBase ?? (_statusBase = new AbilityData()); } set { _statusBase = value; } }// AbilityData型	ステータス

		// ##############################################################################
		//   基本情報
		// ##############################################################################
		[IgnoreDataMember]public List<string>	image1      { get { return unitDatas.image1; } }
		[IgnoreDataMember]public string			TYPE		{ get { return unitDatas.type; } }				// 種類
		/// <summary>
		/// True for any stored standby value other than 0. It reads the raw field and not
		/// GetStandby.
		/// </summary>
		[IgnoreDataMember]public bool			IsStandBy	{ get { return !(_standby == 0); } }
		[IgnoreDataMember]public int			CoeffBalance{ get { return 100;				} }	//	戦力バランス係数
		
		/// <summary>
		/// POW, DEF, SPD and WIS read the live status object. After BTL_CheckI016I018 or
		/// BTL_CriticalDamageUp writes status.def, DEF returns the written value until
		/// SetStatusBasic resets it from the master entry.
		/// </summary>
		[IgnoreDataMember]public int			POW			{ get { return status.pow;			} }				// 攻撃力
		[IgnoreDataMember]public int			DEF			{ get { return status.def;			} }				// 防御力
		[IgnoreDataMember]public int			SPD			{ get { return status.spd;			} }				// 速さ
		[IgnoreDataMember]public int			WIS			{ get { return status.wis;			} }				// 知力
		[IgnoreDataMember]public  int			HP			{ get { return hp.now;				} }				// HP（現在値）
		[IgnoreDataMember]public  int			MAXHP		{ get { return hp.max;				} }				// HP（通常戦闘にて使用するHPの最大値）
		[IgnoreDataMember]public  int			MAXHPBATTLE	{ get { return hp.battleMax;		} }				// HP（JSF-E戦闘にて使用するHPの最大値）最大の時の対応

		/// <summary>
		/// Each read returns a new list in the fixed order POW, DEF, SPD, WIS, MAXHP, HP. Callers
		/// index it by that order.
		/// </summary>
		[IgnoreDataMember]public List<int>		STATUS		{ 
			get {
				var status	= new List<int>{ POW,DEF,SPD,WIS,MAXHP,HP };
				return status;
			}
		}

		/// <summary>
		/// Each level above 1 adds 25% of the master HP. For example, level 5 with master HP 200
		/// gives 1 + 4 × 0.25 = 2.0, then 400, clamped to [MIN_HP, MAX_HP]. At level 1 the result
		/// is the master HP.
		/// </summary>
		[IgnoreDataMember]public int CALCMAXHP {
			get {
				DOUBLE per	= 1 + (LEVEL-1) * 0.25f;
				per			*= unitDatas.HP;
				return Math.Min(MAX_HP,Math.Max(MIN_HP,(int)per));
			}
		}

		[IgnoreDataMember]public  bool			DEATH			{ get { return hp.Death;		} }				// 死相
		[IgnoreDataMember]public  int			UNITFORCE		{ get { return HP * DEF;		} }				// ユニットフォース
		/// <summary>
		/// NowExpPer is divided by RATE1000 to give a fraction.
		/// </summary>
		[IgnoreDataMember]public  DOUBLE		EXPLEVE			{ get { return (DOUBLE)(float)levelData.NowExpPer() / (double)RATE1000; } }
		[IgnoreDataMember]public  int			MAXLEVEL		{ get { return levelData.MaxLevel;	} }
		[IgnoreDataMember]public  int			LEVEL			{ get { return levelData.level;		} }

		[IgnoreDataMember]public  int			POLICY			{ get { return unitDatas.policy;		} }				// 出撃時の配置条件
															//   0:後衛   1:前衛   2:陣形   3:遊撃
		[IgnoreDataMember]public  int			ALIGNMENT		{ get { return unitDatas.alignment;		} }				// 陣形時の位置
															//   0:前半   1:上陣形   2:左 右陣形   3:後半   4:遊撃
		[IgnoreDataMember]public  bool			NIGHT			{ get { return MyStringExtensions.NTCountStr(tribe,STR_TRIBE[18]) > 0 ? true : false; } }

		/// <summary>
		/// DIVISION is dereferenced without a null check, so this may only be read for a unit that
		/// belongs to a division.
		/// </summary>
		[IgnoreDataMember]public  bool		LEADER				{ get { return DIVISION.LEADER.index == 	index ? true : false;		} }				// リーダーか
		
		[IgnoreDataMember]public  DivisionData		DIVISION			{ get { return divisionD.GetDivisionData(this); } }
		/// <summary>
		/// dominion is NONINDEX when the unit has no division, so such a unit counts as a player
		/// unit. PLAYER therefore chooses the player rows in strength and strengthMagnitude.
		/// </summary>
		[IgnoreDataMember]public  bool	PLAYER							{ get { return dominion <= 0 ? true : false; }	}	// プレイヤーチームのユニットデータかどうかの判定
		[IgnoreDataMember]public  bool	ENEMY							{ get { return dominion > 0 ? true : false;  }	}	// 敵AIチームのユニットデータかどうかの判定
		/// <summary>
		/// Turns the PLAYER test into 0 or 1.
		/// </summary>
		[IgnoreDataMember]public  int	DOMINIONS						{ get { return PLAYER ? 0 : 1; } } 
																			// 所属陣営区別＝プレイヤー・敵陣営？

		#region 高速化対策用メソッド
		public void Set(UnitData dat) {
			// Goes through dat's getters rather than its fields, except _favorite, so the copied
			// values are clamped and re-derived. Level, HP, ranking, skill controller and work are
			// rebuilt as new objects from dat's, the lists go through ListCopy or ListClassCopy,
			// and _status takes only dat's four clamped stats.
			_index			= dat.index			;		// ユニットデータリストのインデックス
			_baseIndex		= dat.baseIndex		;		// ユニットデータリストのインデックス
			_id				= dat.id			;		// ユニットID
			_unique			= dat.unique		;		// ユニーク名
			_parent			= dat.parent		;		// 陣営
			_barracks		= dat.barracks		;		// 兵舎連携か？
			_favorite		= dat._favorite		;
			_category		= dat.category		;		// 種別のインデックス
			_levelData		= new LevelData(dat.levelData);		// LevelData型
			_cost			= dat.cost			;		// 配置コスト
			_job			= dat.job			;		// 適正職業
			_pay			= dat.pay			;		// お給料
			_divine			= ListCopy<int>(dat.divine);			// 徳性
			_status			= new AbilityData(dat.POW,dat.DEF,dat.SPD,dat.WIS);		// AbilityData型	ステータス
			_hp				= new HPMPBTL(dat.hp);			// HPMPBTL	型
			_ranking		= new RankingData(dat.ranking);		// RankingData型
			_loyalty		= dat.loyalty		;		// 忠誠
			_valor			= dat.valor			;		// 軍功
			_tribe 			= dat.tribe			;		// 種族名
			_special		= dat.special		;		// 特攻印付与の記録
			_assess			= dat.assess		;		// 期待値達成率	[0～150]
			_magnitude		= dat.magnitude		;		// 戦力	[100	250	450	700	1000	∞]
			_skillItem		= ListClassCopy<SkillData>(dat.skillItem);		// アイテムスキル
			_equips 		= ListClassCopy<EquipData>(dat.equips);		// 装備している装備のデータリストのインデックスData
			_skillTitle		= ListClassCopy<SkillData>(dat.skillTitle);		// スキルタイトル
			_titles			= ListClassCopy<TitleData>(dat.titles);		// スキルタイトルデータ
			_skills			= new SkillConfig.SkillDataControl(dat.skills);// SkillConfig.SkillDataControl型
			_savedSkill		= ListCopy<int>(dat.savedSkill);		// 習得スキル記憶
			_standby		= dat.standby		;		// 待機状態 0:待機 / 1:配置中 / 2:部署配置 / 3:部隊休憩
			_release		= dat.release		;		// 解放状態 0:未登用 / 1:登用済
			_motherBonus	= dat.motherBonus	;		// 母艦ボーナス持続時間
			_employ			= dat.employ		;		// 登用状態 0:他名士化＋未登用 /1:別ユニットと登用状態
			_EnemyDivision	= dat.EnemyDivision	;		// 敵部隊？
			_work			= new BattleSkillWork(dat.work);// BattleSkillWork	型
		}

		/// <summary>
		/// Moves progress from dat to this unit: dat's barracks flag, rank, exp, growth, current
		/// HP, loyalty, valor and magnitude. dat is then marked as barracks. dat.equips needs at
		/// least two slots, because slots 0 and 1 are read directly.
		/// </summary>
		public void SetSwitch(UnitData dat) {
			_barracks		= dat._barracks;
			dat._barracks	= true;
			levelData.rank	= dat.levelData.rank;
			levelData.exp	= dat.levelData.exp;
			levelData.growth= dat.levelData.growth;
			_hp.now			= dat._hp.now;
			_loyalty		= dat.loyalty;
			_valor			= dat.valor;
			_magnitude		= dat.magnitude;
			Debug.Log("dat.equips[0].index = " + dat.equips[0].index + "    dat.equips[1].index = " + dat.equips[1].index);

			List<int> ar; //装備の保存
			// The two item indices are saved before RemoveEquipAll clears dat's slots.
			// SetEquip(int, int) skips NONINDEX, so an empty slot on dat stays empty here.
			ar = new List<int>(){dat.equips[0].index, dat.equips[1].index};
			dat.RemoveEquipAll();
			SetEquip(0, ar[0]);
			SetEquip(1, ar[1]);

			// The titles are copied as new objects but no title skills are added here. The
			// SetBaseSkill call at the end re-adds them through SetSkillTitleAll, together with
			// the equipment skills.
			_skillTitle = new List<SkillData>();
			foreach (var s in dat._skillTitle) {
				_skillTitle.Add(new SkillData(s));
			}

			_titles = new List<TitleData>();
			foreach (var t in dat._titles) {
				_titles.Add(new TitleData(t));
			}

			// This unit takes over dat's standby and release state. dat is set to standby 0 and
			// release 2, and the release getter clamps that 2 into [MIN_RELEASE, MAX_RELEASE] when
			// it is read.
			_standby = dat._standby;
			_release = dat._release;
			dat.standby = 0;
			dat.release = 2;

			SetBaseSkill(unitDatas, -1);
		}
		#endregion

		#region SetMeゾーン
		/// <summary>
		/// Resets every field from the master entry. _unique comes from the master name, the level
		/// data starts at rank with 0 exp, HP is built full from basic.hp, and equipment, titles
		/// and counters return to their defaults. SetBaseSkill must run last because SetStatusBasic
		/// reads unitDatas, which needs dat.index to be valid in unitDS.
		/// </summary>
		public void SetUnitDataSet(UnitDataSet dat, int unitIndex) {
			_index			= unitIndex == NONINDEX ? dat.index : unitIndex;
			_baseIndex		= dat.index			;		// ユニットデータリストのインデックス
			_id				= dat.id			;		// ユニットID
			_unique			= dat.name			;		// ユニーク名
			_parent			= NONINDEX			;		// 陣営
			_barracks		= false				;		// 所属(兵舎)休憩中かどうかの判定
			
			_favorite		= false;
			_category		= STR_UNITDATASET_CATEGORY.FindIndex(a=>a == dat.category);			// 種別のインデックス
			_levelData		= new LevelData(dat.rank,0,dat.growth);// LevelData型
			_cost			= dat.cost			;		// 配置コスト
			_job			= dat.job			;		// 適正職業
			_pay			= dat.pay			;		// お給料
			_divine			= ListCopy<int>(dat.divine);// 徳性
			_status			= new AbilityData(dat.POW,dat.DEF,dat.SPD,dat.WIS);// AbilityData型	ステータス
			_hp				= new HPMPBTL(dat.basic.hp,dat.basic.hp,0);	// HPMPBTL	型
			_ranking		= new RankingData();
			_loyalty		= INIT_UNITDATA_LOYALTY;				// INIT_UNITDATA_LOYALTY	値
			_valor			= INIT_UNITDATA_VALOR	;		// 軍功
			_tribe 			= dat.tribe			;		// 種族名
			_special		= dat.special		;		// 特攻印付与の記録
			_assess			= MIN_UNITDATA_ASSESS;				// 期待値達成率	[0～150]
			_magnitude		= INIT_UNITDATA_MAGNITUDE;				// 戦力	[100	250	450	700	1000	∞]
			_skillItem		= SetInitialize<SkillData>(UNITDATA_SKILLITEM);		// アイテムスキル
			_equips 		= SetInitialize<EquipData>(UNITDATA_EQUIPS);		// 装備している装備のデータリストのインデックスData
			_skillTitle		= SetInitialize<SkillData>(UNITDATA_SKILLTITLE);		// スキルタイトル
			_titles			= SetInitialize<TitleData>(UNITDATA_TITLES);		// スキルタイトルデータ
			_skills			= new SkillConfig.SkillDataControl();// SkillConfig.SkillDataControl型
			_savedSkill		= new List<int>()	;		// 習得スキル記憶
			_standby		= MIN_STANDBY		;		// 待機状態 0:待機 / 1:配置中 / 2:所属休憩中 / 3:隊員休憩中
			_release		= MIN_RELEASE		;		// 解放状態 0:未登用 / 1:登用済
			_motherBonus	= 0			;		// 母艦ボーナス持続時間
			_employ			= INIT_EMPLOY			;		// 登用状態 0:他名士化＋未登用 /1:別ユニットと登用状態
			_EnemyDivision	= false		;		// 敵部隊？
			_work			= new BattleSkillWork();// BattleSkillWork	型

			SetBaseSkill(dat, -1);
		}

		/// <summary>
		/// Does the same reset as SetUnitDataSet but keeps _index, _baseIndex, _id, _unique,
		/// _parent, _barracks and _favorite. Equipment, titles, loyalty and valor are still
		/// cleared.
		/// </summary>
		public void SetUpdata(UnitDataSet dat, int unitIndex) {
			_category		= STR_UNITDATASET_CATEGORY.FindIndex(a=>a == dat.category);			// 種別のインデックス
			_levelData		= new LevelData(dat.rank,0,dat.growth);// LevelData型
			_cost			= dat.cost			;		// 配置コスト
			_job			= dat.job			;		// 適正職業
			_pay			= dat.pay			;		// お給料
			_divine			= ListCopy<int>(dat.divine);// 徳性
			_status			= new AbilityData(dat.POW,dat.DEF,dat.SPD,dat.WIS);// AbilityData型	ステータス
			_hp				= new HPMPBTL(dat.basic.hp,dat.basic.hp,0);	// HPMPBTL	型
			_ranking		= new RankingData();
			_loyalty		= INIT_UNITDATA_LOYALTY;				// INIT_UNITDATA_LOYALTY	値
			_valor			= INIT_UNITDATA_VALOR					;		// 軍功
			_tribe 			= dat.tribe			;		// 種族名
			_special		= dat.special		;		// 特攻印付与の記録
			_assess			= MIN_UNITDATA_ASSESS;				// 期待値達成率	[0～150]
			_magnitude		= INIT_UNITDATA_MAGNITUDE;				// 戦力	[100	250	450	700	1000	∞]
			_skillItem		= SetInitialize<SkillData>(UNITDATA_SKILLITEM);		// アイテムスキル
			_equips 		= SetInitialize<EquipData>(UNITDATA_EQUIPS);		// 装備している装備のデータリストのインデックスData
			_skillTitle		= SetInitialize<SkillData>(UNITDATA_SKILLTITLE);		// スキルタイトル
			_titles			= SetInitialize<TitleData>(UNITDATA_TITLES);		// スキルタイトルデータ
			_skills			= new SkillConfig.SkillDataControl();// SkillConfig.SkillDataControl型
			_savedSkill		= new List<int>()	;		// 習得スキル記憶
			_standby		= MIN_STANDBY		;		// 待機状態 0:待機 / 1:配置中 / 2:所属休憩中 / 3:隊員休憩中
			_release		= MIN_RELEASE		;		// 解放状態 0:未登用 / 1:登用済
			_motherBonus	= 0			;		// 母艦ボーナス持続時間
			_employ			= INIT_EMPLOY			;		// 登用状態 0:他名士化＋未登用 /1:別ユニットと登用状態
			_EnemyDivision	= false		;		// 敵部隊？
			_work			= new BattleSkillWork();// BattleSkillWork	型

			SetBaseSkill(dat, -1);
		}

		public void UpdateSet(UnitDataSet dat) {
			if(index == dat.index && id == dat.id) {
			}
		}
		#endregion

		#region GetMeゾーン
		// ##############################################################################
		//   回復かかるお金
		// ##############################################################################
		public  int				GetHealthCost(DOUBLE per) {
			// A missing-HP share that truncates to 0 costs nothing. Otherwise the result is
			// hp.DiffMaxNow × per × cost, truncated. For example, DiffMaxNow 40, per 0.5 and cost
			// 3 give 60.
			if((int)(hp.DiffMaxNow * per) == 0) return 0;
			return (int)(hp.DiffMaxNow * per * cost);
		}

		// ##############################################################################
		//   その他ゆっとげるともん
		// ##############################################################################
		public void				Heal(DOUBLE per)		{ hp.Heal(per); }
		public void				Heal(int add)			{ hp.Heal(add); }
		/// <summary>
		/// Adds directly to levelData.exp.
		/// </summary>
		public void				AddExp(int val)			{ levelData.exp += val; }
		/// <summary>
		/// Any negative index is stored as NONINDEX; the parent getter applies the upper bound
		/// MAX_UNITDATA_PARENT when it is read.
		/// </summary>
		public void				SetParent(int parentIndex) { parent = parentIndex > NONINDEX ? parentIndex : NONINDEX; }
		/// <summary>
		/// Sets valor equal to the raw stored loyalty.
		/// </summary>
		public int				SetValor()					{ return SetValor(_loyalty); }
		public int				SetValor(int val)			{ return _valor = val; }
		public int				GetLevel(int ex)								{ return levelData.GetLevel(ex); }

		/// <summary>
		/// Exp goes back to 0 at the master rank. Trial mode 1 uses TRIAL_MAX_LEVELDATA_GROWTH
		/// instead of the master growth.
		/// </summary>
		public void				InitLevelData()										{
			if(Trial == 1)
				levelData.Set(unitDatas.rank,0,TRIAL_MAX_LEVELDATA_GROWTH);
			else
				levelData.Set(unitDatas.rank,0,unitDatas.growth);
		}

		// ##############################################################################
		//   先攻
		// ##############################################################################
		public void				SetInitiative() 
		{
			// The integer Random.Range excludes its maximum, so each roll is 0 to spd+4. SPD 10
			// gives an initiative from 10 to 38.
			work.initiative = status.spd + UnityEngine.Random.Range(0,status.spd + 5 ) + UnityEngine.Random.Range(0,status.spd + 5 );
		}
		
		// ##############################################################################
		//   スキルを有効化ブロワワワ
		// ##############################################################################
		public void				SetExecActiveAll()
		{
			skills.skills.SetExecActiveAll();
		}
		
		// ##############################################################################
		//   スキルを有効化
		// ##############################################################################
		public void				LockExecActiveBase(int cnt)
		{
			// Walks the first cnt master base skills. For each one with an id, it locks the first
			// active instance of that id and then the dependent skills. Empty ids are skipped but
			// still count toward cnt. The loop stops early when a listed skill has no active
			// instance.
			int idx = 0;
			// Counts are cleared before and after the loop, so lock counts do not carry over
			// between calls. skillBaseCount is counted only when the list is created.
			if(skillDirive == null) CreateSkillDirive();
			else ClearCountSkillDirive();
			
			// The J034 work values are zeroed here; LockExecActiveDirive fills them again through
			// RecalcSkillJ034 when J034 is locked.
			CalcJ034Clear();
			for(; idx < cnt; idx++) {
				if(idx >= unitDatas.skillBase.Count) break;
				if(unitDatas.skillBase[idx].id != NULL) {
					var sl = skills.skills.GetSkillIdActive(unitDatas.skillBase[idx].id);
					if(sl != null && sl.Count > 0) {
						sl[0].LockExecActive();
						LockExecActiveDirive(sl[0]);
					} else break;
				}
			}
			ClearCountSkillDirive();			
		}

		public void				LogSkill() {
			for(int idx = 0; idx < skills.skills.skill.Count; idx++) {
				Debug.Log(idx + "    " + skills.skills.skill[idx].id + "    " + skills.skills.skill[idx].name + "    " + skills.skills.skill[idx].power + "    " + skills.skills.skill[idx].execActive);
			}
			Debug.Log("work.CalcJ034[0] = " + work.CalcJ034[0] + "    work.CalcJ034[1] = " + work.CalcJ034[1]);
		}

		private void			ClearCountSkillDirive() {
			for(int i = 0; i < skillDirive.Count; i++) {
				skillDirive[i].ClearCount();
			}
		}
		
		/// <summary>
		/// The only entry is skill J034, with dependents J010, J018 and G006. Its skillBaseCount
		/// starts at 0 and SetSkillBaseCountDirive then counts it up.
		/// </summary>
		private void			CreateSkillDirive() {
			skillDirive = new List<SkillDirive>(){
				new SkillDirive("J034", new List<string>(){"J010","J018","G006"}, 0)
			};
			SetSkillBaseCountDirive();
		}

		/// <summary>
		/// Holds one skill id, its dependent skill ids, the number of times the skill appears in
		/// the master base list, and one lock counter per dependent (rockCount, in the same order
		/// as diriveId).
		/// </summary>
		private class SkillDirive {
			public string			skillId;
			public int				skillBaseCount;
			public List<string>		diriveId = new List<string>();
			public List<int>		rockCount = new List<int>();

			public SkillDirive(string sid, List<string> did, int sbcnt) {
				skillId			= sid;
				diriveId		= ListCopy<string>(did);
				skillBaseCount	= sbcnt;
				ClearCount();
			}
			/// <summary>
			/// Rebuilds rockCount through SetList with one 0 for each dependent id.
			/// </summary>
			public void ClearCount() { rockCount = SetList<int>(null, diriveId.Count, 0); }
		}

		/// <summary>
		/// Counts how many master base skills carry each tracked id. The break means each base
		/// skill counts toward at most one entry.
		/// </summary>
		private void			SetSkillBaseCountDirive() {
			var targetIdx	= new List<int>();
			for(int i = 0; i < unitDatas.skillBase.Count; i++) {
				for(int s = 0; s < skillDirive.Count; s++) {
					if(unitDatas.skillBase[i].id == skillDirive[s].skillId) {
						skillDirive[s].skillBaseCount++;
						targetIdx.Add(s);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// For each dependent that has active instances, it locks instance n = count + locks so far
		/// − skillBaseCount, floored at 0. For example, J034 listed twice and three J010 instances
		/// give n = 1 on the first call and 2 on the second, so the last instances are locked in
		/// order.
		/// </summary>
		private void			LockExecActiveDirive(SkillConfig.SkillBase sb) {
			var sdIdx = skillDirive.FindIndex(a => a.skillId == sb.id);
			if(sdIdx > NONINDEX) {
				for(int i = 0; i < skillDirive[sdIdx].diriveId.Count; i++) {
					var sl = skills.skills.GetSkillIdActive(skillDirive[sdIdx].diriveId[i]);
					if(sl != null && sl.Count > 0) {
						int n = sl.Count + skillDirive[sdIdx].rockCount[i] - skillDirive[sdIdx].skillBaseCount;
						if(n < 0) n = 0;
						Debug.Log("targetIndex = " + n);

						sl[n].LockExecActive();
						skillDirive[sdIdx].rockCount[i]++;
					}
				}
				// Entry 0 is J034, so its work totals are recomputed after its dependents are
				// locked.
				if(sdIdx == 0) RecalcSkillJ034();
			}
		}

		/// <summary>
		/// Zeroes both CalcJ034 slots and then adds the power and value of every active J034
		/// instance into them through SetList2Val in 加算 mode.
		/// </summary>
		public void				RecalcSkillJ034() {
			CalcJ034Clear();
			var jsl = skills.skills.GetSkillIdActive("J034");
			for(int j = 0; j < jsl.Count; j++) SetList2Val(work.CalcJ034, 2, 0, ENUM_SETPOWVAL.加算, jsl[j].power, jsl[j].value);
		}

		public void				CalcJ034Clear() { SetList2Val(work.CalcJ034, 2, 0, ENUM_SETPOWVAL.代入, 0, 0); }

		// ##############################################################################
		//   ユニットの現在の補正データを返す
		// ##############################################################################
		public List<int>	GetStatusRefresh(int dominion)
		{
			// Resets the stats from the master entry and rebuilds the whole skill list for the
			// given dominion. That rebuild already runs StatusExecCalcBase once, and it runs once
			// more before the list is returned.
			SetStatusBasic();
			SetBaseSkill(unitDatas, dominion);
			skills.skills.StatusExecCalcBase(this);
			return STATUS;
		}

		// ##############################################################################
		//   ユニットの現在の補正データを返す
		// ##############################################################################
		public List<int>	GetStatus()
		{
			// Unlike GetStatusRefresh, this keeps the current skill list and only resets the stats
			// before applying skills.
			SetStatusBasic();
			skills.skills.StatusExecCalcBase(this);
			return STATUS;
		}

		/// <summary>
		/// Overwrites the four stats with the master values; the status getter clamps them when
		/// they are next read.
		/// </summary>
		public void			SetStatusBasic() {
			status.pow	= unitDatas.POW;
			status.def	= unitDatas.DEF;
			status.spd	= unitDatas.SPD;
			status.wis	= unitDatas.WIS;
		}

		public void 		SetStatusAll() { skills.skills.StatusExecCalc(this); }
		// ##############################################################################
		//   ステータスの再計算ゾーン
		// ##############################################################################
		public void			SetBattleStatus2(DivisionData divFrom, DivisionData divTo, List<DivisionData> divAll)
		{
			skills.skills.Status2ExecCalc(divFrom,divTo,this,divAll);
		}
		
		public void			SetBattleStatusAll(DivisionData divFrom, DivisionData divTo, List<DivisionData> divAll) {
			// H100 counters are cleared before the battle-status pass so the skills can fill them
			// again.
			work.ClearH100();
			skills.skills.BattleStatusExecCalc(divFrom,divTo,this,divAll);
		}

		/// <summary>
		/// Starts at 100 and, when a battlefield is set, adds effect[i] × tr[i] for each tribe
		/// index. tr.Count sets the loop length, so gdata.effect must have at least that many
		/// entries.
		/// </summary>
		public  int			GetGeographEffect(bool j023)
		{
			// 地形効果取得		 
			List<int>	tr = new List<int>();
			int			geographEffect = 100;
			var gdata = gameD.battleData.battleField > NONINDEX ? geographDS[gameD.battleData.battleField] : null;
			if(gdata != null) {
				tr = MyStringExtensions.NTGetStrListIndex(tribe, STR_TRIBE);
				for (int i = 0; i < tr.Count; i ++) {
					// With j023, or the day or night counter matching gameD.Day, only positive
					// effects count. For example, effects +20 and −30 on two of the unit's tribes
					// give 90 normally and 120 here.
					if(j023 == true || ((gameD.Day == true && work.CalcM063[0] > 0) || (gameD.Day == false && work.CalcM062[0] > 0))) {
						if (gdata.effect[i] > 0) geographEffect += gdata.effect[i] * tr[i];
					} else {
						geographEffect += gdata.effect[i] * tr[i];
					}
				}
				// The clamp to [1, 199] runs only when there is a battlefield; with no battlefield
				// the result is 100.
				geographEffect = Math.Min(199, Math.Max(1,geographEffect));
			}
			return geographEffect;
		}
		public  int			GetWeekCorrection()
		{
			return gameD.weekTime.GetWeekCoef(divine);
		}
		public  int			GetCurseCorrection()
		{
			Debug.Log(unique + ".異常呪い値:" + work.CalcH105[0]);
			// Any positive CalcH105 value gives a fixed 90; otherwise the factor is 100.
			return work.CalcH105[0] > 0 ? 90 : 100;
		}
		/// <summary>
		/// Unlike GetStatus, this does not reset the stats from the master entry before the skill
		/// pass.
		/// </summary>
		public 	List<int>	CalcStatus() {
			skills.skills.StatusExecCalcBase(this);
			return STATUS;
		}

		#region 追加部分 計算関数系
		public void			InitBattle() {
			work.Init2();
		}
		
		public bool 		CheckFriendlyAttack()
		{		// 登用していないと効果がでないバグのフィックス
			Debug.Log("work.CalcH106[0]=" + work.CalcH106[0]);
			Debug.Log("work.CalcI029_2[0]=" + work.CalcI029_2[0]);
			// The I029 check must run before the flags are read, because CHECK_I029 depends on it.
			// The result is also stored in work.friendly.
			work.CheckFriendlyAttackCalcI029();
			var ret = work.CHECK_H106_2 || work.CHECK_I029 ? true : false;
			
			work.friendly = ret;
			return ret;
		}
		
		public void 		SetCheckAttackSkill(List<bool> enableEffect, ENUM_CHECKATTACKSKILL chkatt) {
			// The flag list is rebuilt all false with STR_CHECKATTACKSKILL.Count entries before
			// copying, so enableEffect must not be longer than that.
			work.CheckAttackSkill = SetInitialize<bool>(STR_CHECKATTACKSKILL.Count, false);
			for(int i=0; i<enableEffect.Count; i++) work.CheckAttackSkill[i] = enableEffect[i];
			// A negative chkatt leaves the copied flags alone; any other value forces its slot to
			// true.
			if(chkatt > (ENUM_CHECKATTACKSKILL)(-1)) work.CheckAttackSkill[(int)chkatt] = true;
		}

		/// <summary>
		/// ToList makes a new list, so filtering out entries with no id does not change the master
		/// tactics.
		/// </summary>
		public List<TacticsData>GetTacticsData	() { return tactics.ToList().FindAll(a => a.id != NULL); }
		#endregion
		#endregion

		#region UnitRankChangeゾーン
		// ##############################################################################
		//   リセット用関数（実績FBリセットで使してたりする）
		// ##############################################################################
		public  void 		SetUnitRankReset()					// 軍功以外のユニットステータスを初期化ゾーン
		{
			// Only the level and loyalty are reset; valor, equipment and titles stay.
			InitLevelData();						// レベルをリセットゾーン
			loyalty	= INIT_UNITDATA_LOYALTY;
		}
		#endregion

		#region 戦闘値計算系ゾーン
		// ##############################################################################
		//   戦闘値計算系ゾーン
		// ##############################################################################
		/// <summary> 全ての補正リセット </summary>
		public  void 		BTL_InitBattleRoundStart() {
			// Init2 must run before the HP backup so that the round starts from cleared counters.
			work.Init2();

			// ユニット所属部隊のHP現値記憶を保存
			BTL_BackUpHPNow();
		}

		/// <summary> 一時退避用のHP取得 </summary>
		public 	void 		BTL_BackUpHPNow() { work.backUpHP = HP; }
		
		/// <summary> 先制/カウンター時の戦闘値計算用ゾーン </summary>
		public  void		BTL_InitCalcL1M1N1() {
			// Clears the L, M and N counter groups and sets both CalcH105 slots to
			// MIN_BATTLESKILLWORK_H005. BTL_InitCalcK then resets the special table, so one call
			// prepares an initiative or counter calculation.
			work.ClearLTribe();
			work.ClearL1();
			work.ClearL030();
			work.ClearL03Status();
			work.ClearLDivine();
			work.ClearL04Status();
			work.ClearM();
			work.ClearM050();
			work.ClearM060();
			work.ClearN();
			SetList2Val(work.CalcH105,2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_H005);
			BTL_InitCalcK();
		}
		
		/// <summary>
		/// Uses two slots per STR_SPECIAL entry; SpecialCalc reads slot i*2 of this table.
		/// </summary>
		public 	void		BTL_InitCalcK() { SetList2Val(work.CalcKSpecial,STR_SPECIAL.Count*2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_K); }
		
		/// <summary> 戦闘値計算用ゾーン </summary>
		public 	void		BTL_InitCalcC() { SetList2Val(work.CalcC001,2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_C); }

		/// <summary> 戦闘値計算用ゾーン </summary>
		public 	void		BTL_InitCalcE() {
			// All four E counters are set to MIN_BATTLESKILLWORK_E in their first two slots.
			SetList2Val(work.CalcE001,2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_E);
			SetList2Val(work.CalcE002,2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_E);
			SetList2Val(work.CalcE003,2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_E);
			SetList2Val(work.CalcE004,2,0,ENUM_SETPOWVAL.代入,MIN_BATTLESKILLWORK_E);
		}

		/// <summary> JSF-E回復専用ゾーン(戦闘前に確認できると表示のバグがなくなる)	</summary>
		public 	void		BTL_InitRecovery() { work.Recoverys = 0; }
		
		/// <summary> 継続ダメージ用ゾーン</summary>
		public 	void		BTL_InitContinuationDamages() { work.BattleDamages = 0; }
		
		// ##############################################################################
		//   クリティカル判定系ゾーン
		// ##############################################################################
		/// <summary> クリティカル発生％取得 </summary>
		private int			BTL_GetCriticalExpect(UnitData def ) {
			// The cap is 75 with an active I014 and 50 otherwise. The chance is 5 + 3√SPD −
			// √(defender SPD), truncated and clamped to [5, cap]. For example, SPD 100 against 25
			// gives 5 + 30 − 5 = 30.
			work.criticalMaxLimit	= skills.skills.GetSkillIdActiveCount("I014") > 0 ? 75 : 50;
			work.criticalExpect		= (int)(5 + ((DOUBLE)(float)SPD).Sqrt * 3 - ((DOUBLE)(float)def.SPD).Sqrt);
			var re					= Math.Min(work.criticalMaxLimit,Math.Max(5,work.criticalExpect));
			work.criticalExpect		= re;
			return re;
		}

		/// <summary> クリティカル発生か？ </summary>
		private bool 		BTL_CheckCritical(UnitData def )
		{
			// クリティカル発生％
			BTL_GetCriticalExpect(def);
			// The defender's J029 only adds to resistance when the attacker has neither a J029 nor
			// an I023 value.
			var i025	= def.work.CalcJ029[0] > 0 && work.CalcJ029[0] == 0 && work.CalcI023[0] == 0 ? def.work.CalcJ029[0] : 0;
			Debug.Log("無形値＝" + i025 + " 　(防御側" + def.work.CalcJ029[0] + " 攻撃側：" + work.CalcJ029[0] + " 心核：" + work.CalcI023[0]);
			// With expect 30, I014 10, J025 15 and i025 5, cr is 20. An I023 value removes the
			// i025 part. The roll is a 0–99 draw below cr clamped to [5, cap].
			var cr = work.criticalExpect + work.CalcI014[0] - (work.CalcI023[0] == 0 ? def.work.CalcJ025[0] + i025 : def.work.CalcJ025[0]);
			Debug.Log(string.Format("cr:{0} 期待値：{1}　増加：{2}　心核：{3}　耐性：{4}",cr,work.criticalExpect,work.CalcI014[0],work.CalcI023[0],def.work.CalcJ025[0]));
			return UnityEngine.Random.Range(0,100) < Math.Min(work.criticalMaxLimit,Math.Max(5,cr) ) ? true : false;
		}
		// ##############################################################################
		//   クリティカル検証ゾーンおわり
		// ##############################################################################

		/// <summary> 防御力分布から防御力を弾くかどうか判定 </summary>
		public  int			BTL_GetBattleDef(int per)
		{
			// Integer arithmetic truncates; DEF 50 at 75 gives 37.
			return DEF * per / 100;
		}

		/// <summary> クリティカル発生時の倍率加算取得 </summary>
		public 	int			BTL_CriticalDamageUp(UnitData def)
		{
			// On a critical with an active I017, the defender's status.def is set to 75% of DEF.
			// The bonus is the attacker's I017 minus the defender's J026, floored at 0, and the
			// damage bonus is expect plus that bonus, raised to at least 50. Expect 30 plus 10
			// gives 50.
			if(BTL_CheckCritical(def)) {			// クリティカル発生？
				int I017		= 0; //次元殺し適応値
				if(skills.skills.GetSkillIdActiveCount("I017") > 0) { // 次元殺し発動時
					def.status.def = def.BTL_GetBattleDef(75);
					I017 = work.CalcI017[0] - def.work.CalcJ026[0];
					I017 = I017 < 0 ? 0 : I017;
					if(def.work.CalcJ026[0] > 0) def.work.PanelDef.Add("J026");
				}
				work.criticalDamageUP									= work.criticalExpect + I017 < 50 ? 50 : work.criticalExpect + I017;		// できたらこっちも参照できるといい
			} else {
				// Without a critical the bonus is 0 and DEF's current value is written back into
				// status.def. The J025 panel entry shows only when the defender had resistance.
				if(def.work.CalcJ025[0] > 0) def.work.PanelDef.Add("J025");
				work.criticalDamageUP									= 0;
				def.status.def											= def.DEF;
			}
			return work.criticalDamageUP;
		}
		// ##############################################################################
		//   クリティカル判定系ゾーンおわり
		// ##############################################################################
		
		// ##############################################################################
		//   ブロック判定系
		// ##############################################################################
		/// <summary> パリング発生か？ </summary>
		public 	bool		BTL_CheckParrying(int i022 = 0, int i029 = 0)
		{
			Debug.Log("【暴走】：BTL_CheckParrying()");
			Debug.Log("【暴走】：多段攻撃(i022) = " + i022 + "    暴走攻撃(i029) = " + i029);
			Debug.Log("【暴走】：" + unique + "    パリング(J011) = " + work.CalcJ011[0] + "    次元斬撃(I016) = " + work.CalcI016[0]);
			// The success chance is J011 + I016 − i029 − anti, and anti is (i022+1)×5 when i022 is
			// positive. J011 30, i029 5 and i022 2 give 25 − 15 = 10%.
			var dimensionSlashing	= work.CalcJ011[0] + work.CalcI016[0] - i029; // 体の上にブロック計算
			var anti				= i022 > 0 ? (i022 + 1) * 5 : 0;
			Debug.Log("【暴走】：dimensionSlashing = " + dimensionSlashing + "(パリング + 次元斬撃 - 暴走攻撃)    anti = " + anti);
			Debug.Log("【暴走】：パリング成功値 = " + (dimensionSlashing - anti) + " / 100");
			return UnityEngine.Random.Range(0, 100) < dimensionSlashing - anti ? true : false;
		}

		/// <summary> ブロック発生か？ </summary>
		public 	bool		BTL_CheckBlock(int i027, int i029 = 0)
		{
			Debug.Log("【暴走】：BTL_CheckBlock()");
			Debug.Log("【暴走】：集約攻撃(i027) = " + i027 + "    暴走攻撃(i029) = " + i029);
			Debug.Log("【暴走】：" + unique + "    ブロック(J012) = " + work.CalcJ012[0]);
			Debug.Log("【暴走】：ブロック成功値 = " + (work.CalcJ012[0] - i029) + " / 100");
			// Any nonzero i027 rules out a block; otherwise the chance is J012 − i029 percent.
			return i027 == 0 && UnityEngine.Random.Range(0, 100) < work.CalcJ012[0] - i029 ? true : false;
		}

		/// <summary> 回避判定 </summary>
		public 	bool		BTL_CheckEvade(DivisionData div, UnitData att, int corval) {
			Debug.Log("【暴走】：BTL_CheckEvade()");
			// The attacker needs an active I011, I016 or I012, and several defender flags or a
			// zero J013 turn evasion off. 遠隔無効 blocks evasion unless the attacker has I016.
			int i010		= att.skills.skills.GetSkillIdActiveCount("I011");
			int i011		= att.skills.skills.GetSkillIdActiveCount("I016");
			int i012		= att.skills.skills.GetSkillIdActiveCount("I012");
			if(i010 + i012 + i011 == 0) return false;
			if(work.CHECK_H104_2) return false;
			if(work.CHECK_H106_1) return false;
			if(work.CHECK_H106_2) return false;
			if(work.CHECK_H114) return false;
			if(work.CHECK_H115) return false;
			if(div.GetActiveSkills("遠隔無効") > 0 && i011 == 0) return false;
			if(work.CalcJ013[0]==0) return false;
			
			int  i013		= div.GetActiveSkills("側面無効") > 0 ? 0 : att.work.CalcI010[0];
			Debug.Log("【暴走】：" + unique + ".イベイド：" + work.CalcJ013[0] + " 側面無効:" + div.GetActiveSkills("側面無効") + " 側面攻撃：" + i013);
			Debug.Log("【暴走】：" + att.unique + ".暴走攻撃：" + att.work.CalcI029[0] + " 多段攻撃：" + att.work.CalcI022[0]);
			
			int			i022 = att.work.CalcI022[0] > 0 ? (att.work.CalcI022[0] + 1) * 5 : 0;
			// avoid is J013 − I029 − i013, floored at 1. J013 40, I029 10 and i013 5 give 25; then
			// corval 10 minus anti 10 from I022 1 leaves 25%.
			int			avoid = (work.CalcJ013[0]-att.work.CalcI029[0]-i013 < 1) ? 1 : work.CalcJ013[0]-att.work.CalcI029[0]-i013;
			Debug.Log("【暴走】：avoid(" + avoid + ") + corval(" + corval + ") - anti(" + i022 + ") = " + (avoid + corval - i022));
			return UnityEngine.Random.Range(0, 100) < avoid + corval - i022 ? true : false;		// できたらこっちも参照できるといい
		}
		
		/// <summary> カウンター時の回避判定 </summary>
		public 	bool		BTL_CheckCounterEvade(DivisionData div, UnitData att, int corval) {
			// Only an attacker with I012 can be evaded here. 遠隔無効 blocks evasion with no
			// exception, I029 is not subtracted, and the result is not floored.
			int					i012 = att.skills.skills.GetSkillIdActiveCount("I012");
			if(i012 == 0) return false;
			if(work.CHECK_H104_2) return false;
			if(work.CHECK_H106_1) return false;
			if(work.CHECK_H106_2) return false;
			if(work.CHECK_H114) return false;
			if(work.CHECK_H115) return false;
			if(div.GetActiveSkills("遠隔無効") > 0) return false;
			if(work.CalcJ013[0]==0) return false;
			
			int  				i013 = div.GetActiveSkills("側面無効") > 0 ? 0 : att.work.CalcI010[0];
			int					i022 = att.work.CalcI022[0] > 0 ? (att.work.CalcI022[0] + 1) * 5 : 0;
			
			return UnityEngine.Random.Range(0, 100) < work.CalcJ013[0]+corval-i013-i022 ? true : false;		// できたらこっちも参照できるといい
		}

		/// <summary>
		/// 回避判定（距離差分）
		/// </summary>
		public  void		BTL_CheckI016I018(UnitData att, ref List<string> panel) {
			// i016 is the attacker's I016 minus this unit's J032, floored at 0.
			int				i018 = att.work.CalcI018[0];
			int i016 = (att.work.CalcI016[0]-work.CalcJ032[0]) < 0 ? 0 : att.work.CalcI016[0]-work.CalcJ032[0];
			Debug.Log("次元差分値：" + i016 + "　次元斬撃=" + att.work.CalcI016[0] + " - 次元障壁=" + work.CalcJ032[0]);

			// The second line reads DEF after the first has changed it, so the two cuts compound:
			// DEF 100 with i018 20 and i016 10 becomes 80 and then 72.
			status.def	= DEF * (100-i018)/100;
			status.def	= DEF * (100-i016)/100;
			if(i018 > 0) if(panel.FindIndex(a => a == "I018") == -1) panel.Add("I018");
		}
		// ##############################################################################
		//   ブロック判定系ゾーンおわり
		// ##############################################################################

		// ##############################################################################
		//   実ダメージ計算系
		// ##############################################################################
		/// <summary> 基本の与ダメージ算出値 </summary>
		public 	DOUBLE		BTL_GetDamage(DivisionData defdd, UnitData defud) {		// できたらこっちも参照できるといい
			// The defender's wall is divisionF[0] when the defending division's dominion is 0 and
			// divisionF[1] otherwise.
			DOUBLE					attHP	= HP;
			DOUBLE					defwall	= defdd.dominion == 0 ? divisionF[0].wall : divisionF[1].wall;
			DOUBLE					defHP	= defud.HP;
			Debug.Log(unique + "の計算　目標：" + defud.unique);
			Debug.Log("(2 * POW:" + POW + " + 5) * √attHP:" + attHP.Sqrt + " / (2 + defud.DEF:" + defud.DEF + " + √defwall:" + defwall.Sqrt + ")");
			// POW 50, HP 400, defender DEF 18 and wall 0 give 105 × 20 / 20 = 105.
			return (DOUBLE)((2 * POW + 5) * attHP.Sqrt / (2 + defud.DEF + defwall.Sqrt));
		}

		// ##############################################################################
		//   攻撃時のダメージ計算
		// ##############################################################################
		/// <summary> 攻撃ダメージ計算 </summary>
		public 	DOUBLE		BTL_GetAttackDamage(DivisionData defdd, UnitData defud) {
			DOUBLE	dmg		= BTL_GetDamage(defdd, defud);					// 基本ダメージ

			return dmg;
		}

		/// <summary> 反撃ダメージ計算 </summary>
		public 	DOUBLE		BTL_GetAttackDamageCounter(DivisionData attdd, UnitData defud) {
			// Uses the damage the defender would deal to this unit, with the defender's POW and HP
			// and this unit's DEF, and takes one third of it.
			DOUBLE	dmg	= defud.BTL_GetDamage(attdd, this) / 3;	// 基本ダメージ
			
			return dmg;
		}
		// ##############################################################################
		//   クリティカル発生時の倍率計算
		// ##############################################################################
		public 	DOUBLE		BTL_GetCriticalDamage(DOUBLE dmg) { return work.criticalDamageUP > 0 ? dmg + dmg * (float)work.criticalDamageUP / 100 : dmg;	}
		// ##############################################################################
		//   特（トク）攻被ダメージ計
		// ##############################################################################
		private 	int		SpecialCalc(string tr, string sp, List<int> skills, List<int> tactics) {
			// For each tribe index, it adds the special count, the unit skill slot i*2, the tactic
			// for that tribe, the global tactic in slot 40 and the special count in slot 20. The
			// sum is multiplied by the defender's tribe flag. A tactic value of 100 counts as 0,
			// and tactics needs at least 41 entries.
			var stuffMagnitude	= MyStringExtensions.NTGetStrListIndex(sp, STR_SPECIAL);												// 特攻依存価計
			var tribeMagnitude	= MyStringExtensions.NTGetStrListIndex(tr, STR_TRIBE);		// 種族互換係数
			var calc			= SetInitialize<int>(STR_TRIBE.Count,0);
			var tac				= tactics[40] == 100 ? 0 : tactics[40];													// 策略：特攻増加値取得

			for (int i=0; i < STR_TRIBE.Count; i++)	{
				var tb			= tactics[i*2] == 100 ? 0 : tactics[i*2];					// 策略：対象の特攻増加値
				calc[i]			= (stuffMagnitude[i] + skills[i*2] + tb + tac + stuffMagnitude[20]) * tribeMagnitude[i];									// 特攻値
			}
			Debug.Log("特攻集計結果：" + string.Join("/", calc.ConvertAll<string>(a => a.ToString()).ToArray()));
			return calc.Sum();		// 特攻値の合算
		}
		
		/// <summary> 特（トク）攻被ダメージ計算 </summary>
		public 	int GetSpecialAttackMagnitude(DivisionData divFrom, UnitData defud) {
			// Combines the defender's tribe, this unit's special string, this unit's K table and
			// the attacking division's K table, which is passed in as the tactics list.
			var result = SpecialCalc(defud.tribe, special, work.CalcKSpecial, divFrom.work.CalcKSpecial);
			
			return result;		// 特攻値の合算
		}

		public 	DOUBLE		BTL_GetTokkouDamage(DivisionData divFrom, UnitData defud, DOUBLE dmg, ref List<string> panelEnv, ref List<string> panelDef) {
			DOUBLE result	= 1;
			int st			= GetSpecialAttackMagnitude(divFrom, defud);
			if(st > 0) {
				// The multiplier is 1 + st × (100 − J010)/100; st 2 with J010 25 gives 2.5, shown
				// as K000;2.5.
				result		= 1+((DOUBLE)(float)(st * (100 - defud.work.CalcJ010[0]))/100);
				panelEnv.Add("K000;" + ((double)result).ToString("0.0"));
				if(defud.work.CalcJ010[0] > 0) panelDef.Add("J010");
				Debug.Log("【攻撃側：" + unique + "】 特攻最終倍率＝" + result + " /防御側（" + defud.unique + "）特攻防御＝" + defud.work.CalcJ010[0] + " /特攻倍率＝" + st);
			}
			
			return dmg * result;
		}

		public 	DOUBLE		BTL_GetTokkouDamageCounter(DivisionData divFrom, UnitData defud, DOUBLE dmg, ref List<string> panelAtt, ref List<string> panelDef, ref List<string> panelEnv) {
			DOUBLE st1				= 1;
			int st					= GetSpecialAttackMagnitude(divFrom, defud);
			
			if(st > 0) {
				st1					= 1 + ((DOUBLE)(float)(st * (100 - defud.work.CalcJ010[0])) / 100);
				panelEnv.Add("K000;" + ((double)st1).ToString("0.0"));
				if(defud.work.CalcJ010[0] > 0) panelDef.Add("J010");
			}
			if(work.CalcI015[0] > 0) panelAtt.Add("I015;" + work.CalcI015[0]);
			
			Debug.Log("【" + unique + "】 反撃倍加＋特攻最終倍率＝" + (st1 + work.CalcI015[0]) + " /攻撃側特攻防御＝" + defud.work.CalcJ010[0] + " /特攻倍率＝" + st + " /反撃倍率＝" + work.CalcI015[0]);
			// CalcI015 is added straight onto the special multiplier, so st1 1 with I015 1 doubles
			// the damage. When st is 0, st1 stays at 1.
			return dmg * (st1 + work.CalcI015[0]);
		}

		// ##############################################################################
		//   全力反撃
		// ##############################################################################
		public 	DOUBLE		BTL_GetZenryokuDamage(DOUBLE dmg, ref List<string> panel) {
			if(work.CalcI020[0] > 0) if(panel.FindIndex(a => a == "I020") == -1) panel.Add("I020");
			// The damage rises by I020 percent; I020 50 gives 1.5 × dmg.
			DOUBLE dmg2			= dmg + dmg * (float)work.CalcI020[0] / 100;
			return dmg2;
		}

		// ##############################################################################
		//   多段攻撃	初撃のクリティカル補正も計算してみた
		// ##############################################################################
		public 	DOUBLE		BTL_GetMultiAttack(DOUBLE dmg, ref List<string> panel) {
			Debug.Log(unique + "【多段攻撃値：" + work.CalcI022[0] + "】 倍率：" + (1 + work.CalcI022[0] * 0.35));
 			// Each I022 point adds 35%; I022 2 gives 1.7. The panel label shows I022+1.
 			var dmg2			= dmg * (1 + work.CalcI022[0] * 0.35);
 			if(work.CalcI022[0] > 0) if(panel.FindIndex(a => a == "I022;" + (work.CalcI022[0]+1)) == -1) panel.Add("I022;" + (work.CalcI022[0]+1));
			return dmg2;
		}
		// ##############################################################################
		//   反撃抵抗
		// ##############################################################################
		public 	DOUBLE		BTL_GetResistDamageCounter(DOUBLE dmg, ref List<string> panel) {
			if(work.CalcI021[0] > 0) panel.Add("I021");
			// The damage falls by I021 percent. The panel entry is added without a duplicate
			// check.
			DOUBLE dmg2			= dmg - dmg * (float)work.CalcI021[0] / 100;
			return dmg2;
		}
		// ##############################################################################
		//   忠誠反撃
		// ##############################################################################
		public 	DOUBLE		BTL_GetLoyaltyDamage() {
			return (float)DAMAGE_LOYALTY;
		}
		// ##############################################################################
		//   体軀増減
		// ##############################################################################
		public 	DOUBLE		BTL_GetDiffBody(int hunt, DOUBLE dmg, ref List<string> panel) {
			Debug.Log("【" + unique + "】体躯系ダメージ差分　(巨人狩り減算値：" + hunt + ")");
			Debug.Log("神魔体躯：" + work.CalcJ034[0]);
			Debug.Log("巨神体躯：" + work.CalcJ018[0]);
			Debug.Log("巨大体躯：" + work.CalcJ017[0]);
			// L is J017. G is J018's power minus the J034 share, capped at
			// MAX_BATTLESKILLWORK_J018. Both are reduced by hunt and floored at 0, and then J034
			// is added back to G under the same cap.
			int L			= work.CalcJ017[0];
			
			int G			= skills.skills.GetSkillIdPowerValue("J018")[0] - work.CalcJ034[0] > MAX_BATTLESKILLWORK_J018 ? MAX_BATTLESKILLWORK_J018 : skills.skills.GetSkillIdPowerValue("J018")[0] - work.CalcJ034[0];
			Debug.Log("純粋体躯値：巨大" + L + "/巨神" + G);
			
			if(L > 0) L = (L - hunt) < 0 ? 0 : L - hunt;
			if(G > 0) G = (G - hunt) < 0 ? 0 : G - hunt;
			Debug.Log("巨人狩り減算：" + L + "/" + G);
			G = G + work.CalcJ034[0] > MAX_BATTLESKILLWORK_J018 ? MAX_BATTLESKILLWORK_J018 : G + work.CalcJ034[0];		// ここで神魔
			Debug.Log("神魔再合算：" + L + "/" + G);
			
			int	jb			= 0;
			int	H			= work.CalcJ019[0];
			bool		kotei	= H > 0 ? true : false;
			DOUBLE		re		= 0;		// 回避された場合のダメージ格納用
			bool		fuzoku	= false;		// 付属ダメージ算出済であることを確認するフラグ
			Debug.Log(unique + ".巨大体躯：" + L);
			Debug.Log(unique + ".巨神体躯：" + G);
			// G wins when it is at least L − H. For example, G 40 with H 10 gives a 10% chance of
			// 0 damage and otherwise 60 from 100.
			if(G > 0 && G >= L - H) {
			Debug.Log("巨神体躯あり、(巨大体躯-矮小体躯)もあるが巨神体躯の方がでかい");
				jb		= G;
				if(work.CalcJ034[0] > 0) panel.Add("J034");
				else panel.Add("J018");
			} else if(L > 0) {
				// L 30 with H 10 cuts 100 to 80 with no dodge roll. L 10 with H 25 leaves H 15: a
				// 15% chance of 0 damage, otherwise 115.
				if((jb	= L - H) >= 0) {
					kotei	= false;
					panel.Add("J017");
				} else {
					H		= Mathf.Abs(jb);
					jb		= 0;
				}
			}
			if(kotei) {
				if(UnityEngine.Random.Range(0, 100) < H){// 回避演算
					re		= 0;
					fuzoku	= true;
					panel.Add("J019");
				} else if(jb == 0){
					re		= dmg + dmg * H / 100;
					fuzoku	= true;
				}
			}
			// Used unless the dodge roll or the jb == 0 branch has already set the damage.
			if(!fuzoku) re	= dmg * (100 - jb) / 100;
			Debug.Log("体軀系ダメージ：" + re + " 元ダメージ=" + dmg + " 体躯減算割合=" + ((100-jb) / 100d));
			return re;
		}
		// ##############################################################################
		//   排他型特化処理
		// ##############################################################################
		public 	DOUBLE		BTL_ExclusiveDefense(DOUBLE dmg, ref List<string> panel, ref List<string> panel2, bool flgP010) {
			DOUBLE re			= dmg;
			// J014 halves the damage. When flgP010 is set the damage stays whole and only P010 is
			// shown in the second panel.
			if(work.CalcJ014[0] > 0) {
				if(!flgP010) {
					panel.Add("J014");
					re = dmg / 2;
				} else {
					panel2.Add("P010");
				}
			}
			return re;
		}
		// ##############################################################################
		//   職補正
		// ##############################################################################
		public 	DOUBLE		BTL_JobCorrect(UnitData defud, DOUBLE dmg, ref List<string> panel) {
			DOUBLE re;
			// The six jobs form a ring in which each one gets MAX_JOB_CORRECT against exactly one
			// other job. Any other pairing gets NON_JOB_CORRECT.
			switch((ENUM_JOB)job) {
				case ENUM_JOB.ブレイダー:		re = defud.job == (int)ENUM_JOB.デストロイヤー	? MAX_JOB_CORRECT : NON_JOB_CORRECT;	break;	// ブレイダー	ＶＳ	デストロイヤー
				case ENUM_JOB.ランサー:		re = defud.job == (int)ENUM_JOB.ブレイダー		? MAX_JOB_CORRECT : NON_JOB_CORRECT;	break;	// ランサー		ＶＳ	ブレイダー
				case ENUM_JOB.シューター:		re = defud.job == (int)ENUM_JOB.ランサー			? MAX_JOB_CORRECT : NON_JOB_CORRECT;	break;	// シューター	ＶＳ	ランサー
				case ENUM_JOB.キャスター:		re = defud.job == (int)ENUM_JOB.シューター		? MAX_JOB_CORRECT : NON_JOB_CORRECT;	break;	// キャスター	ＶＳ	シューター
				case ENUM_JOB.ガーダー:		re = defud.job == (int)ENUM_JOB.キャスター		? MAX_JOB_CORRECT : NON_JOB_CORRECT;	break;	// ガーダー		ＶＳ	キャスター
				case ENUM_JOB.デストロイヤー:	re = defud.job == (int)ENUM_JOB.ガーダー			? MAX_JOB_CORRECT : NON_JOB_CORRECT;	break;	// デストロイヤー	ＶＳ	ガーダー
				default: re = NON_JOB_CORRECT; break;									// それ以外		ＶＳ	それ以外
			}
			if(re == MAX_JOB_CORRECT) panel.Add("V002");
			Debug.Log("\u3000攻撃側：" + unique + " ⇨ 防御側：" + defud.unique + "＝\u3000職相性補正値：" + re);
			return dmg * re;
		}
		// ##############################################################################
		//   自爆特攻系処理
		//   使用できるアビリティスキル主人公自身が所有：I019
		// ##############################################################################
		public 	DOUBLE		BTL_DestructDamage(UnitData defud) {
			DOUBLE	re			= 0;
			// HP × I019 / 100 is scaled by the defender's remaining share (100 − J027_2)/100. HP
			// 250, I019 30 and J027_2 20 give 75 × 0.8 = 60.
			re			= HP * work.CalcI019[0] / 100 * ((100 - defud.work.CalcJ027_2[0]) / 100d);
			Debug.Log(defud.unique + ".自爆障壁結界値=" + defud.work.CalcJ027_2[0] + " HP=" + HP + "  ダメージ値：" + re);
			return re;
		}
		// ##############################################################################
		//   フォース増加値
		// ##############################################################################
		public 	List<int>	BTL_ForceUp(UnitData defud, DivisionData defDiv, bool avoid) {
			// Slot 0 is the attacker's gain, slot 1 the defender's gain and slot 2 the amount
			// drained.
			var ret 			= SetInitialize<int>(3,0);			// [0]は攻撃者が上げる数、[1]は防御側が上げる数、[2]は上げられ値
			// WIS 144 gives √36 + 24 + 3 = 33 for the attacker; the defender's gain uses the same
			// formula on its own WIS, divided by 3, so WIS 144 gives 11.
			ret[0]				= (int)(((DOUBLE)(float)WIS/4).Sqrt + (double)WIS/6 + 3);		// 攻撃側はループでアップするForceUpはスキルで反映する campaign\battle\battleResult.cs で反映
			ret[1]				= (int)((((DOUBLE)(float)defud.WIS/4).Sqrt + (double)defud.WIS/6 + 3) / 3);	// 防御側がダメージ食らう時に増えるForceUPは_DAMAGE算出時に反映
			var hadou 			= defDiv.GetDeffenceSkillAll(this);
			// An active I010, no defence result from the defending division in slot 0 and a hit
			// that was not avoided cancel the defender's gain, and half of I010 is drained
			// instead.
			if(skills.skills.GetSkillIdActiveCount("I010") > 0 && hadou[0] == 0 && avoid == false) {
				ret[1]			= 0;												// 側面攻撃時は防御側にフォース増加値は入らない
				ret[2]			= work.CalcI010[0] / 2;											// フォース吸収は硬貨する
			}
			// I020 multiplies the attacker's gain by up to 3. I020 100 gives 1.5, so 33 becomes
			// 49.
			if(work.CalcI020[0] > 0) ret[0] = (int)((float)ret[0] * Math.Min(3,(1 + work.CalcI020[0] * 0.005)));		// 全力反撃発動時のみ存在するスキル
			Debug.Log("【フォース増加値(回避：" + avoid + ")】　/側面攻撃値：" + work.CalcI010[0] + " /攻撃側上昇値：" + ret[0] + " /防御側上昇値：" + ret[1] + " /防御側削減値：" + ret[2]);
			return ret;
		}
		
		// ##############################################################################
		//   ドラゴンスケール防御力
		// ##############################################################################
		public 	DOUBLE		BTL_DragonScaleProtection(UnitData unit, DOUBLE att, DOUBLE def, ref List<string> panel, string mode) {
			DOUBLE result		= att;
			// An attacker with an active I016 ignores the scale in att mode.
			if(unit.skills.skills.GetSkillIdActiveCount("I016") > 0 && mode == "att") return result;
			double J020	= work.CalcJ020[0];
			if(work.CalcJ020[0] > 0) {
				// The protection is halved against a unit whose special matches 竜 or whose K slot
				// 18 is positive.
				if(MyStringExtensions.NTCompareStr(unit.special,new string[]{"竜"}) || unit.work.CalcKSpecial[18] > 0) J020 = work.CalcJ020[0]/2d;
			}
			// Damage is cut to 0 when def × J020/100 reaches it. Def 200 with J020 50 blocks any
			// attack up to 100.
			result				= def * J020 / 100 >= att ? 0 : att;
			if(result == 0) panel.Add("J020");
			return result;
		}
		
		// ##############################################################################
		//   集約値補正
		// ##############################################################################
		public 	void		BTL_SetConvergence(List<int> attSkill) {
			// The checks run from slot 8 down to 4 and stop at the first match, and slots 5 and 4
			// together count as the slot 6 case. When nothing matches, CONVERGENCE[10] is used,
			// and attSkill needs at least nine entries.
			if(attSkill[8] > 0)						work.Convergence = ExtraConstants.CONVERGENCE[8];		// 神威	リスキィバスター
			else if(attSkill[7] > 0)				work.Convergence = ExtraConstants.CONVERGENCE[7];		// ぶっ壊し	パーフェクトハンマーギガントハンマー
			else if(attSkill[6] > 0 || (attSkill[5] > 0 && attSkill[4] > 0))		work.Convergence = ExtraConstants.CONVERGENCE[6];	// 特殊な乱れ	ミュートーレプラTE
			else if(attSkill[5] > 0)				work.Convergence = ExtraConstants.CONVERGENCE[5];		// 理力	下手したら乱れ（地風）入ってるかもしれない
			else if(attSkill[4] > 0)								work.Convergence = ExtraConstants.CONVERGENCE[4];		// 心核	それ以外
			else									work.Convergence = ExtraConstants.CONVERGENCE[10];	// 忠誠	超強力	ナーヌプリンシパリ 集約拡張仕じゃ！！
		}

		public DOUBLE		BTL_DamageHeal(UnitData defud, ref List<string> panel)
		{
			DOUBLE re 			= 0;
			// Only applies when the defender's tribe does not match 死 or 器, this unit has H013 and
			// the defender has no active 異常耐性. HP 300 with H013 10 gives 30.
			if(!MyStringExtensions.NTCompareStr(defud.tribe, new string[]{"死","器"})) if(work.CalcH013[0] > 0) if(defud.skills.skills.GetSkillNameActiveCount("異常耐性") == 0) {
				re	= (int)(HP * work.CalcH013[0] / 100);
				if(panel.FindIndex(a => a == "H013") == -1) panel.Add("H013");
			}
			return re;
		}
		// ##############################################################################
		//   実ダメージ計算系　ゾーンおわり
		// ##############################################################################

		// ##############################################################################
		//   給料計算
		// ##############################################################################
		public 	int		Payment( int R005 ) {
			// Reads the rarity of up to two equipped items through itemDC; an empty slot counts as
			// 0.
			int[]		rare = new int[2];
			for(int i = 0; i < equips.Count; i++) {
				var data = itemDC.Find(a => a.index == equips[i].index);
				if (data != null) rare[i] = data.rare;
			}

			// Cost 5 at level 10 with rarities 3 and 2 gives 50 + 9 + 4 + 10 = 73.
			FLOAT	payBase	= cost * LEVEL + rare[0] * rare[0] + rare[1] * rare[1] + 10;
			Debug.Log("payBase【" + payBase + " = " + cost + "*" + LEVEL + "+ (" + rare[0] + "*" + rare[0] + " ) + (" + rare[1] + "*" + rare[1] + ") +" + 10);
			// Loyalty 75 multiplies by 0.5 and R005 20 by 0.8, so 73 becomes 29.2, truncated to 29
			// on return. An active R002 halves the result, and pay −1 makes it 0.
			FLOAT	payment					= payBase * (125-loyalty) * 0.01f * (100 - R005) / 100f ;
			Debug.Log("payment【" + payment + "= (" + payBase + "* (" + 125 + " -" + loyalty + " ) *" + 0.01f + ") * (" + 100 + "-" + R005 + ") /" + 100f);
			payment			= skills.skills.GetSkillIdActiveCount("R002") > 0 ? payment * 0.5f : payment;
			payment			= 100 * payment / 100;															// 給料手配分
			payment			= pay == -1 ? 0 : payment;
			Debug.Log(unique + "のお給料：" + payment);
			return (int)payment;
		}

		// ##############################################################################
		//   スキルゾーン
		// ##############################################################################
		public 	void 	SetAttackSkill( int dominion ) {			// 与攻撃力加算は作業を再計算するからどこかで加算する必要があるのだ
			// Adds skill Y001 at power 0 with round timing. The unit's division is looked up only
			// when it has one and dominion is not negative; otherwise the skill base gets a null
			// division.
			SkillConfig.SkillBase skill = skills.AddSkillsId("Y001");
			if(skill != null) {
				DivisionData dd = null;
				List<UnitData> ud = new List<UnitData>(){this};
				if(division > NONINDEX && dominion > -1) {
					if(PLAYER) dd = divisionD.player.Find(a => a.index == division);
					else dd = divisionD.enemy.Find(a => a.index == division);
				}
				skill.setBase( dd, new List<DivisionData>(){dd}, this, ud,SkillConfig.SkillBase.MAXCOUNT, 0);
				if(dominion > -1) skill.SetDominion(dominion);
				skill.SetMode(SkillConfig.SkillBase.SkillMode.Skill);
				skill.SetTiming(SkillConfig.SkillBase.SkillTiming.ラウンド);
			}
		}
		
		/// <summary>
		/// Looks the skill up by id first and falls back to the name; it returns null when neither
		/// resolves. A value of −1 for dominion, mode or timing keeps the skill's default.
		/// </summary>
		public 	SkillConfig.SkillBase	SetSkillData(SkillData sd, int dominion, int md, int tm) {
			SkillConfig.SkillBase	skill = null;
			
			if(sd.id != NULL)	skill = skills.AddSkillsId(sd.id);
			if(skill == null && sd.name != NULL) skill = skills.AddSkillsName(sd.name);
			
			if(skill != null) {
				DivisionData dd = null;
				List<UnitData> ud = new List<UnitData>(){this};
				if(division > NONINDEX && dominion > -1) {
					if(PLAYER)	dd = divisionD.player.Find(a => a.index == division);
					else		dd = divisionD.enemy.Find(a => a.index == division);
				}
				skill.setBase( dd, new List<DivisionData>(){dd}, this, ud, SkillConfig.SkillBase.MAXCOUNT, sd.power);
				if(dominion > -1) skill.SetDominion(dominion);
				if(md > -1) skill.SetMode((SkillConfig.SkillBase.SkillMode)md);
				if(tm > -1) skill.SetTiming((SkillConfig.SkillBase.SkillTiming)tm);
			}
			return skill;
		}
		
		public void			SetBaseSkillBase(List<SkillData> sdList, int dominion) {
			foreach(var s in sdList) SetSkillData(s, dominion, (int)SkillConfig.SkillBase.SkillMode.Skill,-1);
		}

		public void			SetBaseAssist(List<SkillData> sdList, int dominion) {
			SkillConfig.SkillBase sb;
			foreach(var a in sdList) if((sb = SetSkillData(a, dominion, (int)SkillConfig.SkillBase.SkillMode.Assist, -1)) != null) {}
		}

		/// <summary>
		/// Each equipment slot owns two skillItem slots (slot 1 owns 2 and 3). Named attachments
		/// are added and recorded there, and unnamed ones clear their slot. An item index outside
		/// itemDS does nothing.
		/// </summary>
		public void			SetSkillEquip(int idx, EquipData ed) {
			if(ed.index > NONINDEX && ed.index < itemDS.Count) {
				foreach(var sd in itemDS[ed.index].status) SetSkillData(sd, -1, (int)SkillConfig.SkillBase.SkillMode.Item, -1);
				for(int i = 0; i < itemDS[ed.index].attach.Count; i++) {
					if(itemDS[ed.index].attach[i].name != NULL) {
						SetSkillData(itemDS[ed.index].attach[i], -1, (int)SkillConfig.SkillBase.SkillMode.ItemSkill, -1);
						skillItem[idx * 2 + i] = itemDS[ed.index].attach[i];
					} else skillItem[idx * 2 + i] = new SkillData();
				}
			}
		}

		public void			SetSkillEquipAll() { for(int i = 0; i < equips.Count; i++) SetSkillEquip(i, equips[i]); }

		/// <summary>
		/// DelSkill removes by id together with unit index, mode and power, so it must run while
		/// the slot still holds the item whose skills SetSkillEquip added. Both attachment slots
		/// are cleared either way.
		/// </summary>
		public void			DelSkillEquip(int itemidx) {
			if(equips[itemidx].index > NONINDEX) {
				foreach(var sd in itemDS[equips[itemidx].index].status) skills.DelSkill(sd.id,  new int[]{index, (int)SkillConfig.SkillBase.SkillMode.Item, sd.power});
				for(int i = 0; i < itemDS[equips[itemidx].index].attach.Count; i++) {
					skills.DelSkill(itemDS[equips[itemidx].index].attach[i].id,  new int[]{index, (int)SkillConfig.SkillBase.SkillMode.ItemSkill, itemDS[equips[itemidx].index].attach[i].power});
					skillItem[itemidx * 2 + i] = new SkillData();
				}
			}
		}

		public void			DelSkillEquipAll() { for(int i = 0; i < equips.Count; i++) DelSkillEquip(i); }
		#endregion

		#region 追加分のスキル用メソッド
		public bool			IsTitles() {
			// Only the first two title slots are checked.
			for(int i = 0; i < 2; i++) if(!string.IsNullOrEmpty(titles[i].name)) return true;
			return false;
		}
		public void			SetSkillTitleSkill	(int idx, int titleIndex, TitleDataSet tds) { SetSkillTitleSkill(idx, titleIndex, tds, true); }
		
		/// <summary>
		/// When delFlg is set and the slot holds a title, that title's skills are removed before
		/// the new title's status and attachment skills are added. The special string and divine
		/// values are rebuilt even when idx or the title is invalid.
		/// </summary>
		public void			SetSkillTitleSkill (int idx, int titleIndex, TitleDataSet tds, bool delFlg) {
			var t			= tds == null ? titleDS.Find(a => a.index == titleIndex) : tds;
			if(idx > -1 && t != null && idx < titles.Count) {
				if(delFlg && titles[idx].index > NONINDEX && titles[idx].name != NULL) DelSkillTitleSkill(idx, titles[idx].index, null);
				titles[idx].index		= t.index;
				titles[idx].name		= t.name;
				foreach(var sd in t.status) SetSkillData(sd, -1, (int)SkillConfig.SkillBase.SkillMode.Title, -1);
				SetSkillData(t.attach, -1, (int)SkillConfig.SkillBase.SkillMode.TitleSkill, -1);
				skillTitle[idx].Set(t.attach);
			}
			AddTitleSpecial();
			ChangeDivine();
		}
		
		public void			DelSkillTitleSkill (int idx, int titleIndex, TitleDataSet tds) {
			var t			= tds == null ? titleDS.Find(a => a.index == titleIndex) : tds;
			if(idx > -1 && idx < titles.Count && titles[idx].index > NONINDEX && titles[idx].name != NULL) {
				// tds is used only when it matches the slot's current index and name; otherwise
				// the title is looked up again by the slot index before the slot is cleared.
				t			= t != null && t.index == titles[idx].index && t.name == titles[idx].name ? t : titleDS.Find(a => a.index == titles[idx].index);
				titles[idx].index		= NONINDEX;
				titles[idx].name		= NULL;
				foreach(var sd in t.status) skills.DelSkill(sd.id, new int[]{index, (int)SkillConfig.SkillBase.SkillMode.Title, sd.power});
				if(t != null) skills.DelSkill(t.attach.id, new int[]{index, (int)SkillConfig.SkillBase.SkillMode.TitleSkill, t.attach.power});
				skillTitle[idx].Init();
			}
			AddTitleSpecial();
			ChangeDivine();
		}

		public void			SetDelSkillTitleAll(int mode, int idx) {				// 画面上の装着解除/装着ボタンから呼ばれるよ
			switch (mode) {
				// Any mode other than 1 re-applies the slot's own title without removing its
				// skills first. SetBaseSkill relies on this after skills.Clear.
				default: SetSkillTitleSkill(idx, titles[idx].index, null, false); break;
				case 1: DelSkillTitleSkill(idx, titles[idx].index, null); break;
			}
		}
		
		public void			SetSkillTitleAll() { for(int i = 0; i < titles.Count; i++) SetDelSkillTitleAll(0, i); }
		public void			DelSkillTitleAll() { for(int i = 0; i < titles.Count; i++) SetDelSkillTitleAll(1, i); }

		public void			AddTitleSpecial() {
			// Rebuilds the special string from the master special each time, so repeated calls do
			// not pile up. Only the first two title slots are joined.
			var specialList = SetInitialize<string>(UNITDATA_TITLES, NULL);
			for(int i = 0; i < titles.Count; i++) {
				var t		= titleDS.Find(a => a.index == titles[i].index);
				if(t != null && t.special != NULL) specialList[i] = MyStringExtensions.NTCheckStr(t.special,STR_SPECIAL);
			}
			AddTitleSpecial(specialList[0], specialList[1]);
		}
		
		public void			AddTitleSpecial(string s1, string s2) { if(unitDatas != null) special = unitDatas.special + s1 + s2; }
		
		public void			ChangeDivine() {
			// −1 marks a slot with no title, and ChangeDivine(int, int) replaces it with the
			// master divine value.
			var divineList = SetInitialize<int>(UNITDATA_DIVINE, -1);
			for(int i = 0; i < titles.Count; i++) {
				var t			= titleDS.Find(a => a.index == titles[i].index);
				if(t != null) divineList[i] = t.divine;
			}
			ChangeDivine(divineList[0], divineList[1]);
		}

		public void			ChangeDivine(int d1, int d2) {
			if(unitDatas != null) {
				if(d1 == -1)	divine[0]	= unitDatas.divine[0];
				else			divine[0]	= d1;
				if(d2 == -1)	divine[1]	= unitDatas.divine[1];
				else			divine[1]	= d2;
			} else Debug.Log("index = " + index + "    unitDatas Null");
		}

		public int			CalcLoyalty(int result, int member) {
			int loyally = 0;
			int falsy = 0;
			// 完勝 adds 2, plus 1 with an active R006, which is left out of the returned value. 勝利
			// adds 1, 完敗 adds member − 10 (member 7 gives −3), 撤退 adds −2 and other results add 0.
			// ForcedReject then checks the new value.
			switch ((ENUM_RESULT)result) {
				case ENUM_RESULT.完勝:	loyally = 2; if(skills.skills.GetSkillIdActiveCount("R006") > 0) falsy = 1; break;
				case ENUM_RESULT.勝利:	loyally = 1; break;
				case ENUM_RESULT.完敗:	loyally = member - 10; break;
				case ENUM_RESULT.撤退:	loyally = -2; break;
			}
			loyalty			+= loyally + falsy;
			ForcedReject();
			return loyally;
		}
		
		public int			CalcFeatsOfArms(int result, int cost) {
			int k_0318 = 0;
			switch ((ENUM_RESULT)result) {
				// Cost 16 with difficulties 2 and 1 gives 4 + 1 + 1 = 6. skip勝利, 完敗 and 撤退 give 0
				// and any other result gives 1; the cost parameter hides the cost property.
				case ENUM_RESULT.完勝:	k_0318 = (int)(((DOUBLE)(float)cost).Sqrt + ( gameD.difficulty + gameD.difficulty2 ) / 3 + 1); break;
				case ENUM_RESULT.skip勝利:	break;
				case ENUM_RESULT.完敗:	break;
				case ENUM_RESULT.撤退:	break;
				default:				k_0318 = 1; break;
			}
			_valor			+= k_0318;
			return k_0318;
		}
		
		/// <summary>
		/// The order matters. Stats are reset first, then the controller is cleared, and Y001, base
		/// skills, assists, titles and equipment are added before the controller is finalized and
		/// the stats are recalculated. The lists come from udSet, but SetStatusBasic reads
		/// unitDatas.
		/// </summary>
		public void			SetBaseSkill(UnitDataSet udSet, int dominion) {
			SetStatusBasic();
			skills.Clear();
			SetAttackSkill(dominion);
			SetBaseSkillBase(udSet.skillBase, dominion);
			SetBaseAssist(udSet.assist, dominion);
			SetSkillTitleAll();
			SetSkillEquipAll();
			skills.SetSkillBaseAll();
			skills.SetSkillTypeAll();
			skills.skills.StatusExecCalcBase(this);
		}
		
		public void			SetLeaderSkill(int dominion) { foreach(var s in unitDatas.leader) SetSkillData(s, dominion, (int)SkillConfig.SkillBase.SkillMode.Skill,-1); }

		public string		GetInfoScript() {
			int id			= 4;
			if(loyalty < 75) id = 3;
			if(loyalty < 55) id = 2;
			if(loyalty < 35) id = 1;
			if(loyalty < 15) id = 0;
			return script[id];
		}
		/// <summary>
		/// Replaces the slot and adds the new item's skills without calling DelSkillEquip for the
		/// item that was there before.
		/// </summary>
		public void SetEquip(int equipIndex, ItemDataSet ids) {
			if(equips.Count > equipIndex && ids != null) {
				var ed = new EquipData();
				ed.Set(ids);
				equips[equipIndex] = ed;
				SetSkillEquip(equipIndex, ed);
			}
		}
		/// <summary>
		/// Returns the index that was equipped before, or NONINDEX when itemIndex is outside
		/// itemDS.
		/// </summary>
		public int SetEquip(int equipIndex, int itemIndex) {
			int			r = NONINDEX;
			if(itemIndex > NONINDEX && itemIndex < itemDS.Count) r = SetEquipItem(equipIndex, itemDC[itemIndex]);
			return r;
		}
		
		public int SetEquipEnemy(int equipIndex, int itemIndex) {
			int			r = NONINDEX;
			if(itemIndex > NONINDEX && itemIndex < itemDS.Count) r = SetEquipItem(equipIndex, itemDC[itemIndex], true);
			return r;
		}
		
		public int SetEquipItem(int equipIndex, ItemData im, bool enemy = false) {
			// The previous index is read before FunctionSet changes the slot.
			int	r	= equips[equipIndex].index;
			FunctionSet.Instance.equip.SetEquipItem(this, equipIndex, im, enemy);
			return r;
		}
		
		public int RemoveEquip(int equipIndex) {
			var r = equips[equipIndex].index;
			FunctionSet.Instance.equip.RemoveEquipItem(this, equipIndex);
			return r;
		}
		
		public void RemoveEquipItem(int equipIndex) {
			FunctionSet.Instance.equip.RemoveEquipItem(this, equipIndex);
		}
		
		/// <summary>
		/// Returns the item indices held before the call, with NONINDEX for empty slots;
		/// OnRejectUnitEquip does the actual removal.
		/// </summary>
		public List<int> RemoveEquipAll() {
			Debug.Log("RemoveEquipAll  " + unique);
			var data	= SetInitialize<ItemData>(2);
			var ret		= SetInitialize<int>(data.Count,NONINDEX);
			
			for(int i = 0; i < data.Count; i++) {
				if(equips[i] == null || equips[i].index == NONINDEX) continue;
				data[i] = itemDC[equips[i].index];
				ret[i]	= equips[i].index;
			}
			
			Debug.Log("equips[0].index = " + data[0].index + "    id = " + data[0].id + "    name = " + data[0].name + "    max = " + data[0].max + "    equips = " + data[0].equips);
			Debug.Log("equips[1].index = " + data[1].index + "    id = " + data[1].id + "    name = " + data[1].name + "    max = " + data[1].max + "    equips = " + data[1].equips);

			FunctionSet.Instance.equip.OnRejectUnitEquip(this);		// 実処理
			
			Debug.Log("装備を外した後");
			Debug.Log("equips[0].index = " + data[0].index);
			Debug.Log("equips[1].index = " + data[1].index);
			Debug.Log("equips[0].index = " + data[0].index + "    id = " + data[0].id + "    name = " + data[0].name + "    max = " + data[0].max + "    equips = " + data[0].equips);
			Debug.Log("equips[1].index = " + data[1].index + "    id = " + data[1].id + "    name = " + data[1].name + "    max = " + data[1].max + "    equips = " + data[1].equips);
			
			return ret;
		}

		public void 		SetStandby (int no) { standby	= no; }
		public void 		SetRelease (int no) { release	= no; }
		public	string		GetUnitRankString(int n = -1) {
			n					= n == -1 ? levelData.rank : n;
			var rankString		= STR_UNITDATASET_RANK[8];
			int j				= 8;
			// Walks j from 8 down to 1, and each threshold that n is below overwrites the result.
			// The last hit, at the smallest such j, picks STR_UNITDATASET_RANK[j−1]; with no hit
			// the result stays STR_UNITDATASET_RANK[8].
			for(int i = 7; j > 0 ; j--, i--) if(n < LIST_UNITDATASET_RANK[j]) rankString = STR_UNITDATASET_RANK[i];
			return rankString;
		}
		public	string		GetUnitRank (int n = -1) {
			var rankString		= GetUnitRankString(n);
			// For category 武将兵 the rank text is left out; every other category gets the rank
			// followed by 級.
			if(unitDatas.category == "武将兵") rankString = string.Empty;
			else rankString		= rankString + "級";
			return StringExtensions.Params("{0} {1} {2}", unitDatas.type, rankString, unitDatas.name);
		}

		public int					GetLandType ()
		{
			int					landType = 0;
			// Only the first movement skill is checked; any id not listed maps to 0.
			switch (unitDatas.movement[0].id) {
			default      :landType = 0;break;		// T000---全域無し						例：(M023兵)ライダー
			case "T002"  :landType = 1;break;		// T002---狭い所オイラ地上行けないんだよ	例：(WM072兵)ポーン
			case "T003"  :landType = 2;break;		// T003---オイラ水しか行けないんよ		例：(M069兵)マーメイド
			case "T004"  :landType = 3;break;		// T004---俺は走れねえ、飛ぶだけだ力		例：(M001兵)歩兵
			}
			return landType;
		}
		
		public int GetStandby() {
					// Works the state out from the division that holds _index rather than from
					// _standby: 0 with no division, 3 when the division is disabled, 2 when
					// IsPosition holds and 1 otherwise.
					var dat			= UserDataSet.Save.divisions.FindUnitDivisionData(_index);
					var stat		= 0;
					if (dat == null) return 0;
					if (!dat.enable) {
						stat		= 3;				// 3:部隊休憩
					} else if(dat.IsPosition) {
						stat		= 2;				// 2:所属休憩
					} else {
						stat		= 1;				// 1:配置中
					}
					return stat;
				}

		public bool GetStandby(int n) { return GetStandby() == n; }
		
		public bool IsStandbyEnable {
			// Each GetStandby call repeats the division lookup.
			get { return GetStandby() == 0 || GetStandby() == 1; }
		}

		public bool IsStandbyPosEnable {
			get { return GetStandby() == 0 || GetStandby() == 1 || GetStandby() == 2; }
		}

		public string GetSkillNames()
		{
			string re = string.Empty;
			// Reads fixed counts: 8 base skills, 1 movement, 2 leader, 1 assist and 1
			// administration skill. The master lists must be at least that long.
			for(int i = 0; i < 8; i ++) re += unitDatas.skillBase[i].name + ";";																		// 基本スキル
			re += unitDatas.movement[0].name + ";";																									// 移動スキル
			for(int i = 0; i < 2; i ++) re += unitDatas.leader[i].name + ";";																		// 指揮スキル
			for(int i = 0; i < _skillTitle.Count; i++) if(_skillTitle[i] != null) re += skillTitle[i].name + ";";		// タイトルスキル
			for(int i = 0; i < skillItem.Count; i ++) if(skillItem[i] != null) { re += skillItem[i].name + ";"; }	// 装備スキル	_skillItemでいいやもしれぬ
			re += unitDatas.assist[0].name + ";";																									// アシストスキル
			re += unitDatas.administration[0].name + ";";																							// 行政スキル
			// A tactic's name is added only once LEVEL reaches the level its TacticsDataSet entry
			// requires.
			for(int i = 0; i < 5; i ++)																												// 戦術スキル
				if(unitDatas.tactics[i] != null) {
					var tacticsData = LDDataSetBase<LDTacticsDataSet,TacticsDataSet>.Instance.Find(a => a.id == unitDatas.tactics[i].id);
					if(tacticsData != null && LEVEL >= tacticsData.level) {
						re += unitDatas.tactics[i].name + ";";
					}
				}
			return re;
		}
		
		
				// バグ対応中ゾーン
		public void ForcedReject() {		// War Ver. 20190529
			// Applies only to units whose category index is above 0 and whose clamped loyalty has
			// fallen to the minimum.
			if(category > 0 && loyalty <= MIN_UNITDATA_LOYALTY) {
				FunctionSet.Instance.employ.OnRejectUnitProc(this);
			}
		}
		// バグ対応ゾーンおわり
		#endregion
	}
}
