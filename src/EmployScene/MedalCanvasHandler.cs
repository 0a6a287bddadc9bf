/*
 * Drives the medal and title panel of the employ screen. The select field holds the slot being
 * edited (0 or 1), and each handler forwards it to the parent EmpolyControl, which owns the employ
 * record. After each change the panel redraws the title list for that slot. Show opens the panel,
 * has the parent copy committed medals into staging and then redraws. The GetFilter methods build
 * title lists for a medal by parsing its id and ordering the titles by position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.EventSystems;
using System;
using DataSet;

using FunctionSets;

namespace EmployScene
{
	/// <summary>
	/// 付加効果選択ウィンドウ
	/// </summary>
	public class MedalCanvasHandler : CoreMonoBehaviour
	{


		/// <summary>
		/// Set in the inspector, with no SetComponent path; every medal and title change goes
		/// through this parent.
		/// </summary>
		[SerializeField]
		private EmpolyControl _parent;

		[SerializeField, SetComponent("panel")]
		private GameObject _panel;

		/// <summary>
		/// 装備リスト
		/// </summary>
		[SerializeField, SetComponent("this")]
		private EquipScene.EquipListHandler _EquipCanvas;

		[SerializeField, SetComponent("panel/titlelist")]
		private TitlelistsHandler _Titlelists;

		/// <summary>
		/// コメントバインダー
		/// </summary>
		[SerializeField, SetComponent("panel/comment")]
		private ValueControl _scomment;


		
		/// <summary>
		/// 何番目の称号欄を開いているか
		/// </summary>
		public int select = 0;

		/// <summary>
		/// 初期化
		/// </summary>
		private void Awake()
		{
			// The panel starts hidden, so IsPanelShow is false until Show is called.
			_panel.SetActive(false);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Start()
		{

		}

		/// <summary>
		/// 更新
		/// </summary>
		private void Update()
		{
		}

		public void PanelActive(bool b)
		{
			_panel.SetActive(b);
		}
		/// <summary>
		/// パネル内容を更新
		/// </summary>
		public void DrawUpdate()
		{

			_EquipCanvas.SetFilter(15);

			_EquipCanvas.SetData(0);
			_Titlelists.UpdateData(select);
		}

		public void MedalUpdate(object obj)
		{
			ItemData im = (ItemData)obj;
			if (im != null)
			{
				_Titlelists.ViewData(im);
			}
		}

		/// <summary>
		/// Clicking the slot that is already selected resets its staged medal to the committed one,
		/// discarding an unconfirmed pick; clicking the other slot only switches slots.
		/// </summary>
		public void OnSelectMedal(ButtonEventData e)
		{
			EmployData ep = FunctionSet.Instance.employ.employData;
			if (select == e.buttonIndex)
			{

				ep.tmedal[select] = ep.medal[select];
			}
			select = e.buttonIndex;
			_Titlelists.UpdateData(select);
		}

		/// <summary>
		/// A null event argument is ignored.
		/// </summary>
		public void OnSetMedalEvent(object obj)
		{
			ItemData im = (ItemData)obj;
			if (im != null)
				OnSetMedal(im);
		}

		public void OnSetMedal(ItemData im)
		{
			_parent.OnSetMedal(im, select);
			_Titlelists.UpdateData(select);
		}

		public void OnDeleteMedal(ButtonEventData e)
		{
			_parent.OnDeleteMedal(e.buttonIndex);
			_Titlelists.UpdateData(select);
		}

		public void OnDeleteMedal()
		{
			_parent.OnDeleteMedal(select);
			_Titlelists.UpdateData(select);
		}


		public void OnViewMedal(ItemData im)
		{
			_Titlelists.ViewData(im);
		}


		public void OnRecallMedal()
		{
			_Titlelists.UpdateData(select);
		}

		/// <summary>
		/// 称号を設定
		/// </summary>
		/// <param name="e"></param>
		public void OnSetTitle(ButtonEventData e)
		{
			// While the title list's testview flag is set, title clicks are ignored; otherwise the
			// title is found by button index and the parent checks whether its position fits.
			if (!_Titlelists.testview)
			{
				TitleDataSet tit = _Titlelists.titles.Find(a => a.index == e.buttonIndex);
				_parent.OnSetTitle(tit, select);
				_Titlelists.UpdateData(select);
			}
		}

		public void OnSkillComment(string id)
		{
			string comment = string.Empty;

			PassiveDataSet ac = LDPassiveDataSet.Instance.Find(a => a.id == id);

			if (ac != null)
			{
				comment = ac.comment;
			}

			_scomment.text = comment;
		}

		/// <summary>
		/// On hover, a list in testview mode is redrawn for the slot; otherwise the passive comment
		/// for the id is shown.
		/// </summary>
		public void OnTitlesEnter(string id)
		{
			if (_Titlelists.testview)
			{
				_Titlelists.UpdateData(select);
			}
			else
			{
				OnSkillComment(id);
			}
		}



		/// <summary>
		/// フィルタ操作
		/// </summary>
		/// <param name="im"></param>
		/// <returns></returns>
		public List<TitleDataSet> GetFilter(ItemData im,int pos)
		{
			
			List<TitleDataSet> titles = new List<TitleDataSet>();
			if (im != null)
			{
				// The medal number is the second dash-separated part of the item id minus one; for
				// example "x-3" gives 2, and titles whose medal[0] is 2 are kept. A null item
				// yields an empty list.
				int n = int.Parse(im.id.Split('-')[1]) - 1;
				titles = LDTitleDataSet.Instance.FindAll(a => a.medal[0] == n);
			}

			return GetFilterSort(titles);
		}

		/// <summary>
		/// フィルタ操作
		/// </summary>
		/// <param name="im"></param>
		/// <returns></returns>
		public List<TitleDataSet> GetFilterAll(ItemData im)
		{

			List<TitleDataSet> titles = new List<TitleDataSet>();
			if (im != null)
			{
				int n = int.Parse(im.id.Split('-')[1]) - 1;
				titles = LDTitleDataSet.Instance.FindAll(a => a.medal[0] == n);
			}

			return GetFilterSort(titles);
		}

		/// <summary>
		/// ポジションの順で並び変え
		/// </summary>
		/// <param name="tb"></param>
		/// <returns></returns>
		public List<TitleDataSet> GetFilterSort(List<TitleDataSet> tb)
		{
			List<TitleDataSet> ab = new List<TitleDataSet>();

			// Orders titles by pos 1, then 0, then 2, keeping the input order inside each group
			// and dropping any other pos; for example pos [2, 0, 1] becomes [1, 0, 2].
			int[] fix = { 1, 0, 2 };
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < tb.Count; j++)
				{
					if (tb[j].pos == fix[i])
					{
						ab.Add(tb[j]);
					}
				}
			}

			return ab;
		}

		/// <summary>
		/// 選択してるセレクトから
		/// </summary>
		/// <param name="im"></param>
		/// <returns></returns>
		public List<TitleDataSet> GetFilterSelect(ItemData im)
		{
			return GetFilter(im, select + 1);
		}

		/// <summary>
		/// 選択してるセレクトから[最初のデータ]
		/// </summary>
		/// <param name="im"></param>
		/// <returns></returns>
		public TitleDataSet GetFilterSelectFirst(ItemData im)
		{
			// Returns null when no title matches.
			List<TitleDataSet> ab = GetFilter(im, select + 1);
			return ab.Count > 0 ? ab[0] : null;
		}

		public bool IsPanelShow { get { return _panel.activeSelf; } }

		/// <summary>
		/// Staging must happen before DrawUpdate so the title list reads the current medals.
		/// </summary>
		public void Show()
		{
			_panel.SetActive(true);
			_parent.OnInitMedal();

			DrawUpdate();
		}

		public void Hide()
		{
			_panel.SetActive(false);
		}

		public void OnShow(ButtonEventData e)
		{
			if (!_panel.activeSelf)
			{

				Show();
			}
			else
			{

				Hide();
			}


		}
	}
}
