/*
 * Collects every descendant GameObject of an object in depth-first pre-order; the object itself is
 * not included.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CoreSystem
{
    public static class GetAllChildren
    {
        public static List<GameObject> GetAll(this GameObject obj)
        {
            List<GameObject> allChildren = new List<GameObject>();
            GetChildren(obj, ref allChildren);
            return allChildren;
        }

        public static void GetChildren(GameObject obj, ref List<GameObject> allChildren)
        {
            // This resolves to obj's own Transform, because GetComponentInChildren checks the
            // object itself first; enumerating a Transform yields its direct children.
            Transform children = obj.GetComponentInChildren<Transform>();
            if ( children.childCount == 0)
            {
                return;
            }
            foreach (Transform child in children)
            {
                allChildren.Add(child.gameObject);
                GetChildren(child.gameObject, ref allChildren);
            }
        }
    }
}
