namespace SkillConfig
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;

	using DataSet;

	/// <summary>
	/// スキルデータのコントロール.
	/// </summary>
	[DataContract]
	public class SkillDataControl : DataSetBase
	{
		#region leagacy
		/// <summary>
		/// Save form of `skills`. Both lists are rebuilt from it by SetSkillBaseAll and
		/// SetSkillTypeAll, so changes to `skills` reach them only after those run.
		/// </summary>
		[DataMember]
		public List<SkillSaveData> sv_skillBase;

		[DataMember]
		public List<string> sv_skillType;
		#endregion

		/// <summary>
		/// Not serialized. After loading, SetSkillsFromType rebuilds it from sv_skillType and
		/// sv_skillBase.
		/// </summary>
		[IgnoreDataMember]
		public SkillsControl skills;

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SkillConfig.SkillDataControl"/> class.
        /// </summary>
        public SkillDataControl()
		{
			sv_skillBase = new List<SkillSaveData>();
			sv_skillType = new List<string>();

			skills = new SkillsControl();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SkillConfig.SkillDataControl"/> class.
		/// </summary>
		/// <param name="dat">Dat.</param>
		public SkillDataControl(SkillDataControl dat)
		{
			// Set assigns all three fields, so the copy needs no other initialisation.
			Set(dat);
		}
		#endregion

		#region SetData
		/// <summary>
		/// Set the specified dat.
		/// </summary>
		/// <param name="dat">Dat.</param>
		public void Set(SkillDataControl dat)
		{
			// New lists are made so the copy shares no list with dat. Save entries are copied
			// through the SkillSaveData copy constructor.
			sv_skillType = new List<string> ();
			foreach (string st in dat.sv_skillType) {
				sv_skillType.Add (st);
			}
			skills = new SkillsControl (dat.skills);

			sv_skillBase = new List<SkillSaveData>();
			foreach (SkillSaveData ssd in dat.sv_skillBase) {
				sv_skillBase.Add (new SkillSaveData (ssd));
			}
		}

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear() {
			skills = new SkillsControl ();

			sv_skillBase = new List<SkillSaveData> ();
			sv_skillType = new List<string> ();
		}

		/// <summary>
		/// Dels the skill.
		/// </summary>
		/// <returns><c>true</c>, if skill was deled, <c>false</c> otherwise.</returns>
		/// <param name="sid">Sid.</param>
		/// <param name="args">Arguments.</param>
		public bool DelSkill(string sid, params int[] args) {
			// args narrows the match: [index], [index, mode] or [index, mode, power], where a
			// negative mode is ignored. Any other length matches by id alone. Only the first match
			// is removed.
			int del = -1;
			if (sid != DataSetDef.NULL && skills != null && skills.skill != null) {
				switch (args.Length) {
				case 1:
					del = skills.skill.FindIndex (
						delegate(SkillBase _s) {
							return (_s.id == sid && _s.index == args[0]);
						}
					);
					break;
				case 2:
					if (args [1] > -1) {
						del = skills.skill.FindIndex (
							delegate(SkillBase _s) {
								return (_s.id == sid && _s.index == args[0] && _s.mode == (SkillBase.SkillMode)args[1]);
							}
						);
					} else {
						del = skills.skill.FindIndex (
							delegate(SkillBase _s) {
								return (_s.id == sid && _s.index == args[0]);
							}
						);
					}
					break;
				case 3:
					if (args [1] > -1) {
						del = skills.skill.FindIndex (
							delegate(SkillBase _s) {
								return (_s.id == sid && _s.index == args[0] && _s.mode == (SkillBase.SkillMode)args[1] && _s.power == args[2]);
							}
						);
					} else {
						del = skills.skill.FindIndex (
							delegate(SkillBase _s) {
								return (_s.id == sid && _s.index == args[0] && _s.power == args[2]);
							}
						);
					}
					break;
				default:
					del = skills.skill.FindIndex (
						delegate(SkillBase _s) {
							return (_s.id == sid);
						}
					);
					break;
				}

				if (del > -1) {
					skills.skill.RemoveAt (del);

					// The save lists are rebuilt only after a removal.
					SetSkillBaseAll ();
					SetSkillTypeAll ();
				}
			}

			// False when nothing was removed, including when sid is DataSetDef.NULL or the skill
			// list is null.
			return (del == -1 ? false : true);
		}

		/// <summary>
		/// スキルの情報保存データを保存直前にセット.
		/// </summary>
		public void SetSkillBaseAll() {
			sv_skillBase = skills.GetSkillBase ();
		}

		/// <summary>
		/// スキルタイプ一覧の保存直前にセット.
		/// </summary>
		public void SetSkillTypeAll() {
			sv_skillType = skills.GetSkillType ();
		}

		/// <summary>
		/// 保有スキルアクティブ・パッシブ.
		/// </summary>
		/// <returns>The skill.</returns>
		/// <param name="s">S.</param>
		public SkillBase AddSkills(string s, params int[] args) {
			// These short overloads pass SetFlg false, so the save lists are not refreshed. Call
			// SetSkillBaseAll and SetSkillTypeAll before saving.
			return AddSkills (s, false, null, null, args);
		}
		public SkillBase AddSkills(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args) {
			// Returns the found skill even when `skills` is null and nothing was added. Returns
			// null when the lookup fails.
			SkillBase baseS = skillListC.getClassFindType (s);

			if (skills != null && baseS != null) {
				skills.AddSkill (baseS, args);

				SetSkillBase (baseS, SetFlg, unitFrom, unitTo);
			}
			return baseS;
		}

		/// <summary>
		/// 保有スキルアクティブ・パッシブ.
		/// </summary>
		/// <returns>The skill identifier.</returns>
		/// <param name="s">S.</param>
		public SkillBase AddSkillsId(string s, params int[] args) {
			return AddSkillsId (s, false, null, null, args);
		}
		public SkillBase AddSkillsId(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args) {
			SkillBase baseS = skillListC.getClassFindId (s);

			if (skills != null && baseS != null) {
				skills.AddSkill (baseS, args);

				SetSkillBase (baseS, SetFlg, unitFrom, unitTo);
			}
			return baseS;
		}

		/// <summary>
		/// 保有スキルアクティブ・パッシブ.
		/// </summary>
		/// <returns>The skill name.</returns>
		/// <param name="s">S.</param>
		public SkillBase AddSkillsName(string s, params int[] args) {
			return AddSkillsName (s, false, null, null, args);
		}
		public SkillBase AddSkillsName(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args) {
			SkillBase baseS = skillListC.getClassFindName (s);

			if (skills != null && baseS != null) {
				skills.AddSkill (baseS, args);

				SetSkillBase (baseS, SetFlg, unitFrom, unitTo);
			}
			return baseS;
		}

		/// <summary>
		/// 保有スキルアクティブ・パッシブ。Compatible(add space at the end of skillID).
		/// </summary>
		/// <returns>The skill identifier comp.</returns>
		/// <param name="s">S.</param>
		public SkillBase AddSkillsIdComp(string s, params int[] args) {
			return AddSkillsIdComp (s, false, null, null, args);
		}
		public SkillBase AddSkillsIdComp(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args) {
			SkillBase baseS = skillListC.getClassFindId (s);

			if (skills != null && baseS != null) {
				skills.AddSkill (baseS, args);

				SetSkillBase (baseS, SetFlg, unitFrom, unitTo);
			}
			return baseS;
		}

		/// <summary>
		/// スキルに効果先・固定値等の整合性付与.
		/// </summary>
		/// <param name="sb">Sb.</param>
		/// <param name="SetFlg">If set to <c>true</c> set flg.</param>
		/// <param name="unitFrom">Unit from.</param>
		/// <param name="unitTo">Unit to.</param>
		void SetSkillBase(SkillBase sb, bool SetFlg, UnitData unitFrom, List<UnitData> unitTo) {
			// Links the skill to its source division and target divisions. Nothing is linked
			// unless unitFrom has an index, but SetFlg still refreshes the save lists.
			DivisionData ddFrom = null;
			List<DivisionData> ddTo = new List<DivisionData> ();

			if (sb != null) {
				if (unitFrom != null && unitFrom.index > DataSetDef.NONINDEX) {
					if (unitFrom.division > DataSetDef.NONINDEX && unitFrom.dominion > -1) {
						if (unitFrom.PLAYER) {
							ddFrom = divisionD.player.Find (
								delegate(DivisionData _dd) {
									return (_dd.index == unitFrom.division);
								}
							);
						} else {
							ddFrom = divisionD.enemy.Find (
								delegate(DivisionData _dd) {
									return (_dd.index == unitFrom.division);
								}
							);
						}

						sb.SetDominion (unitFrom.dominion);
					}

					// unitTo must not be null once unitFrom has an index. Targets without a
					// division or dominion are skipped, and a failed Find adds null to ddTo.
					foreach (UnitData ud in unitTo) {
						if (ud.division > DataSetDef.NONINDEX && ud.dominion > -1) {
							if (ud.PLAYER) {
								ddTo.Add (divisionD.player.Find (
									delegate(DivisionData _dd) {
										return (_dd.index == ud.division);
									}
								));
							} else {
								ddTo.Add (divisionD.enemy.Find (
									delegate(DivisionData _dd) {
										return (_dd.index == ud.division);
									}
								));
							}
						}
					}

					sb.setBase (ddFrom, ddTo, unitFrom, unitTo, -1, -1);
				}

				if (SetFlg) {
					SetSkillBaseAll ();
					SetSkillTypeAll ();
				}
			}
		}

		/// <summary>
		/// Dec all skills.
		/// </summary>
		public void Dec() {
			// sv_skillBase must hold at least SkillCount entries in the same order. Every count
			// drops by one, then Del(-1) removes those at zero or below.
			for (int i = 0; i < skills.SkillCount; i++) {
				sv_skillBase [i].ExchangeStr (SkillSaveData.ENUM_Locate.id, SkillSaveData.ENUM_Locate.count, skills.Dec (i).ToString ());
			}

			Del (-1);
		}

		/// <summary>
		/// Dec the specified idx.
		/// </summary>
		/// <param name="idx">Index.</param>
		public void Dec(int idx) {
			int res = skills.Dec (idx);
			sv_skillBase [idx].ExchangeStr (SkillSaveData.ENUM_Locate.id, SkillSaveData.ENUM_Locate.count, res.ToString ());

			// A single skill is removed as soon as its count reaches zero or below.
			if (res <= 0) {
				Del (idx);
			}
		}

		/// <summary>
		/// Del the specified idx.
		/// </summary>
		/// <param name="idx">Index.</param>
		public void Del(int idx) {
			// With idx -1, this walks from last to first and removes only skills whose count is at
			// or below zero. Walking backwards keeps unvisited indices valid: counts [1,0,0]
			// remove indices 2 and then 1. Any other idx is removed unconditionally.
			int maxC = (idx == -1 ? skills.SkillCount - 1 : idx);

			for (int i = maxC; i >= (idx == -1 ? 0 : idx); i--) {
				if (idx > -1 || skills.GetCount (i) <= 0) {
					skills.Del (i);
				}
			}

			SetSkillBaseAll ();
			SetSkillTypeAll ();
		}

		/// <summary>
		/// Del the specified sid, idx and dom.
		/// </summary>
		/// <param name="sid">Sid.</param>
		/// <param name="idx">Index.</param>
		/// <param name="dom">Dom.</param>
		public void Del(string sid, int idx, int dom) {
			skills.Del (sid, idx, dom);

			SetSkillBaseAll ();
			SetSkillTypeAll ();
		}

		/// <summary>
		/// Del2 the specified idx and dom.
		/// </summary>
		/// <param name="idx">Index.</param>
		/// <param name="dom">Dom.</param>
		public void Del2(int idx, int dom) {
			skills.Del2 (idx, dom);

			SetSkillBaseAll ();
			SetSkillTypeAll ();
		}

		/// <summary>
		/// Del3 the specified idx and dtype.
		/// </summary>
		/// <param name="idx">Index.</param>
		/// <param name="dtype">Dtype.</param>
		public void Del3(int idx, int dtype) {
			skills.Del3 (idx);

			SetSkillBaseAll ();
			SetSkillTypeAll ();
		}

		/// <summary>
		/// 所持していないユニットスキルを削除する
		/// </summary>
		public void DelUnSkillE()
		{
		}

		/// <summary>
		/// Dels the Q skill.
		/// </summary>
		public void DelQSkill()
		{
			// Only refreshes the save lists from `skills`.
			SetSkillBaseAll ();
			SetSkillTypeAll ();
		}
		#endregion

		#region DataOut
		/// <summary>
		/// Gets the unit skill.
		/// </summary>
		/// <returns>The unit skill.</returns>
		public List<string> GetUnitPassive()
		{
			// Flat list of pairs, id then name, so its length is twice the number of passive
			// skills.
			List<string> unitSIdList = new List<string>();

			foreach (SkillBase skill in skills.GetPassiveSkill())
			{
				unitSIdList.Add(skill.id);
				unitSIdList.Add(skill.name);
			}

			return unitSIdList;
		}

		/// <summary>
		/// Gets the active skill.
		/// </summary>
		/// <returns>The active skill.</returns>
		public List<string> GetActiveSkill()
		{
			List<string> unitSIdList = new List<string>();

			foreach (SkillBase skill in skills.GetActiveSkill())
			{
				unitSIdList.Add(skill.id);
				unitSIdList.Add(skill.name);
			}

			return unitSIdList;
		}

		/// <summary>
		/// スキル画面で表示するアクティブスキルを抽出
		/// </summary>
		/// <returns>The active skill view.</returns>
		/// <param name="dataType">Data type.</param>
		public List<string> GetActiveSkillView(int dataType)
		{
			List<string> unitSIdList = new List<string>();

			foreach (SkillBase skill in skills.GetActiveSkill())
			{
				// Only Active0 to Active4 are listed, by id alone.
				if (skill.type == SkillBase.SkillType.Active0 || skill.type == SkillBase.SkillType.Active1 || skill.type == SkillBase.SkillType.Active2 || skill.type == SkillBase.SkillType.Active3 || skill.type == SkillBase.SkillType.Active4)
				{
					unitSIdList.Add(skill.id);
				}
			}

			return unitSIdList;
		}

		/// <summary>
		/// スキル画面で表示するパッシブスキルを抽出
		/// </summary>
		/// <returns>The passive skill view.</returns>
		public List<string> GetPassiveSkillView()
		{
			List<string> unitSIdList = new List<string>();

			foreach (SkillBase skill in skills.GetPassiveSkill())
			{
				if (skill.mode != SkillBase.SkillMode.ItemSkill) {//アイテム付与スキルはスキル詳細画面やスキル獲得画面では除外
					// Only Passive0 to Passive9 are listed.
					if (skill.type == SkillBase.SkillType.Passive0 || skill.type == SkillBase.SkillType.Passive1 || skill.type == SkillBase.SkillType.Passive2 || skill.type == SkillBase.SkillType.Passive3 || skill.type == SkillBase.SkillType.Passive4 || skill.type == SkillBase.SkillType.Passive5 || skill.type == SkillBase.SkillType.Passive6 || skill.type == SkillBase.SkillType.Passive7 || skill.type == SkillBase.SkillType.Passive8 || skill.type == SkillBase.SkillType.Passive9) {
						unitSIdList.Add (skill.id);
					}
				}
			}

			return unitSIdList;
		}

		/// <summary>
		/// Rebuilds `skills` after loading. sv_skillType[i] and sv_skillBase[i] must describe the
		/// same skill. Each skill is added with index -1, then LoadSet gives it its saved state.
		/// </summary>
		public void SetSkillsFromType()
		{
			skills = new SkillsControl ();

			//with class SkillType from sv_skillType
			for (int i = 0; i < sv_skillType.Count; i++) {
				AddSkills (sv_skillType [i], new int[]{ -1 });
				skills.LoadSet (i, sv_skillBase [i]);

				//sv_skillBaseのセット
				sv_skillBase.Add(new SkillSaveData());
				sv_skillBase[i].SetDataObject(skills.skill[i]);
			}
		}
		#endregion
	}
}
