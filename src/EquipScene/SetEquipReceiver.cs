using CoreSystem;
using UnityEngine;

namespace EquipScene {
  /// <summary>
  /// Only holds a UnitListHandler reference and has no behaviour of its own.
  /// </summary>
  public class SetEquipReceiver : CoreMonoBehaviour {
    [SerializeField]
    UnitListHandler _parent;
    // Use this for initialization
    void Awake() {
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
  }
}
