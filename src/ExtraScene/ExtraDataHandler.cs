/*
 * Shows one extras list bound to a single ExtraDataSet type. OnShow pulls that type's entries and
 * keeps those the data set confirms have assets. It counts unlocked versus total entries and
 * passes both to the sibling ExtraEventHandler, which calls back into GetButtonDatas for each
 * visible button.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using DataSet;

namespace ExtraScene
{
	/// <summary>
	/// 種類（ExtraDataSet.type）を指定した鑑賞リスト：CG・BGM・H/ETCの回想
	/// 解放の判定は ExtraAllHandler と同じ（ident のシーンログ、"open"、デバッグスイッチ0）
	/// </summary>
	public class ExtraDataHandler : CoreMonoBehaviour, IExtraEventHandler
	{
		[SerializeField]
		int _type = ExtraControl.TYPE_CG;

		[SerializeField]
		[SetComponent("panel")]
		GameObject _panel;

		[SerializeField]
		[SetComponent("this")]
		ExtraEventHandler _ExtraEvent;

		void Awake()
		{
			_panel.SetActive(false);
		}

		public void OnShowHide(bool b)
		{
			if (b)
			{
				OnShow();
			}
			else
			{
				OnHide();
			}
		}

		/// <summary>
		/// リストの表示（アセットのあるものだけ）
		/// </summary>
		public void OnShow()
		{
			IsShow = true;
			LDExtraDataSet ds = LDDataSetBase<LDExtraDataSet, ExtraDataSet>.Instance;
			List<ExtraDataSet> dt = ds.GetData(_type);
			switch (_type)
			{
			case ExtraControl.TYPE_CG:
				dt = ds.CheckImage(dt);
				break;
			case ExtraControl.TYPE_BGM:
				dt = ds.CheckBgm(dt);
				break;
			default:
				dt = ds.CheckScenario(dt);
				break;
			}
			_ExtraEvent.SetData(dt, GetCount(dt));
			_panel.SetActive(true);
		}

		public void OnHide()
		{
			IsShow = false;
			_panel.SetActive(false);
		}

		// 解放されているか
		static bool IsOpen(ExtraDataSet ed)
		{
			// A trailing semicolon is trimmed first, so "a;b;" splits into two entries rather than
			// three.
			string[] ss = ed.ident.TrimEnd(';').Split(';');
			// An entry is unlocked when the scene-log check accepts these entries, when the first
			// entry is "open", or when debug switch 0 is on.
			return SystemDataSet.Save.advDataControl.CheckSceneLog2(ss) || ss[0] == "open" || GameDatas.debugSwitch[0];
		}

		public int[] GetCount(List<ExtraDataSet> ex)
		{
			int[] cnt = new int[2] { 0, 0 };
			foreach (ExtraDataSet ed in ex)
			{
				if (IsOpen(ed))
				{
					cnt[0]++;
				}
				cnt[1]++;
			}
			return cnt;
		}

		public ButtonDatas GetButtonDatas(int nx, List<ExtraDataSet> dat)
		{
			ExtraDataSet ed = dat[nx];
			ButtonDatas ddd = new ButtonDatas();
			ddd.index = nx;
			ddd.exData = ed;
			ddd.ident = ed.ident.TrimEnd(';').Split(';')[0];
			ddd.view = IsOpen(ed);
			// Locked entries get an empty thumbnail and name, so nothing of them is shown.
			ddd.file = ddd.view ? ed.thum : string.Empty;
			ddd.name = ddd.view ? ed.name : string.Empty;
			ddd.now = -1;
			ddd.max = 0;
			return ddd;
		}
	}
}
