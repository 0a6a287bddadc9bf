/*
 * Handles the stat, skill and result side of a battle for BattleCalc. It gathers skill values into
 * each division's work tables before stats and movement are computed, and keeps the target lists
 * that pair player and enemy units. After the fight it judges the outcome, rolls drops and pays
 * units. Most methods walk battleDivision, where indices 0-2 are player divisions and 3-5 enemy
 * ones, or the BTL_Player and BTL_Enemy lists. A unit's global location is division × 6 + slot.
 * CreateTargetList must run before SetTaegrtList or SetEnemyTarget, and BackUpDivision before
 * BackUpHpNow.
 */
using System;
using System.Collections.Generic;
using System.Timers;

using UnityEngine;
using TMPro;
using NCalc;
using DataSet;
using SkillConfig;
using CoreSystem;

using BattleSystem;
using UnityEngine.Events;


namespace BattleSystem
{
	public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// 師団単品での能力値計算
        /// </summary>
        /// <param name="dd"></param>
        public void StatusDivisionAll(DataSet.DivisionData dd)
        {
            // The elapsed time only feeds the debug log below and has no effect on the computed
            // stats.
            var startTime = Time.realtimeSinceStartup;

            // Skill aggregation for dd runs before the unit status pass, which then covers the
            // whole division with no single unit given.
            this.InitAllTimingSkillExecCalc(dd);
            this.InitStatusDivisionUnitAll(dd, null);

            startTime = Time.realtimeSinceStartup - startTime;
            Debug.Log("--[能力値計算-RD処理時間(単師団)：" + startTime.ToString("0.00000") + "]");
        }

        /// <summary>
        /// 師団単品＋ユニット単品での能力値計算
        /// </summary>
        /// <param name="dd"></param>
        public void StatusDivisionAll(DataSet.DivisionData dd, UnitData ud)
        {
            var startTime = Time.realtimeSinceStartup;

            // Same order as the whole-division overload, but only ud is aggregated and recomputed.
            this.InitAllTimingSkillExecCalc(dd, ud);
            this.InitStatusUnit(dd, null, ud);

            startTime = Time.realtimeSinceStartup - startTime;
            Debug.Log("--[能力値計算-RD処理時間(単師団)：" + startTime.ToString("0.00000") + "]");
        }

        /// <summary>
        /// 師団単品でのユニットリストでの能力値計算
        /// </summary>
        public void StatusDivisionAll(DataSet.DivisionData dd, List<UnitData> udl)
        {
            var startTime = Time.realtimeSinceStartup;

            // Each unit gets its own aggregation and status pass in list order; an empty list only
            // logs the time.
            for (int ud = 0; ud < udl.Count; ud++)
            {
                this.InitAllTimingSkillExecCalc(dd, udl[ud]);
                this.InitStatusUnit(dd, null, udl[ud]);
            }

            startTime = Time.realtimeSinceStartup - startTime;
            Debug.Log("--[能力値計算-RD処理時間(単師団)：" + startTime.ToString("0.00000") + "]");
        }

        /// <summary>
        /// 移動数計算
        /// </summary>
        public void CalcMovement()
        {
            // movement is never reset here, so each call adds onto whatever total earlier calls
            // left in it.
            for (int d = 0; d < this.battleDivision.Count; d++)
            {
                if (!this.battleDivision[d].ENABLE) { continue; }
                for (int u = 0; u < this.battleDivision[d].unit.Count; u++)
                {
                    // Only living units in enabled divisions count toward movement and panel
                    // codes.
                    if (this.battleDivision[d].CheckAlive(u))
                    {
						//移動数
						this.movement += battleDivision[d].unit[u].work.CalcP001[0];
						// P001 adds to movement and P002 subtracts, so a unit with P001 = 2 and
						// P002 = 1 adds 1 overall.
						this.movement -= battleDivision[d].unit[u].work.CalcP002[0];


						//戦場効果（地形）のスキル値を1スキルづつ反映して戦場パネルリストに移動数計算を入れる
						if (battleDivision[d].unit[u].work.CalcP001[0] > 0)	//戦場パネルリストに地形ブースト通常を入れる
						{
							// The list is picked by the division's DOMINIONS value, and the
							// FindIndex check keeps each code at most once per list however many
							// units have it.
							if (panelLists[battleDivision[d].DOMINIONS].FindIndex(a => a == "P001") == -1)
							{
								panelLists[battleDivision[d].DOMINIONS].Add("P001");
							}
						}
						if (battleDivision[d].unit[u].work.CalcP002[0] > 0)	//戦場パネルリストに地形ブーストオラオラを入れる
						{
							if (panelLists[battleDivision[d].DOMINIONS].FindIndex(a => a == "P002") == -1)
							{
								panelLists[battleDivision[d].DOMINIONS].Add("P002");
							}
						}

					}
				}
            }
            // The whole running movement total, including amounts from earlier calls, is added to
            // the game's round count.
            gamedata.battleRound += movement;
        }

