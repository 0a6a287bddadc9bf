/*
 * Runs the map scene's division UI: list and status panels for the player and for the enemy, and
 * working lists dvTmp (divisions for the selected town, up to three) and lstTmp (the pool to pick
 * from). SetTemp or SetTempList, and SetEnemyTemp for the enemy, fill the lists and must run
 * before the Switch methods or AddDivision/RemoveDivision. Each move between the lists recomputes
 * the button mode from ButtomModeCheck. ApplyDivision writes dvTmp into the selected town and
 * plays map motion cues. ApplyDivisionBattle instead writes battle data from dvTmp and the town's
 * enemy corps and loads the battle scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using DataSet;
using System.Linq;

namespace MapScene
{
	public class DivStatusFunction : CoreMonoBehaviour
	{
		// マップシーンコントローラ参照
		[SerializeField]MapSceneControl _mapCtr;
		/// <summary>
		/// The cue queue is used as Clear, then Add, then CueStartWait.
		/// </summary>
		[SerializeField]MapMotionCueControl _cue;

		// プレイヤーデータ
		[SerializeField,SetComponent("playerstatus")]MapDivisionsListHandler _divlist;
		[SerializeField,SetComponent("playerstatus")]MapDivisionsHandler _divstatus;
		[SerializeField,SetComponent("enemystatus")]MapDivisionsListHandler _enemyList;
		[SerializeField,SetComponent("enemystatus")]MapDivisionsHandler _enemyDivs;

		/// <summary>
		/// Refreshed by UpdateDivisionStatus along with _divstatus.
		/// </summary>
		[SerializeField]MapDivisionsHandler _divstatusap;

		// 格納データ
		List<DivisionData> dvTmp = new List<DivisionData>();
		/// <summary>
		/// The pool is kept sorted by index after each move.
		/// </summary>
		List<DivisionData> lstTmp = new List<DivisionData>();
		/// <summary>
		/// Enemy lists, filled only by SetEnemyTemp.
		/// </summary>
		List<DivisionData> _dvTmpEn = new List<DivisionData>();
		List<DivisionData> _lstTmpEn = new List<DivisionData>();

		//---------------------------------------------------------------------
		void Start()
		{}

		void Update()
		{}

		//---------------------------------------------------------------------
		/// <summary> 編成オープン演出付き初回実行用 </summary>
		public IEnumerator OnOpen()
		{
			// Shows the status panel at once; the coroutine ends in the same step.
			SwitchDivisionStatus();
			yield break;
		}

		/// <summary> 編成オープン初回限定処理 移動時に実行</summary>
		public void OnOpenFirst()
		{
			_enemyList.OnHide();
			_enemyDivs.OnHide();
			// Selection starts empty, so the list shows only the pool.
			dvTmp.Clear();
			SwitchDivision();
		}

		// 初回設定の上書き
		public void OnHideEnemy()
		{
			_enemyList.OnHide();
			_enemyDivs.OnHide();
		}

		/// <summary> 戦闘イベント後の編成表示 </summary>
		public IEnumerator OnOpenEvent()
		{
			yield break;
		}

		/// <summary> 編成オープン初回限定処理 戦闘後に実行(集結用)</summary>
		public IEnumerator OnOpenFirstEvent()
		{
			dvTmp.Clear();
			// All four handlers get mode 1 before they are shown.
			_divlist.ButtomMode = 1;
			_divstatus.ButtomMode = 1;
			_enemyList.ButtomMode = 1;
			_enemyDivs.ButtomMode = 1;

			SwitchDivision();
			// Uses the enemy lists, so SetEnemyTemp must already have run.
			SwitchEnemyDivision();

			yield break;
		}

		/// <summary> 編成クローズ演出付き初回実行用 </summary>
		public IEnumerator OnClose()
		{
			// 編成UI情報を消す
			_divlist.OnHide();
			_divstatus.OnHide();

			// 戻るカメラの視野
			Vector3 po = UserDataSet.Save.mapData.position;

			// カメラ視野を戻す
			_cue.Clear();
			// The camera goes back to the saved map position, and the coroutine waits for the cue
			// to finish.
			_cue.Add(MAPMOTIONS.CameraRaw,new object[]{po});
			yield return _cue.CueStartWait();
		}

		/// <summary> 戦闘イベント後の編成表示 </summary>
		public IEnumerator OnCloseEvent()
		{
			OnHideAll();
			yield break;
		}

		public void OnHideAll()
		{
			_divlist.OnHide();
			_divstatus.OnHide();
			_enemyList.OnHide();
			_enemyDivs.OnHide();
		}

		public void clearTmp()
		{
			dvTmp.Clear();
			lstTmp.Clear();
		}

		public void SetButtomMode(int n)
		{
			_divlist.ButtomMode = n;
			_divstatus.ButtomMode = n;
			_enemyList.ButtomMode = n;
			_enemyDivs.ButtomMode = n;
		}

		public IEnumerator ApplyDivision()
		{
			// b is worked out before SetCorps, so it reflects the town's corps before dvTmp is
			// written into it.
			MapData m = UserDataSet.Save.mapData.UIDatas.selectTown;

			// 師団削除テスト
			int[] b = m.GetCorpsRemove(dvTmp);

			// 移動する師団テスト
			int c = m.GetCorpsMoveNew(dvTmp);

			// 戦闘などによる領土切り替え
			Debug.Log("dvTmp = " + dvTmp.Count);
			// Each division that comes back is disabled, so AddDivision and RemoveDivision, which
			// both check enable, won't move it afterwards.
			List<DivisionData> map = m.GetCorps2DivComp(dvTmp);
			for(int i = 0; i < map.Count ; i++)
			{
				map[i].enable = false;
			}

			// 師団編成時の声が代わるヤツ
			AudioClip voice = null;
			UnitData un = FunctionSet.Instance.mapvoice.GetDivisionLeader(map);
			if(un != null)
			{
				// 音声
				string vn = FunctionSet.Instance.mapvoice.GetMapVoice(un.id,un.loyalty);
				if(!vn.IsEmpty())
				{
					string path = "voiceaudio/" + vn;
					// The bundle is mounted first, and the clip is loaded only once mounting is
					// done.
					yield return AssetLoad.AssetBundleMount(path);
					voice = AssetLoad.LoadToUnMount<AudioClip>(path);
				}
			}

			// 師団の再編成
			m.SetCorps(dvTmp,UserDataSet.Save.divisions.player);
			// dvTmp and lstTmp are rebuilt from the saved data, so the list matches what was just
			// written.
			dvTmp = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div((List<DivisionData>)null).dest;
			lstTmp = _mapCtr.GetDivs(UserDataSet.Save.divisions.player).dest;
			_divlist.UpdateShow(dvTmp,lstTmp,false);

			// 師団移動演出 削除
			_cue.Clear();
			// The first three entries of b, where not -1, give a removal cue; b[3] above 0 gives a
			// drop cue. Cues run in order: removal, drop, voice, position update, standby.
			if(b[0] != -1 || b[1] != -1 || b[2] != -1)
			{
				_cue.Add(MAPMOTIONS.UnDropID ,new object[]{m.id,b});
			}
			if(b[3] > 0)
			{
				_cue.Add(MAPMOTIONS.DropID ,new object[]{m.id,b[3]});
			}
			if(voice != null)
			{
				_cue.Add(MAPMOTIONS.Audio ,new object[]{voice});
			}
			_cue.Add(MAPMOTIONS.PosUpdate ,new object[]{m.id});
			_cue.Add(MAPMOTIONS.Standby ,new object[]{m.id});

			yield return _cue.CueStartWait();
		}

		// 師団編成して戦闘シーンへ
		public void ApplyDivisionBattle()
		{
			// 一時領土取得
			UserDataSet.Save.mapData.mapstate = UIMapState.battle;
			// One win count is spent on starting the battle.
			UserDataSet.Save.mapData.winCount--;

			UIMapData uim = UserDataSet.Save.mapData.UIDatas;
			for (int i = 0; i < dvTmp.Count; i++)
			{
				dvTmp[i].enable = false;
			}

			// 戦闘セット
			BattleDataControl bc = UserDataSet.Save.gameData.battleData;
			// Day uses geograph[0], and night uses geograph[1].
			bc.battleField = uim.selectTown.geograph[UserDataSet.Save.gameData.Day ? 0 : 1];
			bc.baseName = uim.selectTown.name;
			bc.mode = true;
			bc.attacker = 0;

			// プレイヤーの師団インデックス
			List<int> pl = new List<int>();
			for (int i = 0; i < dvTmp.Count; i++)
			{
				pl.Add(dvTmp[i].index);
			}
			bc.player = pl;

			// エネミーの師団インデックス
			List<int> en = new List<int>();
			// Three corps slots are read; empty ids and ids not found in the enemy divisions are
			// skipped, and the rest are stored as indexes.
			for (int i = 0; i < 3; i++)
			{
				if(!uim.selectTown.corps[i].IsEmpty())
				{
					int n = UserDataSet.Save.divisions.enemy.FindIndex((a)=>a.id == uim.selectTown.corps[i]);
					if(n != -1)
					{
						en.Add(n);
					}
				}
			}
			bc.enemy = en;

			// 確認
			Debug.LogFormat("gamedata.battleData.player({0}) = {1}",bc.player.Count,string.Join("/",bc.player.ConvertAll<string>((int a)=>a.ToString()).ToArray()));
			Debug.LogFormat("gamedata.battleData.enemy({0}) = {1}",bc.enemy.Count,string.Join("/",bc.enemy.ConvertAll<string>((int a)=>a.ToString()).ToArray()));
			// The scene changes only after battleData is fully set.
			CoreModalControl.Instance.RestorModalGoScene("BattleScene");
		}

		public void SetTemp()
		{
			dvTmp = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.player).dest;
			lstTmp = _mapCtr.GetDivs(UserDataSet.Save.divisions.player).dest;
		}

		public void SetTempList()
		{
			dvTmp = new List<DivisionData>();
			// Starts with nothing picked and a pool of only the enabled divisions.
			lstTmp = _mapCtr.GetDivsEnable(UserDataSet.Save.divisions.player).dest;
		}

		public void SwitchDivision()
		{
			_divlist.OnShow(dvTmp,lstTmp,0f);
			_divstatus.OnHide();
		}

		public void SwitchDivisionStatus()
		{
			_divlist.OnHide();
			_divstatus.OnShow(dvTmp,-1);
		}

		public void UpdateDivisionStatus()
		{
			_divstatus.DataUpdate();
			_divstatusap.DataUpdate();
		}

		public void SetEnemyTemp()
		{
			Debug.Log(StringExtensions.Field("UserDataSet.Save.mapData.UIDatas.selectTown",UserDataSet.Save.mapData.UIDatas.selectTown));
			_dvTmpEn = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.enemy).dest;
			_lstTmpEn = _mapCtr.GetDivs(UserDataSet.Save.divisions.enemy).dest;
		}

		public void SwitchEnemyDivision()
		{
			_enemyList.OnShow(_dvTmpEn,_lstTmpEn,0f);
			_enemyDivs.OnHide();
		}

		public void SwitchEnemyDivisionStatus()
		{
			_enemyList.OnHide();
			_enemyDivs.OnShow(_dvTmpEn,-1);
		}

		public void AddDivision(int ix)
		{
			Debug.Log("AddDivision({0}) = {1}".Tests(lstTmp.Count,ix));
			// Nothing is added once three are picked or when the pool entry is disabled;
			// lstTmp[ix] is read only when fewer than three are picked. The button mode is
			// recomputed either way.
			if(dvTmp.Count < 3 && lstTmp[ix].enable)
			{
				dvTmp.Add(lstTmp[ix]);
				lstTmp.RemoveAt(ix);
				// Sorts by index ascending, so indexes 5 and 2 become 2 and 5.
				lstTmp.Sort((DivisionData a , DivisionData b)=>a.index - b.index);
				_divlist.UpdateShow(dvTmp,lstTmp,false);
			}
			SetButtomMode(ButtomModeCheck());
		}

		public bool ButtomModeCheck()
		{
			// Compares dvTmp with the town's saved corps slot by slot, padding both to three with
			// empty ids. Saved [A,B] against [B,A] gives true, so order counts. With no town or no
			// list it gives false.
			bool n = false;
			if(UserDataSet.Save.mapData.UIDatas.selectTown != null)
			{
				List<DivisionData> l = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.player).dest;
				if(l != null)
				{
					string[] s0 = new string[3];
					string[] s1 = new string[3];
					for(int i = 0; i < 3 ; i++)
					{
						s0[i] = i < dvTmp.Count ? dvTmp[i].id : string.Empty;
						s1[i] = i < l.Count ? l[i].id : string.Empty;

						if(s0[i] != s1[i])
						{
							n = true;
						}
					}
				}
			}
			return n;
		}

		public void RemoveDivision(int ix)
		{
			// An ix past the picked count, or a disabled division, is a no-op.
			if(ix < dvTmp.Count && dvTmp[ix].enable)
			{
				lstTmp.Add(dvTmp[ix]);
				lstTmp.Sort((DivisionData a , DivisionData b)=>a.index - b.index);
				dvTmp.RemoveAt(ix);
				_divlist.UpdateShow(dvTmp,lstTmp,false);
			}
			SetButtomMode(ButtomModeCheck());
		}

		public void playeDivsDataUpdate()
		{
			// Only panels that are active are refreshed.
			if(_divlist.gameObject.activeInHierarchy)
			{
				_divlist.DataUpdate();
			}
			if(_divstatus.gameObject.activeInHierarchy)
			{
				_divstatus.DataUpdate();
			}
		}

		//---------------------------------------------------------------------
		// 師団の一時的なデータがあるか？
		public bool IsDvTmp
		{
			get
			{
				return dvTmp.Count > 0;
			}
		}

		// 師団所持数制御
		public void SetButtomMode(bool b)
		{
			// This overload reaches only the two player handlers, while the int overload sets all
			// four.
			_divlist.SetButtomMode(b);
			_divstatus.SetButtomMode(b);
		}
	}
}
