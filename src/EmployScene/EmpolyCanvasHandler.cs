/*
 * Refreshes the employ screen from the shared employ data held by FunctionSet.Instance.employ.
 * DrawUpdate is the single redraw path: it fills the mother panel, the chosen unit's icon and
 * status panel, the two medal and title slots, the medal, spawn-point and resource costs, the
 * selected unit's current mother and the delete button, then shows the text returned by
 * ErrorCheck. Each cost is tinted red when it exceeds what the save holds. SetUnique writes the
 * unique name into the employ data, while GetUnique reads the input field, so the two differ until
 * SetUnique is called.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using System;

namespace EmployScene {
	public class EmpolyCanvasHandler : CoreMonoBehaviour {

		[SerializeField]
		[SetComponent("buttonplate/mother/icon")]
		private Image _mother;

		[SerializeField]
		[SetComponent("unit/panel/Image")]
		private Image _nowmother;

		[SerializeField]
		[SetComponent("buttonplate/unit/icon")]
		private Image _unit;

		[SerializeField]
		[SetComponent("buttonplate/medal{0}/icon", 2)]
		private Image[] _medal;

		[SerializeField]
		[SetComponent("buttonplate/cost/medal{0}", 14)]
		private ValueControl[] _costmedal;

		[SerializeField]
		[SetComponent("buttonplate/cost/addmedal")]
		private ValueControl _addmedal;

		[SerializeField]
		[SetComponent("buttonplate/cost/addpay{0}", 2)]
		private ValueControl[] _addpay;

		[SerializeField]
		private Color[] _addpayColor;

		[SerializeField]
		[SetAsset("PaysImageObjects")]
		private PaysImageObject _paysImage;

		[SerializeField]
		[SetComponent("mother/panel")]
		private GameObject _mother_panel;

		[SerializeField]
		[SetComponent("mother/panel/Image")]
		private Image _mother_image;
		
		[SerializeField]
		[SetComponent("mother/panel/name")]
		private ValueControl _mother_name;
		
		[SerializeField]
		[SetComponent("mother/panel/count")]
		private ValueControl _mother_count;
		
		[SerializeField]
		[SetComponent("mother/panel/lp")]
		private ValueControl _mother_lp;
		
		[SerializeField]
		[SetComponent("mother/panel/love")]
		private ValueControl _mother_love;

		[SerializeField]
		[SetComponent("titles/titlelists{0}", 2)]
		private TitlelistsBlockHandler[] _title_lists;

		[SerializeField]
		[SetComponent("unit/panel")]
		private GameObject _unit_panel;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/chip_unit")]
		private Image _unit_image;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/origin")]
		private ValueControl _unit_origin;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/divine{0}", 2)]
		private Image[] _unit_divine;

		[SerializeField]
		[SetAsset("DivineImageObjects")]
		private DivineImageObject _unit_divine_sprite;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/titles")]
		private ValueControl _unit_titles;

		[SerializeField]
		[SetComponent("unit/panel/unitstatus/InputField")]
		private InputField _unit_unique;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/state/icon")]
		private Image _unit_state;

		[SerializeField]
		[SetAsset("EvaluationImageObjects")]
		private EvaluationImageObject _unit_state_sprite;

		[SerializeField]
		[SetComponent("unit/panel/unitstatus/rank/Text{0}", 2)]
		private ValueControl[] _unit_rank;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/pow")]
		private ValueControl _unit_pow;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/pow/next")]
		private ValueControl _unit_pow_next;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/def")]
		private ValueControl _unit_def;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/def/next")]
		private ValueControl _unit_def_next;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/spd")]
		private ValueControl _unit_spd;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/spd/next")]
		private ValueControl _unit_spd_next;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/wis")]
		private ValueControl _unit_wis;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/wis/next")]
		private ValueControl _unit_wis_next;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/special")]
		private ValueControl _unit_special;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/cost")]
		private ValueControl _unit_cost;
		
		[SerializeField]
		[SetComponent("unit/panel/unitstatus/pay")]
		private ValueControl _unit_pay;
		
		[SerializeField]
		[SetComponent("buttonplate/cost/addlp")]
		private ValueControl _unit_lp;

		/// <summary>
		/// Indexed by the selected unit's pay value in DrawUpdate, so that value must fall within
		/// these four entries.
		/// </summary>
		[SerializeField]
		[SetAssets(new string[]{ "resource_パンdwon", "resource_魔力dwon", "resource_2dwon", "resource_金dwon" })]
		private Sprite[] _unit_pay_sprite;

		[SerializeField]
		[SetComponent("unit/panel/Done")]
		private ButtonExpander _donebutton;

		[SerializeField]
		[SetComponent("unit/panel/Delete")]
		private ButtonExpander _delbutton;

		[SerializeField]
		[SetComponent("Error")]
		private ValueControl _error;

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}

		/// <summary>
		/// 描画更新関数
		/// </summary>
		public void DrawUpdate() {
			var em = FunctionSet.Instance.employ.employData;
			// Without a heroine, the mother icon and panel are hidden rather than cleared.
			if (em.heroineData != null) {
				string img = "chip_face_mam_L:{0}".Params(em.heroineData.iconImage);
				_mother.sprite = AssetLoad.Resource<Sprite> (img);
				_mother.enabled = true;

				img = "chip_face_mam_124:{0}".Params(em.heroineData.listImage);
				_mother_image.sprite = AssetLoad.Resource<Sprite> (img);
				_mother_name.text = em.heroineData.name;
				_mother_count.value1 = em.heroineData.spawns.count;
				_mother_lp.value1 = em.heroineData.spawns.pointNow;
				_mother_lp.max1 = em.heroineData.spawns.pointMax;
				_mother_love.value1 = em.heroineData.love;
				_mother_panel.SetActive(true);
			} else {
				_mother.enabled = false;
				_mother_panel.SetActive(false);
			}
			if (em.selectUnit != null) {
				var hd = em.selectUnit;
				string img = "unitresource@bfs{0}:ic{0}".Params(hd.image1[0]);
				_unit.sprite = AssetLoad.Load<Sprite> (img);
				_unit.enabled = true;
			} else {
				_unit.enabled = false;
			}
			// The status panel needs both a unit and a heroine; with either missing it is hidden
			// and its fields keep their previous values.
			if (em.selectUnit != null && em.heroineData != null) {
				var hd = em.selectUnit;
				string img = "unitresource@bfs{0}:bs{0}".Params(hd.image1[0]);
				_unit_image.sprite = AssetLoad.Load<Sprite> (img);
				_unit_origin.text = hd.GetUnitRank(em.status.rank);
				_unit_divine[0].sprite = _unit_divine_sprite.sprites[em.status.divine[0]];
				// A second divine value of -1 means none: the sprite is left unchanged and the
				// second image is hidden.
				if (em.status.divine[1] != -1) {
					_unit_divine[1].sprite = _unit_divine_sprite.sprites[em.status.divine[1]];
				}
				_unit_divine[1].gameObject.SetActive(em.status.divine[1] != -1);
				string st = string.Empty;
				// Non-null title names are joined with no separator; a null slot adds nothing.
				for (int i = 0; i < 2; i++) {
					st += (em.titles[i] != null) ? em.titles[i].name : string.Empty;
				}
				_unit_titles.text = st;
				// The input field is rewritten from the stored unique text on each redraw, so
				// typed text survives a redraw only once SetUnique has stored it.
				_unit_unique.text = em.unique;
				_unit_state.sprite = _unit_state_sprite.sprites[em.status.state];
				// Rank -1 gives the unit's own rank text and the status rank gives the new one;
				// likewise each stat shows the unit's own status value beside the employ status
				// value in its next field.
				_unit_rank[0].text = hd.GetUnitRankString(-1);
				_unit_rank[1].text = hd.GetUnitRankString(em.status.rank);
				_unit_pow.value1 = hd.status.pow;
				_unit_pow_next.value1 = em.status.pow;
				_unit_def.value1 = hd.status.def;
				_unit_def_next.value1 = em.status.def;
				_unit_spd.value1 = hd.status.spd;
				_unit_spd_next.value1 = em.status.spd;
				_unit_wis.value1 = hd.status.wis;
				_unit_wis_next.value1 = em.status.wis;
				_unit_special.text = em.status.special;
				_unit_pay.value1 = em.status.cost;
				_unit_pay.targetImage.sprite = _unit_pay_sprite[hd.pay];
				_unit_panel.SetActive(true);
			} else {
				_unit_panel.SetActive(false);
			}
			for (int i = 0; i < 2; i++) {
				if (em.medal[i] != null) {
					// The bundle name is the part of the id before the first '-', and the full id
					// is the asset name, so an id like "A-02" loads asset "A-02" from bundle
					// "itemresource@A".
					string img = "itemresource@{0}:{1}".Params(em.medal[i].id.Split('-')[0], em.medal[i].id);
					_medal[i].sprite = AssetLoad.Load<Sprite>(img);
					_medal[i].enabled = true;
				} else {
					_medal[i].enabled = false;
				}
			}
			for (int i = 0; i < 2; i++) {
				if (em.titles[i] != null) {
					_title_lists[i].SetData(em.titles[i], false);
				} else {
					_title_lists[i].ResetDraw();
				}
			}
			// Reads the max of the save's item with this id; Find returns null when no item
			// matches, so the save has to contain it. The extra medal total turns red when it
			// exceeds this stock.
			int vs = UserDataSet.Save.itemData.Find(a => a.id == "E15-01").max;
			_addmedal.value1 = em.cost.addmedal;
			_addmedal.value2 = vs;
			_addmedal.color = em.cost.addmedal > vs ? Color.red : Color.white;
			// Only the first 14 cost medals can be shown; slots past medals.Count are hidden.
			for (int i = 0; i < 14; i++) {
				if (i < em.cost.medals.Count) {
					string img = "itemresource@{0}:{1}".Params(em.cost.medals[i].id.Split('-')[0], em.cost.medals[i].id);
					_costmedal[i].targetImage.sprite = AssetLoad.Load<Sprite>(img);
					_costmedal[i].value1 = em.cost.medals[i].pay;
					_costmedal[i].value2 = em.cost.medals[i].count;
					var color = Color.white;
					// A medal whose pay exceeds its count is short: it turns green when the extra
					// medal total fits within vs and red when it does not, while covered medals
					// stay white.
					if (em.cost.medals[i].pay > em.cost.medals[i].count) {
						color = (em.cost.addmedal > vs) ? Color.red : Color.green;
					}
					_costmedal[i].TextTarget.color = color;
					_costmedal[i].SetActive(true);
				} else {
					_costmedal[i].SetActive(false);
				}
			}
			// With no heroine the available points count as 0, so any positive addlp shows red.
			int hlp = (em.heroineData != null) ? em.heroineData.spawns.pointNow : 0;
			_unit_lp.value1 = em.cost.addlp;
			_unit_lp.value2 = hlp;
			_unit_lp.color = em.cost.addlp > hlp ? Color.red : Color.white;
			// GetTotalView is read as pairs of resource index and amount, h stepping by 2 over the
			// first four entries; a negative index hides the slot. For example, {1, 50, -1, 0}
			// shows 50 of resource 1 with pay sprite 5 (index plus 4) and hides the second slot.
			var tc = em.cost.GetTotalView();
			int h = 0;
			for (int i = 0; i <2; i++) {
				if (tc[h] >= 0) {
					_addpay[i].value1 = tc[h + 1];
					// The amount turns red when it exceeds that resource's current stock in the
					// save.
					_addpay[i].color = tc[h + 1] > UserDataSet.Save.forceData.resource[tc[h]].now ? Color.red : Color.white;
					_addpay[i].targetImage.sprite = _paysImage.sprites[tc[h] + 4];
					_addpay[i].SetActive(true);
				} else {
					_addpay[i].SetActive(false);
				}
				h += 2;
			}

			if (em.selectUnit != null) {
				// A parent above -1 names a mother: the heroine whose mother field equals it is
				// found and her face shown.
				if (em.selectUnit.parent > -1) {
					var hd = UserDataSet.Save.heroineData.Find (a => a.mother == em.selectUnit.parent);
					string img = "chip_face_mam_124:{0}".Params(hd.listImage);
					_nowmother.sprite = AssetLoad.Resource<Sprite> (img);
					_nowmother.enabled = true;
				} else {
					_nowmother.enabled = false;
				}
				// The delete button is usable only when the selected unit's release value is 1,
				// and never with no unit selected.
				_delbutton.SetInteractableText(em.selectUnit.release == 1);
			} else {
				_delbutton.SetInteractableText(false);
			}

			_error.text = FunctionSet.Instance.employ.ErrorCheck();
		}

		#region set
		public void SetUnique(string s) {
			FunctionSet.Instance.employ.employData.unique = s;
		}
		public string GetUnique () {
			return _unit_unique.text;
		}
		#endregion
	}
}
