/*
 * Holds per-combatant working values for a battle skill calculation as public properties over
 * private backing fields. Every property carries IgnoreDataMember, so data-contract serializers
 * skip all of them. Several object and list members are built on first read when their field is
 * null, so a getter can quietly replace a null field with a fresh default. The Calc properties
 * share one pattern: each read normalizes the stored list through DataSetDef.SetList, clamps
 * entries 0 and 1 into bounds from DataSetDef, and writes the clamped values back. Setters store
 * what they are given, so range rules apply only when a value is read; the exception is the damage
 * cap, which the setter applies.
 */
namespace DataSet
{
public partial class BattleSkillWork : DataSetBase
{
	////////////////////////////////////////////////////////////////
	/// 
	/// メンバー参照用プロパティ
	///
	////////////////////////////////////////////////////////////////
	[System.Runtime.Serialization.IgnoreDataMember]   public AbilityBase				status					{ get { return _status				= _status				?? new AbilityBase();						} set{_status				= value;	}}		//!< ステータス
	[System.Runtime.Serialization.IgnoreDataMember]   public DOUBLE						encMag					{ get { return _encMag;																			} set{_encMag				= value;	}}		//!< 敵補正倍率
	/// <summary>
	/// Built on first read like status, but as its own AbilityBase instance. Changes made through
	/// one of the two never show in the other.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public AbilityBase				itemStatus				{ get { return _itemStatus			= _itemStatus			?? new AbilityBase();						} set{_itemStatus			= value;	}}		//!< アイテムステータス
	/// <summary>
	/// Plain storage: no range check, so any int, including a negative index, is accepted and
	/// returned unchanged.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						selectTarget			{ get { return _selectTarget;																	} set{_selectTarget			= value;	}}		//!< メインターゲット
	/// <summary>
	/// Only stores the value; nothing here copies selectTarget into it or restores it, so callers
	/// must save and restore it themselves.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						targetBackUp			{ get { return _targetBackUp;																	} set{_targetBackUp			= value;	}}		//!< ターゲットになれないときのターゲット保存用
	[System.Runtime.Serialization.IgnoreDataMember]   public int						changeTargetSkill		{ get { return _changeTargetSkill;																} set{_changeTargetSkill	= value;	}}		//!< 戦法で複数回発動するのでflagを使いまわさない
	[System.Runtime.Serialization.IgnoreDataMember]   public string						useTactics				{ get { return _useTactics;																		} set{_useTactics			= value;	}}		//使用戦法
	/// <summary>
	/// The getter creates an empty SkillsControl when the field is null. Assigning null is
	/// therefore undone on the next read, which returns a new, empty manager.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public SkillConfig.SkillsControl	roundSkills				{ get { if(_roundSkills==null) {_roundSkills = new SkillConfig.SkillsControl();}				return _roundSkills;	} set{_roundSkills			= value;	}}		//!< ラウンドのスキルマネージャ
	[System.Runtime.Serialization.IgnoreDataMember]   public int						criticalExpect			{ get { return _criticalExpect;																	} set{_criticalExpect		= value;	}}		//!< 会心発生率
	[System.Runtime.Serialization.IgnoreDataMember]   public int						criticalDamageUP		{ get { return _criticalDamageUP;																} set{_criticalDamageUP		= value;	}}		//!< 会心ダメージアップ
	/// <summary>
	/// Plain int with no link to criticalExpect: neither property caps or checks the other, so any
	/// limit must be applied where the values are used.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						criticalMaxLimit		{ get { return _criticalMaxLimit;																} set{_criticalMaxLimit		= value;	}}		//!< 会心最大発生率(essence.critical.expectにより必要になった)
	[System.Runtime.Serialization.IgnoreDataMember]   public int						initiative				{ get { return _initiative;																		} set{_initiative			= value;	}}		//!< 動的素早さ
	[System.Runtime.Serialization.IgnoreDataMember]   public int						backUpHP				{ get { return _backUpHP;																		} set{_backUpHP				= value;	}}		//!< 体力バックアップ
	/// <summary>
	/// Read-only view of backUpHP. The only way to change the value it returns is to assign
	/// backUpHP.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						HP						{ get { return backUpHP;																														} 								}		//!< 体力
	[System.Runtime.Serialization.IgnoreDataMember]   public int						attDEF					{ get { return _attDEF;																			} set{_attDEF				= value;	}}		//!< 攻撃側の防御力
	[System.Runtime.Serialization.IgnoreDataMember]   public int						defDEF					{ get { return _defDEF;																			} set{_defDEF				= value;	}}		//!< 防御側の防御力
	/// <summary>
	/// Unlike status or baseStatus, the three Panel lists are never created here; they stay null
	/// until assigned, so callers must check before adding entries.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<string>	PanelAtt				{ get { return _panelAtt;																		} set{_panelAtt				= value;	}}		//!< 攻撃値補正の積算結果リスト
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<string>	PanelDef				{ get { return _panelDef;																		} set{_panelDef				= value;	}}		//!< 防御値補正の積算結果リスト
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<string>	PanelEnv				{ get { return _panelEnv;																		} set{_panelEnv				= value;	}}		//!< 環境値補正の積算結果リスト
	[System.Runtime.Serialization.IgnoreDataMember]   public int						Absorption				{ get { return _absorption;																		} set{_absorption			= value;	}}		//!< 最終吸収値
	/// <summary>
	/// The setter caps only the upper end. Assigning 2147483647 stores 2147000000, 2147000000 is
	/// kept as is, and negative values pass through unchanged. The cap sits 483647 below
	/// int.MaxValue, and the getter returns the stored field directly.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						BattleDamages			{ get { return _damages;																		} set{_damages				= value > 2147000000 ? 2147000000 : value;	}}		//!< ターンダメージ
	/// <summary>
	/// Plain counter with no bounds or reset of its own; it is independent of BattleDamages even
	/// though the two are likely set together.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						DamageCount				{ get { return _dmgCount;																		} set{_dmgCount				= value;	}}
	[System.Runtime.Serialization.IgnoreDataMember]   public DOUBLE						Convergence				{ get { return _convergence;																	} set{_convergence			= value;	}}
	/// <summary>
	/// Plain flag; nothing in this class clears it, so it keeps its value until a caller assigns it
	/// again.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						IsBlock					{ get { return _isBlock;																		} set{_isBlock				= value;	}}		//!< ターンブロック
	[System.Runtime.Serialization.IgnoreDataMember]   public int						Recoverys				{ get { return _recoverys;																		} set{_recoverys			= value;	}}		//!< 回復
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						Revive					{ get { return _revive;																			} set{_revive				= value;	}}		//!< 復活
	[System.Runtime.Serialization.IgnoreDataMember]   public int						Resuscitation			{ get { return _resuscitation;																	} set{_resuscitation		= value;	}}		//!< 残HP率
	/// <summary>
	/// Death and Revive are separate flags with no link between them: setting one does not change
	/// the other.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						Death					{ get { return _death;																			} set{_death				= value;	}}		//!< 死亡
	/// <summary>
	/// Stored flag only; it is not computed from other members, so callers keep it in step with the
	/// state it summarizes.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						ailment					{ get { return _ailment;																		} set{_ailment				= value;	}}		//!< 状態異常が1つでもOnの時true
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						cure					{ get { return _cure;																			} set{_cure					= value;	}}		//!< 状態異常回復があった時
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						buff					{ get { return _buff;																			} set{_buff					= value;	}}		//!< 1つでもバフ
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						debuff					{ get { return _debuff;																			} set{_debuff				= value;	}}		//!< 1つでもデバフ
	[System.Runtime.Serialization.IgnoreDataMember]   public bool						friendly				{ get { return _friendly;																		} set{_friendly				= value;	}}		//!< 命中補正
	/// <summary>
	/// CheckAttackSkill, CheckDefenceSkill and trickAbility have no lazy creation and may return
	/// null. They also hold different element types: bool, int and AbilityBase.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<bool>	CheckAttackSkill		{ get { return _CheckAttackSkill;																} set{_CheckAttackSkill		= value;	}}		//!< 攻撃技チェック
	/// <summary>
	/// Plain int mode value with no range check, kept apart from the CheckAttackSkill list.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int						CheckAttackPatternMode	{ get { return _CheckAttackPatternMode;															} set{_CheckAttackPatternMode= value;	}}		//!< 攻撃技チェック
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int>	CheckDefenceSkill		{ get { return _CheckDefenceSkill;																} set{_CheckDefenceSkill	= value;	}}		//!< 防御技チェック
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<AbilityBase>	trickAbility		{ get { return _trickAbility;																	} set{_trickAbility			= value;	}}		//!< status格納クラス配列

