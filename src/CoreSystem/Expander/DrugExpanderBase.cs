/*
 * Starts a drag for the generic drag expander. On a left press over an active, interactable button
 * with dragging enabled, it marks itself as the shared drag source, remembers where it started,
 * moves the drag target under an optional named plane and fires the begin-drag event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Drag and drop support（ドラッグ開始）
    /// </summary>
    public partial class DrugExpanderBase<T, X>
    {
        /// <summary>
        /// ドラッグ開始：元の位置と親を覚え、ドラッグ面へ移す
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            if (m_ButtonTarget.IsActive() && m_ButtonTarget.ButtonTarget.IsInteractable() && enableDrag)
            {
                ExpanderEventBase.selectTarget = this.gameObject;
                ExpanderEventBase.selectTargetDrop = null;

                m_startPos = m_dragTarget.GetComponent<RectTransform>().anchoredPosition;
                // Offset from the drag target's position to the press point, split into x and y.
                m_pointer.x = eventData.pressPosition.x - m_dragTarget.transform.position.x;
                m_pointer.y = eventData.pressPosition.y - m_dragTarget.transform.position.y;

                if (!string.IsNullOrEmpty(DrugPlane))
                {
                    // The old parent is remembered before the move; if no object matches the plane
                    // name, the target stays under its current parent.
                    m_DrugPlaneBack = m_dragTarget.transform.parent;
                    var plane = GameObject.Find(DrugPlane);
                    if (plane != null) m_dragTarget.transform.SetParent(plane.transform);
                }
                // ドロップ先を拾えるように自分はレイキャストを受けない
                GetComponent<CanvasGroup>().blocksRaycasts = false;
                this.m_OnBeginDrag.Invoke(new ButtonEventData(this.gameObject, null, eventData, ButtonIndex, null));
            }
        }
    }
}