        /// <summary>
        /// 能力値計算
        /// </summary>
        /// <remarks>
        /// 軍全ての師団スキル計算
        /// </remarks>
        public void InitStatusDivisionAll()
        {
            // The army-wide stat pass runs first; then field division 0 applies its skills against
            // the player army and field division 1 against the enemy army.
            this.StatusDivisionAll();

            this.divisionField[0].ExecSkillD(BTL_Player);
            this.divisionField[1].ExecSkillD(BTL_Enemy);
        }

        /// <summary>
        /// 運動系スキル計算
        /// </summary>
        public void ProcSkillQ()
        {
            for (int d = 0; d < this.battleDivision.Count; d++)
            {
                // Divisions with no units are skipped and their entries in shift are left as they
                // were.
                if (this.battleDivision[d].CheckUnit() > 0)
                {
                    // The value ExecSkillQ returns is stored per division index and then handed to
                    // ShiftDivs, so shift[d] always matches the last shift applied to division d.
                    this.shift [d] = this.battleDivision[d].ExecSkillQ();
                    this.battleDivision[d].ShiftDivs(this.shift [d]);
                }
            }
        }

        /// <summary>
        /// スキルL1M1N1発動判定テーブル初期化
        /// </summary>
        public void BTL_InitCalcL1M1N1()
        {
            // Only battleDivision entries 0 and 1 are reset here, unlike
            // InitAllTimingSkillExecCalc, which resets every division that has units.
            this.battleDivision[0].BTL_InitCalcL1M1N1();
            this.battleDivision[1].BTL_InitCalcL1M1N1();
        }

        /// <summary>
        /// 対術増幅系初期化
        /// </summary>
        public void BTL_InitCalcCE()
        {
			Debug.Log ("対術増幅系初期化");
            this.battleDivision[0].BTL_InitCalcCE();
            this.battleDivision[1].BTL_InitCalcCE();
        }

