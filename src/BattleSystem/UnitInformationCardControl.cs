/*
 * Fills a battle information card for one unit and shows or hides it. Init stores the unit and its
 * division, then writes the card in one pass: sprite placement and idle scale tween, tactics
 * toggle, icons, ailments, level, HP, equipment, text fields, rank line, the four status values
 * and their changes, and last the three skill columns. Start hides the panel and arms the tween,
 * and calc must be assigned before Init because it decides how many base skills are grayed. Show
 * and Hide toggle the panel and isView, while OnOpen and OnClose only set IsShow.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem {
	public class UnitInformationCardControl : ControlBase {
		/// <summary>
		/// The positions of these names match the indices GetAilmentSkill uses in the ailment image
		/// list, so that list needs at least ten images.
		/// </summary>
		private enum AILMENT : int {
			魅了,
			呪い,
			封印,
			毒化,
			削減,
			解除,
			痺れ,
			麻痺,
			停止,
			凍結,
		}

		public UnitData ud;
		public DivisionData dd;

		public BattleCalc calc;
		public MainPanelControl main;
		public BattleView _view;

		//UI
		public GameObject unitInfo;
		public TMPro.TextMeshProUGUI id;  //ID
		//main
		public Image _image;
		[SerializeField] private List<Sprite> divineImage;   //神格
		public List<Image> divine;  //神格
		public TMPro.TextMeshProUGUI title;  //"主任" "名誉"
		[SerializeField] private List<Sprite> jobImage;  //引数を指定して読み込んだSpriteを保存
		public Image job; //兵種
		public Image leader; //隊長
		public TMPro.TextMeshProUGUI unique;  //ユニット名
		public TMPro.TextMeshProUGUI division; //部隊名
		[SerializeField] private List<Sprite> equipImage;  //引数を指定して読み込んだSpriteを保存
		[SerializeField] private List<Sprite> policyImage;
		public TMPro.TextMeshProUGUI policyText;
		[SerializeField] private List<Sprite> alignmentImage;
		public TMPro.TextMeshProUGUI alignmentText;
		[SerializeField] private List<Sprite> parentIcons;
		public Image policy; //軍の方針　攻撃特化　技巧特化　耐久特化　機動特化
		public Image alignment; //部隊属性　天　地　人　無　
						//Status
		private List<string> statusName = new List<string>() {
			"攻撃",
			"防御",
			"速度",
			"知力",
		};
		/// <summary>
		/// One color per status line, in the same order as statusName; Init reads indices 0 to 3.
		/// </summary>
		private List<string> statusColor = new List<string>() {
			{"FF0000FF"},
			{"FFAE00FF"},	//黄色ぢゃねぇ・・・
			{"33FF00FF"},
			{"00C0FFFF"},
		};
		public TMPro.TextMeshProUGUI statusValue;  //4つ
		public TMPro.TextMeshProUGUI statusRevision;  //修正 4つ
		public List<Image> ailment;  //異常個
		public TMPro.TextMeshProUGUI skill;
		public TMPro.TextMeshProUGUI power;
		/// <summary>
		/// Colors by skill source: base, item, title, leader, read by index in CreateSkillInfo.
		/// </summary>
		private List<string> skillColor = new List<string>() {
			{"FFFFFFFF"},           //基礎^
			{"9CD6FFFF"},           //装備品
			{"5EFB86FF"},           //称号
			{"FF6565FF"},           //隊長
		};
		/// <summary>
		/// Replaces the source color for base skills whose index is below H101.
		/// </summary>
		private string skillColorGray = "888888FF";	//フラッグ持ち判定用のグレー
		/// <summary>
		/// skillText, skillPower and skillID are filled together, so line n of each column
		/// describes the same skill; skillID holds comment text, not ids.
		/// </summary>
		private List<string> skillText = new List<string>();
		private List<string> skillPower = new List<string>();

		public TMPro.TextMeshProUGUI level;                 //Lv
		public Image hpGauge;                               //HP
		public TMPro.TextMeshProUGUI hpText;
		public TMPro.TextMeshProUGUI experience;            //経験値

		public List<Image> equips;                              //装備
		public Image parent;  //親ユニットのアイコン
		public List<TMPro.TextMeshProUGUI> equipText;       //装備名
		public TMPro.TextMeshProUGUI tribe;  //種族
		public TMPro.TextMeshProUGUI special;  //固有武器
		public TMPro.TextMeshProUGUI script;  //情報
	    public TMPro.TextMeshProUGUI commment;  //コメント
		public TMPro.TextMeshProUGUI growth;  //成長

		public TMPro.TextMeshProUGUI cost;
		public TMPro.TextMeshProUGUI renk;
		public TMPro.TextMeshProUGUI loyalty;  //忠誠
		public TMPro.TextMeshProUGUI valor;  //武功
		public TMPro.TextMeshProUGUI skillComm;  //スキルのコメント
		public GameObject close; //閉じるボタン
		public Toggle tacticsCheck;	//戦術があるかどうか
		public TMPro.TextMeshProUGUI tacticsName;	//戦術名表示

		public bool isView = false;
		/// <summary>
		/// True until the first Init starts the scale tweens, and raised again after a dead unit
		/// resets the image so a later Init restarts them.
		/// </summary>
		private bool isStart = false;


		/// <summary>
		/// Target X and Y scale the image tweens toward and back, each loop taking a random time
		/// between _timemin and _timemax seconds.
		/// </summary>
		private Vector2 _max;

		private float _timemin;

		private float _timemax;
		/// <summary>
		/// Indexed by the division's policy value, so that value must be 0 to 3.
		/// </summary>
		private List<string> policyAdder = new List<string>() {
			"<color=#FF0000FF>↑</color>",
			"<color=#FFAE00FF>↑</color>",
			"<color=#33FF00FF>↑</color><color=#00C0FFFF>↑</color>",
			"<color=#FF0000FF>↑</color><color=#FFAE00FF>↑</color><color=#33FF00FF>↑</color><color=#00C0FFFF>↑</color>",
		};

		/// <summary>
		/// Number of leading base skills shown in gray; zero unless the unit's DOMINIONS equals
		/// calc.targetH101.
		/// </summary>
		private int H101;	//君主補正
		private List<string> skillID = new List<string>();
		void Start() {
			_max = new Vector2(0.95f, 1.05f);
			_timemin = 2.5f;
			_timemax = 3.5f;
			isStart = true;

			//伏せておく
			isView = false;
			unitInfo.SetActive(false);
		}
		void Update() {
		}
		/// <summary>
		/// calc and the UI lists must already be assigned; divine needs two entries, and equips and
		/// equipText need at least equipSlot entries.
		/// </summary>
		public void Init(UnitData ud) {

			this.ud = ud;
			this.dd = ud.DIVISION;

			//君主補正を判定しておく
			if(ud.DOMINIONS == calc.targetH101) {
				H101 = calc.powerH101;
			}
			else {
				H101 = 0;
			}

			//データ取得しておこう
			var sl = new List<int>() {
				ud.status.pow - ud.statusBase.pow,
				ud.status.def - ud.statusBase.def,
				ud.status.spd - ud.statusBase.spd,
				ud.status.wis - ud.statusBase.wis,
			};
			var sv = new List<int>() {
				ud.status.pow,
				ud.status.def,
				ud.status.spd,
				ud.status.wis,
			};

			//ユニットの画像適応
			_image.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);
			// Every ailment icon is cleared here, and GetAilmentSkill re-enables those matching
			// the unit's current skills.
			for (int i = 0; i < ailment.Count; i++)
			{
				ailment[i].enabled = false;
			}
			//オフセットないと
			var x = ud.unitDatas.offset[0];
			// A nonzero dominion mirrors the sprite on Y and negates its horizontal offset so it
			// faces the other way.
			if (ud.dominion != 0) {
				_image.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 180f, 0f);
				x = -ud.unitDatas.offset[0];
			}

			_image.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, ud.unitDatas.offset[1]);
			_image.sprite = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(ud.unitDatas.image1[0], "bf"));
			_image.material = null;
			// The tweens loop forever, so they start only once; starting them on every Init would
			// stack tweens on the same transform.
			if(isStart == true) {
				isStart = false;
				var t = UnityEngine.Random.Range(_timemin, _timemax);
				_image.GetComponent<RectTransform>().DOScaleX(_max.x, t).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
				_image.GetComponent<RectTransform>().DOScaleY(_max.y, t).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
			}
			// A dead unit gets its tweens killed, scale and position reset, and the material from
			// main.materials[1]; raising isStart lets a later Init restart the tweens.
			if (ud.DEATH) {
				_image.GetComponent<RectTransform>().DOKill();
				_image.GetComponent<RectTransform>().localScale = Vector2.one;
				_image.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
				_image.material = main.materials[1];
				isStart = true;
			}
			//戦術
			if(ud.work.useTactics.IsEmpty() == true) {
				tacticsCheck.isOn = false;
				tacticsName.text = string.Empty;
			}
			else {
				tacticsCheck.isOn = true;
				tacticsName.text = ud.work.useTactics;
			}

			// Each of the two divine values is a sprite index, and -1 hides that slot.
			for (int i = 0; i < 2; i++)
			{
				if (ud.divine[i] > -1)
				{
					divine[i].enabled = true;
					divine[i].sprite = divineImage[ud.divine[i]];
				}
				else
				{ 
					divine[i].enabled = false;
				}
			}

			title.text = ud.titles[0].name + ud.titles[1].name;      //称号リスト
			job.sprite = jobImage[ud.job];
			leader.enabled = ud.LEADER;
			unique.text = ud.unique;
			division.text = dd.unique;


			policyText.text = string.Empty;
			if (ud.POLICY > -1)
			{
				policy.sprite = policyImage[ud.POLICY];
				policyText.text = DataSetDef.STR_UNITDATASET_POLICY[ud.POLICY] + policyAdder[dd.policy];
				policy.gameObject.SetActive(true);
			}
			else
			{
				policy.gameObject.SetActive(false);
			}
			alignmentText.text = string.Empty;
			if (ud.ALIGNMENT > -1) {
				alignment.sprite = alignmentImage[ud.ALIGNMENT];
				// An up arrow is added when the division grants this unit its leader bonus.
				alignmentText.text = DataSetDef.STR_UNITDATASET_ALIGNMENT[ud.ALIGNMENT] + (dd.CheckLeaderBonus(ud) == true ? "↑" : string.Empty);
				alignment.gameObject.SetActive(true);
			}
			else {
				alignment.gameObject.SetActive(false);
			}
			GetAilmentSkill();

			//IDの表示非表示
		    if(GameDatas.debugLevel > 0) {
				id.gameObject.SetActive(true);
				id.text = "ID:" + ud.id;
			}
			else {
				id.gameObject.SetActive(false);
			}
			level.text = "Lv." + ud.levelData.level;
			hpGauge.fillAmount = ud.hp.Per;
			// Each number is right-aligned to width 4, e.g. 35 of 120 gives "  35/ 120".
			hpText.text = string.Format("{0,4}/{1,4}", ud.HP, ud.MAXHPBATTLE);
			experience.text = "Ex:" + ud.levelData.exp;

			// An equipID of -1 empties the slot; equipID and ud.equips must also cover equipSlot
			// entries.
			for (int i = 0; i < ud.unitDatas.equipSlot; i++)
			{
				if (ud.unitDatas.equipID[i] > -1)
				{
					equips[i].enabled = true;
					equips[i].sprite = equipImage[ud.unitDatas.equipID[i]];
					equipText[i].text = ud.equips[i].name;
				}
				else
				{
					equips[i].enabled = false;
					equipText[i].text = string.Empty;
				}
			}

			if(ud.parent == -1) {
				parent.gameObject.SetActive(false);
			}
			else {
				parent.gameObject.SetActive(true);
				parent.sprite = parentIcons[ud.parent];
			}

			tribe.text = "種族：<color=#FEFFA1FF>" + ud.tribe + "</color>";
			special.text = "特攻：<color=#FF9696FF>" + ud.special + "</color>";
			// Full-width spaces and semicolons are stripped from the info and comment text.
			script.text = ud.GetInfoScript().Replace("　", string.Empty).Replace(";", string.Empty);
			commment.text = ud.unitDatas.comment.Replace("　", string.Empty).Replace(";", string.Empty);
			growth.text = "成長:" + ud.unitDatas.growth;
			cost.text = "Cost:" + ud.cost.ToString();
			loyalty.text =  "忠誠:" + ud.loyalty;
			valor.text = "武功:" + ud.valor;
			renk.text = GetUnitRank();

			statusValue.text = string.Empty;
			for (int i = 0; i < 4; i++) {
				// Values above 9999 are clamped for display, e.g. 12000 shows 9999.
				statusValue.text += string.Format("<color=#{0}>{1}</color>\n",statusColor[i], sv[i] > 9999 ? 9999 : sv[i]);
			}
			statusRevision.text = string.Empty;
			for (int i = 0; i < 4; i++) {
				// The format gives "↑n" for positive, "↓n" without the minus sign for negative,
				// and nothing for zero, e.g. -15 becomes ↓15.
				statusRevision.text += string.Format("<color=#{0}>{1}</color>\n", statusColor[i], sl[i].ToString("↑#;↓#;"));
			}
		    CreateSkillInfo();
		}
		/// <summary>
		/// Later checks overwrite earlier ones, so the lowest matching threshold wins: rank 30
		/// passes below 48, 40 and 32, fails below 24 and ends as B級; 48 or more stays Z級.
		/// </summary>
		private string GetUnitRank() {
			string rank = "Z級";
			if(ud.levelData.rank < 48) {
				rank = "S級";
			}
			if (ud.levelData.rank < 40) {
				rank = "A級";
			}
			if (ud.levelData.rank < 32) {
				rank = "B級";
			}
			if (ud.levelData.rank < 24) {
				rank = "C級";
			}
			if (ud.levelData.rank < 16) {
				rank = "D級";
			}
			if (ud.levelData.rank < 10) {
				rank = "E級";
			}
			if (ud.levelData.rank < 6) {
				rank = "F級";
			}
			if (ud.levelData.rank < 2) {
				rank = "G級";
			}
			// The 武将兵 category or DOMINIONS 1 drops the rank label, leaving a leading space before
			// the name.
			if(ud.unitDatas.category == "武将兵" || ud.DOMINIONS == 1) {
				rank = string.Empty;
			}
			return string.Format("{0} {1}", rank,ud.unitDatas.name);
		}
		/// <summary>
		/// Lists are cleared first because Init may run many times; the leader group is added last
		/// and only for leaders.
		/// </summary>
		private void CreateSkillInfo() {
			skill.text = string.Empty;
			skillText.Clear();
			skillPower.Clear();
			skillID.Clear();
			CreateSkillInfo(ud.unitDatas.skillBase, skillColor[0], true);
			CreateSkillInfo(ud.skillItem, skillColor[1]);
			CreateSkillInfo(ud.skillTitle, skillColor[2]);
			if (ud.LEADER == true) {
				CreateSkillInfo(ud.unitDatas.leader, skillColor[3]);
			}
			skill.text = string.Join("\n", skillText.ToArray());
			power.text = string.Join("\n", skillPower.ToArray());
			skillComm.text = string.Join("\n", skillID.ToArray());

		}
		/// <summary>
		/// Each skill is inserted at the front, so the columns come out reversed: leader skills on
		/// top, base skills at the bottom. Empty ids are skipped but still advance j, so with H101
		/// of 2 the base entries at indices 0 and 1 are grayed whether or not they are shown.
		/// </summary>
		private void CreateSkillInfo(List<SkillData> sd,string color, bool basic = false) {
			for (int j = 0; j < sd.Count; j++) {
				if (sd[j].id.IsEmpty()) {
					continue;
				}
				// A power of 1000 is shown as a blank.
				var p = sd[j].power == 1000 ? " " : sd[j].power.ToString();
				skillText.Insert(0, string.Format("<color=#{0}>{1}:</color>", basic == true && H101 > j ? skillColorGray : color, sd[j].name));
				skillPower.Insert(0, string.Format("<color=#{0}>{1}</color>", basic == true && H101 > j ? skillColorGray : color, p));
				skillID.Insert(0, string.Format("<color=#{0}>{1}</color>", basic == true && H101 > j ? skillColorGray : color, GetSkillComment(sd[j].name)));
			}
		}
		/// <summary>
		/// Takes the first passive entry with the same name; no match gives an empty string.
		/// </summary>
		private string GetSkillComment(string name) {
			var pd = UserDataSet.passiveDataSet.FirstOrDefault(a => a.name == name);
			if (CoreExtensions.IsNull(pd)) {
				return string.Empty;
			}
			return pd.comment;
		}
		/// <summary>
		/// Each known skill id lights its icon; other ids are ignored and repeats only relight the
		/// same icon.
		/// </summary>
		private void GetAilmentSkill() {
			var s = DataSetDef.SetInitialize(8, false);
			int sleep = 0;  //眠り状態が特別
			for (int j = 0; j < ud.skills.skills.skill.Count; j++) {
				var si = ud.skills.skills.skill[j];
				switch (si.id) {
					case "H103":
						//無力
						ailment[3].enabled = true;
						break;
					case "H104":
						//眠
						ailment[6].enabled = true;
						// Power adds up over all H104 entries, and once the total passes 1 the
						// second icon is lit as well, e.g. two entries of power 1 total 2.
						sleep += si.power;
						if(sleep > 1) {
							ailment[7].enabled = true;
						}
						break;
					case "H105":
						//混乱
						ailment[1].enabled = true;
						break;
					case "H106":
						//魅了
						ailment[0].enabled = true;
						break;
					case "H107":
						//沈黙
						ailment[2].enabled = true;
						break;
					case "H108":
						//解除
						ailment[5].enabled = true;
						break;
					case "H109":
					case "H110":
					case "H111":
					case "H112":
						////捕縛
						ailment[4].enabled = true;
						break;
					case "H114":
						//凍結デバフ
						ailment[9].enabled = true;
						break;
					case "H115":
						//停止
						ailment[8].enabled = true;
						break;
				}
			}
		}
		private static Dictionary<string, int> bml;
		/// <summary>
		/// The panel is moved to local y 90 and keeps its x and z.
		/// </summary>
		public void Show() {
			isView = true;
			var v = unitInfo.GetComponent<RectTransform>().localPosition;
			v.y = 90;
			unitInfo.SetActive(true);
			unitInfo.GetComponent<RectTransform>().localPosition = v;
		}
		public void Hide() {
			isView = false;
			unitInfo.SetActive(false);
		}
		/// <summary>
		/// Only sets IsShow; the card panel itself appears through Show.
		/// </summary>
		public override IEnumerator OnOpen() { 
		    IsShow = true;
			yield break;
		}

		public override IEnumerator OnClose() {
			IsShow = false;
			yield break;
		}

		public override void OnPreOpen(GameObject robj) {
			base.OnPreOpen(robj);
		}

		public override void OnKeyUpdate() {
		}

		public override void OnRightClick() {
		}

		public override void OnClick() {
		}
	}
}
