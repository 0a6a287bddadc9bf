/*
 * Computes the domestic economy: each turn's resource production from owned map territory,
 * invested city ranks and the administration skills of division leaders, then applies it at turn
 * end. GetProduction first refreshes each city's base counts from _user.mapData. It then derives
 * territory additions from city rank and summed materials, runs every leader's skill to fill each
 * division's work values, and adds the two per category. TurnEndProc scales categories 0–3 by a
 * time rate and adds them to stock, while categories 4 and 5 go to the recovery set. Investment,
 * RankCheck and CostCheck read and change the same _user.forceData city and resource entries.
 */
using DataSet;
using System.Collections.Generic;
using System.Linq;
using Constants;
using SkillConfig;
using UnityEngine;
using System;

namespace FunctionSets
{
    /// <summary>
    /// 内政シミュレーションを使えるようにする
    /// </summary>
    public class DomesticFunction : FunctionSetBase
    {

        public DomesticFunction() { }

        //-------------------
        // プレゼンタ用関数
        //-------------------

        /// <summary>
        /// 基本市から得られる投資リソース
        /// </summary>
        /// <returns></returns>
        public int[] GetAllPproduction()
        {
            // Copies the first six categories of GetProduction, so each call also refreshes city
            // counts and reruns the skill calculation for every player division, overwriting their
            // work values.
            int[] result = new int[6];
            var prod = GetProduction();
            for (int i = 0; i < 6; i++) { result[i] = prod[i]; }

            return result;
        }

        /// <summary>
        /// 自軍の種別ごとの資源合計値
        /// </summary>
        /// <returns></returns>
        public int[] GetAllBaseCount()
        {
            // Returns the material sums for owned, enabled maps; only the first four slots are
            // ever accumulated.
            return GetBaseCountValue().ToArray();
        }

        /// <summary>
        /// 次に上がるコストを返す
        /// </summary>
        /// <returns></returns>
        public int[] GetNextCost() {
            int[] result = new int[6];
            for (int i = 0; i < 6; i++) {
                // Reads the stored next-level cost for each of the six cities; this method does
                // not recompute it.
                result[i] = _user.forceData.domestic.city[i].next;
            }

            return result;
        }

        /// <summary>
        /// 基本市のランク
        /// </summary>
        /// <returns></returns>
        public int[] GetAllRank() {
            int[] result = new int[6];
            for (int i = 0; i < 6; i++) { result[i] = _user.forceData.domestic.city[i].rank; }

            return result;
        }

        /// <summary>
        /// 内政師団の資源生産力
        /// </summary>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int GetDivisionPproduction(DivisionData dd)
        {
            int result = 0;
            // A leader of -1 yields 0 without touching the division's work values.
            if (dd.leader != -1)
            {
                // Overwrites this division's work values with freshly scaled skill output, so the
                // sum below reflects the current WIS and difficulty.
                InternalSkillExecCalc(dd);

                result = dd.work.CalcX001[0]
                        + dd.work.CalcX002[0]
                        + dd.work.CalcX003[0]
                        + dd.work.CalcX004[0]
                        + dd.work.CalcX005[0]
                        + dd.work.CalcX006[0];
            }

            return result;
        }

        /// <summary>
        /// 内政施策(政策への投資)
        /// </summary>
        /// <param name="ix"></param>
        public void Investment(int ix) {
            // Cities 0–3 are paid from resource 0 and cities 4–5 from resource 1; any other index
            // changes nothing. No rank or cost test happens here; RankCheck and CostCheck test the
            // same city entries.
            switch (ix) {
                case 0:
                case 1:
                case 2:
                case 3:
                    _user.forceData.resource[0].now -= _user.forceData.domestic.city[ix].next;
                    _user.forceData.domestic.city[ix].rank++;
                    break;
                case 4:
                case 5:
                    _user.forceData.resource[1].now -= _user.forceData.domestic.city[ix].next;
                    _user.forceData.domestic.city[ix].rank++;
                    break;
            }
        }

        public bool RankCheck(int ix)
        {
            BaseInfo city = _user.forceData.domestic.city[ix];
            // True means the city has reached its rank limit and cannot be raised further.
            return city.rank >= city.rankLimit;
        }

