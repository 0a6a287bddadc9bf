/*
 * Turns a defeated enemy division into an equipment drop and unlocks items by rarity, changing the
 * saved item list in place. GetDrop scales the enemy's maximum HP, ranks it against DataSetDef
 * thresholds to get a rarity, and picks a random matching item, while OpenRankItems opens the
 * locked items of one rarity.
 */
using System;
using System.Collections.Generic;

namespace DataSet
{
	/// <summary>
	/// 戦闘報酬のアイテムドロップ
	/// アイテムIDは "E" + 装備種別(2桁) + "-" + 番号(2桁)（例 E15-01）
	/// </summary>
	public class ItemDrop : DataSetBase
	{
		/// <summary> 素材（インゴット）の装備種別 </summary>
		private const int INGOT_EQUIPTYPE = 13;

		/// <summary>
		/// アイテムIDの作成
		/// </summary>
		/// <param name="equipType">装備種別</param>
		/// <param name="no">番号</param>
		public string MakeItemID(int equipType, int no)
		{
			// Pads to two digits, so (15, 1) gives E15-01; values of 100 or more print all their
			// digits.
			return string.Format("E{0:00}-{1:00}", equipType, no);
		}

		/// <summary>
		/// 素材（インゴット）のアイテムID
		/// </summary>
		/// <param name="rareNo">レア度</param>
		public string MakeIngotID(int rareNo)
		{
			return MakeItemID(INGOT_EQUIPTYPE, rareNo);
		}

		/// <summary>
		/// 撃破した敵師団からの装備ドロップ
		/// 敵師団の最大HP合計（宝探し値％分のボーナス）を DataSetDef.DROPRATE の境界で段階にし、DataSetDef.DROP13 でレア度に変換する
		/// そのレア度の装備（装備種別 0～ITEM_DROP_COUNT-1）から1つ選んで所持数を増やし、開放する
		/// </summary>
		/// <param name="treasurehunter">宝探し値（R003）が最も高い味方師団</param>
		/// <param name="enemy">敵師団</param>
		/// <returns>アイテムID（ドロップ無しは空文字）</returns>
		public string GetDrop(DivisionData treasurehunter, DivisionData enemy)
		{
			if (enemy == null || itemDC == null) return string.Empty;

			int bonus = treasurehunter != null ? treasurehunter.work.CalcR003[0] : 0;
			// Computed in long so that large HP totals do not overflow: MAXHP 1000 with bonus 50
			// gives 1000 * 150 / 100 = 1500, and a missing or negative bonus counts as 0.
			long score = (long)enemy.MAXHP * (100 + Math.Max(0, bonus)) / 100;

			int step = 0;
			while (step < DataSetDef.DROPRATE.Count && DataSetDef.DROPRATE[step] < score) step++;
			// step stops at the first threshold that is not below score, so thresholds 1000 and
			// 2000 with score 1500 give step 1; step is then capped at the last DROP13 entry.
			int rare = DataSetDef.DROP13[Math.Min(step, DataSetDef.DROP13.Count - 1)];

			List<ItemData> items = itemDC.FindAll(a => a.rare == rare && a.equipType.id < DataSetDef.ITEM_DROP_COUNT && !string.IsNullOrEmpty(a.id));
			if (items.Count == 0) return string.Empty;

			ItemData im = items[UnityEngine.Random.Range(0, items.Count)];
			im.max++;
			im.open = true;
			return im.id;
		}

		/// <summary>
		/// 指定レア度のアイテムを開放（開放条件のアイテムがあるものはそれが開放済みの時だけ）
		/// </summary>
		/// <param name="rare">レア度</param>
		public static void OpenRankItems(int rare)
		{
			ItemDataControl dc = UserDataSet.Save != null ? UserDataSet.Save.itemData : null;
			if (dc == null) return;
			for (int i = 0; i < dc.Count; i++)
			{
				ItemData im = dc[i];
				if (im.open || im.rare != rare) continue;
				if (string.IsNullOrEmpty(im.openItem))
				{
					im.open = true;
				}
				else
				{
					// Runs one pass in list order, so if the condition item is opened later in
					// this same loop, this item stays locked until the next call.
					ItemData cond = dc.Find(a => a.id == im.openItem);
					if (cond != null && cond.open) im.open = true;
				}
			}
		}
	}
}
