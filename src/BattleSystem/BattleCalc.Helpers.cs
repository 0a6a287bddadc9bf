/*
 * Part of BattleCalc with battle helpers. Nested classes save and restore a division's slot
 * layout, carry one unit's initiative entry, and copy a division's units from save data. FoolsLie
 * compares the highest H001 value on each side, locks the lower side's active base by the gap, and
 * then refreshes per-unit J034 totals. The other methods pick a scream sound by tribe, clear
 * registered tactics, select both sides' current division, derive the round number and build unit
 * image paths.
 */
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using UnityEngine;
using static DataSetDef;

//======================================================================
// BattleCalc.csは戦闘情報の計算を行います
//
//----------------------------------------------------------------------
// 計算対象
//	師団戦のダメージ計算
//----------------------------------------------------------------------

namespace BattleSystem
{
	public partial class BattleCalc : MonoBehaviour
    {
        //師団枠移動処理の退避用クラス
        public class BackUpDivLeader
        {
            /// <summary>
            /// Sized DIVISIONDATASET_DIVS and filled with NONINDEX, so Push needs dd.divs.Count no
            /// larger than that.
            /// </summary>
            private List<int> divs;
            private int leader;
            private int assist;
            public BackUpDivLeader()
            {
                divs = SetInitialize<int>(DIVISIONDATASET_DIVS, NONINDEX);
                leader = NONINDEX;
                assist = NONINDEX;
            }
            /// <summary>
            /// Push must come before Pop, since Pop writes back whatever these fields hold.
            /// </summary>
            public void Push(DivisionData dd)
            {
                for (int i = 0; i < dd.divs.Count; i++) divs[i] = dd.divs[i];
                leader = dd.leader;
                assist = dd.assistUnitPosition[0];
            }
            public void Pop(DivisionData dd)
            {
                for (int i = 0; i < dd.divs.Count; i++) dd.divs[i] = divs[i];
                dd.leader = leader;
                //疑似師団を使うときは、独自判別しているため、戻さない
                if (dd.enemyDivision == null) dd.assistUnitPosition[0] = assist;
                //タクティクス発動ユニットの枠番号
                if (dd.tactics.user != NONINDEX)
                {
                    // Moves the tactics user's slot back by shiftCount, wrapping within six slots:
                    // with shiftCount 2, slot 4 becomes 2 and slot 1 becomes 1 + 6 - 2 = 5.
                    dd.tactics.user = dd.tactics.user >= dd.work.shiftCount ? 
                        dd.tactics.user - dd.work.shiftCount : dd.tactics.user + 6 - dd.work.shiftCount;
                }
                // Reset so a later Pop does not shift the tactics user again.
                dd.work.shiftCount = 0;
            }

        }
		//愚者の嘘対象データセット
		public class InitiativeData
		{
			public int side, dIdx, uIdx, value, gIdx;
			public DivisionData div;
			public UnitData unit;
			public InitiativeData(int sideIndex, int divIndex, DivisionData dd, int unitIndex, UnitData ud, int initiativeValue)
			{
				side = sideIndex;
				dIdx = divIndex;
				div = dd;
				uIdx = unitIndex;
				unit = ud;
				value = initiativeValue;
				// Global index puts side 1 after all side-0 divisions: with
				// BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE of 3, side 1 division 2 gets 5.
				gIdx = side == 1 ? dIdx + BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE : dIdx;
			}
			public InitiativeData(InitiativeData dat)
			{
				side = dat.side;
				dIdx = dat.dIdx;
				div = dat.div;
				uIdx = dat.uIdx;
				unit = dat.unit;
				value = dat.value;
				gIdx = dat.gIdx;
			}
		}
		//職業置き換えのバックアップ
		public class UnitBackUp
		{
			public List<UnitData> unit;
			public UnitBackUp()
			{
				unit = SetInitialize<UnitData>(6);
			}
            public UnitBackUp(DivisionData dd)
            {
                // Slots where CheckUnit fails keep the value SetInitialize gave them; filled slots
                // take the save-data player unit at dd.unit[i].index.
                unit = SetInitialize<UnitData>(6);
				for (int i = 0; i < 6; i++)
				{
					if (!dd.CheckUnit(i)) continue;
					Set(i, UserDataSet.Save.unitData.player[dd.unit[i].index]);
				}
			}
			private void Set(int i, UnitData ud)
			{
				this.unit[i] = ud;
			}
		}

