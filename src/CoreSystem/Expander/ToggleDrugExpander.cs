using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Toggleオブジェクトのドラッグ制御を行う
    /// </summary>
    [AddComponentMenu("Core/Expander/ToggleDrugExpander")]
    [RequireComponent(typeof(ToggleExpander))]
    [RequireComponent(typeof(CanvasGroup))]
    [DisallowMultipleComponent]
    public class ToggleDrugExpander : DrugExpanderBase<ToggleExpander, Toggle>, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
    }
}
