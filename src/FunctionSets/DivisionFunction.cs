/*
 * Keeps the player and enemy division rosters in the shared user save data consistent as units
 * move, divisions form or disband, and turns pass. DivUnitData bundles a division, a unit and the
 * unit's slot numbers. Each division holds six unit slots in divs, with -1 marking an empty slot.
 * SetUnitDivision clears a unit from every player division through RejectUnitDivision before
 * placing it. Copies kept in playerStor let a division's layout be saved, restored and reset, and
 * the turn methods update reinforcements, map presence and recovery.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


using DataSet;

namespace FunctionSets
{
	/* 師団ユニットデータ */
	public class DivUnitData
	{
		public DivisionData	division;	//	師団データ
		public UnitData		unit;		//	ユニットデータ
		public int			num;		//	position
		public int			pos;		//	location
		public string		token;
		public bool			leader;
		public int			mother;
		public bool[]		numLock;

		/// <summary>
		/// One-based form of num, so the -1 set by the UnitData constructor gives 0.
		/// </summary>
		public int		nump		{ get { return num + 1; } }
		public bool		IsDivision	{ get { return division != null; } }
		public bool		IsUnit		{ get { return unit     != null; } }

		//	CTOR
		public DivUnitData()
		{
			division	= null;
			unit		= null;
			num			= (int)DataSetDef.NONINDEX;
			pos			= (int)DataSetDef.NONINDEX;
			token		= string.Empty;
			leader		= false;
			mother		= -1;
			numLock		= new bool[2];
		}

		public DivUnitData(DivisionData dv, UnitData u, int d, int p, string t, bool l)
		{
			division	= dv;
			unit		= u;
			num			= d;
			pos			= p;
			token		= t;
			leader		= l;
			numLock		= new bool[2];
		}

		public DivUnitData(UnitData u)
		{
			division	= null;
			unit		= u;
			num			= -1;
			pos			= -1;
			token		= string.Empty;
			leader		= false;
			numLock		= new bool[2];
		}
	}

	/* 師団情報更新クラス */
	public class DivisionFunction : FunctionSetBase
	{
		// 確認ダイアログ文字列指定
		public string ClearDivisionDialog		= "師団を解散しますか？";		// 師団解散文字列
		public string ClearAllDivisionDialog	= "全師団を解散しますか？";		// 全師団解散文字列

		//--------------------------------------------------------------------------------
		//
		//	initialize
		//
		//--------------------------------------------------------------------------------
		public DivisionFunction() 
		{ 
		}

		// 師団画面の作戦設定
		public void SetDivisionTarget(int di)
		{
			int target = _user.divisions.player[di].target;
			// Cycles the strategy through 0, 1 and 2; for example, a target of 2 becomes 3 % 3 =
			// 0.
			target = ++target % 3;
			_user.divisions.player[di].target = target;
		}

		public void AllDivisionTarget(int ix)
		{
			for(int i=0;i<_user.divisions.player.Count;i++) 
			{
				DivisionData dv = _user.divisions.player[i];
				// Divisions with no leader, which SetLeaderIntegrity marks with -1 when all slots
				// are empty, keep their current target.
				if(dv.leader != -1)
				{
					dv.target = ix;
				}
			}
		}

		// 師団維持費の取得
		public int[] GetDivisionCost(DivisionData dv)
		{
			// Holds one total per payment category. A unit whose pay value falls outside 0 to 2 is
			// left out, and empty slots are skipped.
			int[] pay = new int[3];

			for(int cnt=0;cnt<dv.unit.Count;cnt++)
			{
				if(dv.CheckUnit(cnt) == false)
				{
					continue;	// 空のところは除外
				}
				if((dv.unit[cnt].unitDatas.pay > -1) && (dv.unit[cnt].unitDatas.pay < pay.Length))
				{
					pay[dv.unit[cnt].unitDatas.pay] += dv.unit[cnt].Payment((int)DataSetDef.PAYMENTS.INITIAL);
				}
			}
			return pay;
		}

		// 師団の中に移動可能かのチェック（掲示板、入院移動時に使用）
		public void RejectUnitDivision(int fn)
		{
			for(int i=0;i<_user.divisions.player.Count;i++) 
			{
				DivisionData dv = _user.divisions.player[i];
				// Stops at the first matching slot in each division but keeps scanning the other
				// divisions.
				for (int cnt=0; cnt<(int)DataSetDef.DIVISIONS.MAX; cnt++)
				{
					if(dv.divs[cnt] == fn)
					{
						dv.RemovePlayerUnit(cnt);
						break;
					}
				}
			}
		}

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	師団解散
		//	処理内容：	解散可能な師団は解散する。
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public void ClearDivision(DivisionData dv)
		{
			for (int cnt = 0; cnt < dv.unit.Count; cnt++)
			{
				dv.RemovePlayerUnit(cnt);
			}
		}

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	全師団解散
		//	処理内容：	解散可能な師団は解散する。
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public void ClearAllDivision()
		{
			// Only divisions that have a leader and are not IsPositionEnable are disbanded. This
			// method reads UserDataSet.Save directly rather than _user.
			for (int index = 0; index < UserDataSet.Save.divisions.player.Count; index++)
			{
				DivisionData dv = UserDataSet.Save.divisions.player[index];
				if (dv.IsLeader && !dv.IsPositionEnable)
				{
					ClearDivision(dv);
				}
			}
		}

		//
		// 確認用師団データ
		//
		// 一時保存
		public void StorTempDivs(int n, int d)
		{
			DivisionData dv = _user.divisions.player[d];

	        // Copies the leader and all six slot values into store slot n, which RestorTempDivs
	        // later reads and ResetTempDivs clears.
	        _user.divisions.playerStor[n].leader = dv.leader;

			for (int i = 0; i < (int)DataSetDef.DIVISIONS.MAX; i++) 
			{
				_user.divisions.playerStor[n].divs[i] = dv.divs[i];
			}
			Debug.Log (StringExtensions.Params("StorTempDivs({0}) = {1}:{2}:{3}:{4}:{5}:{6}",
				n,
				_user.divisions.playerStor[n].divs[0],
				_user.divisions.playerStor[n].divs[1],
				_user.divisions.playerStor[n].divs[2],
				_user.divisions.playerStor[n].divs[3],
				_user.divisions.playerStor[n].divs[4],
				_user.divisions.playerStor[n].divs[5]));
		}

        // 復帰
        public void RestorTempDivs(int n, int d)
		{
			DivisionData dv = _user.divisions.player[d];

			// 予備状態のユニットを取得する。
			if (!dv.IsPositionEnable)
			{
				int[] dd = new int[6] { -1, -1, -1, -1, -1, -1 };
				for (int i=0; i<(int)DataSetDef.DIVISIONS.MAX; i++) 
				{
					int di = _user.divisions.playerStor[n].divs[i];
					UnitData u = _user.unitData.player.Find(a => a.index == di);
					if (u != null)
					{
						if (u.IsStandbyEnable)
						{
							RejectUnitDivision(di);
							dd[i] = di;
						}
					}
				}

				for(int i=0;i<(int)DataSetDef.DIVISIONS.MAX;i++) 
				{
					if (dd[i] != -1){
						UnitData u = _user.unitData.player.Find(a => a.index == dd[i]);
						if ((u != null) && (u.release == (int)DataSetDef.RELEASE.ENABLE) && (u.IsStandbyEnable))
						{
							dv.divs[i] = dd[i];
						}
					}
				}
			}
		}

		// 一時保存内容リセット
		public void ResetTempDivs(int n)
		{
			Debug.Log (StringExtensions.Field("ResetTempDivs", n));

	        _user.divisions.playerStor[n].leader = -1;

			for (int i = 0; i < (int)DataSetDef.DIVISIONS.MAX; i++) 
			{
				_user.divisions.playerStor[n].divs[i] = -1;
			}
		}

		// 師団の隊長有り確認
		public void SetLeaderIntegrity(DivisionData dv)
		{
			if (dv != null)
			{
				// With empty slots held as -1 and unit indexes not negative, a sum of -6 means all
				// six slots are empty. For example, {-1,-1,3,-1,-1,-1} sums to -2 and keeps a
				// leader.
				if (dv.divs[0] + dv.divs[1] + dv.divs[2] + dv.divs[3] + dv.divs[4] + dv.divs[5] == -6) 
				{
					dv.leader = -1;
				}
				else
				{
					if(dv.leader == -1)
					{
			   			// A division without a leader takes its first filled slot, 2 in that
			   			// example, and SetAssistUnitPosition is then called with it. When the
			   			// leader's own slot has been emptied, a new leader is chosen the same way,
			   			// but without that call.
			   			dv.leader = LeaderFindSet(dv.divs.ToArray());
			   			dv.SetAssistUnitPosition(dv.leader);
					}
					else if (dv.divs[dv.leader] == -1)
		   			{
			   			dv.leader = LeaderFindSet(dv.divs.ToArray());
		   			}
				}
			}
		}

		// 師団の隊長有り確認
		public void SetLeaderIntegrityAll()
		{
			for(int i=0;i<_user.divisions.player.Count;i++) 
			{
				SetLeaderIntegrity (_user.divisions.player[i]);
			}
		}

		public int LeaderFindSet(int[] d)
		{
			// Returns the index of the first filled slot, or -1 when all six are empty.
			int ld = -1;
			for (int i = 0; i < (int)DataSetDef.DIVISIONS.MAX; i++) 
			{
				if(d[i] != -1)
				{
					ld = i;
					break;
				}
			}
			return ld;
		}

		// 師団の追加
		public void AddPlayerDivision(DivisionDataSet dds)
		{
			for(int i=0;i<_user.divisions.player.Count;i++) 
			{
				// Reuses the first player division that holds no units. It is rebuilt from dds,
				// keeps its unique token and gets its list position as index. If no division is
				// empty, nothing is added.
				if (_user.divisions.player[i].CheckUnit () == 0) 
				{
					string token = _user.divisions.player[i].unique;
					_user.divisions.CreateDivisionDataTest (_user.divisions.player[i],dds);
					_user.divisions.player[i].unique = token;
					_user.divisions.player[i].index = i;
					break;
				}
			}
		}

		//--------------------------------------------------------------------------------
		//
		//	関数名	：	ユニットの移動
		//	処理内容：	 
		//	注意　　：	
		//	引数　　：	
		//	戻り値　：	
		//	備　考　：	
		//--------------------------------------------------------------------------------
		public void SetUnitDivision(int fn, int td, int tn)
		{
			// 師団の中に移動可能かのチェック（掲示板、入院移動時に使用）
			RejectUnitDivision(fn);

			// Because fn was first cleared from every division, the unit does not stay in its old
			// slot once it is set at slot tn of division td.
			DivisionData dv = _user.divisions.player[td];
			dv.SetUnit(tn, fn);
		}

		// データ移動
		public void SetDivision (int fd, int fn, int td, int tn) 
		{
			Debug.Log (StringExtensions.Params ("fd={0} fn={1} td={2} tn={3}", fd, fn, td, tn));

			DivisionData dvf = _user.divisions.player[fd];
			DivisionData dvt = _user.divisions.player[td];


			// Both slot values are read before the removals below, so the crossed SetUnit calls
			// can put each unit into the other slot.
			int fr = dvf.divs[fn]; 
			int tr = dvt.divs[tn]; 

			if (fd == td) {
				// 同じ師団内の移動
				dvt.ExchangeUnit(fn,tn);
			}
			else {
				// 違う師団間の移動
				dvf.RemovePlayerUnit(fn); 
				dvt.RemovePlayerUnit(tn);

				dvt.SetUnit(tn,fr);
				dvf.SetUnit(fn,tr);
			}
		}

		// 師団データ交換
		public void ExchangeDivisions(int fd, int td)
		{
			DivisionData dvf = _user.divisions.player[fd];
			DivisionData dvt = _user.divisions.player[td];

			// Swaps the index fields along with the list positions, so each division's index keeps
			// matching where it sits.
			int tmp		= dvt.index;
			dvt.index	= dvf.index;
			dvf.index	= tmp;

			_user.divisions.player[fd] = dvt;
			_user.divisions.player[td] = dvf;
		}

		/// <summary>
		/// 師団コマンド開放
		/// </summary>
		public void UnLockDivision(bool b) 
		{ 
			Debug.Log("UnLockDivision = " + b);
			for(int i=0; i<_user.divisions.player.Count; i++) { _user.divisions.player[i].enable = b; }
		}

		/// <summary>
		/// 師団ターン終了カウント制御
		/// </summary>
		public void UnLockDivisionEnemy(bool b) 
		{ 
			for(int i=0; i<_user.divisions.enemy.Count; i++) { _user.divisions.enemy[i].enable = b; }
		}

		/// <summary>
		/// 師団個別コマンド開放
		/// </summary>
		public void UnLockDivision(DivisionData d, bool b) 
		{ 
			d.enable = b;
		}

		public void RemoveUnit(UnitData ud)
		{
			if (ud == null)
			{
				return;
			}

			// A unit that belongs to a division is first removed from its location slot; the unit
			// is marked DELETE either way.
			if ((int)DataSetDef.NONINDEX < ud.division)
			{
				DivisionData dv = _user.divisions.player[ud.division];
				if (dv != null)
				{
					dv.RemovePlayerUnit(ud.location);
				}
			}
			ud.release		= (int)DataSetDef.RELEASE.DELETE;
		}

		/// <summary>
		/// ターン管理用　補充カウント
		/// </summary>
		public void OnTurnEndProc()
		{
			for(int i=0;i<_user.divisions.enemy.Count;i++)
			{
				DivisionData dv = _user.divisions.enemy[i];
				// Only enemy divisions whose IsPosition is false count down reinforcements, and
				// the count stops at 0.
				if(!dv.IsPosition)
				{
					if(dv.reinforcements > 0)
					{
						--dv.reinforcements;
					}
				}
			}
		}

		/// <summary>
		/// ターン管理用　作戦可視化
		/// </summary>
		public void OnMapCheckProc()
		{
			List<MapData> MDataList = _user.mapData.GetEnable();

			for (int i=0; i<_user.divisions.player.Count; i++)
			{
				DivisionData dv = _user.divisions.player[i];
				// For divisions out of battle, CorpsRemove is called on every map from GetEnable.
				// Player divisions then get HP1All, while enemy divisions get FullAll and have
				// their reinforcement count reset from enemyDivision.
				if(dv.CheckAlive() == (int)DataSetDef.ALIVE.OUT_OF_BATTLE)
				{
					// マップデータから存在を抹消し
					for(int m=0;m<MDataList.Count;m++)
					{
						MDataList[m].CorpsRemove(dv);
					}
					// 師団からは兵士にする
					dv.HP1All();
				}
			}

			for (int i=0; i<_user.divisions.enemy.Count; i++)
			{
				DivisionData dv = _user.divisions.enemy[i];
				if(dv.CheckAlive() == (int)DataSetDef.ALIVE.OUT_OF_BATTLE)
				{
					// マップデータから存在を抹消し
					for(int m=0;m<MDataList.Count;m++)
					{
						MDataList[m].CorpsRemove(dv);
					}
					// 師団からは兵士にする
					dv.FullAll();
					dv.reinforcements	= dv.enemyDivision.reinforcements;
				}
			}
		}

		/// <summary>
		/// ターン管理用　味方ターン終了時　速攻回復
		/// </summary>
		public void TurnRecoveryForce()
		{
			for(int i=0;i<_user.divisions.player.Count;i++)
			{
				DivisionData dv = _user.divisions.player[i];
				// Only divisions whose position is above NONINDEX recover.
				if(dv.position > DataSetDef.NONINDEX)
				{
					dv.TurnRecoveryForce();
				}
			}
			for(int i=0;i<_user.divisions.enemy.Count;i++)
			{
				DivisionData  dv = _user.divisions.enemy[i];
				if(dv.position > DataSetDef.NONINDEX)
				{
					dv.TurnRecoveryForce();
				}
			}
		}

		/// <summary>
		/// 戦闘HPMAX蘇生
		/// </summary>
		public void ClearHPBattleMaxAll()
		{
			List<UnitData> ud = UserDataSet.Save.unitData.player;
			for (int index = 0; index < ud.Count; index++)
			{
				UnitData u = ud[index];
				// Skips units with an unset index or a negative release value.
				if((u.index > (int)DataSetDef.NONINDEX) && (u.release > -1))
				{
					u.hp.ClearBattleMax();
				}
			}
		}
	}
}
