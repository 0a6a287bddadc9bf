/*
 * Copies the domestic state into six resource rows, plus the total recovery costs shown on two
 * buttons. Each info-plate row shows production and internal division count; each control-plate
 * row shows the next investment cost and the rank. UpdateData keeps no state and pulls fresh
 * values on every call, so callers rerun it after any change to resources.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;


namespace OperationScene
{
    public class OperationBaseHandler : CoreMonoBehaviour
    {
        [SerializeField,SetComponent("panel")] GameObject _panel;
        [SerializeField,SetComponent("panel/type{0}",6)] TextMeshProUGUI[] _type;
        [SerializeField,SetComponent("panel/value{0}",6)] ValueControl[] _value;
        [SerializeField,SetComponent("panel/infoplate/resource{0}/value",6)] ValueControl[] _ival;
        [SerializeField,SetComponent("panel/infoplate/resource{0}/count",6)] ValueControl[] _icnt;
        [SerializeField,SetComponent("panel/controlplate/resource{0}/value",6)] ValueControl[] _cval;
        [SerializeField,SetComponent("panel/controlplate/resource{0}/count",6)] ValueControl[] _ccnt;
        [SerializeField,SetComponent("button/divscost")] ValueControl _divscost;
        [SerializeField,SetComponent("button/unitscost")] ValueControl _unitscost;

        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
        public void UpdateData()
        {
            var domestic = FunctionSet.Instance.domestic;
            var iu = domestic.GetAllPproduction();
            // Turned into an array so it can be read by index in the loop below.
            var iu2 = domestic.GetInternalDivisionCount().ToArray();
            var cu = domestic.GetNextCost();
            var cu2 = domestic.GetAllRank();
            // Each of the four sources must supply at least six values, one per resource row.
            for(int i = 0;i < 6;++i)
            {
                _ival[i].value1 = iu[i];
                _icnt[i].value1 = iu2[i];
                _cval[i].value1 = cu[i];
                _ccnt[i].value1 = cu2[i];
            }

            // The two button labels show the recovery cost for all divisions and for all units.
            _divscost.value1 = FunctionSet.Instance.recovery.GetAllDivisionCost();
            _unitscost.value1 = FunctionSet.Instance.recovery.GetAllUnitCost();
        }

        public void OnApply(ButtonEventData e)
        {
        }

    }
}
