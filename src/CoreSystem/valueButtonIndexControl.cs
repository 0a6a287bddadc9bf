/*
 * Component holding only a serialized ExpanderEventBase reference and a Text field, with no
 * behaviour defined in this class.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;

namespace CoreSystem
{
    /// <summary>
    /// 特定のなにかから情報を取得して値を表示する
    /// </summary>
    [AddComponentMenu("Core/Value/valueButtonIndexControl")]
    [DisallowMultipleComponent]
    public class valueButtonIndexControl : MonoBehaviour
    {
        [SerializeField] private ExpanderEventBase _Tartget;
        [SerializeField] private Text _Number;
    }
}
