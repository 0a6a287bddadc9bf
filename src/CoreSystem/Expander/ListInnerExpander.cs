/*
 * On selection, moves its parent in world space just far enough that this element's rect lies
 * inside the grandparent's rect, bringing a selected element inside a larger block into view.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class ListInnerExpander : MonoBehaviour, ISelectHandler
    {
        private RectTransform _parent;
        private RectTransform _block;
        private RectTransform _target;

        // Use this for initialization
        void Start()
        {
            // Requires a parent and grandparent with RectTransforms. Until Start runs these are
            // null and SetScreenFoucas does nothing.
            _block = gameObject.transform.parent.GetComponent<RectTransform>();
            _parent = _block.transform.parent.GetComponent<RectTransform>();
            _target = GetComponent<RectTransform>();
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void OnSelect(BaseEventData eventData)
        {
            SetScreenFoucas();
        }

        public void SetScreenFoucas()
        {
            if (_block !=null && _parent!= null)
            {
                Vector3[] vs = new Vector3[4];
                GetComponent<RectTransform>().GetWorldCorners(vs);

                Vector3[] ws = new Vector3[4];
                _parent.GetWorldCorners(ws);

                Vector3 v = _block.transform.position;
                // Right and top overflow are corrected first, then left and bottom. For example, a
                // right edge at 520 against 500 moves the block 20 left.
                v.x = vs[2].x > ws[2].x ? v.x - (vs[2].x - ws[2].x) : v.x;
                v.x = vs[0].x < ws[0].x ? v.x + (ws[0].x - vs[0].x) : v.x;
                v.y = vs[2].y > ws[2].y ? v.y - (vs[2].y - ws[2].y) : v.y;
                v.y = vs[0].y < ws[0].y ? v.y + (ws[0].y - vs[0].y) : v.y;

                _block.transform.position = v;
            }
        }
    }
}
