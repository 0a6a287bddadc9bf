/*
 * Holds one battle target choice (side, division index, unit indices, two strings and two flags)
 * and turns it into the actual division and unit objects. Every constructor goes through Set,
 * which calls one setter per field. Reading divNo and unitNo corrects the stored value and writes
 * it back. ENABLE reports whether side, division and first unit are all set.
 * SetToBattleSelectTarget picks the player or enemy list relative to the acting dominion.
 * GetTargetUnitData picks the attacker or defender list and drops units that CheckUnit rejects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System;

namespace DataSet
{
	/// <summary>
	/// 戦闘選択時ターゲットデータ
	/// </summary>
	[DataContractAttribute]
	public class BattleSelectTarget
	{
		[IgnoreDataMember]
		private DataSetDef.ENUM_BATTLE_SIDE_ATTDEF _side;

		[IgnoreDataMember]
		private int _divNo;

		[IgnoreDataMember]
		private List<int> _unitNo;

		[IgnoreDataMember]
		private string _targetStr;

		[IgnoreDataMember]
		private string _modeStr;

		[IgnoreDataMember]
		private bool _flgJ007;

		[IgnoreDataMember]
		private bool _flgJ031;

		public BattleSelectTarget()
		{
			_side = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.無し;
			// Starts at NON_UNITDATA_DIVISION, which is also the lower bound the divNo getter
			// clamps to.
			_divNo = DataSetDef.NON_UNITDATA_DIVISION;
			_unitNo = new List<int>();
			_targetStr = DataSetDef.NULL;
			_modeStr = DataSetDef.NULL;
			_flgJ007 = false;
			_flgJ031 = false;
		}
		public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, int unitno, string targetstr, string modestr)
		{
				// The single-unit constructors wrap the number in a one-element list; if it equals
				// NONINDEX, SetUnitNo skips it, unitNo stays empty and ENABLE is false.
				DataSetDef.ENUM_BATTLE_SIDE_ATTDEF _sid = sid;
				int _divno = divno;
				List<int> _unitno = new List<int>();
				_unitno.Add(unitno);
				Set(_sid, _divno, _unitno, targetstr, modestr, false, false);
		}
		public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, int unitno, string targetstr, string modestr, bool flgj031)
		{
			DataSetDef.ENUM_BATTLE_SIDE_ATTDEF _sid = sid;
			int _divno = divno;
			List<int> _unitno = new List<int>();
			_unitno.Add(unitno);
			Set(_sid, _divno, _unitno, targetstr, modestr, false, flgj031);
		}
		public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, int unitno, string targetstr, string modestr, bool flgj007, bool flgj031)
		{
			DataSetDef.ENUM_BATTLE_SIDE_ATTDEF _sid = sid;
			int _divno = divno;
			List<int> _unitno = new List<int>();
			_unitno.Add(unitno);
			Set(_sid, _divno, _unitno, targetstr, modestr, flgj007, flgj031);
		}
		public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, List<int> unitno, string targetstr, string modestr)
		{
			Set(sid, divno, unitno, targetstr, modestr, false, false);
		}
		public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, List<int> unitno, string targetstr, string modestr, bool flgj031)
		{
			Set(sid, divno, unitno, targetstr, modestr, false, flgj031);
		}
		public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, List<int> unitno, string targetstr, string modestr, bool flgj007, bool flgj031)
		{
			Set(sid, divno, unitno, targetstr, modestr, flgj007, flgj031);
		}

		// ターゲット側
		[IgnoreDataMember]
		public DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side
		{
			get { return _side; }
			set { _side = value; }
		}
		// ターゲット部隊
		[IgnoreDataMember]
		public int divNo
		{
			set { _divNo = value; }
			// Clamps to the range NON_UNITDATA_DIVISION to MAX_BATTLECALC_BATTLEDIVISION_POSITION
			// and stores the result, so a value set above the maximum reads back, and stays, as
			// the maximum; the setter itself stores any value.
			get { return _divNo = Math.Min(DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_POSITION, Math.Max(DataSetDef.NON_UNITDATA_DIVISION, _divNo)); }
		}
		// ターゲットユニット
		[IgnoreDataMember]
		public List<int> unitNo
		{
			get
			{
				List<int> ret;
				// A null list is replaced by a new empty one and kept in the field, so items added
				// through this getter stay in the object.
				ret = _unitNo ?? new List<int>();
				return _unitNo = ret;
			}
			set { _unitNo = value; }
		}

		//BattleSelectTargetの内容をxmlにかくため、文字列情報を確保する用に用意
		[IgnoreDataMember]
		public string targetStr
		{
			get { return _targetStr.NTCheckStr(DataSetDef.STR_EFFECT_TARGET); }
			set { _targetStr = value; }
		}

		[IgnoreDataMember]
		public string modeStr
		{
			get { return _modeStr.NTCheckStr(DataSetDef.STR_CHECKATTACKSKILL); }
			set { _modeStr = value; }
		}

		[IgnoreDataMember]
		public bool flgJ007
		{
			get { return _flgJ007; }
			set { _flgJ007 = value; }
		}

		[IgnoreDataMember]
		public bool flgJ031
		{
			get { return _flgJ031; }
			set { _flgJ031 = value; }
		}

		public bool ENABLE
		{
			get
			{
				// Only the first unit entry is tested; divNo is compared after the getter's clamp.
				return (side != DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.無し && divNo > DataSetDef.NONINDEX && unitNo.Count > 0 && unitNo[0] > DataSetDef.NONINDEX) ? true : false;
			}
		}

		/// <summary>
		/// ID設定
		/// </summary>
		/// <param name="sid">戦闘時スライドアタック側 0=攻撃側 1=防御側</param>
		/// <param name="divno">対象とする部隊番号</param>
		/// <param name="unitno">対象とするユニット番号</param>
		/// <param name="targetstr">効果対象文字列</param>
		/// <param name="modestr">チェック時のスキルタイプ 攻撃or防御</param>
		public void Set(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid, int divno, List<int> unitno, string targetstr, string modestr, bool flgj007, bool flgj031)
		{
			// SetUnitNo appends to the current list rather than replacing it, so calling Set on an
			// existing object adds the new units after the old ones.
			SetSide(sid);
			SetDivNo(divno);
			SetUnitNo(unitno);
			SetTargetStr(targetstr);
			SetModeStr(modestr);
			SetFlgJ007(flgj007);
			SetFlgJ031(flgj031);
		}
		public void SetSide(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF sid)
		{
			_side = sid;
		}
		public void SetDivNo(int divno)
		{
			_divNo = divno;
		}
		public void SetUnitNo(List<int> unitno)
		{
			// Null or empty input leaves the list unchanged, and NONINDEX entries are skipped, so
			// the stored list can be shorter than the input.
			if (unitno != null && unitno.Count > 0)
			{
				//無効な値ではなかったら
				for (int i = 0; i < unitno.Count; ++i)
				{
					if (unitno[i] == DataSetDef.NONINDEX) { continue; }
					unitNo.Add(unitno[i]);
				}
			}
		}
		public void SetTargetStr(string targetstr)
		{
			_targetStr = targetstr;
		}
		public void SetModeStr(string modestr)
		{
			_modeStr = modestr;
		}
		public void SetFlgJ007(bool flgj007)
		{
			_flgJ007 = flgj007;
		}
		public void SetFlgJ031(bool flgj031)
		{
			_flgJ031 = flgj031;
		}
		/// <summary>
		/// BattleSelectId型情報を取り出す
		/// </summary>
		/// <param name="fromDominion">0 = player, 1 = Enemy </param>
		/// <param name="btl_Player">プレイヤーデータリスト</param>
		/// <param name="btl_Enemy">敵プレイヤーリスト</param>
		/// <param name="todiv">ターゲットとなる部隊情報</param>
		/// <param name="to">ターゲットとなるユニット情報</param>
		/// <param name="initFlg">内部をinitするか否か...1処理につき一度だけoneshotで初期化が必要であるため、１ターン内での処理開始時にtrue</param>
		public void SetToBattleSelectTarget(int fromDominion, List<DataSet.DivisionData> btl_Player, List<DataSet.DivisionData> btl_Enemy, ref List<DivisionData> todiv, ref List<UnitData> to, bool initFlg)
		{
			// With initFlg the caller's lists are replaced by new ones; without it results are
			// appended, so several targets can be gathered into the same lists across calls.
			if (initFlg)
			{
				todiv = new List<DivisionData>();
				to = new List<UnitData>();
			}
			// The side is relative to the actor. A defending-side target seen from dominion 0 uses
			// the enemy list, and side value 0 seen from a nonzero dominion also uses the enemy
			// list. Every other case uses the player list; for example, fromDominion 1 with side
			// 防御側 resolves to btl_Player.
			List<DataSet.DivisionData> tl = (side == DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側 && fromDominion == 0) || (side == 0 && fromDominion != 0) ? btl_Enemy : btl_Player;

            if (divNo > DataSetDef.NONINDEX)
            {//ニュートラルではなかったら
                // divNo and every unitNo entry are used directly as indexes, so they must lie
                // within tl and that division's unit list.
                todiv.Add(tl[divNo]);
                for (int i = 0; i < unitNo.Count; i++)
                {
                    to.Add(tl[divNo].unit[unitNo[i]]);
                }
            }
		}

		/// <summary>
		/// 対象のUnitDataListを得る
		/// </summary>
		/// <param name="attdd">攻撃側Div</param>
		/// <param name="defdd">防御側Div</param>
		/// <returns></returns>
		public List<DataSet.UnitData> GetTargetUnitData(List<DataSet.DivisionData> attdd, List<DataSet.DivisionData> defdd)
		{
			DataSet.DivisionData tardd;
			// Same lookup, with the resolved division thrown away.
			return GetTargetUnitData(attdd, defdd, out tardd);
		}
		public List<DataSet.UnitData> GetTargetUnitData(List<DataSet.DivisionData> attdd, List<DataSet.DivisionData> defdd, out DataSet.DivisionData tardd)
		{
			tardd = null;
			List<DataSet.UnitData> ret = new List<DataSet.UnitData>();
			// Side value 0 picks the attacker list and 防御側 picks the defender list. Any other
			// side, such as 無し, gives null, so the method returns an empty list and tardd stays
			// null.
			List<DataSet.DivisionData> buff = side == 0 ? attdd : side == DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側 ? defdd : null;
			// Only the upper bound is checked here; the lower end relies on the divNo getter's
			// clamp.
			if (buff != null && divNo < buff.Count)
			{//対象側Div情報が存在し、効果対象のdivNoが上限内だったら
				tardd = buff[divNo];
				for (int i = 0; i < unitNo.Count; i++)
				{
					// The result can be shorter than unitNo, and tardd is still set even when no
					// unit passes.
					if (tardd.CheckUnit(unitNo[i]))
					{//ユニットが戦闘不能では無かったら
						ret.Add(tardd.unit[unitNo[i]]);
					}
				}
			}
			return ret;
		}
	}
}
