/*
 * Drives one division's status panel in battle. SetProperty binds the division data and its
 * collaborators, and it must run before the other handlers because they all read divisiondata.
 * StatusUpdata takes a DiviUpdateCode and tweens the total and per-unit HP gauges, marks attacker
 * and defender cursors, greys out dead units and tweens the four stat numbers. When recovery
 * entries are present, a coroutine re-tweens the gauges after a short delay. The pointer handlers
 * show cursors and the info card, pass target picks to the main panel and calc, and lock or unlock
 * the unit buttons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
	public class DivisionStatusController : MonoBehaviour
	{
		#region DataSet

		private DataSet.DivisionData divisiondata;
		/// <summary>
		/// Index of this division, passed to main.SetDivisionTarget from OnPushPanel.
		/// </summary>
		private int divi;

		[SerializeField] private BattleView view;
		[SerializeField] private BattleCalc calc;
		[SerializeField] private MainPanelControl main;

		/// <summary>
		/// Per-unit motion controls, filled by slot in SetMotionControl and emptied once a status
		/// update has finished.
		/// </summary>
		public List<UnitMotionControl> motion;

		#endregion


		public List<Sprite> divisionCursorList;
		public UnitInformationCardControl info;
		public TextMeshProUGUI diviName;
		public GameObject tactics;
		public TextMeshProUGUI tacticsText;
		public List<GameObject> units;
		public List<Image> leader;
		public List<Image> hpGaugePersonal;
		public List<Image> cursor;
		public Image hpGaugeTotal;
		public TextMeshProUGUI hpTextTotal;
		public List<TextMeshProUGUI> status;

		/// <summary>
		/// StatusUpdata gives entry 0 to defender cursors as the default color and gives entry 1 to
		/// the attacker's cursor.
		/// </summary>
		private List<string> cursorColor = new List<string>()
		{
			"#EFF2007E",
			"#F200007E"
		};

		/// <summary>
		/// The backing fields are public, so writing them directly skips the text refresh that the
		/// properties below perform.
		/// </summary>
		public int _hp;

		public int _pow;

		public int _def;

		public int _spd;

		public int _wis;

		/// <summary>
		/// Each stat property writes its text on every set, so the DOTween.To tweens in
		/// StatusUpdata redraw the number at each step; status indices 0 to 3 hold pow, def, spd
		/// and wis, so that list needs four entries.
		/// </summary>
		public int HP
		{
			get => _hp;
			set
			{
				_hp = value;
				hpTextTotal.text = _hp.ToString();
			}
		}

		public int pow
		{
			get => _pow;
			set
			{
				_pow = value;
				status[0].text = _pow.ToString();
			}
		}

		public int def
		{
			get => _def;
			set
			{
				_def = value;
				status[1].text = _def.ToString();
			}
		}

		public int spd
		{
			get => _spd;
			set
			{
				_spd = value;
				status[2].text = _spd.ToString();
			}
		}

		public int wis
		{
			get => _wis;
			set
			{
				_wis = value;
				status[3].text = _wis.ToString();
			}
		}

		// Start is called before the first frame update
		private void Start()
		{
			InitMotionControl();
		}

		public void InitMotionControl()
		{
			Debug.Log("紐付け初期化");

			motion = new List<UnitMotionControl>();
			// Six null slots give SetMotionControl an index to overwrite; the count comes from
			// this loop, not from the division's unit count.
			for (var i = 0; i < 6; i++)
			{
				motion.Add(null);
			}
		}

		public void SetMotionControl(UnitMotionControl _m)
		{
			Debug.Log("★モーション紐付け(師団)" + _m.U + "：" + calc.battleDivision[_m.D].unit[_m.U].unique);
			// motion.Clear() at the end of a status update leaves an empty list, so the slots are
			// rebuilt here before the indexed write, which would otherwise throw.
			if (motion.Count == 0) InitMotionControl();
			motion[_m.U] = _m;
		}

		public void SetProperty(DataSet.DivisionData dd, BattleCalc bc, BattleView bv, MainPanelControl mp,
			UnitInformationCardControl info, int d)
		{
			divisiondata = dd;
			view = bv;
			calc = bc;
			main = mp;
			this.info = info;
			divi = d;
			// Every cursor starts hidden, and StatusUpdata and OnEnterPanel switch them back on.
			foreach (Image cursors in cursor)
			{
				cursors.enabled = false;
			}
		}

		// Update is called once per frame
		private void Update()
		{
		}

		void CreatePlate()
		{
		}

		public void CursorHideAll()
		{
			// カーソルを非表示に...
			for (var i = 0; i < cursor.Count; i++)
			{
				cursor[i].enabled = false;
			}
		}

		public void StatusUpdata(DiviUpdateCode up)
		{
			Debug.Log("DivisionStatusController:ステータスの更新 【" + divisiondata.unique + "】");

			// 総HPゲージ
			DiviUpdateCode.HP _tmp_hp = new DiviUpdateCode.HP();
			// Null HP entries count as zero, so entries 30/50, null and 20/50 give a total of
			// 50/100, and the gauge tweens to whatever ratio GetHpPer yields over half of
			// view.xWait seconds.
			_tmp_hp.now = up.hp.Sum(a => (a.IsNull() ? 0 : a.now));
			_tmp_hp.max = up.hp.Sum(a => (a.IsNull() ? 0 : a.max));

			hpGaugeTotal.DOFillAmount(_tmp_hp.GetHpPer, 0.5f * view.xWait).SetEase(Ease.InCubic);

			// カーソル色（攻撃：赤、防御：黄
			var att_col = new Color();
			ColorUtility.TryParseHtmlString(cursorColor[0], out att_col);
			var def_col = new Color();
			ColorUtility.TryParseHtmlString(cursorColor[1], out def_col);

			// All cursors are reset first so that a unit marked by the previous update is not left
			// shown; cursor needs at least as many entries as divisiondata.unit.
			for (var i = 0; i < cursor.Count; i++)
			{
				cursor[i].color = att_col;
				cursor[i].enabled = false;
			}

			for (var i = 0; i < divisiondata.unit.Count; i++)
			{
				for (var n = 0; n < up.def.Count; n++)
				{
					// まずは防御側
					if (up.def[n] == i)
					{
						cursor[i].enabled = true;
					}
				}

				// 攻撃側は色変え
				if (up.att == i)
				{
					cursor[i].color = def_col;
					cursor[i].enabled = true;
					Debug.Log("(攻撃)カーソル表示：" + up.att);
				}
			}

			for (var i = 0; i < up.hp.Count; i++)
			{
				// A negative loc has no personal gauge and is skipped; any other loc indexes
				// hpGaugePersonal directly.
				if (up.hp[i].loc < 0)
				{
					continue;
				}

				hpGaugePersonal[up.hp[i].loc].DOFillAmount(up.hp[i].GetHpPer, 0.5f * view.xWait)
					.SetEase(Ease.InCubic);
			}

			for (var i = 0; i < divisiondata.unit.Count; i++)
			{
				// Only positions where CheckUnit passes are touched; up.life is read by unit
				// index, and any value other than "Death" sets the material back to null.
				if (divisiondata.CheckUnit(i))
				{
					units[i].GetComponent<Image>().material = (up.life[i] == "Death")
						? main.materials[0]
						: null; // 死亡ならグレアウかをかける
				}
			}

			// The text total tweens to the same sum as the total gauge; because the tween runs on
			// ints, the shown number steps through whole values.
			DOTween.To(() => HP, (n) => HP = n, up.hp.Sum(a => (a.IsNull() ? 0 : a.now)), 0.5f * view.xWait)
				.SetEase(Ease.Linear);

			// up.status must hold at least four values; the stat tweens take half the HP tween
			// time, which equals the delay RecoveryUpdata waits before it starts.
			Debug.Log("status " + string.Join("/", up.status.ConvertAll(a => a.ToString()).ToArray()));

			// 攻撃
			DOTween.To(() => pow, (n) => pow = n, up.status[0], 0.25f * view.xWait).SetEase(Ease.Linear);
			DOTween.To(() => def, (n) => def = n, up.status[1], 0.25f * view.xWait).SetEase(Ease.Linear);
			DOTween.To(() => spd, (n) => spd = n, up.status[2], 0.25f * view.xWait).SetEase(Ease.Linear);
			DOTween.To(() => wis, (n) => wis = n, up.status[3], 0.25f * view.xWait).SetEase(Ease.Linear);

			// Without recovery entries the motion list is cleared at once; with them, the clearing
			// happens in the coroutine after the recovery tweens have started.
			if (up.recovery.Count > 0)
			{
				StartCoroutine(RecoveryUpdata(up.hp, up.recovery));
			}
			else
			{
				motion.Clear();
			}
		}

		IEnumerator RecoveryUpdata(List<DiviUpdateCode.HP> hp, List<DiviUpdateCode.HP> rec)
		{
			Debug.Log("<b><color=blue>--再生演出終了待機(師団)--　" + divisiondata.unique + "</color></b>");
			// This is a realtime wait, so it is not slowed by Time.timeScale.
			yield return new WaitForSecondsRealtime(0.25f * view.xWait);


			DiviUpdateCode.HP _tmp = new DiviUpdateCode.HP();
			// Recovery entries are matched by loc against the index in hp, and the total uses the
			// recovered values where they exist: hp 30/50, 10/50, 20/50 with a recovery of 40/50
			// at loc 1 gives 90/150.
			for (var i = 0; i < hp.Count; i++)
			{
				// 回復対象が存在するか
				DiviUpdateCode.HP _h = rec.Find(a => a.loc == i);

				if (_h.IsNull())
				{
					// いない
					_tmp.now += hp[i].now;
					_tmp.max += hp[i].max;
					Debug.Log("[" + i + "]HP合計max：" + _tmp.max + " / " + hp[i].max);
				}
				else
				{
					// いる
					_tmp.now += _h.now;
					_tmp.max += _h.max;
					Debug.Log("[" + i + "]re合計max：" + _tmp.max + " / " + _h.max);
				}
			}

			Debug.Log("累計：" + _tmp.GetHpPer + " now=" + _tmp.now + " / max=" + _tmp.max);

			hpGaugeTotal.DOFillAmount(_tmp.GetHpPer, 0.5f * view.xWait).SetEase(Ease.InCubic);

			// Each recovery entry's loc indexes hpGaugePersonal directly, so it must be a valid
			// gauge index.
			for (var i = 0; i < rec.Count; i++)
			{
				hpGaugePersonal[rec[i].loc].DOFillAmount(rec[i].GetHpPer, 0.5f * view.xWait).SetEase(Ease.InCubic);
			}

			DOTween.To(() => HP, (n) => HP = n, _tmp.now, 0.5f * view.xWait).SetEase(Ease.Linear);

			motion.Clear();
			yield break;
		}

		public void DelSkill()
		{
			tacticsText.text = null;
			Debug.Log("戦術スキル解除");
		}

		public void DivisonPlateDelete()
		{
			// When calc.TacticsSkillClear returns true the label is emptied; otherwise the
			// tactical picker is opened through calc.HANDL for this division's location.
			if (calc.TacticsSkillClear(divisiondata))
			{
				DelSkill();
			}
			else
			{
				calc.HANDL.OpenTactical(calc.GetDivisionLocation(divisiondata));
			}
		}

		public void OnPushTacticsButton()
		{
			// 戦術スキル入力
			Debug.Log("----->師団：" + divisiondata.unique);

			// Only divisions with dominion 0 respond, and a set atheist flag in the save data also
			// blocks input.
			if (divisiondata.dominion != 0) return;

			// 無神論者は無視
			if (UserDataSet.Save.gameData.atheist) return;

			DivisonPlateDelete();
		}

		public void OnPushPanel(int n)
		{
			Debug.Log("----->師団：" + divi + "　位置：" + n);

			// Dead positions are ignored; otherwise the pick goes to the main panel with
			// calc.currentDivision[0] as the acting division and is then registered on the player
			// side.
			if (divisiondata.CheckDeath(n)) return;

			main.SetDivisionTarget(calc.currentDivision[0], divi, n);
			calc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, calc.currentDivision[0]);
		}

		public void OnEnterPanel(int n)
		{
			// The cursor is shown even when the card is already open; the early return then also
			// skips the tooltip.
			cursor[n].enabled = true;
			if (info.isView) return;
			info.Init(divisiondata.unit[n]);
			info.Show();

			// Any tooltip coroutine still running is stopped first so that an earlier build does
			// not continue; a new one starts only when main.tipView is false.
			if (!main.tipCoroutine.IsNull())
			{
				StopCoroutine(main.tipCoroutine);
			}

			if (!main.tipView)
			{
				main.tipCoroutine = StartCoroutine(main.CreateToolTip(divisiondata.unit[n]));
			}
		}

		public void OnExitPanel(int n)
		{
			// Hides the cursor, the card and the tooltip unconditionally, even when OnEnterPanel
			// returned early.
			cursor[n].enabled = false;
			info.Hide();
			main.DeleteToolTip();
		}

		public void OnLock()
		{
			// Each entry in units must carry a Button, otherwise GetComponent returns null and the
			// loop throws.
			foreach (var unit in units)
			{
				unit.GetComponent<Button>().interactable = false;
			}
		}

		public void OnUnLock()
		{
			foreach (var unit in units)
			{
				unit.GetComponent<Button>().interactable = true;
			}
		}
	}
}
