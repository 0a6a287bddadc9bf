/*
 * Applies skill-triggered effects during battle: opening or continuing damage to one enemy
 * division or to the whole enemy army, a status ailment or cure from a tactics skill, and an early
 * end to the round. Each skill works out its sides from divFrom.PLAYER. It calls Set2Target to
 * fill the shared target lists (Player2EnemyTarget, Enemy2PlayerTarget and their List forms), and
 * only then reads them. It then resolves concrete units through SetSelectTarget and
 * GetTargetUnitData. Division damage goes through SkillExecZ1Proc, army damage through
 * SkillExecZ1, and the round end only moves the shared initiative cursor and end flag.
 */
using System.Collections.Generic;
using DataSet;
using SkillConfig;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘計算クラス：スキルから呼ばれる開幕・継続ダメージ、戦術の状態異常付与、ラウンド終了
    /// </summary>
    public partial class BattleCalc
    {
        #region 開幕・継続ダメージ
        /// <summary>
        /// 師団ダメージ：攻撃目標の敵師団の生存ユニット全てに開幕・継続ダメージを与える
        /// </summary>
        /// <param name="divFrom">使用者師団</param>
        /// <param name="index">実行インデックス</param>
        /// <param name="timing">実行タイミング</param>
        /// <param name="unitFrom">使用者</param>
        /// <param name="id">スキルID</param>
        /// <param name="name">スキル名</param>
        /// <param name="power">基礎攻撃ダメージ対比倍率</param>
        /// <param name="invalid">反射吸収無効フラグ</param>
        /// <param name="str">無視する種族名配列</param>
        public void SkillExecEndDawnTeam(DivisionData divFrom, int index, SkillBase.SkillTiming timing, UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
        {
            Debug.Log("開幕継続(師団)スキル効果：" + name);
            // When the user's CHECK_H107 or CHECK_H106_2 flag is set, the skill does nothing at
            // all: no targets are resolved and no damage is dealt.
            if (unitFrom.work.CHECK_H107) return;
            if (unitFrom.work.CHECK_H106_2) return;

            List<DivisionData> player = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            List<DivisionData> enemy = divFrom.PLAYER ? BTL_Enemy : BTL_Player;
            int locationFrom = GetDivisionLocation(divFrom);
            // If the user's division is not found (location not above NONINDEX), the unit index
            // also stays NONINDEX instead of indexing the player list.
            int indexFrom = locationFrom > DataSetDef.NONINDEX ? player[locationFrom].GetDivsIndex(unitFrom.index) : DataSetDef.NONINDEX;

            // 自軍の攻撃目標と、反射を受ける側（敵軍の攻撃目標）
            Set2Target(divFrom.PLAYER ? DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側 : DataSetDef.ENUM_BATTLE_SIDE.敵側, locationFrom);
            // These lists are only valid after the Set2Target call above, so that call must come
            // first.
            List<int> targetFrom = divFrom.PLAYER ? Player2EnemyTarget : Enemy2PlayerTarget;
            List<int> targetToList = divFrom.PLAYER ? Enemy2PlayerTargetList : Player2EnemyTargetList;
            // If locationFrom is past the end of the enemy's target list, it falls back to
            // DataSetDef.SetInitialize<int>(2, -1); targetTo[0] and targetTo[1] are read below
            // either way.
            List<int> targetTo = locationFrom < targetToList.Count ? ConvertLocalLocation(targetToList[locationFrom], false) : DataSetDef.SetInitialize<int>(2, -1);

            // 送信
            List<BattleSelectTarget> selectTarget = divFrom.SetSelectTarget(player, enemy, DataSetDef.STR_EFFECT_TARGET[0], locationFrom, indexFrom, targetFrom[0], targetFrom[1], timing);
            if (selectTarget.Count == 0) return;
            DivisionData divTo;
            List<UnitData> tud = selectTarget[0].GetTargetUnitData(player, enemy, out divTo);
            if (tud.Count == 0) return;
            // 返信
            List<BattleSelectTarget> selectTarget2 = divFrom.SetSelectTarget(enemy, player, DataSetDef.STR_EFFECT_TARGET[0], GetDivisionLocation(divTo), divTo.GetDivsIndex(tud[0].index), targetTo[0], targetTo[1], timing);
            if (selectTarget2.Count == 0) return;
            DivisionData divTo2;
            List<UnitData> tud2 = selectTarget2[0].GetTargetUnitData(enemy, player, out divTo2);
            if (tud2.Count == 0) return;

            // Loops over the slot count of divTo.divs but reads divTo.unit[j]; slots that
            // CheckAlive reports as dead are skipped.
            for (int j = 0; j < divTo.divs.Count; j++)
            {
                if (divTo.CheckAlive(j) == false) continue;
                SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, divTo, divTo.unit[j], tud2, str);
            }
        }

        /// <summary>
        /// 軍団ダメージ：敵軍の全師団の生存ユニットに開幕・継続ダメージを与える（SkillExecZ1 の全体攻撃と同じ処理）
        /// </summary>
        /// <param name="divFrom">使用者師団</param>
        /// <param name="index">実行インデックス</param>
        /// <param name="timing">実行タイミング</param>
        /// <param name="unitFrom">使用者</param>
        /// <param name="id">スキルID</param>
        /// <param name="name">スキル名</param>
        /// <param name="power">基礎攻撃ダメージ対比倍率</param>
        /// <param name="invalid">反射吸収無効フラグ</param>
        /// <param name="str">無視する種族名配列</param>
        public void SkillExecEndDawnSuper(DivisionData divFrom, int index, SkillBase.SkillTiming timing, UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
        {
            Debug.Log("開幕継続(軍団)スキル効果：" + name);
            // Army damage reuses SkillExecZ1 unchanged; only the log line differs from a direct
            // call.
            SkillExecZ1(divFrom, index, timing, unitFrom, id, name, power, invalid, str);
        }
        #endregion

        #region 戦術スキル
        /// <summary>
        /// 戦術スキル：状態異常付与（TCS066 治療付与は自軍の状態異常を治し、同ラウンドの異常を無効化する）
        /// </summary>
        /// <param name="tribe">効果のない種族名配列</param>
        public string TacticsAilment(DivisionData divFrom, UnitData unitFrom, string id, string name, int power, string target, int index, SkillBase.SkillTiming timing, string[] tribe)
        {
            Debug.Log("戦術スキル：状態異常付与(" + id + ")" + name);
            List<DivisionData> player = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            List<DivisionData> enemy = divFrom.PLAYER ? BTL_Enemy : BTL_Player;
            int myDiv = GetDivisionLocation(divFrom);

            // 敵軍対象は自軍の攻撃目標、自軍対象は敵軍の攻撃目標が基準
            bool toEnemy = DataSetDef.STR_EFFECT_TARGET.IndexOf(target) < (int)DataSetDef.ENUM_EFFECT_TARGET.自軍単体;
            // The player's attack target is the base both when the player side aims at the enemy
            // and when the enemy side aims at its own army. Example: divFrom.PLAYER false and
            // toEnemy false gives true, so Player2EnemyTarget is read.
            bool playerTarget = divFrom.PLAYER == toEnemy;
            Set2Target(playerTarget ? DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側 : DataSetDef.ENUM_BATTLE_SIDE.敵側, myDiv);
            List<int> tgt = playerTarget ? Player2EnemyTarget : Enemy2PlayerTarget;
            List<BattleSelectTarget> bst = divFrom.SetSelectTarget(player, enemy, target, myDiv, divFrom.GetUnitLocation(index), tgt[0], tgt[1], timing);

            // IDs not in the switch, TCS066 among them, leave ailment empty. TCS066 is handled
            // separately below; any other such ID applies nothing, but its divisions are still
            // recorded in targetDivision.
            string ailment = string.Empty;
            switch (id)
            {
                case "TCS060": ailment = "H103"; break;     // 毒化
                case "TCS061": ailment = "H104"; break;     // 麻痺
                case "TCS062": ailment = "H105"; break;     // 呪い
                case "TCS063": ailment = "H106"; break;     // 魅了
                case "TCS064": ailment = "H107"; break;     // 封印
                case "TCS065": ailment = "H108"; break;     // 解除
                case "TCS067": ailment = "H114"; break;     // 凍結
                case "TCS068": ailment = "H115"; break;     // 停止
            }

            for (int i = 0; i < bst.Count; i++)
            {
                DivisionData tdd;
                List<UnitData> udf = bst[i].GetTargetUnitData(player, enemy, out tdd);
                if (udf.Count == 0 || tdd == null || tdd.index == DataSetDef.NONINDEX) continue;
                targetDivision.Add(GetDivisionLocation(tdd, false));

                // 師団の異常治療（G001～G005）
                int guard = ailment == "H103" ? tdd.work.CalcG001[0]
                          : ailment == "H105" ? tdd.work.CalcG002[0]
                          : ailment == "H104" ? tdd.work.CalcG003[0]
                          : ailment == "H108" ? tdd.work.CalcG004[0]
                          : ailment == "H114" ? tdd.work.CalcG005[0]
                          : 0;
                foreach (UnitData ud in udf)
                {
                    if (ud.DEATH) continue;
                    // The cure removes every STR_TAGAILMENT2 skill and clears the H100 work. It
                    // also writes CalcG006, whose first element the check below reads to refuse
                    // new ailments on this unit. The division is flagged as buffed.
                    if (id == "TCS066")
                    {
                        foreach (string a in DataSetDef.STR_TAGAILMENT2) ud.skills.skills.Del(a);
                        ud.work.ClearH100();
                        DataSetDef.SetList2Val(ud.work.CalcG006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G);
                        tdd.work.buff = true;
                        continue;
                    }
                    // Units are skipped when there is no ailment, the division guard is positive,
                    // the unit's CalcG006[0] is positive, or the unit's tribe matches an entry of
                    // tribe.
                    if (ailment == string.Empty || guard > 0 || ud.work.CalcG006[0] > 0 || ud.tribe.NTCompareStr(tribe)) continue;
                    // H106 is additionally blocked by CHECK_J030 or CHECK_M048, and H108 by
                    // CHECK_M048 alone.
                    if (ailment == "H106" && (ud.work.CHECK_J030 || ud.work.CHECK_M048)) continue;
                    if (ailment == "H108" && ud.work.CHECK_M048) continue;
                    // The ailment is added as a skill with power as its value, and the division is
                    // flagged as debuffed.
                    ud.skills.AddSkillsId(ailment, power);
                    tdd.work.debuff = true;
                    Debug.Log("　⇨異常付与[" + ailment + "]：" + ud.unique);
                }
                // 魅了・封印でスキルが止まるので生死超越を再設定
                if (ailment == "H106" || ailment == "H107") tdd.SetG001005();
            }
            // Always returns null.
            return null;
        }

        /// <summary>
        /// 特攻付与の戦術ID（TCS020～TCS040）を効果アイコン名（特攻対象の１文字）にする
        /// </summary>
        private string ConvertSpecialID2Name(string id)
        {
            // Characters 4 and 5 of the ID are parsed and offset by 20. Example: "TCS025" gives 5,
            // which returns STR_SPECIAL[5]. IDs shorter than six characters or with non-digits
            // there throw, and indexes out of range return an empty string.
            int idx = int.Parse(id.Substring(4, 2)) - 20;
            return (idx > -1 && idx < DataSetDef.STR_SPECIAL.Count) ? DataSetDef.STR_SPECIAL[idx] : string.Empty;
        }
        #endregion

        #region ラウンド
        /// <summary>
        /// ラウンド戦闘の残りの行動順を打ち切り、次のラウンドへ進める（Ｒ終了）
        /// </summary>
        public string ResetRound()
        {
            Debug.Log("戦術スキル：Ｒ終了");
            // Moving the cursor to the list's count, or to 0 when there is no list, leaves no
            // remaining entries in the initiative order.
            initiativeListNo = initiativeList == null ? 0 : initiativeList.Count;
            unitBattleEndFlg = true;
            return null;
        }
        #endregion
    }
}