	/// <summary>
	/// Built on first read through DataSetDef.SetInitialize&lt;int&gt;(6, 0), the same helper and
	/// default value the divTactics lists use.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> baseStatus
	{
		get
		{
			if (_baseStatus == null)
			{
				// Runs only while the field is null, so a list assigned through the setter is
				// never replaced or resized here.
				_baseStatus = DataSetDef.SetInitialize<int>(6, 0);
			}

			return _baseStatus;
		}
		set
		{
			// Assigning null is allowed; the next read then rebuilds the default list, so callers
			// never see null through this property.
			_baseStatus = value;
		}
	}

	/// <summary>
	/// The getter clamps the stored count into the MIN/MAX enableTacticsSkill bounds and saves the
	/// result; the setter stores any value unchecked.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int							enableTacticsSkill			{ get {
			// Clamps by taking Max with the lower bound, then Min with the upper. With bounds of 0
			// and 5, a stored 9 reads as 5 and a stored -2 reads as 0. If MIN were above MAX, MAX
			// would win.
			_enableTacticsSkill = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_ENABLETACTICSSKILL	,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_ENABLETACTICSSKILL	, _enableTacticsSkill));
			return _enableTacticsSkill;	} set{_enableTacticsSkill	= value;	}}		//!< 戦法変化用スキルの合計数
	/// <summary>
	/// Uses AbilityData rather than the AbilityBase of status; it is created on first read the same
	/// way and is a separate object from status.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public AbilityData				permanentStatus		{ get { _permanentStatus = _permanentStatus ?? new AbilityData(); return _permanentStatus;} set{_permanentStatus = value;	}}		//!< ステータス
	[System.Runtime.Serialization.IgnoreDataMember]   public int							shiftCount					{ get { return _shiftCount;					} set{_shiftCount						= value;	}}		//!< シフトカウンター
	/// <summary>
	/// The three divTactics lists are built with the same size constant and default, but each is
	/// its own instance, so writing to one leaves the others unchanged.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int>			divTacticsStatus	{ get{ _divTacticsStatus    = _divTacticsStatus    ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0);return _divTacticsStatus    ;} set{_divTacticsStatus    = value;	}}//!< 仕組み上のステータス
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int>			divTacticsStatusAdd	{ get{ _divTacticsStatusAdd = _divTacticsStatusAdd ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0);return _divTacticsStatusAdd ;} set{_divTacticsStatusAdd = value;	}}//!< 仕組み上のステータス
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int>			divTacticsStatusSub	{ get{ _divTacticsStatusSub = _divTacticsStatusSub ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0);return _divTacticsStatusSub ;} set{_divTacticsStatusSub = value;	}}//!< 仕組み上のステータス
	/// <summary>
	/// Auto-properties with no default, so each of the three strings reads null until assigned.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public string			divTacticsD001				{ get; set; }								//!< 戦法文字列
	[System.Runtime.Serialization.IgnoreDataMember]   public string			divTacticsD002				{ get; set; }								//!< 戦法文字列
	[System.Runtime.Serialization.IgnoreDataMember]   public string			divTacticsD003				{ get; set; }								//!< 戦法文字列
	/// <summary>
	/// Plain int fields with no bounds, unlike the clamped Calc lists below.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public int				divCure						{ get { return _divCure;			} set{_divCure						= value;	}}		//!< 回復
	[System.Runtime.Serialization.IgnoreDataMember]   public int				divTacticsForce				{ get { return _divTacticsForce;	} set{_divTacticsForce				= value;	}}		//!< どんな項目でも捻じ伏せる

	/// <summary>
	/// Every Calc property follows this shape. The getter hands the field and 2 to
	/// DataSetDef.SetList and keeps whatever it returns. It then reads and clamps indices 0 and 1,
	/// so SetList must yield at least two entries. The A group uses the MIN/MAX_BATTLESKILLWORK_A
	/// bounds.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA001
	{
		get
		{
			// The result replaces the field before the clamps run, so later reads work on the same
			// normalized list.
			_CalcA001	= DataSetDef.SetList<int>(_CalcA001,2);
			// Both entries are clamped in place and written back into the list. With A bounds of 0
			// and 100, a stored pair [150, -5] reads as [100, 0] and stays that way in the field.
			_CalcA001[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA001[0]));
			_CalcA001[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA001[1]));
			return _CalcA001;
		}
		set
		{
			// Stores the list without clamping or resizing; any out-of-range entries are corrected
			// only on the next get.
			_CalcA001 = value;
		}
	}

	/// <summary>
	/// Same pattern and A bounds as CalcA001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA002
	{
		get
		{
			// The normalized list is stored first, so the clamps below write into the list that is
			// kept.
			_CalcA002 = DataSetDef.SetList<int>(_CalcA002,2);
			_CalcA002[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA002[0]));
			_CalcA002[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA002[1]));
			return _CalcA002;
		}
		set
		{
			_CalcA002 = value;
		}
	}

	/// <summary>
	/// Same pattern and A bounds as CalcA001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA003
	{
		get
		{
			_CalcA003 = DataSetDef.SetList<int>(_CalcA003,2);
			_CalcA003[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA003[0]));
			_CalcA003[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA003[1]));
			return _CalcA003;
		}
		set
		{
			_CalcA003 = value;
		}
	}

	/// <summary>
	/// Same pattern and A bounds as CalcA001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA004
	{
		get
		{
			_CalcA004 = DataSetDef.SetList<int>(_CalcA004,2);
			_CalcA004[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA004[0]));
			_CalcA004[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA004[1]));
			return _CalcA004;
		}
		set
		{
			_CalcA004 = value;
		}
	}

	/// <summary>
	/// Same pattern and A bounds as CalcA001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA005
	{
		get
		{
			_CalcA005 = DataSetDef.SetList<int>(_CalcA005,2);
			_CalcA005[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA005[0]));
			_CalcA005[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA005[1]));
			return _CalcA005;
		}
		set
		{
			_CalcA005 = value;
		}
	}

	/// <summary>
	/// Same pattern and A bounds as CalcA001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA006
	{
		get
		{
			_CalcA006 = DataSetDef.SetList<int>(_CalcA006,2);
			_CalcA006[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA006[0]));
			_CalcA006[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA006[1]));
			return _CalcA006;
		}
		set
		{
			_CalcA006 = value;
		}
	}

	/// <summary>
	/// Last of the A group; same pattern and A bounds as CalcA001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcA007
	{
		get
		{
			_CalcA007 = DataSetDef.SetList<int>(_CalcA007,2);
			_CalcA007[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA007[0]));
			_CalcA007[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A,_CalcA007[1]));
			return _CalcA007;
		}
		set
		{
			_CalcA007 = value;
		}
	}

	/// <summary>
	/// Starts the B group: the same SetList-and-clamp pattern, with both entries limited by
	/// MIN/MAX_BATTLESKILLWORK_B instead of the A bounds.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB001
	{
		get
		{
			_CalcB001 = DataSetDef.SetList<int>(_CalcB001,2);
			// Clamps entry 0 to the B bounds and writes it back into the stored list.
			_CalcB001[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB001[0]));
			_CalcB001[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB001[1]));
			return _CalcB001;
		}
		set
		{
			_CalcB001 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB002
	{
		get
		{
			_CalcB002 = DataSetDef.SetList<int>(_CalcB002,2);
			_CalcB002[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB002[0]));
			_CalcB002[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB002[1]));
			return _CalcB002;
		}
		set
		{
			_CalcB002 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB003
	{
		get
		{
			_CalcB003 = DataSetDef.SetList<int>(_CalcB003,2);
			_CalcB003[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB003[0]));
			_CalcB003[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB003[1]));
			return _CalcB003;
		}
		set
		{
			_CalcB003 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB004
	{
		get
		{
			_CalcB004 = DataSetDef.SetList<int>(_CalcB004,2);
			_CalcB004[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB004[0]));
			_CalcB004[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB004[1]));
			return _CalcB004;
		}
		set
		{
			_CalcB004 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB005
	{
		get
		{
			_CalcB005 = DataSetDef.SetList<int>(_CalcB005,2);
			_CalcB005[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB005[0]));
			_CalcB005[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB005[1]));
			return _CalcB005;
		}
		set
		{
			_CalcB005 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB006
	{
		get
		{
			_CalcB006 = DataSetDef.SetList<int>(_CalcB006,2);
			_CalcB006[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB006[0]));
			_CalcB006[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB006[1]));
			return _CalcB006;
		}
		set
		{
			_CalcB006 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB007
	{
		get
		{
			_CalcB007 = DataSetDef.SetList<int>(_CalcB007,2);
			_CalcB007[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB007[0]));
			_CalcB007[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB007[1]));
			return _CalcB007;
		}
		set
		{
			_CalcB007 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB008
	{
		get
		{
			_CalcB008 = DataSetDef.SetList<int>(_CalcB008,2);
			_CalcB008[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB008[0]));
			_CalcB008[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB008[1]));
			return _CalcB008;
		}
		set
		{
			_CalcB008 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB009
	{
		get
		{
			_CalcB009 = DataSetDef.SetList<int>(_CalcB009,2);
			_CalcB009[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB009[0]));
			_CalcB009[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB009[1]));
			return _CalcB009;
		}
		set
		{
			_CalcB009 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB010
	{
		get
		{
			_CalcB010 = DataSetDef.SetList<int>(_CalcB010,2);
			_CalcB010[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB010[0]));
			_CalcB010[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB010[1]));
			return _CalcB010;
		}
		set
		{
			_CalcB010 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB011
	{
		get
		{
			_CalcB011 = DataSetDef.SetList<int>(_CalcB011,2);
			_CalcB011[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB011[0]));
			_CalcB011[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB011[1]));
			return _CalcB011;
		}
		set
		{
			_CalcB011 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB012
	{
		get
		{
			_CalcB012 = DataSetDef.SetList<int>(_CalcB012,2);
			_CalcB012[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB012[0]));
			_CalcB012[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB012[1]));
			return _CalcB012;
		}
		set
		{
			_CalcB012 = value;
		}
	}

	/// <summary>
	/// Same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB013
	{
		get
		{
			_CalcB013 = DataSetDef.SetList<int>(_CalcB013,2);
			_CalcB013[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB013[0]));
			_CalcB013[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB013[1]));
			return _CalcB013;
		}
		set
		{
			_CalcB013 = value;
		}
	}

	/// <summary>
	/// Last of the B group; same pattern and B bounds as CalcB001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcB014
	{
		get
		{
			_CalcB014 = DataSetDef.SetList<int>(_CalcB014,2);
			_CalcB014[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB014[0]));
			_CalcB014[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B,_CalcB014[1]));
			return _CalcB014;
		}
		set
		{
			_CalcB014 = value;
		}
	}

	/// <summary>
	/// C group: both entries are clamped to MIN/MAX_BATTLESKILLWORK_C.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcC001
	{
		get
		{
			_CalcC001 = DataSetDef.SetList<int>(_CalcC001,2);
			_CalcC001[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C,_CalcC001[0]));
			_CalcC001[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C,_CalcC001[1]));
			return _CalcC001;
		}
		set
		{
			_CalcC001 = value;
		}
	}

	/// <summary>
	/// Uses the same C bounds as CalcC001 but its own backing list, so the two pairs are stored and
	/// clamped independently.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcC001_2
	{
		get
		{
			_CalcC001_2 = DataSetDef.SetList<int>(_CalcC001_2,2);
			_CalcC001_2[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C,_CalcC001_2[0]));
			_CalcC001_2[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C,_CalcC001_2[1]));
			return _CalcC001_2;
		}
		set
		{
			_CalcC001_2 = value;
		}
	}

	/// <summary>
	/// D group: both entries use MIN/MAX_BATTLESKILLWORK_D.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcD001
	{
		get
		{
			_CalcD001 = DataSetDef.SetList<int>(_CalcD001,2);
			_CalcD001[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D,_CalcD001[0]));
			_CalcD001[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D,_CalcD001[1]));
			return _CalcD001;
		}
		set
		{
			_CalcD001 = value;
		}
	}

	/// <summary>
	/// Same pattern and D bounds as CalcD001.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcD002
	{
		get
		{
			_CalcD002 = DataSetDef.SetList<int>(_CalcD002,2);
			_CalcD002[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D,_CalcD002[0]));
			_CalcD002[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D,_CalcD002[1]));
			return _CalcD002;
		}
		set
		{
			_CalcD002 = value;
		}
	}

	/// <summary>
	/// Mixed bounds: entry 0 uses the D bounds like CalcD001, but entry 1 does not.
	/// </summary>
	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcD003
	{
		get
		{
			_CalcD003 = DataSetDef.SetList<int>(_CalcD003,2);
			_CalcD003[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D,_CalcD003[0]));
			// Entry 1 is clamped to MIN/MAX_DIVISIONDATA_BARRIER rather than the D bounds. A value
			// that is valid for entry 0 may be cut here, and the reverse also holds.
			_CalcD003[1]= System.Math.Min(DataSetDef.MAX_DIVISIONDATA_BARRIER,System.Math.Max(DataSetDef.MIN_DIVISIONDATA_BARRIER,_CalcD003[1]));
			return _CalcD003;
		}
		set
		{
			_CalcD003 = value;
		}
	}

	[System.Runtime.Serialization.IgnoreDataMember]   public System.Collections.Generic.List<int> CalcD004
	{
		get
		{
			// Uses its own D004 bounds for both entries, not the shared D bounds of CalcD001 to
			// CalcD003.
			_CalcD004 = DataSetDef.SetList<int>(_CalcD004,2);
			// Same Max-then-Min clamp as the other Calc getters, applied with the D004 limits and
			// written back into the stored list.
			_CalcD004[0]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D004,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D004,_CalcD004[0]));
			_CalcD004[1]= System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D004,System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D004,_CalcD004[1]));
			return _CalcD004;
		}
		set
		{
			_CalcD004 = value;
		}
	}


	////////////////////////////////////////////////////////////////
	///
	/// コンストラクタ
	///
	////////////////////////////////////////////////////////////////
	public BattleSkillWork(){}

	////////////////////////////////////////////////////////////////
	///
	/// コピーコンストラクタ
	///
	////////////////////////////////////////////////////////////////
	public BattleSkillWork(BattleSkillWork dat){}
}
}
