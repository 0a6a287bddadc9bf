/*
 * When the tag choice changes, resets the effect dropdown to its first option and scroll row 0,
 * then runs EffectSelect.ChangePosition on this component, so the coroutine lives with this
 * object.
 */
using UnityEngine;
using DataSet;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace BattleSystem {
    public class EffectTagSelect : MonoBehaviour {

        public EffectTestController master;
        public Dropdown effectSelecter;

        public void OnValueChanged(int result) {
            this.effectSelecter.GetComponent<EffectSelect>().posion = 0;
            this.effectSelecter.GetComponent<Dropdown>().value = 0;
            StartCoroutine(this.effectSelecter.GetComponent<EffectSelect>().ChangePosition());
        }
    }
}
