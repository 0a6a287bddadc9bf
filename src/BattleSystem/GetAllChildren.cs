/*
 * Collects every descendant of a GameObject depth first, each parent before its children, without
 * including the object itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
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
			// GetComponentInChildren checks the object itself first, so this is obj's own
			// Transform.
			Transform children = obj.GetComponentInChildren<Transform>();
			if (children.childCount == 0) return; // 子供がいなくなれば終了。

			foreach (Transform ob in children)
			{
				allChildren.Add(ob.gameObject);
				GetChildren(ob.gameObject, ref allChildren); // 再度子供を取得。
			}
		}
	}
}
