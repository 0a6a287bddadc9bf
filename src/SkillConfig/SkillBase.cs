/*
 * Holds one battle skill: its serialized table values (id, type, mode, timing, power, value, count
 * and so on) plus the runtime attacker and defender units and divisions it acts on. Subclasses
 * supply setInfo, which the parameterless constructor calls, and execCalac; callers fill the
 * runtime side through the setBase overloads. GetBattleCalcObj finds a scene object and caches its
 * BattleCalc and BattleExec components, which SetToBattleSelectTarget and CheckAssistSkillExec
 * then use. Saving and restoring go through SkillSaveData's semicolon string, read back by
 * LoadSet.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleSystem;
using DataSet;
using System.Runtime.Serialization;
using System;
using SkillConfig;


namespace SkillConfig {
[DataContract]
public abstract partial class SkillBase : DataSetBase
{
	public enum DataType{ユニット, カード}
	
	// スキルを発動するﾀｲﾐﾝｸﾞの定義
	[Flags]
	public enum SkillTiming
	{
		無し            = 0,
		開幕            = 1,
		継続            = 2,
		/// <summary>
		/// Combined flag values: 3 is 1|2, 6 is 2|4, 33 is 32|1, 135 is 1|2|4|128 and 1792 is
		/// 256|512|1024, so a bitwise test against one of them matches any of its parts.
		/// </summary>
		開幕継続		= 3,
		ラウンド		= 4,
		ラウンド継続	= 6,

		オール		= 135,

		計算			= 32,
		開幕計算		= 33,
		
		初期			= 16,
		初期２		= 64,

		報酬			= 128,
		
		チャージ後即発動	= 256,
		
		ラウンド開始時のみ		= 512,
		ラウンド終了時のみ		= 1024,
		
		戦術全タイミング = 1792,
	}
	
	// スキルモードの定義
	public enum SkillMode
	{
		Title = 0,          // 称号
		Item = 1,           // アイテム
		Skill = 2,          // ユニットスキル
		TitleSkill = 3,     // 称号スキル
		ItemSkill = 4,      // アイテムスキル
		Abnormal = 6,       // 状態異常
		Enhance = 7,        // 強化
		Map = 10,           // マップ
		Internal = 11,      // 内部処理
		Assist = 12,
	}

	/// <summary>
	/// Execution tier derived by the Hierarchy getter from type and mode; actives sit at 200-204,
	/// passives at 100-109.
	/// </summary>
	public enum SkillHierarchy
	{
		Assist = 30,			// サポートスキル
		InitPassive = 90,		// システム専用パッシブ階層
		Passive0 = 100,			// パッシブ階層
		Passive1 = 101,			// パッシブ階層
		Passive2 = 102,			// パッシブ階層
		Passive3 = 103,			// パッシブ階層
		Passive4 = 104,			// パッシブ階層
		Passive5 = 105,			// パッシブ階層
		Passive6 = 106,			// パッシブ階層
		Passive7 = 107,			// パッシブ階層
		Passive8 = 108,			// パッシブ階層
		Passive9 = 109,			// パッシブ階層
		ItemSkill = 120,
		
		Active0 = 200,			// アクティブ階層
		Active1 = 201,			// アクティブ階層
		Active2 = 202,			// アクティブ階層
		Active3 = 203,			// アクティブ階層
		Active4 = 204,			// アクティブ階層
		
		Create = 300,			// 生成専用
	}
	
	//アクティブスキルの定義|ｻｰﾊﾞｻｲﾄﾞと同等
	public enum SkillType		
	{
		Active0 = 10,	/// アクティブスキル0
		Active1 = 11,	/// アクティブスキル1
		Active2 = 12,	/// アクティブスキル2
		Active3 = 13,	/// アクティブスキル3
		Active4 = 14,	/// アクティブスキル4
		
		InitPassive = 19,		/// 初期設定用パッシブスキル
		Passive0 = 20,	/// パッシブスキル0
		Passive1 = 21,	/// パッシブスキル1
		Passive2 = 22,	/// パッシブスキル2
		Passive3 = 23,	/// パッシブスキル3
		Passive4 = 24,	/// パッシブスキル4
		Passive5 = 25,	/// パッシブスキル5
		Passive6 = 26,	/// パッシブスキル6
		Passive7 = 27,	/// パッシブスキル7
		Passive8 = 28,	/// パッシブスキル8
		Passive9 = 29,	/// パッシブスキル9
		
		Create = 100,	/// 生成専用
	}
	
	// 定期実行用
	[IgnoreDataMember]
	public static readonly int CHECKCOUNT = 1000;
	[IgnoreDataMember]
	public static readonly int MAXCOUNT = 99999;
	[IgnoreDataMember]
	public static readonly int MINCOUNT;

	[DataMember]
	public string id;			/// ｽｷﾙのid

	[DataMember]
	public SkillType type;		/// ｽｷﾙの種類
	
	[DataMember]
	public SkillMode mode;		/// ｽｷﾙの攻撃種別
	
	[DataMember]
	public SkillTiming timing;	/// ｽｷﾙの発動タイミング
	
	//ｽｷﾙの名称
	[DataMember]
	public string name;			/// ｽｷﾙの名

	/// <summary>
	/// Separate from the Hierarchy getter; only Set copies it.
	/// </summary>
	[IgnoreDataMember]
	public SkillHierarchy hierarchy; /// ｽｷﾙの実行優先順位

	[IgnoreDataMember]
	private string _comment;		/// ｽｷﾙの解説
	/// <summary>
	/// The setter stores into _comment; the getter reads it back through GetComment.
	/// </summary>
	[IgnoreDataMember]
	public string comment
	{
		set{ this._comment = value; }
		get{ return GetComment();   }
	}
	
	[IgnoreDataMember]
	public DivisionData  fromDiv;			/// 攻撃側の派閥
	[IgnoreDataMember]
	public DivisionData  divFrom{get{return fromDiv;}	}
	
	[IgnoreDataMember]
	public List<DivisionData> toDiv;		/// 防御側の派閥
	[IgnoreDataMember]
	public List<DivisionData> divTo{ get{return toDiv;}	}
	
	[IgnoreDataMember]
	public UnitData from;				/// 攻撃側
	[IgnoreDataMember]
	public UnitData  unitFrom{get{return from;}	}
	
	[IgnoreDataMember]
	public List<UnitData> to;		/// 防御側
	[IgnoreDataMember]
	public List<UnitData> unitTo{get{return to;}	}


	//SkillTable設定項目
	[DataMember]
	public int power;		/// 威力値
	
	[DataMember]
	public int value;		/// 効果根底値
	
	[DataMember]
	public string target;	/// 効果対象
	
	[DataMember]
	public int count;		/// 回数値
	
	[DataMember]
	public int dominion;	/// 派閥値
	
	[DataMember]
	public int index;		/// ｸﾗｲｱﾝﾄでの配置ID
    /// <summary>
    /// NONINDEX means no support division is recorded; CheckAssistSkillExec picks its default from
    /// this.
    /// </summary>
    [IgnoreDataMember]
    public int assistDiv = DataSetDef.NONINDEX; //サポート派閥保存用
    [IgnoreDataMember]
    public int assistUnit = DataSetDef.NONINDEX; //サポートユニット保存用index
	
	[IgnoreDataMember]
	public string attribute;	/// ｽｷﾙの属性
	
	public BattleCalc btlCalc;		/// BattleCalc.cs
	public BattleExec btlExec;		/// BattleExec.cs
	
	[IgnoreDataMember]
	public DOUBLE	damage;		/// 被ダメージ数

	/// <summary>
	/// Scene object cached by GetBattleCalcObj.
	/// </summary>
	GameObject btl;

	/// <summary>
	/// True after the parameterless constructor; toggled by SetExecActive and LockExecActive.
	/// </summary>
	[DataMember]
	public bool execActive;
	
	/// <summary>
	/// The copy constructor runs only Set, which skips execActive and the assist indexes, so those
	/// keep their field defaults (false and NONINDEX).
	/// </summary>
	public SkillBase() {setInfo(); InitExecActive();}
	public SkillBase(SkillBase dat){Set(dat);}

	public abstract void setInfo();
	/// <summary>
	/// Builds fresh DivisionData and UnitData objects through their copy constructors, and the two
	/// lists through DataSetDef.ListCopy.
	/// </summary>
	public void Set(SkillBase dat)
	{
		id = dat.id;
		type = dat.type;
		mode = dat.mode;
		timing = dat.timing;
		name = dat.name;
		hierarchy = dat.hierarchy;
		comment = dat.comment;
		
		fromDiv = new DivisionData(dat.fromDiv);
		toDiv = DataSetDef.ListCopy(dat.toDiv);
		
		from = new UnitData(dat.unitFrom);
		to = DataSetDef.ListCopy(dat.to);
		
		power = dat.power;
		value = dat.value;
		count = dat.count;
		dominion = dat.dominion;
		index = dat.index;
		attribute = dat.attribute;
		target = dat.target;
		damage = dat.damage;
	}
	
	/// <summary>
	/// Null arguments keep the current divisions and units, because SetDivs and SetUnits fall back
	/// to the existing fields.
	/// </summary>
	public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d)
	{
		SetDivs(fd, td);
		SetUnits(f, d);
	}

	public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int c)
	{
		setBase(fd, td, f, d);		
		SetCount(c);
	}

	public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int c, int p)
	{
		setBase(fd, td, f, d);		
		SetCount(c);
		SetPower(p);
	}

	public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int c, int p, int v)
	{
		setBase(fd, td, f, d);		
		SetCount(c);
		SetPower(p);
		SetValue(v);
	}
	
	/// <summary>
	/// A negative count keeps the old one: with count 3, SetCount(-1) returns 3, while SetCount(0)
	/// sets 0.
	/// </summary>
	public int SetCount(int c)
	{	return   this.count = c > -1 ? c : count;	}

	public string SetName(string nam)
	{	return  this.name = nam;	}
	
	public int SetPower(int pow)
	{	return  this.power = pow;	}

	public int SetValue(int val)
	{	return this.value = val;		}
	
	public void SetDivs(DivisionData fd, List<DivisionData> td)
	{
		fromDiv = fd != null ? fd : fromDiv;
		// dominion comes from the attacker division's enemyDivision and resets to 0 when either is
		// null, even though fromDiv then keeps its previous value.
		SetDominion(fd == null || fd.enemyDivision == null ? 0 : fd.enemyDivision.dominion);
		toDiv = td != null ? td : toDiv;
	}
	public void SetDominion(int dom)
	{
		dominion = dom;
	}
	
	public void SetUnits(UnitData fu, List<UnitData> tu)
	{
		from = fu != null ? fu : from;
		// from is assigned first, so unitFrom here already returns the new attacker.
		index = fu != null ? unitFrom.index : index;
		to = tu != null ? tu : to;
	}
	
	public void SetMode(SkillMode md)
	{	mode = md;	}

	public void SetTiming(SkillTiming tm)
	{	timing = tm;	}

	public void SetAttribute(string atr)
	{	attribute = atr;	}

	/// <summary>
	/// DataSetDef.NULL acts as a keep-current marker.
	/// </summary>
	public void SetTarget(string efftarget)
	{	target = efftarget != DataSetDef.NULL ? efftarget : target;	}
	//新追加のスキルは基本的にターゲットの選択がスキル開発側
	//ユニット・タイプ的なターゲットはスキル側で追加
	
	//n回数---
	public int DecCount()
	{	return  count = (count >= CHECKCOUNT ? MAXCOUNT : --count);	}
	
	// ｽｷﾙの階層
	public SkillHierarchy Hierarchy
	{
		get{
			// ItemSkill mode wins over any type and yields 120; Assist mode is checked only after
			// every type test, so an Assist-mode Active2 skill gets 202. InitPassive (19) and
			// Create types fall through to Create (300) unless the mode is Assist.
			return 	mode == SkillMode.ItemSkill ? SkillHierarchy.ItemSkill :
				type == SkillType.Active0   ? SkillHierarchy.Active0   :
				type == SkillType.Active1   ? SkillHierarchy.Active1   :
				type == SkillType.Active2   ? SkillHierarchy.Active2   :
				type == SkillType.Active3   ? SkillHierarchy.Active3   :
				type == SkillType.Active4   ? SkillHierarchy.Active4   :
				type == SkillType.Passive0  ? SkillHierarchy.Passive0  :
				type == SkillType.Passive1  ? SkillHierarchy.Passive1  :
				type == SkillType.Passive2  ? SkillHierarchy.Passive2  :
				type == SkillType.Passive3  ? SkillHierarchy.Passive3  :
				type == SkillType.Passive4  ? SkillHierarchy.Passive4  :
				type == SkillType.Passive5  ? SkillHierarchy.Passive5  :
				type == SkillType.Passive6  ? SkillHierarchy.Passive6  :
				type == SkillType.Passive7  ? SkillHierarchy.Passive7  :
				type == SkillType.Passive8  ? SkillHierarchy.Passive8  :
				type == SkillType.Passive9  ? SkillHierarchy.Passive9  :
				mode == SkillMode.Assist ? SkillHierarchy.Assist :
				SkillHierarchy.Create;
		}
	}
	
	public bool CheckTacticsStart(int usercost)
	{
		bool isok = false;
		
		return isok;
	}
	
	public abstract List<string> execCalac();
	
	public DOUBLE SetDamage(DOUBLE dam)		//被ダメージ
	{		return damage = dam;	}

	/// <summary>
	/// dat must be a SkillSaveData; any other object fails the cast.
	/// </summary>
	public virtual void LoadSet (object dat)
	{
		((SkillSaveData)dat).SBStrToSkillBase(this);
	}
	
	/// <summary>
	/// Full name of the runtime subclass, not SkillBase.
	/// </summary>
	public virtual string GetTypeName ()
	{
		return this.GetType ().FullName;
	}
	
	public virtual List<string> Del()
    {
		return new List<string>();
    }

	public void GetBattleCalcObj(UnitData from = null)
	{
		// Find runs only while btl is null; once found, the reference is reused on later calls.
		btl = btl ?? GameObject.Find(DataSetDef.STR_BATTLECALC);
		
		if(btl != null)
		{
			btlCalc = btlCalc ?? btl.GetComponent<BattleCalc>();

			// The attacker is set only for a real unit; attDiv becomes 0 when its dominion is 0
			// and 1 otherwise.
			if(from != null && from.index > DataSetDef.NONINDEX)
			{
                btlCalc.att = from;
				btlCalc.attDiv = from.dominion == 0 ? 0 : 1;
			}
			
			btlExec = btlExec ?? btl.GetComponent<BattleExec>();
		}
		else
		{
			// Both are cleared when the scene object is absent.
			btlCalc = null;
			btlExec = null;
		}
	}

	public void SetToBattleSelectTarget(List<BattleSelectTarget> bst)
	{
		if(bst != null && bst.Count > 0)
		{
	        // Needs btlCalc from GetBattleCalcObj and a non-null attacker; the first entry gets
	        // true and the rest get false, and toDiv and to are passed by ref so each entry can
	        // replace the target lists.
	        bst[0].SetToBattleSelectTarget(unitFrom.dominion, btlCalc.BTL_Player, btlCalc.BTL_Enemy, ref toDiv, ref to, true);
	        for(int i=1;i<bst.Count;i++)
	        {
	            bst[i].SetToBattleSelectTarget(unitFrom.dominion, btlCalc.BTL_Player, btlCalc.BTL_Enemy, ref toDiv, ref to, false);
	        }
		}
	}
	
	public void InitExecActive()
	{
		SetExecActive();
	}
	
	public bool SetExecActive()
	{	return execActive = true;		}
	
	public bool LockExecActive()
	{	return execActive = false;		}
	
	string GetComment()
	{
		return this._comment;
	}
	
	public bool CheckAssistSkillExec(bool assistSkillFlg, DivisionData myDiv)
	{
		GetBattleCalcObj(null);
		// Both branches call BattleCalc when a support division is recorded; without one, a
		// support skill (assistSkillFlg true) returns false and any other skill returns true.
		return assistSkillFlg ? assistDiv > DataSetDef.NONINDEX ? btlCalc.CheckAssistSkillExec(dominion, myDiv, assistDiv) : false //サポートスキル
			: (assistDiv > DataSetDef.NONINDEX ? btlCalc.CheckAssistSkillExec(dominion, myDiv, assistDiv) : true); //その他
	}
}
}
