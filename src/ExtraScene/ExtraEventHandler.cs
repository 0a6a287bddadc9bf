/*
 * Pages an extras list 36 entries at a time onto a fixed set of buttons. SetData stores the list
 * and restores the page remembered in ExtraControl.page. SetPage fills each button with
 * ButtonDatas from the IExtraEventHandler on the same object and starts its thumbnail load. Button
 * events carry only the slot on the page, so the entry index is rebuilt from the stored page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace ExtraScene
{
	/// <summary>
	/// 鑑賞リストの表示
	/// 同じオブジェクトのIExtraEventHandlerからボタンごとのデータを受け取り、1ページ36件で並べる
	/// </summary>
	public class ExtraEventHandler : CoreMonoBehaviour
	{
		/// <summary> 1ページの件数 </summary>
		public const int PAGE_COUNT = 36;

		[SerializeField]
		[SetComponent("panel/List/Button{0}", PAGE_COUNT)]
		ButtonExpander[] _buttons;

		[SerializeField]
		[SetComponent("panel/Page")]
		ExtraPageHandler _page;

		IExtraEventHandler _handler;
		List<ExtraDataSet> _data = new List<ExtraDataSet>();

		void Awake()
		{
			_handler = GetComponent<IExtraEventHandler>();
		}

		/// <summary>
		/// リストのデータを設定して、覚えているページを表示
		/// </summary>
		/// <param name="dt">表示するデータ</param>
		/// <param name="cnt">[0]:解放数 [1]:総数</param>
		public void SetData(List<ExtraDataSet> dt, int[] cnt)
		{
			_data = dt;
			// Max(1, ...) keeps the total passed to the page display at least 1 when the list is
			// empty.
			_page.SetInitPages(dt.Count, cnt[0], Mathf.Max(1, cnt[1]), SetPage);
			// The remembered page is clamped, so a page left open on a longer list lands on the
			// last page of this one.
			SetPage(Mathf.Clamp(ExtraControl.page, 0, Mathf.Max(0, _page.maxPage - 1)));
		}

		/// <summary>
		/// n ページ目を表示
		/// </summary>
		public void SetPage(int n)
		{
			ExtraControl.page = n;
			_page.SetPages(n);
			for (int i = 0; i < _buttons.Length; i++)
			{
				// Maps page and slot to a list index: page 2, slot 5 gives 2 × 36 + 5 = 77.
				int nx = n * PAGE_COUNT + i;
				ButtonExpander bt = _buttons[i];
				bt.gameObject.SetActive(nx < _data.Count);
				if (nx < _data.Count)
				{
					ButtonDatas bd = _handler.GetButtonDatas(nx, _data);
					bt.buttonIndex = i;
					bt.SetInteractable(bd.view);
					if (bt.MLabelTarget != null)
					{
						bt.MLabelTarget.text = bd.name;
					}
					StartCoroutine(LoadThumbnail(bt, bd.file));
				}
			}
		}

		IEnumerator LoadThumbnail(ButtonExpander bt, string file)
		{
			if (!string.IsNullOrEmpty(file))
			{
				yield return AssetLoad.AssetBundleMount(file);
			}
			if (bt.IconTarget != null)
			{
				// Called even when file is empty, which is the value locked entries pass.
				AssetLoad.UpdateImage(bt.IconTarget, file);
			}
		}

		ButtonDatas GetButtonDatas(ButtonEventData e)
		{
			return _handler.GetButtonDatas(ExtraControl.page * PAGE_COUNT + e.buttonIndex, _data);
		}

		/// <summary>
		/// 選んだ項目の鑑賞
		/// </summary>
		public void OnSelect(ButtonEventData e)
		{
			ButtonDatas bd = GetButtonDatas(e);
			// Locked entries are ignored: no click sound and no selection.
			if (bd.view)
			{
				PlaySound(soundResources.Click);
				GetComponentInParent<ExtraControl>().OnSelectData(bd);
			}
		}

		/// <summary>
		/// カーソルの項目名を表示
		/// </summary>
		public void OnEnter(ButtonEventData e)
		{
			_page.SetInfomation(GetButtonDatas(e).name);
		}
	}
}