		//愚者の嘘特性値
		public void FoolsLie()
		{
			Debug.Log("＋＋愚者の嘘集計＋＋");
			List<int> PlayerInitiative = new List<int>(), EnemyInitiative = new List<int>();
			flgJ024 = false;
            // Every division gets SetExecActiveAll even when J024 later turns the rest off.
            for (int i = 0; i < battleDivision.Count; i++)
            {
				battleDivision[i].SetExecActiveAll();
				if( battleDivision[i].CheckJ024() ) flgJ024 = true;
			}

			//愚者の嘘想定だが、相互効果施設はなかったね
			if (!flgJ024)
            {

				//プレイヤー側Ｈ００１スキルはソードスキル発動値（０番していです）
				for (int i = 0; i < BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
				{
					List<int> w = BTL_Player[i].GetH001();
					PlayerInitiative.Add(w[1]);
				}
				// Max throws on an empty list, so this needs at least one division per side.
				int PlayerMax = PlayerInitiative.Max();
				//エネミー側Ｈ００１スキルはソードスキル発動値（０番していです）
				for (int i = 0; i < BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
				{
					List<int> w = BTL_Enemy[i].GetH001();
					EnemyInitiative.Add(w[1]);
				}
				int EnemyMax = EnemyInitiative.Max();
				// Only the lower side is locked: player 7 and enemy 4 give targetH101 1, powerH101
				// 3, and panel 1 shows 3 under "愚" while panel 0 loses it.
				if (PlayerMax > EnemyMax)
				{
					targetH101 = 1;
					powerH101 = PlayerMax - EnemyMax;
					for (int i = 0; i < BTL_Enemy.Count; i++) BTL_Enemy[i].LockExecActiveBase(powerH101);
					Debug.Log("愚者の嘘[1]：" + tacticsEffectPanel[1].ContainsKey("愚") + " powerH101=" + powerH101);
					if (!tacticsEffectPanel[1].ContainsKey("愚"))
					{
						tacticsEffectPanel[1].Add("愚", powerH101);
						Debug.Log("愚者の嘘[1]＋:" + powerH101);
					}
					else tacticsEffectPanel[1]["愚"] = powerH101;
					tacticsEffectPanel[0].Remove("愚");
				}
				else if (PlayerMax < EnemyMax && !flgJ024)
				{
					targetH101 = 0;
					powerH101 = EnemyMax - PlayerMax;
					for (int i = 0; i < BTL_Player.Count; i++) BTL_Player[i].LockExecActiveBase(powerH101);
					Debug.Log("愚者の嘘[0]：" + tacticsEffectPanel[0].ContainsKey("愚") + " powerH101=" + powerH101);
					if (!tacticsEffectPanel[0].ContainsKey("愚")) tacticsEffectPanel[0].Add("愚", powerH101);
					else tacticsEffectPanel[0]["愚"] = powerH101;
					tacticsEffectPanel[1].Remove("愚");
				}
				else
				{
					// On a tie neither side is locked, and both panels drop the entry.
					targetH101 = -1;
					powerH101 = 0;
					tacticsEffectPanel[0].Remove("愚");
					tacticsEffectPanel[1].Remove("愚");
				}
				Debug.Log("＋＋愚者の嘘集計・完了＋＋");

				CalcSkillJ034();

			}
			
		}

		private void CalcSkillJ034()
		{
			// Skips disabled divisions and dead units; each live unit stores summed power in slot
			// 0 and summed value in slot 1, both 0 when it has no active J034.
			for (int d = 0; d < battleDivision.Count; d++)
			{
				if (!battleDivision[d].ENABLE) continue;
				for (int u = 0; u < battleDivision[d].divs.Count; u++)
				{
					if (!battleDivision[d].CheckAlive(u)) continue;
					List<SkillConfig.SkillBase> sk = battleDivision[d].unit[u].skills.skills.GetSkillIdActive("J034");
					battleDivision[d].unit[u].CalcJ034Clear();
					battleDivision[d].unit[u].work.CalcJ034[0] = sk.Sum(a => a.power);
					battleDivision[d].unit[u].work.CalcJ034[1] = sk.Sum(a => a.value);
				}
			}
		}
		//悲鳴を挙げそうな音を特性で検索して返却する
		//無帰属は作る予定がないので勝手に除外しています
		public string SetScream(UnitData ud)
		{
			string res = string.Empty;
			// Later matches overwrite earlier ones, so 女 wins over 男, then 器, 獣, 竜, 蟲; a tribe
			// with 獣 and 女 gets scream01, and one with none returns the empty string.
			if (ud.tribe.IndexOf("蟲") != -1) res = "se/SE1001_scream06";
			if (ud.tribe.IndexOf("竜") != -1) res = "se/SE1001_scream05";
			if (ud.tribe.IndexOf("獣") != -1) res = "se/SE1001_scream04";
			if (ud.tribe.IndexOf("器") != -1) res = "se/SE1001_scream03";
			if (ud.tribe.IndexOf("男") != -1) res = "se/SE1001_scream02";
			if (ud.tribe.IndexOf("女") != -1) res = "se/SE1001_scream01";
			Debug.Log("SetScream.悲鳴ファイル＝" + res);
			return res;
		}

		//タクティクスの効果が発揮される場合は、タクティクスのスキルを条件LVに関係なく発動させる
		public bool TacticsSkillClear( DivisionData dd )
        {
			Debug.Log("師団情報：" + dd.unique);
			// Returns false and leaves dd untouched when no tactics are set; true means
			// ClearTacticsData ran.
			if (CoreExtensions.IsNull(dd.tactics) || dd.tactics.id == string.Empty)
            {
				//タクティクスが登録されていない場合は処理をスキップ
				return false;
			}
			dd.ClearTacticsData();

			return true;
        }
		//どこが戦っているかを設置しておく
		public void SetCurrentDivision( int d )
        {
			main.DivisionSelect(d);
			// Selects slot d and the slot three above it.
			main.DivisionSelect(d + 3);
        }
		//師団枠移動の表記用にラウンド数を返却
		public int GetRoundCount()
        {
			// With battleRound 5, battleCount 5 gives round 1 and battleCount 3 gives round 3.
			return gamedata.battleRound - gamedata.battleCount + 1;
        }

		//敵と味方のユニット情報をくっつけて返却します
		public static string GetUnitImage(string n, string f)
        {
			// n "01" and f "face" give "unitresource@bfs01:face01".
			return string.Format("unitresource@bfs{0}:{1}{0}", n, f);
		}

		// Update is called once per frame
		void Update()
		{

		}
	}
}
