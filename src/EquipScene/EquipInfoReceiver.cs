using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using DataSet;

using CoreSystem.Expander;

namespace EquipScene {
  public class EquipInfoReceiver : InfoReceiverBase {
    // Use this for initialization
    void Awake() {
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
      UpdateCheck();
    }

    /**
     * 殴り定義、四角で比較まんどい殴り比較
     */
    public override bool CheckEqualsStack(object stack, object data) {
      var a = (ItemData) stack;
      var b = (ItemData) data;
      var result = false;

      if (a != null && b != null) {
        result = a.id == b.id;
      }
      return result;
    }
  }
}