        public bool CostCheck(int ix) {
            BaseInfo city = _user.forceData.domestic.city[ix];
            // Stays 0 for an index outside 0–5, so any positive cost counts as unaffordable.
            int pays = 0;
            switch (ix)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    pays = _user.forceData.resource[0].now;
                    break;
                case 4:
                case 5:
                    pays = _user.forceData.resource[1].now;
                    break;
            }
            // True means the cost cannot be paid: with next 120 and resource 0 at 100, cities 0–3
            // return true; equal values return false.
            return city.next > pays;
        }

        public string ErrorCheck(int ix)
        {
            BaseInfo city = _user.forceData.domestic.city[ix];
            // The rank limit is tested before cost, so a maxed city reports the rank message even
            // when funds are short; an empty string means both checks pass.
            if (RankCheck(ix)) { return "この難易度でのランクが上限です。"; }
            if (CostCheck(ix)) { return "コストが足りません。"; }
            return string.Empty;
        }

        public int GetBaseValue(int cat, int val) {
            DOUBLE coeff = ExtraConstants.COEFF_CITY[_user.gameData.difficulty][cat];
            // Scales a value by the difficulty and category city coefficient and truncates toward
            // zero: val 250 with coefficient 0.4 gives 100.
            return (int)((float)val * coeff);
        }

        /// <summary>
        /// 総生産に対しての各関数データのアップデート
        /// </summary>
        /// <param name="dom"></param>
        public void DomesticDataUpdateDatas(DomesticData dom) {
            // With allFlg true, every map is counted; with false, only enabled maps are, so the
            // two lists can differ whenever some maps are disabled.
            dom.mapCount = GetMapCount(true);
            dom.mapOverrideCount = GetMapCount(false);

            var baseCountValue = GetBaseCountValue();
            // City i takes the count of owned maps whose admin equals i, and slot i of the
            // material sums; these two fields feed GetResourceAddCalc.
            for (int i = 0; i < dom.city.Count; i++)
            {
                var baseInfo = dom.city[i];
                baseInfo.baseCount = GetBaseCount(i);
                baseInfo.baseCountValue = baseCountValue[i];
            }
        }

