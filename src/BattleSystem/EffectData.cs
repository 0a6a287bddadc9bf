/*
 * Loads particle effect prefabs through a static cache shared by every instance. It also sets the
 * sorting order of an effect and all of its descendants so that they sit just above a unit's
 * portrait layer. CheckEffectCache returns an empty placeholder when particles are switched off in
 * options, and otherwise returns the cached or newly loaded prefab.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
	public class EffectData : MonoBehaviour
	{
		/// <summary>
		/// Because the list is static, cached prefabs stay across instances until the list is
		/// cleared.
		/// </summary>
		public static List<GameObject> effectCache = new List<GameObject>();

		/// <summary>
		/// エフェクトの取り出し（キャッシュに無い場合はキャッシュへ保存）
		/// </summary>
		public static GameObject CheckEffectCache(string fn)
		{
			// 疑似演出なら空っぽのエフェクトを渡す
			if (!CoreSystem.OptionSaveSet.Save.battleOption.particle)
				return CoreSystem.AssetLoad.Resource<GameObject>("EmptyEffect");

			// A UnityEngine.Object converts to false when it is null or destroyed, so a missing or
			// destroyed match counts as a miss; matching is by object name, so fn must equal the
			// loaded asset's name.
			bool loc = effectCache.Find(a => a.name == fn);
			Debug.Log("エフェクトキャッシュチェック：" + loc);

			if (loc)
			{
				return effectCache.Find(a => a.name == fn);
			}
			else
			{
				var _eff = CoreSystem.AssetLoad.Resource<GameObject>("Particle/" + fn);
				SetEffectCache(_eff);
				return _eff;
			}
		}

		/// <summary>
		/// キャッシュに無い場合は保存
		/// </summary>
		static void SetEffectCache(GameObject obj)
		{
			bool loc = effectCache.Find(a => a == obj);
			if (!loc)
			{
				effectCache.Add(obj);
			}
		}

		// 立ち絵の階層指定
		public List<Transform> unit;

		// エフェクトの取り出し
		public List<GameObject> effects;

		// 設定するレベル一覧
		public List<int> level = new List<int>()
	{
		2, 7, 12,
		2, 7, 12,
		2, 7, 12,
		2, 7, 12
	};

		/// <summary>
		/// ユニットごとのレベル順序
		/// </summary>
		public static int LevelOrder(int u)
		{
			// The table has six slots, and any u outside 0 to 5 throws.
			List<int> _l = new List<int>()
		{
			-55, -35, -15,
			-45, -25,  -5
		};

			return _l[u];
		}


		/// <summary>
		/// 立ち絵の階層に合わせてレベルを設定
		/// </summary>
		public static int SetSortingOrder(int num, GameObject eff, int standby = -1)
		{
			// A positive standby overrides the table; otherwise the order is one above the unit's
			// slot, so num 2 gives -15 + 1 = -14.
			int order = (standby > 0) ? standby : LevelOrder(num) + 1;

			if (eff.GetComponent<ParticleSystem>() && eff.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>())
			{
				eff.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = order;
			}

			// GetAll does not include eff itself, which is why the root is handled separately
			// above.
			List<GameObject> objs = eff.GetAll();
			foreach (var obj in objs)
			{
				if (obj.GetComponent<ParticleSystem>() && obj.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>())
				{
					obj.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = order;
				}
			}

			return order;
		}
	}
}
