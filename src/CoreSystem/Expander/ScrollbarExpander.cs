/*
 * Specializes ExpanderBase for a Scrollbar on the same object and adds no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [RequireComponent(typeof(Scrollbar))]
    [DisallowMultipleComponent]
    [AddComponentMenu("Core/Expander/ScrollbarExpander")]
    public class ScrollbarExpander : ExpanderBase<Scrollbar>
    {
    }
}