        /// <summary>
        /// 支配地域数を数える
        /// </summary>
        /// <returns></returns>
        public List<int> GetMapCount(bool allFlg)
        {
            var result = DataSetDef.SetInitialize(DataSetDef.DOMESTICFUNCTION_DOMINION_COUNT, 0);

            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Equivalent to allFlg || enabled.
                if (allFlg || (!allFlg && _user.mapData[i].enabled))
                {
                    // Slot 2 counts dominion -1 and slot 0 counts own dominion 0, while every
                    // other owner goes to slot 1. Slot 3 totals them, so three maps with dominion
                    // 0, -1 and 2 give [1,1,1,3].
                    if (_user.mapData[i].dominion == -1) { result[2]++; }
                    else if (_user.mapData[i].dominion == 0) { result[0]++; }
                    else { result[1]++; }
                    result[3]++;
                }
            }
            return result;
        }

        /// <summary>
        /// 自領地からadminの拠点数
        /// </summary>
        /// <returns></returns>
        public int GetBaseCount(int admin) {
            int result = 0;
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Unlike GetBaseCountValue, the enabled flag is ignored here; only ownership and
                // admin index decide.
                if (_user.mapData[i].dominion == 0
                     && _user.mapData[i].admin == admin)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// 自軍の種別ごとの資源合計値
        /// </summary>
        /// <returns></returns>
        public List<int> GetBaseCountValue()
        {
            Debug.Log("GetBaseCountValue()  自軍の種別ごとの資源合計値");
            var result = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_CITY, 0);
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Maps that are disabled or not owned by the player (dominion 0) add nothing.
                if (!_user.mapData[i].enabled || _user.mapData[i].dominion != 0) { continue; }

                        Debug.Log($"{_user.mapData[i].name}    {_user.mapData[i].id}    食料 = {_user.mapData[i].material[0]}    魔力 = {_user.mapData[i].material[1]}    資材 = {_user.mapData[i].material[2]}    資金 = {_user.mapData[i].material[3]}");

                // Material values of -1 or below are skipped, so materials {5,-1,3,0} add 5, 0, 3
                // and 0.
                if (_user.mapData[i].material[0] > -1) { result[0] += _user.mapData[i].material[0]; }
                if (_user.mapData[i].material[1] > -1) { result[1] += _user.mapData[i].material[1]; }
                if (_user.mapData[i].material[2] > -1) { result[2] += _user.mapData[i].material[2]; }
                if (_user.mapData[i].material[3] > -1) { result[3] += _user.mapData[i].material[3]; }
            }

            Debug.Log($"自軍の種別ごとの資源合計値 = ({result[0]}, {result[1]}, {result[2]}, {result[3]})");
            return result;
        }

        /// <summary>
        /// 全師団のリーダー内政スキル実行し、内政スキル合計値を返す
        /// </summary>
        /// <returns></returns>
        public List<int> InternalSkillExecCalc()
        {
            Debug.Log("InternalSkillExecCalc()  全師団のリーダー内政スキル実行し、内政スキル合計値を返す");
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                // Only divisions whose leader index is above NONINDEX are computed and later
                // summed.
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    InternalSkillExecCalc(_user.divisions.player[i]);
                }
            }

            // Sums the work values just written by the per-division calls above, so the order of
            // these two steps matters.
            var result = GetInternalSkillValue();

            Debug.Log($"リーダー内政スキル合計値 = ({result[0]}, {result[1]}, {result[2]}, {result[3]}, {result[4]}, {result[5]})");
            return result;
        }

        /// <summary>
        /// 師団のリーダー内政スキル実行し、内政スキル合計値をセット
        /// </summary>
        /// <returns></returns>
        public void InternalSkillExecCalc(DivisionData dd)
        {
            // ClearX runs before the skill, so each call starts from the division's cleared work
            // state rather than stacking on earlier results.
            dd.work.ClearX();
            // Only the leader's first administration skill is used; with none, the work values are
            // left as ClearX set them and no scaling happens.
            if (dd.LEADER.unitDatas.administration != null && dd.LEADER.unitDatas.administration.Count > 0)
            {
                // A fresh SkillDataControl per call holds just this one skill, whose power and
                // value are copied from the leader's entry before it executes against this
                // division.
                var work = new SkillDataControl();
                var holder = work.AddSkillsId(dd.LEADER.unitDatas.administration[0].id);
                if (holder != null)
                {
                    holder.power = dd.LEADER.unitDatas.administration[0].power;
                    holder.value = dd.LEADER.unitDatas.administration[0].value;
                    work.skills.InternalSkillExecCalc(dd, dd.LEADER);
                }

                var wis = dd.WIS;
                var difficulty = _user.gameData.difficulty;
                // Positive output is multiplied by WIS and the difficulty coefficient, then
                // truncated. WIS 40, output 3 and coefficient 0.5 give 60, while zero or negative
                // output is kept as is.
                dd.work.CalcX001[0] = dd.work.CalcX001[0] > 0 ? (int)((float)(wis * dd.work.CalcX001[0]) * ExtraConstants.COEFF_SKILL[difficulty][0]) : dd.work.CalcX001[0];
                dd.work.CalcX002[0] = dd.work.CalcX002[0] > 0 ? (int)((float)(wis * dd.work.CalcX002[0]) * ExtraConstants.COEFF_SKILL[difficulty][1]) : dd.work.CalcX002[0];
                dd.work.CalcX003[0] = dd.work.CalcX003[0] > 0 ? (int)((float)(wis * dd.work.CalcX003[0]) * ExtraConstants.COEFF_SKILL[difficulty][2]) : dd.work.CalcX003[0];
                dd.work.CalcX004[0] = dd.work.CalcX004[0] > 0 ? (int)((float)(wis * dd.work.CalcX004[0]) * ExtraConstants.COEFF_SKILL[difficulty][3]) : dd.work.CalcX004[0];
                // CalcX005 uses coefficient column 5 and CalcX006 column 4, matching
                // GetInternalSkillValue, which stores CalcX005 in slot 5 and CalcX006 in slot 4.
                dd.work.CalcX005[0] = dd.work.CalcX005[0] > 0 ? (int)((float)(wis * dd.work.CalcX005[0]) * ExtraConstants.COEFF_SKILL[difficulty][5]) : dd.work.CalcX005[0];
                dd.work.CalcX006[0] = dd.work.CalcX006[0] > 0 ? (int)((float)(wis * dd.work.CalcX006[0]) * ExtraConstants.COEFF_SKILL[difficulty][4]) : dd.work.CalcX006[0];
            }
        }

        /// <summary>
        /// 各師団の内政スキル生産量を合算
        /// </summary>
        /// <returns></returns>
        public List<int> GetInternalSkillValue()
        {
            Debug.Log("GetInternalSkillValue()  各師団の内政スキル生産量を合算");
            var result = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);
            // Reads the work values as they stand without recomputing them, so it reflects the
            // last InternalSkillExecCalc run for each division.
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}");
                    Debug.Log($"内政スキル値 = ({_user.divisions.player[i].work.CalcX001[0]}, {_user.divisions.player[i].work.CalcX002[0]}, {_user.divisions.player[i].work.CalcX003[0]}, {_user.divisions.player[i].work.CalcX004[0]}, {_user.divisions.player[i].work.CalcX005[0]}, {_user.divisions.player[i].work.CalcX006[0]})");
                    result[0] += _user.divisions.player[i].work.CalcX001[0];
                    result[1] += _user.divisions.player[i].work.CalcX002[0];
                    result[2] += _user.divisions.player[i].work.CalcX003[0];
                    result[3] += _user.divisions.player[i].work.CalcX004[0];
                    result[5] += _user.divisions.player[i].work.CalcX005[0];
                    result[4] += _user.divisions.player[i].work.CalcX006[0];
                }
            }

            Debug.Log($"全師団内政スキル生産量の合計 = ({result[0]}, {result[1]}, {result[2]}, {result[3]}, {result[4]}, {result[5]})");
            return result;
        }

        /// <summary>
        /// 内政スキル種別ごとの師団数
        /// </summary>
        /// <returns></returns>
        public List<int> GetInternalDivisionCount()
        {
            var result = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                    if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                    {
                        // Each division is counted once, in the first category in X001…X006 order
                        // with a positive value; a division producing in several categories counts
                        // only under the first.
                        if (_user.divisions.player[i].work.CalcX001[0] > 0) { result[0]++; Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}    農業従事({_user.divisions.player[i].work.CalcX001[0]})"); }
                        else if (_user.divisions.player[i].work.CalcX002[0] > 0) { result[1]++; Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}    魔術従事({_user.divisions.player[i].work.CalcX002[0]})"); }
                        else if (_user.divisions.player[i].work.CalcX003[0] > 0) { result[2]++; Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}    工業従事({_user.divisions.player[i].work.CalcX003[0]})"); }
                        else if (_user.divisions.player[i].work.CalcX004[0] > 0) { result[3]++; Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}    商業従事({_user.divisions.player[i].work.CalcX004[0]})"); }
                        else if (_user.divisions.player[i].work.CalcX005[0] > 0) { result[5]++; Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}    軍事従事({_user.divisions.player[i].work.CalcX005[0]})"); }
                        else if (_user.divisions.player[i].work.CalcX006[0] > 0) { result[4]++; Debug.Log($"{_user.divisions.player[i].unique}    リーダー：{_user.divisions.player[i].LEADER.unique}    医療従事({_user.divisions.player[i].work.CalcX006[0]})"); }
                    }
            }
            return result;
        }

        /// <summary>
        /// 自領地拠点の総合生産増加量
        /// </summary>
        /// <returns></returns>
        public List<int> GetResourceAddCalc() {
            var result = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);
            for (int i = 0; i < DataSetDef.STR_BASEINFO_CATEGORY.Count; i++) {
                // Depends on rank and baseCountValue already refreshed by DomesticDataUpdateDatas;
                // GetProduction calls that first.
                result[i] = GetAddCalc(_user.forceData.domestic.city[i].rank, _user.forceData.domestic.city[i].baseCountValue, i);
            }
            return result;
        }

        /// <summary>
        /// 拠点生産増加量  idx = [農業、魔術、工業、商業、軍事、医療]
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="baseCountValue"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int GetAddCalc(int rank, int baseCountValue, int idx)
        {
            Debug.Log($"GetAddCalc()  １ターンの拠点生産増加量  {(idx == 0 ? "農業" : idx == 1 ? "魔術" : idx == 2 ? "工業" : idx == 3 ? "商業" : idx == 4 ? "軍事" : "医療")}");

            int add = ExtraConstants.ADD_BASE[_user.gameData.difficulty][idx];
            int rankPoint = ExtraConstants.RANKBOUNUS_DOMESTIC[_user.gameData.difficulty][idx];
            // Base addition plus rank bonus times rank, plus city materials times coefficient,
            // truncated once at the end: add 10, bonus 2, rank 3, materials 50 and coefficient 0.2
            // give 10+6+10 = 26.
            int result = (int)((float)(add + rankPoint * rank) + (((float)baseCountValue) * ExtraConstants.COEFF_CITY[_user.gameData.difficulty][idx]));

            Debug.Log($"拠点生産増加量({(idx == 0 ? "農業" : idx == 1 ? "魔術" : idx == 2 ? "工業" : idx == 3 ? "商業" : idx == 4 ? "軍事" : "医療")}) = 難度別基本増加量({add}) + 内政ボーナス({rankPoint}) * 内政ランク({rank}) + 累計都市増加量({baseCountValue}) * 都市生産係数({ExtraConstants.COEFF_CITY[_user.gameData.difficulty][idx]})    = {result}");
            return result;
        }

        /// <summary>
        /// １ターンでの総生産ベース（曜日昼夜による倍率は入っていない）
        /// </summary>
        /// <returns></returns>
        public List<int> GetProduction()
        {
            Debug.Log("GetProduction()  １ターンでの総生産ベース（曜日昼夜による倍率は入っていない）");
            var result = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);

            //支配領域を最新化　数

            DomesticDataUpdateDatas(_user.forceData.domestic);

            //----------------------------------------------------------------------------------------------------
            //支配領域からの増加量

            var addCals = GetResourceAddCalc();

            //----------------------------------------------------------------------------------------------------
            //リーダースキル生産量

            var work = InternalSkillExecCalc();

            //----------------------------------------------------------------------------------------------------

            //各リソースの総和
            for (int i = 0; i < _user.forceData.resource.Count; i++) {
                // Categories 0–3 are unbounded sums. Categories 4 and up are clamped between
                // MIN_BATTLESKILLWORK_X and MAX_RESOURCEDATA_NOW999, so a negative skill total
                // cannot pull them below that floor.
                result[i] = addCals[i] + work[i];
                if (i >= 4) {
                    result[i] = Math.Min(DataSetDef.MAX_RESOURCEDATA_NOW999, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, result[i]));
                }
            Debug.Log($"{(i == 0 ? "農業" : i == 1 ? "魔術" : i == 2 ? "工業" : i == 3 ? "商業" : i == 4 ? "軍事" : "医療")} = 拠点生産増加量({addCals[i]}) + 内政スキル生産量({work[i]})  = {result[i]}");
            }

            return result;
        }

        /// <summary>
        /// ターンエンド時の生産増加分と現リソース増加処理
        /// </summary>
        public void TurnEndProc()
        {
            var additions = GetProduction();

            // All six add values are overwritten with this turn's production before the time rate
            // is applied.
            _user.forceData.resource[0].add = additions[0];
            _user.forceData.resource[1].add = additions[1];
            _user.forceData.resource[2].add = additions[2];
            _user.forceData.resource[3].add = additions[3];
            _user.forceData.resource[5].add = additions[5];
            _user.forceData.resource[4].add = additions[4];

            //時間増加
            var time = _user.gameData.GetTime;
            // The rate is looked up by the two time components; only categories 0–3 are
            // multiplied, so additions[0] of 30 with rate 2 adds 60 to stock.
            int week = ExtraConstants.WEEK_RATE[(int)time[0]][(int)time[1]];
            _user.forceData.resource[0].add *= week;
            _user.forceData.resource[1].add *= week;
            _user.forceData.resource[2].add *= week;
            _user.forceData.resource[3].add *= week;

            // Only categories 0–3 accumulate into stock; the add values of 4 and 5 stay unscaled
            // and are used for recovery instead.
            _user.forceData.resource[0].now += _user.forceData.resource[0].add;
            _user.forceData.resource[1].now += _user.forceData.resource[1].add;
            _user.forceData.resource[2].now += _user.forceData.resource[2].add;
            _user.forceData.resource[3].now += _user.forceData.resource[3].add;

            TurnEndProcHpExp();
        }

        public void TurnEndProcHpExp()
        {
            var recovery = FunctionSet.Instance.recovery;

            // Passes the unscaled category 4 and 5 production to the recovery set, then runs the
            // enemy-unit heal with its HealEnemy value.
            recovery.HealExp(_user.forceData.resource[4].add, _user.forceData.resource[5].add);
            recovery.HealUnitEnemy(recovery.HealEnemy);
        }
    }
}
