/*
 * Fills the encounter panel that compares the player and enemy sides. It shows the summed stats
 * and HP of each side's divisions that have units, each division's tactical skill name and check
 * mark, and both sides' dominion flags and names. Init resets the panel position and draws
 * everything, while EncountUpdata refreshes stats, field and tactics only during battle.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem
{
	public class EncountPanelControl : MonoBehaviour
	{
		#region Data

		public BattleView view;
		public BattleControl ctrl;
		public BattleCalc calc;
		public FieldPanelControl field;

		#endregion

		public List<Sprite> flagsImageList;
		public List<Image> flags;
		public List<TextMeshProUGUI> tacticalSkillNames;
		public List<Image> tacticalSkillCheckMarks;

		public List<TextMeshProUGUI> statusTexts;
		public List<Image> hp;
		public List<TextMeshProUGUI> hpText;
		public List<TextMeshProUGUI> dominion;

		public void EncountUpdata()
		{
			// The panel refreshes only while ctrl.isBattling is set and the saved battle mode flag
			// is off; flags are redrawn only in View, not here.
			if (ctrl.isBattling && !UserDataSet.Save.gameData.battleData.mode)
			{
				SetStatus();
				field.EncountFieldUpdate();
				SetTactics();
			}
		}

		public void Init()
		{
			GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;

			View();
		}

		public void View()
		{
			SetStatus();
			SetTactics();
			// Flags come only from the first player entry and the first enemy entry.
			SetFlags(calc.BTL_Player[0].DOMINIONS, calc.BTL_Enemy[0].enemyDivision.dominion);
		}

		private void SetTactics()
		{
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				// Disabled divisions keep whatever name and mark they showed before.
				if (calc.battleDivision[i].ENABLE)
				{
					SetTacticalSkillName(i);

					// A zero enableTacticsSkill hides the mark, and any other value shows it.
					if (calc.battleDivision[i].work.enableTacticsSkill == 0)
					{
						SetTacticalCheckMark(i, false);
					}
					else
					{
						SetTacticalCheckMark(i, true);
					}
				}
			}
		}

		private void SetTacticalSkillName(int d)
		{
			// With an empty id, or with no matching entry in tacticsDataSet, the text is left
			// unchanged.
			if (StringExtensions.IsEmpty(calc.battleDivision[d].tactics.id)) return;

			// 師団戦術ID
			var tactics = UserDataSet.tacticsDataSet.Find(a => a.id == calc.battleDivision[d].tactics.id);

			if (!tactics.IsNull())
			{
				tacticalSkillNames[d].text = string.Format("Lv.{0} {1}", tactics.USELEVEL, tactics.name);
				Debug.Log("戦術セット[" + d + "]" + tacticalSkillNames[d].text);
			}
		}

		private void SetTacticalCheckMark(int d, bool b)
		{
			tacticalSkillCheckMarks[d].enabled = b;
		}

		private void SetFlags(int p, int e)
		{
			// p and e index both flagsImageList and STR_DOMINIONS_NAME, so both lists must cover
			// every dominion value passed in.
			flags[0].sprite = flagsImageList[p];
			dominion[0].text = DataSetDef.STR_DOMINIONS_NAME[p];

			flags[1].sprite = flagsImageList[e];
			dominion[1].text = DataSetDef.STR_DOMINIONS_NAME[e];
		}

		void SetStatus()
		{
			// Each side sums into six slots: 0 to 3 are the stat values shown in the text, and 4
			// and 5 are the current and maximum HP.
			List<int> p_stat = DataSetDef.SetInitialize<int>(6, 0);
			List<int> e_stat = DataSetDef.SetInitialize<int>(6, 0);

			foreach (var div in calc.BTL_Player)
			{
				// Divisions whose CheckUnit() is 0 add nothing.
				if (div.CheckUnit() == 0) continue;
				p_stat = DataSetDef.SetList2List(p_stat, div.STATUS, DataSetDef.ENUM_SETPOWVAL.加算);
			}

			foreach (var div in calc.BTL_Enemy)
			{
				if (div.CheckUnit() == 0) continue;
				e_stat = DataSetDef.SetList2List(e_stat, div.STATUS, DataSetDef.ENUM_SETPOWVAL.加算);
			}

			statusTexts[0].text = string.Format("<color=#FF0000FF>攻：{0,4}</color>　<color=#FFAE00FF>防：{1,4}</color>\n<color=#33FF00FF>速：{2,4}</color>　<color=#00C0FFFF>知：{3,4}</color>", p_stat[0], p_stat[1], p_stat[2], p_stat[3]);
			statusTexts[1].text = string.Format("<color=#FF0000FF>攻：{0,4}</color>　<color=#FFAE00FF>防：{1,4}</color>\n<color=#33FF00FF>速：{2,4}</color>　<color=#00C0FFFF>知：{3,4}</color>", e_stat[0], e_stat[1], e_stat[2], e_stat[3]);

			hpText[0].text = p_stat[4] + "/" + p_stat[5];
			hpText[1].text = e_stat[4] + "/" + e_stat[5];

			// This is float division, so a side whose maximum sums to 0 gets NaN or infinity
			// instead of an exception.
			hp[0].fillAmount = p_stat[4] / (float)p_stat[5];
			hp[1].fillAmount = e_stat[4] / (float)e_stat[5];
		}
	}
}