        /// <summary>
        /// 師団をバックアップする
        /// </summary>
        /// <remarks>
        /// 決戦/残党のみ⇒同じDDLをStartで参照したので必要
        /// 自動戦闘の場合は必要なし
        /// </remarks>
        public void BackUpDivision()
        {
			// The backup is reallocated with six entries on every call, so any earlier backup,
			// including HP saved by BackUpHpNow, is dropped.
			this.battleDivisionBackup = DataSetDef.SetInitialize<UnitBackUp>(6);
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
				for (int u = 0; u < this.battleDivision [d].divs.Count; u++)
				{
					// Only slots holding a unit are copied; empty slots keep the fresh defaults.
					if (this.battleDivision [d].CheckUnit(u))
					{
						this.battleDivisionBackup [d].unit [u].Set (battleDivision [d].unit [u]);
					}
				}
			}
        }

        /// <summary>
        /// 現在HPのみバックアップする
        /// </summary>
        /// <remarks>
        /// 戦闘ヘのみ
        /// </remarks>
        public void BackUpHpNow()
        {
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
				for (int u = 0; u < this.battleDivision [d].divs.Count; u++)
				{
					if (this.battleDivision [d].CheckUnit(u))
					{
						// Only current HP is refreshed, into the UnitBackUp objects created by the
						// last BackUpDivision call.
						this.battleDivisionBackup [d].unit [u].hp.now = battleDivision [d].unit [u].HP;
					}
				}
			}
        }

        /// <summary>
        /// 戦闘開始前効果
        /// </summary>
        public int InitStatusBattleInitSkillExecCalc()
        {
			Debug.Log ("初期化スキル");
            for (int d = 0; d < this.battleDivision.Count; d++)
            {
                //師団無効の判定
                if (!this.battleDivision[d].ENABLE) { continue; }
                for (int u = 0; u < this.battleDivision[d].divs.Count; u++)
                {
                    // Battle-start skills fire only for living units; fallen units and disabled
                    // divisions are skipped. The method always returns 0.
                    if (this.battleDivision[d].CheckAlive(u))
                    {
                        //戦闘開始時実行
                        this.battleDivision[d].unit[u].skills.skills.BattleInitSkillExecCalc(this.battleDivision[d].unit[u]);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Second pre-battle stage, with the same traversal and skips as the first but calling the
        /// second-stage hook on each unit; also always returns 0.
        /// </summary>
        public int InitStatusBattleInitSkillExecCalc2()
        {
			Debug.Log ("初期化スキル２");
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
				//師団無効の判定
				if (!this.battleDivision [d].ENABLE) { continue; }
				for (int u = 0; u < this.battleDivision [d].divs.Count; u++)
				{
					if (this.battleDivision [d].CheckAlive (u))
					{
						//戦闘開始時実行
						this.battleDivision [d].unit [u].skills.skills.BattleInitSkillExecCalc2 (this.battleDivision [d].unit [u]);
					}
				}
			}
			return 0;
        }

		/// <summary>
		/// オールタイミングスキルの計算
		/// </summary>
		public void InitAllTimingSkillExecCalc()
		{
			//[Debug]
			Debug.Log ("オール系スキル集計");

			//初期化処理
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
				// The reset pass checks only for units, not ENABLE, so disabled divisions that
				// have units also get their L1M1N1 tables cleared.
				if (this.battleDivision[d].CheckUnit() > 0)
				{
					this.battleDivision[d].BTL_InitCalcL1M1N1();
				}
			}
			// Order per enabled division: its own calculation-timing skills, then Passive1 assists
			// at the 計算 and オール timings, then all-timing skills aimed at the other army.
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
                //師団無効の判定
                if (!this.battleDivision[d].ENABLE) { continue; }

				//自分達先攻で計測
				this.battleDivision[d].AllBattleCalcTimingSkillExecCalc();
				this.battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
                this.battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.オール);
                // Divisions below the one-side count are player divisions and aim at BTL_Enemy;
                // for example, if the count were 3, d = 1 would take BTL_Enemy and d = 4
                // BTL_Player.
                this.battleDivision[d].AllTimingSkillExecCalc((d < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE ? BTL_Enemy : BTL_Player));
            }
		}

        /// <summary>
        /// Single-division version: only dd runs its own calculation-timing skills, but assists are
        /// recomputed for every enabled division, and only dd and its counterpart run all-timing
        /// skills.
        /// </summary>
        public void InitAllTimingSkillExecCalc(DataSet.DivisionData dd)
        {
            //[Debug]
            Debug.Log("オール系スキル集計（師団単位） CheckUnit() = " + dd.CheckUnit() + "ENABLE = " + dd.ENABLE);

            // The log above is written even when dd is disabled; the table reset depends only on
            // dd having units.
            if (dd.CheckUnit() > 0)
            {
                dd.BTL_InitCalcL1M1N1();
            }
            //師団無効の判定
            if (dd.ENABLE)
            {
                Debug.Log("オール系スキル集計（師団単位） " + dd.unique + " 計算時スキル集計");
                dd.AllBattleCalcTimingSkillExecCalc();

				for (int d = 0; d < this.battleDivision.Count; d++)
				{
                    //師団無効の判定
                    if (!this.battleDivision[d].ENABLE) { continue; }

                    Debug.Log("オール系スキル集計（師団単位） " + this.battleDivision[d].unique + " アシスト：計算時スキル集計＆アシスト：オール系スキル集計");

                    //自分達先攻で計測
                    this.battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
                    this.battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.オール);
                }

                Debug.Log("オール系スキル集計（師団単位） " + dd.unique + " オール系スキル集計");
                List<DataSet.DivisionData> div , beforeDiv;
                // div is the army dd faces and beforeDiv is dd's own army; for an enemy dd the
                // roles swap.
                if (dd.PLAYER)
                {
                    div = this.BTL_Enemy;
                    beforeDiv = this.BTL_Player;
                }
                else
                {
                    div = this.BTL_Player;
                    beforeDiv = this.BTL_Enemy;
                }
                // The counterpart is the division at dd's location index in the opposing army, so
                // that index must be valid in div. It is read before dd's skills run, and it then
                // runs its all-timing skills against dd's own army.
                var tmp = div[this.GetDivisionLocation(dd)];
                dd.AllTimingSkillExecCalc(div);
                tmp.AllTimingSkillExecCalc(beforeDiv);
            }
        }

        /// <summary>
        /// Same flow as the single-division overload, but the calculation-timing pass is limited to
        /// ud.
        /// </summary>
        public void InitAllTimingSkillExecCalc(DataSet.DivisionData dd, UnitData ud)
        {
            //[Debug]
            Debug.Log("オール系スキル集計（師団単位）");

            if (dd.CheckUnit() > 0)
            {
                dd.BTL_InitCalcL1M1N1();
            }
            //師団無効の判定
            if (dd.ENABLE)
            {
                dd.AllBattleCalcTimingSkillExecCalc(ud);

                for (int d = 0; d < this.battleDivision.Count; d++)
                {
                    //師団無効の判定
                    if (!this.battleDivision[d].ENABLE) { continue; }

                    //自分達先攻で計測
                    this.battleDivision [d].AssistSkillExecCalc (SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
					this.battleDivision [d].AssistSkillExecCalc (SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.オール);
				}

                List<DataSet.DivisionData> div, beforeDiv;
                if (dd.PLAYER)
                {
                    div = this.BTL_Enemy;
                    beforeDiv = this.BTL_Player;
                }
                else
                {
                    div = this.BTL_Player;
                    beforeDiv = this.BTL_Enemy;
                }
                var tmp = div[this.GetDivisionLocation(dd)];
                dd.AllTimingSkillExecCalc(div);
                tmp.AllTimingSkillExecCalc(beforeDiv);
            }
        }
		
		/// <summary>
		/// 計算時-全師団全ユニットのスキル集計を行う
		/// </summary>
		public void AllBattleCalcTimingSkillExecCalc()
		{
			// The measured time only feeds the log at the end.
			float time = Time.realtimeSinceStartup;

			// Every enabled division finishes its calculation-timing aggregation before any
			// Passive1 assist at that timing is applied.
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
                //師団無効の判定
                if (!this.battleDivision[d].ENABLE) { continue; }

                this.battleDivision[d].AllBattleCalcTimingSkillExecCalc();
			}
			for (int d = 0; d < this.battleDivision.Count; d++)
			{
                //師団無効の判定
                if (!this.battleDivision[d].ENABLE) { continue; }

				//自分達先攻で計測
				this.battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
			}

			time = Time.realtimeSinceStartup - time;
			Debug.Log("--[計算時スキル処理時間：" + time.ToString("0.00000") + "]");
		}

        /// <summary>
        /// 計算時-師団(左右)ユニットのスキル集計を行う(師団単位発動版)
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc(DataSet.DivisionData dd)
        {
            // Only dd aggregates its own skills; assists are then applied for every division of
            // dd's own army, with no ENABLE check on them.
            if (dd.ENABLE)
            {
                dd.AllBattleCalcTimingSkillExecCalc();

				List<DataSet.DivisionData> div;
				if (dd.PLAYER)
				{
					div = BTL_Player;
				}
				else
				{
					div = BTL_Enemy;
				}
				for (int d = 0; d < div.Count; d++)
				{
					//自分達先攻で計測
					div[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
				}
            }
        }

        /// <summary>
        /// 突撃対象を選択（初期化）
        /// </summary>
        /// <remarks>
        /// 最初の1回だけ初期化する
        /// 以降は倒されたら自動で遷移する処理を組み入れる
        /// </remarks>
        public void CreateTargetList(List<DataSet.DivisionData> pleg, List<DataSet.DivisionData> eleg)
        {
            // Each list counts enabled divisions per side: index 0 for pleg, 1 for eleg. The
            // target lists are sized to these counts and filled with -1 before the first
            // selection.
            List<int> dcount = DataSetDef.SetInitialize<int>(2, 0);
			for (int d = 0; d < pleg.Count; d++)
			{
                //師団無効の判定
                if (pleg[d].ENABLE) { dcount[0]++; }
			}
			for (int d = 0; d < eleg.Count; d++)
			{
                //師団無効の判定
                if (eleg[d].ENABLE) { dcount[1]++; }
            }
            Debug.Log("ターゲットリスト作成　自軍師団数：" + dcount[0] + " 敵軍師団数：" + dcount[1]);
			this.Player2EnemyTargetList = DataSetDef.SetInitialize<int>(dcount[0], -1);
			this.Enemy2PlayerTargetList = DataSetDef.SetInitialize<int>(dcount[1], -1);
			this.SetTaegrtList();
			Debug.Log ("自軍 -> 敵軍：" + string.Join ("/", this.Player2EnemyTargetList.ConvertAll (a => a.ToString ()).ToArray ()));
			Debug.Log ("敵軍 -> 自軍：" + string.Join ("/", this.Enemy2PlayerTargetList.ConvertAll (a => a.ToString ()).ToArray ()));
        }

		/// <summary>
		/// 新ターゲット選定
		/// </summary>
		public void SetTaegrtList()
		{
			Debug.Log ("現在のターゲット");
			Debug.Log ("　自軍 -> 敵軍：" + string.Join ("/", this.Player2EnemyTargetList.ConvertAll (a => a.ToString ()).ToArray ()));
			Debug.Log ("　敵軍 -> 自軍：" + string.Join ("/", this.Enemy2PlayerTargetList.ConvertAll (a => a.ToString ()).ToArray ()));

			List<int> val;
			for (int d = 0; d < this.BTL_Player.Count; d++)
			{
				if (this.BTL_Player [d].CheckUnit () > 0)
				{
					// The stored target is split into [division, slot]. The initial -1 becomes [0,
					// -1], because C# integer division truncates toward zero.
					val = this.ConvertLocalLocation (this.Player2EnemyTargetList [d]);

					// Player targets hold enemy divisions at global indices 3-5, so 3 is
					// subtracted to get the enemy-army index; for example, 22 → [3, 4] → [0, 4].
					val [0] -= 3;
					List<int> reval = this.BTL_Player [d].CheckTargetDivUnit (this.BTL_Enemy, d, val [0], val [1]);

					// The chosen target is turned back into a global location: reval [1, 2] gives
					// (1 + 3) × 6 + 2 = 26.
					this.Player2EnemyTargetList [d] = ((reval [0] + 3) * 6) + reval [1];
					Debug.Log ("新ターゲット選定　【自軍⇨敵軍】：" + this.Player2EnemyTargetList [d]);

				}
			}
			for (int d = 0; d < this.BTL_Enemy.Count; d++)
			{
				if (this.BTL_Enemy [d].CheckUnit () > 0)
				{
					val = this.ConvertLocalLocation (this.Enemy2PlayerTargetList [d]);

					List<int> reval = this.BTL_Enemy [d].CheckTargetDivUnit (this.BTL_Player, d, val [0], val [1]);

					// Enemy targets are player divisions, already at global indices 0-2, so no
					// offset applies; reval [2, 5] gives 17.
					this.Enemy2PlayerTargetList [d] = ((reval [0] + 0) * 6) + reval [1];
					Debug.Log ("新ターゲット選定　【敵軍⇨自軍】：" + this.Enemy2PlayerTargetList [d]);

				}
			}
		}

		/// <summary>
		/// ターゲットセレクター
		/// </summary>
		/// <remarks>
		/// target= global unit
		/// </remarks>
		public void SetEnemyTarget(int current, int target, int unit)
		{
			// In collective mode every player division gets the same target; otherwise only the
			// entry at current changes. For example, target 4 and unit 2 store 26.
			if (this.view.collective)
			{
				for (int i = 0; i < this.Player2EnemyTargetList.Count; i++)
				{
					this.Player2EnemyTargetList [i] = target * 6 + unit;
				}
			}
            else {
				this.Player2EnemyTargetList [current] = target * 6 + unit;
            }
			Debug.Log ("Player2EnemyTargetList["+current+"]="+this.Player2EnemyTargetList[current]);
		}

		/// <summary>
		/// 選択中敵軍ターゲットを返す
		/// </summary>
		public int GetPlayer2EnemyTarget(int d)
		{
			// Subtracts the base of global division d + 3; for example, d = 1 with a stored 26
			// gives 26 − 24 = 2.
			return (this.Player2EnemyTargetList [d] - ((d + 3) * 6));
		}

		/// <summary>
		/// ラウンドごとの技能初期化
		/// </summary>
		/// <remarks>
		/// ラウンドごとの技能初期化
		/// 自動戦闘ではいらないので、決戦ターンバトル時のみ使用する
		/// </remarks>
		public void RoundBattleSkillInitialize()
		{
		}

        /// <summary>
        /// 戦闘後師団状態全滅チェック
        /// </summary>
        public bool CheckAllDeath()
        {
			// Each list gets one flag per non-null division, and a flag is true when that division
			// has no living unit.
			List<bool> dplay = new List<bool>();
			List<bool> denemy = new List<bool>();

			// Indices 0-2 are checked as the player army and 3-5 as the enemy army, so
			// battleDivision needs at least six entries.
			for (int i = 0; i < 3; i++)
			{
				if (this.battleDivision[i].IsNull()) { continue; }

				//便利なので生存してるユニットリストを取得
            	List<UnitData> alive = this.battleDivision[i].GetAliveUnitData ();
				Debug.Log ("自軍全滅チェック["+i+"]="+alive.Count);

				dplay.Add(alive.Count == 0 ? true : false);
			}
			for (int i = 3; i < 6; i++)
			{
				if (this.battleDivision[i].IsNull()) { continue; }

				//便利なので生存してるユニットリストを取得
            	List<UnitData> alive = this.battleDivision[i].GetAliveUnitData ();
				Debug.Log ("敵軍全滅チェック["+i+"]="+alive.Count);

				denemy.Add(alive.Count == 0 ? true : false);
			}

			// Returns false only when both sides keep at least one division with a living unit. A
			// side with no non-null divisions gives an empty list, which contains no false, so the
			// battle counts as over.
			if (denemy.Contains (false) && dplay.Contains (false))
			{
                //自軍、敵軍どっちも、正常な物が1つ以上ある
				Debug.Log ("全滅してない");
				return false;
			}
			Debug.Log ("全滅した");
			return true;
        }

        public List<int> ConvertLocalLocation(int u, bool localDiv = false)
        {
            // Splits a global location into [division, slot]: 17 → [2, 5] and 26 → [4, 2]. With
            // localDiv, the division becomes its index within its own army, so 26 → [1, 2].
            var lst = new List<int>(){-1,-1};

            lst[0] = u / 6;
            lst[1] = u -(lst[0] * 6);

            if(localDiv)
            {
                lst[0] = lst[0] % 3;
            }

            return lst;
        }

        public int ConvertGlobalLocation(int d, int u)
        {
            // Inverse of ConvertLocalLocation without localDiv: (4, 2) → 26.
            return (d * 6) + u;
        }

        /// <summary>
        /// 軍義単位での師団の数
        /// </summary>
        public List<int> GetLegionCount()
        {
            List<int> ret = DataSetDef.SetInitialize<int>(2, 0);
            // Entries 0-2 count toward the player army and 3-5 toward the enemy army. This uses a
            // plain null test, while CheckAllDeath uses IsNull().
            for(int i=0;i<6;i++)
            {
                if(i <= 2 && this.battleDivision[i] != null)
                {
                    ret[0]++;
                }
                if (i > 2 && this.battleDivision[i] != null)
                {
                    ret[1]++;
                }
            }
            return ret;
        }

        private void Start()
        {
            // Unity calls Start once before the component's first update, so battleStartFlg is set
            // from then on.
            this.battleStartFlg = true;
        }

        /// <summary>
        /// 遠征マスの戦闘勝利報酬
        /// </summary>
        public void RewardSkill()
        {
			// Every player division is paid, including ones without units.
			for (int i = 0; i < this.BTL_Player.Count; i++)
			{
				this.BTL_Player [i].SkillBattlePay ();
			}
        }

        /// <summary>
        /// 戦果判定
        /// </summary>
        public int CheckResult(DataSetDef.ENUM_RESULT res)
        {
			Debug.Log("結果：" + res);
			// Result codes: skip勝利 gives -3, 撤退 gives 3, and the others come from the force ratio
			// below. Only the skip branch leaves the defeat count and missionBattleDatas
			// unchanged.
			switch (res)
			{
				case DataSetDef.ENUM_RESULT.skip勝利:
					this.gamedata.battleData.result = -3;
					for (int i = 0; i < BTL_Enemy.Count; i++)
					{
						// A skipped battle counts as won by setting every enemy division's HP to
						// zero.
						BTL_Enemy [i].HP0All ();
					}
					break;
				case DataSetDef.ENUM_RESULT.撤退:
					this.gamedata.battleData.result = 3;
					this.EnemyDefeatCount();

					// missionBattleDatas[1] counts results -1 and -2, and [2] counts 1, 2 and 3.
					this.gamedata.missionBattleDatas[2] += 1;
					break;
				default:
					double eff = divisions.GetDifference(BTL_Player, BTL_Enemy);
					Debug.Log("勢力値：" + eff);
					// Bands for eff: 1 or more → -1; 0.5 to 1 → -2; exactly 0 → 1; anything else →
					// 2. For example, 0.7 gives -2, 0.3 gives 2 and -0.2 gives 2.
					if (eff >= 1d)
					{
						this.gamedata.battleData.result = -1;
						this.EnemyDefeatCount();

						this.gamedata.missionBattleDatas[1] += 1;
					}
					else if (eff >= 0.5)
					{
						this.gamedata.battleData.result = -2;
						this.EnemyDefeatCount();

						this.gamedata.missionBattleDatas[1] += 1;
					}
					else if (eff == 0d)
					{
						this.gamedata.battleData.result = 1;
						this.EnemyDefeatCount();

						this.gamedata.missionBattleDatas[2] += 1;
					}
					else
					{
						this.gamedata.battleData.result = 2;
						this.EnemyDefeatCount();

						this.gamedata.missionBattleDatas[2] += 1;
						// Only a negative ratio also sets the enemy divisions to HP 1; a ratio
						// between 0 and 0.5 leaves their HP alone.
						if (eff < 0d)
						{
							for (int i = 0; i < BTL_Enemy.Count; i++)
							{
								BTL_Enemy [i].HP1All ();
							}
						}
					}
					break;
			}

			//リザルト用に敵の目的地を保持しておく
			this.gamedata.resultBattle.Add(gamedata.battleData.enemy[0]);
			//リザルト用に戦闘の結果を保持しておく
			this.gamedata.resultBattle.Add(gamedata.battleData.result);

			Debug.Log("戦果チェック：" + gamedata.battleData.result);

            return this.gamedata.battleData.result;
        }

		private void EnemyDefeatCount()
		{
			for (int i = 0; i < BTL_Enemy.Count; i++)
			{
				// Adds 1 to missionBattleDatas[0] for each enemy division whose DEATHALL is true.
				if (BTL_Enemy [i].DEATHALL)
				{
					this.gamedata.missionBattleDatas [0]++;
				}
			}
		}

        /// <summary>
        /// 原石ドロップ判定
        /// </summary>
        public List<ItemData> CheckMedallionList0()
        {
            // Every rarity-0 item of equip type 15 is a candidate, whether or not its open flag is
            // set.
            return itemDC.FindAll (a => (a.equipType.id == 15 && a.rare == 0));
        }

        /// <summary>
        /// 原石ドロップ判定
        /// </summary>
        public List<ItemData> CheckMedallionList()
        {
            var itemlist = new List<ItemData>();

            // Rarities whose list rate is -1 or lower are never rolled.
            for (int r = 0; r < DataSetDef.ITEM_RARE_COUNT; r++)
            {
                if (DataSetDef.REM_MEDALLION_LISTRATE[r] > -1)
                {
                    // The bonus comes from battleDivision[0], not from the top treasure hunter.
                    // For example, R003 of 40 and a list rate of 30 give 50.
                    var rate = this.battleDivision [0].work.CalcR003 [0] / 2 + DataSetDef.REM_MEDALLION_LISTRATE [r];
                    // Random.Range(0, 100) returns 0-99, so a rate of 50 passes on rolls 0-49 (a
                    // 50% chance), and 100 or more always passes. A pass adds every open item of
                    // that rarity, not just one.
                    if (rate >= 100 || rate > UnityEngine.Random.Range (0, 100))
                    {
                        itemlist.AddRange (itemDC.FindAll (a => (a.equipType.id == 15 && a.rare == r && a.open)));
                    }
                }
            }

            return itemlist;
        }

        /// <summary>
        /// 原石ドロップ判定
        /// </summary>
        public List<string> CheckMedallion()
        {
            var dif = (DOUBLE)((gamedata.difficulty + 1) * 2.5);

            // hcnt is 1 when the Sqrt of dif meets the roll and 0 otherwise, and an event battle
            // adds 1, so it ranges from 0 to 2.
            int hcnt = (dif.Sqrt >= UnityEngine.Random.Range(DataSetDef.MIN_MEDALLION_RATE, DataSetDef.MAX_MEDALLION_RATE)) ? 1 : 0;
            int event_flag = gamedata.eventBattle ? 1 : 0;
            hcnt += event_flag;

            var dif2 = (DOUBLE)((float)(gamedata.difficulty + gamedata.difficulty2));    //高難易度スキルを入れる場合ここも高難易度スキルを入れる
			var treasurehunter = this.TopTreasurehunterSelection ();

			//宝探し値 / 100 + 難易度^0.5
			int ncnt = treasurehunter.work.CalcR003[0] / 100 + (int)dif2.Sqrt;

			var retlst = new List<string>();

			UnityEngine.Debug.Log("＋＋＋メダルドロップ判定＋＋＋");
			UnityEngine.Debug.Log("　eventBattle＝"+event_flag);
			UnityEngine.Debug.Log("　dif＝" + dif2);

			var mlist0 = this.CheckMedallionList0 ();
			if (mlist0.Count > 0)
			{
				UnityEngine.Debug.Log("　mcnt＝" + hcnt);
				for (int i = 0; i < hcnt; i++)
				{
					// Picks are made with replacement, so the same medallion id can be listed more
					// than once.
					retlst.Add(mlist0[UnityEngine.Random.Range(0, mlist0.Count)].id);
				}
			}

			var mlist = this.CheckMedallionList ();
			UnityEngine.Debug.Log ("　メダルリスト" + string.Join("/",mlist.ConvertAll(a=>a.name).ToArray()));
			if (mlist.Count > 0)
			{
				UnityEngine.Debug.Log ("　ncnt＝" + ncnt);
				for (int i = 0; i < ncnt; i++)
				{
					// Each of the ncnt tries adds one random item from mlist only on rolls 0-49, a
					// 50% chance.
					int rdm = UnityEngine.Random.Range (0, 100);
					UnityEngine.Debug.Log (" 50 < " + rdm);
					if (rdm < 50)
					{
						retlst.Add (mlist [UnityEngine.Random.Range (0, mlist.Count)].id);
					}
				}
			}

			// Each listed id adds 1 to that item's max, so an id listed twice adds 2; ids not
			// found in itemDC are skipped.
			for (int i = 0; i < retlst.Count; i++)
			{
				var item = itemDC.Find (a => a.id == retlst [i]);
				if (item != null)
				{
					item.max++;
				}
			}
            return retlst;
        }

        public string MakeItem11ID(int rareNo)
        {
            var idr = new ItemDrop();
            var id = idr.MakeItemID(13, rareNo);
            return id;
        }

        public string MakeIngot(int rareNo)
        {
            var idr = new ItemDrop();
            var id = idr.MakeIngotID(rareNo);
            return id;
        }

        /// <summary>
        /// 原石ドロップ判定
        /// </summary>
        public List<string> CheckCrushMoney()
        {
            // cnts holds one drop count per rarity, summed over all player divisions.
            var cnts = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
            var retlst = new List<string>();

            for (int i = 0; i < this.BTL_Player.Count; i++)
            {
                for (int r = 0; r < DataSetDef.ITEM_RARE_COUNT; r++)
                {
                    // CalcR004[r] sets the number of tries for rarity r, and each try passes when
                    // the rate beats a 0-99 roll; for example, a rate of 30 gives a 30% chance.
                    for (int c = 0; c < this.BTL_Player [i].work.CalcR004[r]; c++)
                    {
                        if (DataSetDef.REM_CRUSHMONEY_RATE[r] > UnityEngine.Random.Range (0, 100))
						{
							cnts[r]++;
						}
					}
                }
            }

            for (int r = 0; r < DataSetDef.ITEM_RARE_COUNT; r++)
            {
                for (int c = 0; c < cnts[r]; c++)
                {
                    // Rarity indices are 0-based but ingot ranks start at 1, so index 0 makes
                    // rank-1 ingots.
                    retlst.Add(MakeIngot(r + 1));
                    
                }
            }

            for (int i = 0; i < retlst.Count; i++)
            {
                var item = itemDC.Find(a => a.id == retlst [i]);
                if (item != null)
                {
                    //数がゼロならひらめきEXP開放チェックを行う
                    if (item.max == -1)
                    {
                        // A max of -1 marks an item never held: it goes to 1 and items of its rank
                        // are opened. Any other value just goes up by 1.
                        item.max = 1;
                        DataSet.ItemDrop.OpenRankItems(item.rare);
                    }
                    else {
                        item.max++;
                    }
                }
            }
            return retlst;
        }

        /// <summary>
        /// 原石ドロップ判定オートセール（暫定実装２）
        /// </summary>
        public void AutoSale(List<string> retlst)
        {
            // Only ids of equip type 13 earn money, once per occurrence in the list. Each adds a
            // quarter of its price, truncated per item.
            for (int i = 0; i < retlst.Count; i++)
            {
                var item = itemDC.Find(a => a.id == retlst[i] && a.equipType.id == 13);
                if (item != null)
                {
                    this.saleIngot += (int)((float)item.price / 4);
                }
            }
            // saleIngot is not cleared here, so the halving covers anything already in it and that
            // amount goes into resource 3 again. For example, two items priced 100 from 0 give 25
            // + 25 = 50, then 25.
            this.saleIngot = (int)((float)this.saleIngot / 2);
            this.force.resource[3].now += this.saleIngot;
        }

        /// <summary>
        /// 給与計算
        /// </summary>
        /// <returns>battle</returns>
        public List<int> TotalPayment()
        {
            return TotalPayment(BTL_Player);
        }

        /// <summary>
        /// 給与計算
        /// </summary>
        /// <returns>battle</returns>
        public List<int> TotalPayment(List<DataSet.DivisionData> divisions)
        {
            // Five slots: the first four hold amounts paid from each resource (slot 3 is also the
            // fallback fund), and slot 4 is set to 1 when any unit was forcibly rejected.
            var pil = new List<int>() { 0, 0, 0, 0, 0 };

			for (int i = 0; i < divisions.Count; i++)
			{
				// Each division's totals are merged into the running list with the 加算 mode of
				// SetList2List.
				pil = DataSetDef.SetList2List(pil, this.PaymentProc(divisions[i]), DataSetDef.ENUM_SETPOWVAL.加算);
			}
            return pil;
        }

        /// <summary>
        /// 給与計算
        /// </summary>
        /// <param name="dd">DivisionData</param>
        /// <returns>List<int>See also cref="PaymentProc"/></returns>
        private List<int> PaymentProc(DataSet.DivisionData dd)
        {
            var pil = new List<int>() { 0, 0, 0, 0, 0};

            if (dd.CheckUnit() > 0)
            {
                // R005 is computed first because each unit's Payment reads dd.work.CalcR005[0].
                dd.SkillR005ExecCalc();
                Debug.Log("資源工面：" + dd.work.CalcR005[0]);
                for (int i = 0; i < dd.divs.Count; i++)
                {
                    if (dd.CheckUnit (i))
                    {
						var unit = dd.unit [i];
						var reward = unit.Payment (dd.work.CalcR005 [0]);
						// A pay index of -1 means the unit takes no payment at all.
						if (unit.pay > -1)
						{
							//所属リソースから消費する
							//足りなかったら兵団運営費から消費する
							//それでも足りなかったら赤字寸止めで幸福度（忠誠度）減少
							if (force.resource[unit.pay].now >= reward)
							{
								//充足
								force.resource [unit.pay].now -= reward;
								pil[unit.pay] += reward;
							} else if (force.resource[3].now >= reward) {
								//断ち
								force.resource [3].now -= reward;
								pil[3] += reward;
							} else {
								//強制除外
								Debug.Log ("忠誠減少：" + (unit.loyalty - reward) + "= 忠誠値:" + unit.loyalty + " - 報酬値：" + reward);
								// The log shows loyalty minus the reward, but the deduction
								// actually applied is a fixed 15.
								unit.loyalty -= 15;
                                unit.ForcedReject();
								pil[4] = 1;
							}
						}
					}
				}
            }
            Debug.Log("給与合計：" + string.Join("/", pil.ConvertAll(a => a.ToString()).ToArray()));
            return pil;
        }


		/// <summary>
		/// トレジャーハンターTOP選定
		/// </summary>
		/// <returns>
		/// DivisionData
		/// </returns>
		private DataSet.DivisionData TopTreasurehunterSelection()
		{
			// A fresh DivisionData sets the bar to beat. A division must have units and a strictly
			// higher R003 to replace the current best, so ties keep the earlier one; if none beats
			// the bar, the fresh division is returned.
			DataSet.DivisionData treasurehunter = new DataSet.DivisionData();
			for (int i = 0; i < this.BTL_Player.Count; i++)
			{
				if(this.BTL_Player[i].CheckUnit() > 0 && this.BTL_Player[i].work.CalcR003[0] > treasurehunter.work.CalcR003[0])
				{
					treasurehunter = this.BTL_Player[i];
				}
			}
			return treasurehunter;
		}

        /// <summary>
        /// チェストドロップ判定
        /// </summary>
        public void CreateDropItems(ref List<string> material, ref List<string> equip, ref int trehun)
        {
            var id = new DataSet.ItemDrop();

            var treasurehunter = this.TopTreasurehunterSelection();
            // trehun reports the top player R003 to the caller.
            trehun = treasurehunter.work.CalcR003[0];
            
            for (int e = 0; e < this.BTL_Enemy.Count; e++)
            {
                // Each enemy division that has units adds one equipment drop plus a full medallion
                // roll and a full ingot roll, so two such divisions roll everything twice.
                if (this.BTL_Enemy[e].CheckUnit() != 0)
                {
                    //装備ドロップ
                    equip.Add(id.GetDrop(treasurehunter, this.BTL_Enemy [e]));
                    //素材ドロップ
                    material.AddRange(CheckMedallion());
                    //余剰ドロップ
                    material.AddRange(CheckCrushMoney());
				}
			}
            //売却判定
            this.AutoSale(material);
        }
    }
}
