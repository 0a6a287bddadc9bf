/*
 * Prices and applies HP recovery for units and divisions, taking the price from the force's
 * resource slot 3. It also passes turn-end healing and experience through to the unit data. The
 * rate comes from parIndex, which indexes parVal for the arithmetic and parStr for its label.
 * Costs are computed first, ErrorCheck reports whether the funds cover them, and the Recovery
 * methods pay and then heal.
 */
using System.Collections.Generic;
using DataSet;

namespace FunctionSets
{
    /// <summary>
    /// 医療センター(HP回復)とターン毎の回復・経験値
    /// 回復費用は 減っているHP × 割合 × ユニットのコスト を資金で払う
    /// </summary>
    public class RecoveryFunction : FunctionSetBase
    {
        /// <summary> 支払いに使う資源 (資金) </summary>
        const int PAY_RESOURCE = 3;

        public int parIndex = 0;
        /// <summary>
        /// Parallel to parStr: parIndex 1 selects the rate 0.5 and the label "50%".
        /// </summary>
        public float[] parVal = new float[] { 1.0f, 0.5f, 0.25f };
        public string[] parStr = new string[] { "100%", "50%", "25%" };

        public RecoveryFunction() { }

        DOUBLE par { get { return parVal[parIndex]; } }

        /// <summary>
        /// 回復対象の全師団(隊長のいる師団)
        /// </summary>
        List<DivisionData> GetDivisions()
        {
            // Only divisions with a leader are charged or healed.
            return _user.divisions.player.FindAll(a => a.IsLeader);
        }

        //-------------------
        // 費用
        //-------------------

        public int GetUnitCost(UnitData ud)
        {
            return ud.GetHealthCost(par);
        }

        public int GetDivisionCost(DivisionData dd)
        {
            return dd.GetHealthCost(par);
        }

        public int GetAllUnitCost()
        {
            return _user.unitData.GetHealthCost(par);
        }

        public int GetAllDivisionCost()
        {
            int cost = 0;
            var dl = GetDivisions();
            for (int i = 0; i < dl.Count; i++)
            {
                cost += GetDivisionCost(dl[i]);
            }
            return cost;
        }

        //-------------------
        // 回復
        //-------------------

        public void UnitRecovery(UnitData ud)
        {
            // Paying first means the cost is read from the state before healing.
            Pay(GetUnitCost(ud));
            ud.Heal(par);
        }

        public void DivisionRecovery(DivisionData dd)
        {
            Pay(GetDivisionCost(dd));
            dd.Heal(par);
        }

        public void AllUnitRecovery()
        {
            Pay(GetAllUnitCost());
            // The bulk unit heal goes through HealP, not the Heal used for a single unit.
            _user.unitData.HealP(par);
        }

        public void AllDivisionRecovery()
        {
            Pay(GetAllDivisionCost());
            var dl = GetDivisions();
            for (int i = 0; i < dl.Count; i++)
            {
                dl[i].Heal(par);
            }
        }

        void Pay(int cost)
        {
            _user.forceData.resource[PAY_RESOURCE].now -= cost;
        }

        //-------------------
        // ターン終了時
        //-------------------

        /// <summary>
        /// 敵ユニットのターン毎の自動回復量
        /// </summary>
        public int HealEnemy
        {
            get { return _user.unitData.HealEnemy; }
        }

        /// <summary>
        /// 敵ユニットの自動回復
        /// </summary>
        public void HealUnitEnemy(int add)
        {
            _user.unitData.HealE(add);
        }

        /// <summary>
        /// 医療の生産分のHP回復と軍事の生産分の経験値 (雇用済みユニット)
        /// </summary>
        public void HealExp(int hpadd, int expadd)
        {
            _user.unitData.HealExp(hpadd, expadd);
        }

        //-------------------
        // 確認
        //-------------------

        public bool CostCheck(int cost)
        {
            // True means the funds are short: with 100 in the slot and a cost of 150, it returns
            // true.
            return _user.forceData.resource[PAY_RESOURCE].now < cost;
        }

        /// <summary>
        /// 回復できない理由 (空なら回復できる)
        /// </summary>
        /// <param name="mode">0:全ユニット 1:全師団 2:ユニット 3:師団</param>
        public string ErrorCheck(int mode, UnitData ud = null, DivisionData dd = null)
        {
            int cost = 0;
            switch (mode)
            {
                // A mode outside 0 to 3 leaves cost at 0, so only a negative balance reports an
                // error.
                case 0: cost = GetAllUnitCost(); break;
                case 1: cost = GetAllDivisionCost(); break;
                case 2: cost = GetUnitCost(ud); break;
                case 3: cost = GetDivisionCost(dd); break;
            }
            // A shortage of funds is the only reason reported, and an empty string means recovery
            // may proceed.
            if (CostCheck(cost)) { return "コストが足りません。"; }
            return string.Empty;
        }
    }
}
