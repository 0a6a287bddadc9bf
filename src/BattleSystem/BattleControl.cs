/*
 * Runs one battle scene as a frame-driven state machine. Start turns the object into the modal
 * view and starts MainLoop, waiting first if game data is not loaded yet. Each frame MainLoop acts
 * on procWaitSwitch: 0 runs the step named by battleProc and fills tagCode, 1 waits for a menu
 * command, 2 hands tagCode to the view's cue, 3 waits for the cue callback to set tagExec, and 4
 * logs timings and calls NextProc to pick the next step. When the result step finishes, the loop
 * exits, unmounts asset bundles, clears battle work data and loads the next scene. The Tast* and
 * *Test methods build random tag lists for effect testing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using TMPro;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using CoreSystem.RootManager;
using DG.Tweening;

namespace BattleSystem
{
	public class BattleControl : ControlBase, IModalStartDelay
	{
		[SerializeField]
		TagTestController testViwe;
    [SerializeField]
    EffectTestController effectTest;
		[SerializeField]
    protected BattleView _views;
    [SerializeField]
    BattleUiHandler ui;
    [SerializeField]
    BattleCalc calc;
    [SerializeField]
    BattleExec exec;
    [SerializeField]
    MainPanelControl main;
    [SerializeField]
    FieldPanelControl field;
    [SerializeField]
    EncountPanelControl encountpanel;
    [SerializeField]
    WaitButtonControl waitButton;
    [SerializeField]
    UnitSpriteControl unitSprite;
    [SerializeField]
    ResultControl result;
    [SerializeField]
    List<AssistCutinControl2> assist;
    [SerializeField]
    GameObject auto;

    /// <summary>
    /// Tag strings produced by the current step; state 2 runs them and then clears the list, so
    /// most steps either replace it or append to an empty list.
    /// </summary>
    [SerializeField]
    List<string> tagCode;
    /// <summary>
    /// Set to false by TagExec and back to true by the cue callbacks; state 3 of MainLoop waits for
    /// it to become true.
    /// </summary>
    [HideInInspector]
    public bool tagExec;
    [HideInInspector]
    public bool tacticsShow;
    [HideInInspector]
    public bool stageStatus;

    /// <summary>
    /// Handle of the running MainLoop coroutine; Ignition only starts a loop while this is null, so
    /// at most one loop runs.
    /// </summary>
    Coroutine mainLoop;

    /// <summary>
    /// Index 0 holds the smaller and index 1 the larger legion count of the two sides. The upper
    /// value sets how many passes the effect and camp-tactics steps make in NextProc.
    /// </summary>
    [HideInInspector]
    public List<int> legionScope = DataSetDef.SetInitialize<int>(2, 0);

    [HideInInspector]
		public bool isBattling;
    [HideInInspector]
    public bool isEncount;
    [HideInInspector]
    public bool isInputMenu;
    [HideInInspector]
		public bool isDawn;
    [HideInInspector]
		public bool isInput;

    public BattleView battleView { get { return _views; } }
    [HideInInspector]
    public bool clickWait { get; private set; }

    List<string> tags;
    List<string> logs;
    [HideInInspector]
    public bool firstAttack;

		bool test;
    bool selector;
    bool winskip;
    bool escape;
    [HideInInspector]
		public bool autoSkip;
    bool autoImage;

		/// <summary>
		/// Sub-state of MainLoop, from 0 to 4. It also indexes procWaitSwitchColor in log lines, so
		/// values outside 0..4 would throw there.
		/// </summary>
		[HideInInspector]
    public int procWaitSwitch;
    [HideInInspector]
    public bool procScript;
    [HideInInspector]
    public bool procNextRound;
    [HideInInspector]
    public int procPhaseLoopCount;
		/// <summary>
		/// Current step of the battle flow. Steps run in state 0 and move on only through NextProc,
		/// or through Escape and WinSkip.
		/// </summary>
		[HideInInspector]
    public BattleProc battleProc;

		/// <summary>
		/// These properties read UserDataSet on every access instead of caching, so they follow any
		/// reassignment of the save data.
		/// </summary>
		DataSet.LDUnitDataSet unitDataSet { get { return UserDataSet.unitDataSet; } }
		DataSet.UnitDataControl unitdata { get { return UserDataSet.Save.unitData; } }
		DataSet.DivisionDataControl divisions { get { return UserDataSet.Save.divisions; } }
		DataSet.GameData gamedata { get { return UserDataSet.Save.gameData; } }

		/// <summary>
		/// Live division lists from the save. CreateDivisionDataTest and the test builders replace
		/// or clear them in place.
		/// </summary>
		List<DivisionData> players { get { return UserDataSet.Save.divisions.player; } }
		List<DivisionData> enemys { get { return UserDataSet.Save.divisions.enemy; } }

		/// <summary>
		/// While true, state 2 skips tag execution and only refreshes the encounter panel. 戦闘前処理
		/// sets it for encounter battles, and the command step and 戦闘勝敗判定 clear it.
		/// </summary>
		bool tagThrough;
    /// <summary>
    /// Reports whether the latest round or tactics step produced tags. NextProc uses it to decide
    /// whether to repeat ラウンド戦闘.
    /// </summary>
    public bool roundBattling;
		private int _round;
    /// <summary>
    /// Counts camp-tactics passes within a round. ラウンド戦闘 and 継続前戦術 reset it to 0, and NextProc
    /// stops repeating once it reaches legionScope[1] - 1.
    /// </summary>
    private int tacCount;
    /// <summary>
    /// Set by 継続前戦術 when no division produced tactics tags. NextProc then moves on to 継続効果計算
    /// instead of repeating.
    /// </summary>
    private bool tacticsLoop;

    /// <summary>
    /// Timestamp taken at the start of each step; state 4 subtracts it to log the full step time.
    /// </summary>
    private float loop_time;
    /// <summary>
    /// Used in two ways: set as a timestamp at the end of ラウンド戦闘 and state 2, then turned into an
    /// elapsed time in state 2 and state 4 for logging.
    /// </summary>
    private float local_time;

    /// <summary>
    /// Names of the steps run since the last state 4, joined into timing logs and cleared there.
    /// Its check for "ラウンド戦闘＆戦術" decides whether round timing details are logged.
    /// </summary>
    List<string> procRoot = new List<string>();
    /// <summary>
    /// Five log colours, one for each procWaitSwitch value from 0 to 4.
    /// </summary>
    List<string> procWaitSwitchColor = new List<string>() { "#008b8b", "#008080", "#2f4f4f", "#006400", "#2e8b57" };

		/// <summary>
		/// Delegates to SetControlComponents, which has nothing to set up here.
		/// </summary>
		public override void ResetControlComponents()
		{
			SetControlComponents();
		}

		public override void SetControlComponents()
		{
			return;
		}

    /// <summary>
    /// Button handler that leaves the battle by loading the selector scene directly, without
    /// running the end-of-loop cleanup.
    /// </summary>
    public void ReturnSelect(ButtonEventData b)
    {
      SceneManager.LoadScene("BattleSelecter");
    }

    // Use this for initialization
    void Start()
		{
			// Clears per-scene flags before the battle loop reads them. The auto indicator's image
			// and text get endless yoyo fades and are then hidden, so Update only has to toggle
			// it. The object becomes the active modal before the loop starts.
			Debug.Log("<b>BattleControl.Start</b>");

			battleView.SetInitialize();

      tags = new List<string>();
      logs = new List<string>();

      test = false;
      winskip = false;
      escape = false;
			autoSkip = false;

			auto.GetComponent<Image>().DOFade(0.1f, 2.0f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
			auto.transform.GetChild(0).GetComponent<TextMeshProUGUI>().DOFade(0.1f, 2.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
			auto.SetActive(false);

			Debug.Log("＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
      CoreModalControl.Instance.ActiveModal(this.gameObject);

			if (CoreExtensions.IsNull(gamedata))
      {
        StartCoroutine(MainStart());
      }
      else
      {
				Ignition();
		  }
		}

		/// <summary>
		/// Used when the scene is started directly and game data is not yet set. It hands a null
		/// check on gamedata to WaitForSecondsSkipFunc before calling Ignition.
		/// </summary>
		IEnumerator MainStart()
		{
			Debug.Log("メインループスターター(BattleScene直起動用)");
			yield return new WaitForSecondsSkipFunc(-1f, () => CoreExtensions.IsNull(gamedata));
			Ignition();
			yield break;
		}

		/// <summary>
		/// Starts the main loop only once, even if both Start and MainStart reach this point.
		/// </summary>
		void Ignition()
		{
      Debug.Log("<color=#dc143c><b>MainLoop() メインループ起動</b></color>");
			if (mainLoop == null)
      {
				mainLoop = StartCoroutine(MainLoop());
			}
		}

		/// <summary>
		/// Logs every public property of a unit through reflection. With no argument, or a null
		/// one, it logs the defaults of a new UnitData.
		/// </summary>
		public void UnitInstanceView(UnitData ud = null)
		{
			if (ud.IsNull())
      {
				ud = new UnitData();
			}

			System.Reflection.PropertyInfo[] finfos = ud.GetType().GetProperties();             // プロパティ情報の取得
			foreach (var finfo in finfos)
      {
        Debug.Log(finfo.Name + "=" + finfo.GetValue(ud, null));
			}
		}

    /// <summary>
    /// Maps -1 to false and 1 to true. Any other value gives a coin flip, because Random.Range(0,
    /// 2) with ints returns 0 or 1.
    /// </summary>
    bool BoolRandom(int i)
    {
      switch (i)
      {
        case -1:
          return false;
        case 1:
          return true;
        default:
          return UnityEngine.Random.Range(0, 2) == 0 ? true : false;
      }
    }

		/// <summary>
		/// Builds a fixed text-only cutin tag (type 0, no image or voice) for side 0, unit 0.
		/// </summary>
		public string UnitCutinTagTest()
		{
			CutinCode cin = new CutinCode();
			cin.divi = 0;
			cin.unit = 0;
			cin.type = 0;
			cin.image = string.Empty;
			cin.voice = string.Empty;
			cin.text = "マキワリダイナマイト！";
			return cin.Encode();
		}

		/// <summary>
		/// Same as UnitCutinTagTest but with type 1 and a fixed image name, so it produces an image
		/// cutin.
		/// </summary>
		public string GrapCutinTagTest()
		{
			CutinCode cin = new CutinCode();
			cin.divi = 0;
			cin.unit = 0;
			cin.type = 1;
			cin.image = "mainimage@cg_ye_01.png";
			cin.voice = string.Empty;
			cin.text = "超必殺戦術スキル攻撃！";
			return cin.Encode();
		}

		/// <summary>
		/// Builds a random action sequence and plays it at once through TagExec.
		/// </summary>
		public void ActionTagTest(int mode)
		{
			TagExec(ActionTagTestExec(mode));
		}

		/// <summary>
		/// Picks the target range at random from {1, 2, 3, 4, 6}. Range(0, 5) gives indices 0 to 4.
		/// Protection is off, the display type is 0 and particle and sound are empty, so the units'
		/// own effects are used.
		/// </summary>
		public List<string> ActionTagTestExec(int mode)
		{
      bool player = false;
			List<int> div = new List<int>() {1,2,3,4,6,};
      int range = div[UnityEngine.Random.Range(0, 5)];
      return ActionTagTestExec(mode, range, player, 0, new string[] { string.Empty, string.Empty }, new string[] { string.Empty, string.Empty });
		}

		/// <summary>
		/// Builds one test attack: an optional cutin, a versus panel with two random units, then
		/// attacker tags from a random player division and defender tags against an enemy division.
		/// Battle division indices start at 3 for enemies, so with two enemy divisions the defender
		/// index is 3 or 4.
		/// </summary>
		public List<string> ActionTagTestExec(int mode, int range, bool protect, int displayType, string[] particle, string[] sound)
		{
			List<string> unitInfo = new List<string>();
			int offense_side = 0; //攻撃側
      int player = UnityEngine.Random.Range(0, divisions.player.Count); //攻撃側
			int enemy = UnityEngine.Random.Range(3, 3 + divisions.enemy.Count); //スタートは師団インデックスで3から
			bool isTest = false;
      bool isCounter = true;
			bool isFriendlyFire = false;

      // Target slot numbers are 0 to 5 within one division.
      List<int> target = GetTargetTest(range, protect);

      // Protection needs exactly one hit target plus one protector. Any other target count turns
      // it off so the defender tags treat every target alike.
      if (protect && target.Count != 2) protect = false;

			Debug.Log("アクションタグテスト開始");

			List<string> tag = new List<string>();

			// In cutin mode an image cutin comes first, since isTest is fixed to false.
			if (mode == 1)
      {
				if (isTest) {
					tag.Add(this.UnitCutinTagTest());
				} else {
					tag.Add(this.GrapCutinTagTest());
				}
			}

			// The versus panel is encoded before the action tags so it is queued first.
			VersusPanelCode versus = new VersusPanelCode();
			versus.side = offense_side;
			if (mode == 1) versus.cutin = true;
			for (int i = 0; i < 2; i++)
      {
				VersusPanelCode.VsUnitInfo info = new VersusPanelCode.VsUnitInfo();
				info.job = UnityEngine.Random.Range(0, 7);
				info.hp = new List<int>() { UnityEngine.Random.Range(5, 100), 500 };
			  info.status = new List<int>() { 100,100,100,100 };
				info.unique = string.Empty;
				versus.units.Add(info);
			}
			tag.Add(versus.Encode());

			// The attacker and defender lists are appended in that order. The defender call passes
			// nonDeath true and dawn false, so test targets never get "Recovery" and always take a
			// numbered hit.
			tag.AddRange(this.TastAttacker(mode, offense_side, particle[0], sound[0], player, target, isCounter, protect));
			tag.AddRange(this.TastDefender(mode, offense_side, particle[1], sound[1], enemy, target, isCounter, protect, displayType, isFriendlyFire, true, false));

			return tag;
		}

		/// <summary>
		/// Returns the main target first, followed by the extra slots for the range. Range 1 with
		/// protection adds a second, different random slot. Range 1 without protection, and any
		/// other unlisted range, return only the main target.
		/// </summary>
		List<int> GetTargetTest(int range, bool protect)
		{
			List<int> target = new List<int>();
			// Random.Range(0, 6) gives slots 0 to 5, split into the groups 0-2 and 3-5 by the
			// cases below.
			int tar = UnityEngine.Random.Range(0, 6);
      target.Add( tar );

			// Redraws until the slot differs from the first one. With six slots this ends quickly,
			// and it returns directly without going through the switch.
			if (range == 1 && protect)
      {
				while (true)
        {
					int s = UnityEngine.Random.Range(0, 6);
					if (s != target[0])
          {
						target.Add(s);
            return target;
					}
				}
			}

			switch (range)
      {
        // Adds the slot three away, in the other group of three. For example 1 gives {1, 4} and 5
        // gives {5, 2}.
        case 2:
          if (tar == 0) target.Add(3);
          if (tar == 1) target.Add(4);
          if (tar == 2) target.Add(5);
          if (tar == 3) target.Add(0);
          if (tar == 4) target.Add(1);
          if (tar == 5) target.Add(2);
          break;
        // Adds the other two slots of the same group of three. For example 4 gives {4, 3, 5}.
        case 3:
          if (tar == 0) { target.Add(1); target.Add(2); }
          if (tar == 1) { target.Add(0); target.Add(2); }
          if (tar == 2) { target.Add(0); target.Add(1); }
          if (tar == 3) { target.Add(4); target.Add(5); }
          if (tar == 4) { target.Add(3); target.Add(5); }
          if (tar == 5) { target.Add(3); target.Add(4); }
          break;
        // Adds the rest of the target's group plus its counterpart in the other group. For example
        // 2 gives {2, 0, 1, 5}.
        case 4:
          if (tar == 0) { target.Add(1); target.Add(2); target.Add(3); }
          if (tar == 1) { target.Add(0); target.Add(2); target.Add(4); }
          if (tar == 2) { target.Add(0); target.Add(1); target.Add(5); }
          if (tar == 3) { target.Add(4); target.Add(5); target.Add(0); }
          if (tar == 4) { target.Add(3); target.Add(5); target.Add(1); }
          if (tar == 5) { target.Add(3); target.Add(4); target.Add(2); }
          break;
				// Covers all six slots, with the drawn slot first.
				case 6:
					for (int i = 0; i < 6; i++)
          {
						if (i == tar) continue;
						target.Add(i);
					}
					break;
      }
			return target;
		}

		/// <summary>
		/// Builds the attacker's action tag, its unit update tag and a division update tag. It
		/// raises the division's force by 5 to 14, since the int Range excludes its maximum.
		/// </summary>
		List<string> TastAttacker(int mode, int side, string particle, string sound, int divi, List<int> target, bool isCounter, bool isProtect, bool nonDeath = false)
		{
			List<string> tags = new List<string>();

			ActionCode act = new ActionCode();
			act.type = 0;
			// The acting unit is drawn at random, so it may be any slot of the division.
			int num = UnityEngine.Random.Range(0, 6);
			act.locate = side * 6 + num;
			act.division = divi;
			// locate counts slots across the two sides and num counts them across divisions, both
			// six per block. For example side 0, division 2, slot 4 gives locate 4 and num 16.
			act.num = act.division * 6 + num;
			Debug.Log("divi=" + divi + " / num=" + num);
			UnitData ud = calc.battleDivision[divi].unit[num];

      // Changes calc's live division data, so repeated test runs keep adding force.
      calc.battleDivision[divi].force += UnityEngine.Random.Range(5, 15);

			Debug.Log("UD=" + ud);
			act.image = ud.unitDatas.image1[0];
			// isCounter is what gives the attacker a "Hit" mode and a value from 1 to 9998.
			if (isCounter)
      {
				act.mode = "Hit";
				act.value = UnityEngine.Random.Range(1, 9999).ToString();
			}
			act.target = target;
			// A multi-target action without protection is marked as an area attack.
			if (!isProtect && target.Count > 1) act.range = true;
			act.particle = particle.IsEmpty() ? ud.unitDatas.effects[0] : particle;
			act.sound = sound.IsEmpty() ? ud.unitDatas.effects[1] : sound;
			act.panels.att = new List<string>();
			act.panels.def = new List<string>();
			act.panels.env = new List<string>();
			// Script holds the unit's unique text, one of its first three attack lines and an
			// empty third entry.
			act.script = new List<string>() { ud.unique, ud.unitDatas.attack[UnityEngine.Random.Range(0, 3)], string.Empty };
      act.life = string.Empty;
			// act.life is set to empty just before, so the HP always gets a random value from 1 to
			// 99 out of 100.
			act.hp = new List<int>() { act.life == "Recovery" ? 0 : UnityEngine.Random.Range(1, 100), 100 };
			act.cutin = mode == 1 ? true : false;

			tags.Add(act.Encode());

			// Resets the attacker's shown HP to full and sets fixed status values.
			UnitUpdateCode updata = new UnitUpdateCode();
			updata.num = act.num;
			updata.locate = act.locate;
			updata.division = act.division;
			updata.hp = new List<int>() { 100, 100 };
			updata.status = new List<int>() { 10, 10, 10, 10};
			updata.recovery = new List<int>() { };
			updata.cutin = mode == 1 ? true : false;

			tags.Add(updata.Encode());

			// Every slot gets an HP entry. Only slots where CheckUnit passes get a location and
			// full HP, and empty slots keep a default entry.
			DiviUpdateCode divupdata = new DiviUpdateCode();
			divupdata.division = updata.division;
			divupdata.locate.Add(num);
      // Assigns by index, so divupdata.hp must already have at least as many entries as the
      // division has units.
      for (int i = 0; i < calc.battleDivision[divi].unit.Count; i++)
      {
        DiviUpdateCode.HP hp = new DiviUpdateCode.HP();
        if (calc.battleDivision[divi].CheckUnit(i))
        {
          hp.loc = i;
          hp.now = 100;
          hp.max = 100;
        }
        divupdata.hp[i] = hp;
      }
			// The division status is the sum of each stat over all units in the division.
			divupdata.status = new List<int>() { calc.battleDivision[divi].unit.Sum(a => a.status.pow), calc.battleDivision[divi].unit.Sum(a => a.status.def), calc.battleDivision[divi].unit.Sum(a => a.status.spd), calc.battleDivision[divi].unit.Sum(a => a.status.wis) };
			divupdata.cutin = mode == 1 ? true : false;

			tags.Add(divupdata.Encode());

      return tags;
    }

    /// <summary>
    /// Builds one action tag for each target, a unit update for each target that is not protecting,
    /// and one division update. The side is flipped so the defenders sit on the other side from the
    /// attacker.
    /// </summary>
    List<string> TastDefender(int mode, int side, string particle, string sound, int divi, List<int> target, bool isCounter, bool isProtect, int displayType, bool ff, bool nonDeath, bool dawn)
		{
			// Both lists have one entry per slot. An empty life and an HP of -1 mean the slot was
			// not hit, and the division update shows full HP for it.
			List<string> lifes = DataSetDef.SetInitialize<string>( 6, string.Empty );
			List<int> hps = DataSetDef.SetInitialize<int>( 6, -1 );
			List<string> tags = new List<string>();

			List<int> updates = new List<int>() { };

			// Flips the side: 0 becomes 1 and any other value becomes 0.
			side = side == 0 ? 1 : 0;

			for (int i = 0; i < target.Count; i++)
      {
				ActionCode act = new ActionCode();
				act.type = 1;
				int num = target[i];
				act.locate = side * 6 + num;
				act.division = divi;
				act.num = act.division * 6 + num;
				updates.Add(num);
				UnitData ud = calc.battleDivision[divi].unit[num];
				act.image = ud.unitDatas.image1[0];

				// With protection, the second target is the protector. It gets only the protect
				// flag, with no damage, effects or unit update.
				if (isProtect && target.Count == 2 && i == 1) { act.protect = true; }
				else
        {
					List<string> lifeStr = new List<string>() { string.Empty, "Recovery", };

					// Without nonDeath, a draw of 1 out of 0 to 11 marks the target for
					// "Recovery", a 1 in 12 chance. Every other draw means plain damage.
					int life = nonDeath ? 0 : ( UnityEngine.Random.Range(0, 12) ); //ダメージの場合

					// Only value 1 selects "Recovery"; every other value gives the empty string.
					act.life = lifeStr[ life == 1 ? 1 : 0 ];
					lifes[num] = act.life;

					if (!isProtect && target.Count > 1) { act.range = true; }

          // In a dawn action one target in three gets "normal" mode with no value. The rest get
          // "Hit" with a value from 1 to 9998.
          if (dawn && UnityEngine.Random.Range(0,3)==0)
          {
            act.mode = "normal";
          }
          else
          {
            act.mode = "Hit";
            act.value = UnityEngine.Random.Range(1, 9999).ToString();
          }

          act.target = new List<int>();
					// Display type 0 plays the particle on each target. Type 1 plays it only on
					// the first target. Any other type plays it once on the first target and flags
					// an explosion.
					if (displayType == 0)
          {
						act.particle = particle.IsEmpty() ? ud.unitDatas.effects[0] : particle;
					}
          else if (displayType == 1)
          {
						if (i == 0) act.particle = particle.IsEmpty() ? ud.unitDatas.effects[0] : particle;
					}
					else
          {
						if (i == 0)
            {
							act.particle = particle.IsEmpty() ? ud.unitDatas.effects[0] : particle;
							act.typeExplosion = true;
						}
					}
					act.sound = sound.IsEmpty() ? ud.unitDatas.effects[1] : sound;
					act.panels.att = new List<string>();
					act.panels.def = new List<string>();
					act.panels.env = new List<string>();
					act.hp = new List<int>() { act.life == "Recovery" ? 0 : UnityEngine.Random.Range(1, 100), 100 };
					hps[num] = act.hp[0];
				}

        //戦術スキル効果差分
        calc.battleDivision[divi].force += UnityEngine.Random.Range(0, 5);

				act.cutin = mode == 1 ? true : false;
				act.friendlyFire = ff;
				act.dawn = dawn;
				tags.Add(act.Encode());

				// Protectors get no unit update, so their shown HP stays unchanged.
				if (!act.protect)
        {
					UnitUpdateCode updata = new UnitUpdateCode();
					updata.num = act.num;
					updata.locate = act.locate;
					updata.division = act.division;
					updata.hp = act.hp;
					updata.status = new List<int>() { UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100) };
					updata.cutin = mode == 1 ? true : false;

					if (act.life == "Recovery") updata.recovery = new List<int>() { 100, 100 };
					tags.Add(updata.Encode());
				}
			}

			// The division update lists every hit slot, including the protector's, as updated
			// locations.
			DiviUpdateCode divupdata = new DiviUpdateCode();
      divupdata.division = divi;
      divupdata.locate = updates;
      divupdata.cutin = mode == 1 ? true : false;

			// For each present unit, recovered slots also get a full-HP recovery entry. Slots that
			// were not hit show 100 and hit slots show their new HP. Each present unit adds a
			// random 1 to 99 to each of the four status totals.
			for (int i = 0; i < calc.battleDivision[divi].unit.Count; i++)
      {
				DiviUpdateCode.HP hp = new DiviUpdateCode.HP();
				if (calc.battleDivision[divi].CheckUnit(i)) {
					hp.loc = i;
					hp.max = 100;
					if (lifes[i] == "Recovery")
          {
						DiviUpdateCode.HP rec = new DiviUpdateCode.HP();
						rec.loc = i;
						rec.now = 100;
						rec.max = 100;
            
						divupdata.recovery.Add(rec);
					}
					// An HP of -1 means the slot was protected or not targeted.
					if (hps[i] < 0)
          {
						hp.now = 100;
					}
          else
          {
						hp.now = hps[i];
					}
          // Adds to whatever divupdata.status already holds, so the totals start from the
          // DiviUpdateCode defaults.
          divupdata.status[0] += UnityEngine.Random.Range(1, 100);
          divupdata.status[1] += UnityEngine.Random.Range(1, 100);
          divupdata.status[2] += UnityEngine.Random.Range(1, 100);
          divupdata.status[3] += UnityEngine.Random.Range(1, 100);
        }
        divupdata.hp[i] = hp;
			}
			tags.Add(divupdata.Encode());

			return tags;
		}

		/// <summary>
		/// Builds one assist cutin tag for each side, with one entry per division on that side. It
		/// reads each entry from the side's last battle division: battle index i*3 plus the
		/// division count minus 1.
		/// </summary>
		List<string> AssistCutinTagTest()
		{
			List<string> tag = new List<string>();
			List<bool> assiste = new List<bool>() { true, true, };
			List<int> divs = new List<int>() { players.Count, enemys.Count };
			List<AssistCutinCode> ac = new List<AssistCutinCode>();
			for (int i = 0; i < 2; i++)
      {
				if (!assiste[i]) continue;
				ac.Add(new AssistCutinCode());
				ac[i].side = i;
				// The image and name come from unit j of that division, because unit.Count - 1
				// equals j right after the add. The random slot only fills the unit list.
				for (int j = 0; j < divs[i]; j++)
        {
					ac[i].unit.Add(UnityEngine.Random.Range(0, 6));
          // Needs the last division to have at least as many units as the side has divisions, and
          // an assist entry on each of those units.
          ac[i].image.Add(calc.battleDivision[i * 3 + (divs[i] - 1)].unit[ac[i].unit.Count -1].unitDatas.image1[0]);
          ac[i].voice.Add(string.Empty);
          ac[i].text.Add(calc.battleDivision[i * 3 + (divs[i] - 1)].unit[ac[i].unit.Count-1].unitDatas.assist[0].name);
        }
        tag.Add(ac[i].Encode());
      }
			return tag;
		}

		/// <summary>
		/// Takes the unit number from U at the side's index. cr is not read, and division is left
		/// at its CutinCode default.
		/// </summary>
		public string CreateCutinTag(int side, string image, string text, string voice, int type, List<int> U, bool cr = false)
		{
			CutinCode cin = new CutinCode();
			cin.unit = U[side];
			cin.type = type;
			cin.image = image;
			cin.voice = voice;
			cin.text = text;
			return cin.Encode();
		}
		public string CreateCutinTag(CutinCode cin)
    {
			return cin.Encode();
		}
		public string CreateActionTag(int type, int side, string id, int unit, int valueMode, List<string> value, List<int> target, int multi = 0, string particle = null, string idle = "通常", List<string> panelAtt = null, List<string> panelDef = null, List<string> panelEnv = null, List<string> script = null, string life = null, List<int> drop = null, bool cutin = false, bool isSolo = false, bool motion = true)
    {
      return null;
		}
		public string CreateActionTag(ActionCode act)
    {
			return act.Encode();
		}

		/// <summary>
		/// Queues the tags on the view and plays them. tagExec is cleared first so state 3 of
		/// MainLoop waits for this run's callback rather than an earlier one.
		/// </summary>
		public void TagExec(List<string> tags)
    {
			Debug.Log("<color=red><b>　->TagExec() tags.Count=" + tags.Count + "</b></color>");

			tagExec = false;
      battleView.ResetCue();
			foreach (var tag in tags) { battleView.AddCue(tag); }
      Debug.Log("---タグ実行開始(" + tagExec + ")---");
			// Called when the cue has played. It passes calc.unLockFlag to OnCallback, which sets
			// tagExec and may unlock input.
			battleView.ExecCue(() => {
				OnCallback(calc.unLockFlag);
			});
		}

		/// <summary>
		/// Only marks the control as hidden. MainLoop's start wait also reads IsShow.
		/// </summary>
		public override IEnumerator OnClose()
		{
			IsShow = false;
			yield break;
		}

		/// <summary>
		/// The first open plays the queued field tags and fires OnFirstCallback when they finish.
		/// Later opens fire OnFirstCallback at once. Input is unlocked here either way, without
		/// waiting for the cue.
		/// </summary>
		public override IEnumerator OnOpen()
    {
			Debug.Log("<color=#dc143c><b>　->OnOpen(isShow:" + IsShow + ") tagCode.Count=" + tags.Count + "</b></color>");

			if (IsShow)
      {
				OnFirstCallback(calc.unLockFlag);
			}
      else
      {
				IsShow = true;
				battleView.ResetCue();
        foreach (var tag in tags) { battleView.AddCue(tag); }
				Debug.Log("unLockFlag=" + calc.unLockFlag);
				battleView.ExecCue(() => {
					OnFirstCallback(calc.unLockFlag);
				});
			}

			OnUnlockInput();
			yield break;
		}

		public void InputLock()
		{
			OnlockInput();
		}

		/// <summary>
		/// Completion handler for TagExec. Input is unlocked only when b is true, but tagExec is
		/// always set so MainLoop can go on.
		/// </summary>
		public void OnCallback(bool b)
		{
			Debug.Log("<color=#dc143c><b>タグ実行コールバック("+b+")</b></color>");
			if (b)
      {
				OnUnlockInput();
			}
			tagExec = true;
		}

		/// <summary>
		/// Sets openEnd and tagExec only on the first completion. A second call can unlock input
		/// but changes neither flag.
		/// </summary>
		public void OnFirstCallback(bool b)
		{
			Debug.Log("<color=#dc143c><b>初回タグ実行コールバック(m_ViewBase.openEnd：" + battleView.openEnd + "/"+ b +") </b></color>");
			if (b)
      {
				OnUnlockInputFirst();
			}

			if (!battleView.openEnd)
      {
				battleView.openEnd = true;
				tagExec = true;
			}
		}

		/// <summary>
		/// Rebuilds three player divisions of six units each. Division i uses player units i*6 to
		/// i*6+5 and gives each unit two random titles.
		/// </summary>
		private void CreatePlayerTest()
    {
			divisions.player = new List<DivisionData>();

			for (int i = 0; i < 3; i++)
      {
				DivisionData divi = new DivisionData();
				divi.force = 0;
				divi.leader = 0;
				divi.dominion = 0;
				divi.index = i;
        divi.unique = string.Format("第{0}機械化歩兵師団", UnityEngine.Random.Range(1, 1000));
				for (int j = 0; j < 6; j++)
        {
          TitleDataSet title1;
          TitleDataSet title2;
          // Rejection sampling keeps drawing until a title passes the checks. The title table must
          // hold at least one matching entry for each of the two loops, or the loop never ends.
          while (true)
          {
            title1 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
            if (title1.medal[0] != 99 && (title1.pos == 0 || title1.pos == 1) ) break;
          }
          while (true)
          {
            title2 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
            if (title2.medal[0] != 99 && (title2.pos == 0 || title2.pos == 2)) break;
          }
          unitdata.player[i * 6 + j].titles[0].name = title1.name;
          unitdata.player[i * 6 + j].titles[1].name = title2.name;
          // Stores the unit's index into unitdata.player, not a copy of the unit.
          divi.divs[j] = i * 6 + j;
        }
				divisions.player.Add(divi);
			}

			foreach (var div in divisions.player)
      {
				Debug.Log("自軍師団構成員：" + String.Join("/", div.unit.ConvertAll<string>(a => { return a.unique; }).ToArray()));
			}
		}

		/// <summary>
		/// Adds 18 enemy units made from unit data entries 18 to 35, then builds three enemy
		/// divisions from them the same way CreatePlayerTest does.
		/// </summary>
		private void CreateEnemyTest()
    {
			// Appends rather than replaces, so calling this again grows the enemy unit list.
			for (int i = 0; i < 18; i++)
      {
        unitdata.enemy.Add(new UnitData( unitDataSet[i + 18], i, -1 ) );
			}

			divisions.enemy = new List<DivisionData>();

			for (int i = 0; i < 3; i++) {
				DivisionData divi = new DivisionData();
				divi.force = 0;
				divi.leader = 0;
				divi.dominion = 1;
				divi.index = i;
        divi.unique = string.Format("第{0}攻殻機動師団", UnityEngine.Random.Range(1, 1000));
        for (int j = 0; j < 6; j++)
        {
          TitleDataSet title1;
          TitleDataSet title2;
          while (true)
          {
            title1 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
            if (title1.medal[0] != 99 && (title1.pos == 0 || title1.pos == 1)) break;
          }
          while (true)
          {
            title2 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
            if (title2.medal[0] != 99 && (title2.pos == 0 || title2.pos == 2)) break;
          }
          unitdata.enemy[i * 6 + j].titles[0].name = title1.name;
          unitdata.enemy[i * 6 + j].titles[1].name = title2.name;
          divi.divs[j] = i * 6 + j;
        }
				divisions.enemy.Add(divi);
			}

			foreach (var div in divisions.enemy)
      {
				Debug.Log("敵軍師団構成員：" + String.Join("/", div.unit.ConvertAll<string>(a => { return a.unique; }).ToArray()));
			}
		}

    /// <summary>
    /// Builds divisions from enemyDivisions entries named by the legion indices and skips negative
    /// indices. The first entry's dominion picks which side list is cleared. After that,
    /// player-owned divisions map their units through SetUnit, and the others get units from
    /// CreateEnemyUnits.
    /// </summary>
    private void CreateDivisionDataTest(List<int> legion)
		{
			int dominion = 0;
			// This branch only logs.
			if (UserDataSet.enemyDivisions[ legion[0] ].dominion > 0)
      {
				Debug.Log("自軍師団作成：");
			}
			else
      {
				Debug.Log("敵師団データセット数 = " + UserDataSet.enemyDivisions.Count);
				Debug.Log("敵師団所属勢力[" + legion[0] + "] = " + UserDataSet.enemyDivisions[ legion[0] ].dominion);
			}
			// legion[0] must be a valid index, since it is read before negative entries are
			// skipped.
			if (UserDataSet.enemyDivisions[legion[0]].dominion == 0)
      {
				divisions.player.Clear();
			}
      else
      {
				divisions.enemy.Clear();
			}

			for (int i = 0; i < legion.Count; i++)
      {
				Debug.Log("legion[" + i + "]=" + legion[i]);
				// A negative index marks an empty legion slot.
				if (legion[i] < 0) continue;
				DivisionData divs = new DivisionData();
        DivisionDataSet dd = UserDataSet.enemyDivisions[legion[i]];
				Debug.Log("アシスト使用:" + dd.useAssist);
				divs.force = dd.force;
				divs.leader = dd.leader;
				// dominion ends up holding the last added division's value, and that value picks
				// the unit setup below.
				divs.dominion = dominion = dd.dominion;
				divs.index = dd.index;
				divs.unique = dd.unique;
				if (dd.dominion == 0)
        {
					divisions.player.Add(divs);
				}
        else
        {
					divisions.enemy.Add(divs);
				}
			}

			// Only the player list goes through SetUnit. Any non-zero dominion creates enemy units
			// starting from index 0.
			if (dominion == 0)
      {
				SetUnit(divisions.player, legion);
			}
      else
      {
				divisions.CreateEnemyUnits(divisions.enemy, 0);
			}
		}

    /// <summary>
    /// Replaces each division's unit ids with their indices in unitdata.player. Division i is
    /// matched with legon[i], so the list must line up with the divisions that were added.
    /// </summary>
    private void SetUnit(List<DivisionData> div, List<int> legon)
    {
			for (int i = 0; i < div.Count; i++)
      {
				div[i].index = i;
				for (int j = 0; j < div[i].divs.Count; j++)
        {
					// Find returns null when no player unit has the id, and the FindIndex lambda
					// then reads ud.id.
					UnitData ud = unitdata.player.Find( (UnitData a) => { return a.id == UserDataSet.enemyDivisions[legon[i]].divs[j].id; });
					div[i].divs[j] = unitdata.player.FindIndex( (UnitData a) => { return a.id == ud.id; });
				}
			}
		}

		/// <summary>
		/// Wraps a test action between the "modal" tag and the "lastAttack" and "restore" tags for
		/// the effect-test loop.
		/// </summary>
		List<string> TestRoundRoutine(int mode, int range, bool isProtect, int displayType, string[] particle, string[] sound)
		{
			List<string> tag = new List<string>();
			tag.Add("modal");
			tag.AddRange(this.ActionTagTestExec(mode, range, isProtect, displayType, particle, sound));
			tag.Add("lastAttack");
			tag.Add("restore");
			return tag;
		}

		/// <summary>
		/// Reads the remaining battle count from the game data.
		/// </summary>
		private int round { get { return gamedata.battleCount; } }

    /// <summary>
    /// Returns the first enabled enemy division (index 3 and up) that has a script. If none has one
    /// it falls back to 3, the first enemy division.
    /// </summary>
    private int SetEventScript()
    {
      for (int i = 3; i < calc.battleDivision.Count; i++)
      {
        if (calc.battleDivision[i].ENABLE && calc.battleDivision[i].enemyDivision.script > -1)
        {
          return i;
        }
      }
      return 0 + 3;
    }

    /// <summary>
    /// Battle flow coroutine. It prepares the legion counts and round count, waits for the battle
    /// to start, then runs the state machine once per frame until the result step sets loopEndFlg.
    /// After that it waits for the result display, cleans up and changes scene.
    /// </summary>
    IEnumerator MainLoop()
    {
			List<int> plr = gamedata.battleData.player;
			List<int> enm = gamedata.battleData.enemy;

			// RemoveAll changes the game data's own legion lists, since plr and enm refer to them.
			plr.RemoveAll(a => a == -1);
			enm.RemoveAll(a => a == -1);

      // For example, player legions {0, 1} and enemy legions {0, 1, 2} give a minimum of 2 and a
      // maximum of 3.
      legionScope[0] = Math.Min(plr.Count, enm.Count);
      legionScope[1] = Math.Max(plr.Count, enm.Count);

			calc.unLockFlag = true;

			bool loopEndFlg = false;

			// Main-mode battles get 5 rounds and encounters get 3.
			if (gamedata.battleData.mode) gamedata.battleRound = 5;
			else gamedata.battleRound = 3;

			DataSetDef.ENUM_RESULT command = DataSetDef.ENUM_RESULT.戦闘中;

      // Index of the battle division whose script drives the pre- and post-battle talk. 初期設定 sets
      // it through SetEventScript.
      int battleEventDivison = 3;

			// Kept here so the end of the loop returns to the selector scene when the battle was
			// started from there.
			selector = gamedata.selecter;

			battleProc = BattleProc.初期設定;

			Debug.Log("<color=green><b>+++メインループ開始(waitEndFlag:" + tagExec + ")+++</b></color>");
			Debug.Log("テスト＝" + test + " セレクタ＝" + gamedata.selecter);

			if (selector)
      {
				Debug.Log("■セレクタ起動によるデータ設定");
				Debug.Log("時刻＝" + gamedata.GetTimeS + "　曜日＝" + gamedata.GetWeekS + "　ラウンド＝" + gamedata.battleRound);
				Debug.Log("難度Ⅰ＝" + gamedata.difficulty + " 難度Ⅱ＝" + gamedata.difficulty2);
				Debug.Log("戦場データ：" + gamedata.battleData.baseName);
				Debug.Log("勝敗結果：" + gamedata.battleData.result + " / モード：" + (gamedata.battleData.mode ? "メイン" : "エンカウント" ) );
				Debug.Log("自軍レギオン：" + String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray() ) );
				Debug.Log("敵軍レギオン：" + String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()) );
        Debug.Log("最小レギオン数：" + legionScope[0] + "　最大レギオン数：" + legionScope[1]);
			} else {
				Debug.Log("■戦闘データ設定");
				Debug.Log("時刻＝" + gamedata.GetTimeS + "　曜日＝" + gamedata.GetWeekS + "　ラウンド＝" + gamedata.battleRound);
				Debug.Log("難度Ⅰ＝" + gamedata.difficulty + " 難度Ⅱ＝" + gamedata.difficulty2);
				Debug.Log("戦場データ：" + gamedata.battleData.baseName);
        Debug.Log("勝敗結果：" + gamedata.battleData.result + " / モード：" + (gamedata.battleData.mode ? "メイン" : "エンカウント"));
        Debug.Log("自軍レギオン：" + String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
        Debug.Log("敵軍レギオン：" + String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));
        Debug.Log("最小レギオン数：" + legionScope[0] + "　最大レギオン数：" + legionScope[1]);
      }

      Debug.Log("gamedata.battleData.player=" + String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
      Debug.Log("gamedata.battleData.enemy =" + String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));

      // Replaces both legion lists with fixed indices, builds player and enemy divisions from
      // fixed enemyDivisions entries, and sets both legion counts to 3.
      if (gamedata.battleData.player[0] == -1)
      {
        gamedata.battleData.player = new List<int>() { 0, 1, 2, };
				gamedata.battleData.enemy = new List<int>() { 0, 1, 2, };
				gamedata.battleData.battleField = 94;
				List<int> legP = new List<int>() { 4, 5, 6, };
				CreateDivisionDataTest(legP);
				List<int> legE = new List<int>() { 7, 8, 9, };
				CreateDivisionDataTest(legE);
        legionScope[0] = 3;
        legionScope[1] = 3;
        Debug.Log("■直起動によるデータ設定");
        Debug.Log("　曜日＝" + gamedata.GetWeekS + "　ラウンド＝" + gamedata.battleRound);
        Debug.Log("　難度Ⅰ＝" + gamedata.difficulty + " 難度Ⅱ＝" + gamedata.difficulty2);
        Debug.Log("　勝敗結果：" + gamedata.battleData.result);
        Debug.Log("　自軍レギオン：" + String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
        Debug.Log("　敵軍レギオン：" + String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));
        Debug.Log("　最小レギオン数：" + legionScope[0] + "　最大レギオン数：" + legionScope[1]);
      }

			// Logs each side's division members before the loop starts.
			ViewDivision();

			// Passes WaitForSecondsSkipFunc a check on calc.battleStartFlg and IsShow before the
			// first step runs.
			yield return new WaitForSecondsSkipFunc(-1f, () => !calc.battleStartFlg || !IsShow );

      // Each pass handles one sub-state and then yields one frame, so a normal step takes at least
      // five frames: 0, 2, 3 when the cue finishes, then 4.
      while (true)
      {
				// State 0 first hides the command buttons and division icons, so each step starts
				// with input hidden.
				if (procWaitSwitch == 0)
        {
          Debug.Log("<color=" + procWaitSwitchColor[procWaitSwitch] + ">[procWaitSwitch:0]</color> <color=blue>メイン処理:" + battleProc + "</color>");
          ui.ButtonsFullSwitch(false);
					field.AllDiviIconSwitch(false);
          // Hides menu 4 above difficulty 1 unless the debug switch is on, and menu 2 when the
          // atheist flag is set.
          if (_userData.gameData.difficulty > 1 && !GameDatas.debugSwitch[2]) ui.MENUs[4].SetActive(false);
          if (gamedata.atheist) ui.MENUs[2].SetActive(false);
					switch (battleProc)
          {
            // Builds the battle units and their opening tags, and picks the division for scripted
            // talk. procPhaseLoopCount starts at 0 here so the opening effects initialise damage
            // once.
            case BattleProc.初期設定:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("初期設定");
              procPhaseLoopCount = 0;
              // Replaces tagCode, so any earlier entries are dropped.
              tagCode = exec.InitBattleUnit();
              battleEventDivison = SetEventScript();
              _views.InitializeEnd = true;
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							// Goes straight to tag execution even if the list is empty.
							procWaitSwitch = 2;
              break;
            case BattleProc.アシスト:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("アシスト");

              // Passes WaitForSecondsSkipFunc a check on the view's surprise and warfare flags
              // before the assist cutins are built.
              yield return new WaitForSecondsSkipFunc(-1f, () => _views.isSurprise > 0 && _views.isWarfare);

              //レイヤーリセット
              for (int i = 0; i < calc.panelLists.Length; ++i) calc.panelLists[i].Clear();

              // Assist cutins exist only in main mode. Otherwise tagCode stays empty from the last
              // clear and the step jumps to state 4.
              if (gamedata.battleData.mode)
              {
                Debug.Log("アシストカットイン");
                tagCode = exec.CreateAssistcutin();
              }
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              if (tagCode.Count > 0) procWaitSwitch = 2;
              else procWaitSwitch = 4;
              break;
            case BattleProc.開幕効果計算:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("開幕効果計算");
              // Damage counters are reset only on the first pass, because later opening passes go
              // straight to 開幕効果処理.
              if (procPhaseLoopCount == 0)
              {
                for (int i = 0; i < calc.battleDivision.Count; i++){ calc.battleDivision[i].BattleDamagesInit(); }
              }
							// Only calculates the effects; the tags are built in 開幕効果処理.
							calc.DawnSkillIgnition();
							procWaitSwitch = 4;
              break;
            case BattleProc.開幕効果処理:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("開幕効果処理");

              // Passes WaitForSecondsSkipFunc a check on whether either assist cutin is still
              // playing, then builds this pass's effect tags.
              yield return new WaitForSecondsSkipFunc(-1f, () => (assist[0].isPlay || assist[1].isPlay));
              _views.isClickSkip = false;
              // Encounters build no effect tags, so their passes go straight to state 4.
              if (gamedata.battleData.mode) tagCode = exec.TagEndSkillIgnition();
							procPhaseLoopCount++;
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

              // The count is already raised, so NextProc compares the number of passes done with
              // legionScope[1]. With 3 that gives passes 1, 2 and 3, then スタンバイ.
              if (tagCode.Count > 0)
              {
                isBattling = true;
                procWaitSwitch = 2;
                roundBattling = true;
              }
							else procWaitSwitch = 4;
							break;
            case BattleProc.スタンバイ:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("初回ユニットスライド");
              // Appends to the list cleared by the last state 2, so the slide-in plays on its own.
              tagCode.Add("unitFirst");
							Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              procWaitSwitch = 2;
              break;
            case BattleProc.戦闘前会話:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("戦闘前会話");
              calc.SetCurrentDivision(0);
              Debug.Log("battleView.isClick=" + battleView.isClick);
              // Saves the click setting and forces clicks on for the talk. コマンド入力 restores it.
              skipBakUp = battleView.isClick;
              battleView.isClick = true;
              // The talk runs only in main mode and only if the chosen division has a script.
              // procScript then lets 戦闘後会話 run the matching closing script.
              if (calc.battleDivision[battleEventDivison].enemyDivision.script > -1 && gamedata.battleData.mode)
              {
                tagCode.AddRange(exec.PreScriptEvent(calc.battleDivision[battleEventDivison].enemyDivision.script));
                procScript = true;
                isBattling = true;
              }
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              procWaitSwitch = 2;
              break;
            case BattleProc.コマンド入力:
              // A one-second real-time pause before each command phase, including the one at the
              // start of every later round.
              yield return new WaitForSecondsRealtime(1f);
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("コマンド入力");

							_views.isClickSkip = false;
              // Restores the click setting saved before the pre-battle talk.
              battleView.isClick = skipBakUp;

              SoundManager5.Instance.StopAtoms();

              testViwe.initiativeView.text = string.Empty;

              Debug.Log("++コマンド入力++");
              Debug.Log("・自軍⇨敵軍 の目標リスト：" + String.Join("/", calc.Player2EnemyTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));
              Debug.Log("・敵軍⇨自軍 の目標リスト：" + String.Join("/", calc.Enemy2PlayerTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));

              // Resets per-round skill data before either auto play or player input.
              calc.RoundBattleSkillInitialize();

              // Passes WaitForSecondsSkipFunc a check on the view's move and action counters
              // before deciding between auto play and player input.
              yield return new WaitForSecondsSkipFunc(-1f, () => _views.isMove > 0 && _views.isAction > 0);

              // Auto play that has already been confirmed, and every encounter, skip the menu and
              // go straight to tag execution.
              if ((battleView.isAuto && autoSkip) || !gamedata.battleData.mode)
              {
                Debug.Log("自動行動 or エンカウント");
                yield return new WaitForSecondsSkipFunc(-1f, () => _views.isAction > 0);

                // Encounters queue the encounter script here. tagThrough is cleared so those tags
                // really run, and 戦闘前処理 sets it again.
                if (!gamedata.battleData.mode)
                {
                  isEncount = true;
                  tagThrough = false;
                  tagCode.Add(exec.CreateEncountScript());
                }

                procWaitSwitch = 2;
              }
              else {
                // Unlocks the menu for the player and sets state 1, where the loop waits for a
                // command from the UI.
                main.StatusAllUnLock();
                field.AllDiviIconSwitch(true); 

                isBattling = false;
                isInputMenu = true;

                battleView.SetNavigation();
                // State 1 reacts only to ui.commandMode, so the buttons must set it for the loop
                // to move on.
                procWaitSwitch = 1;

                SoundManager5.Instance.StopAtoms();

                Debug.Log("コマンド入力待ち");
                Debug.Log(CoreModalControl.Instance.avtiveGameObject.name);

                ui.ButtonsFullSwitch(true);

                isInput = true;
              }
              break;
            case BattleProc.戦闘前処理:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("戦闘前処理");

              // From here on, encounter tags are skipped and only the encounter panel updates,
              // until 戦闘勝敗判定.
              if (!gamedata.battleData.mode) tagThrough = true;

              isInputMenu = false;
              _views.isClickSkip = false;
              isBattling = true;
              ui.ButtonsFullSwitch(false);
              // Once auto is on, the following command phases skip input through autoSkip.
              if (battleView.isAuto) autoSkip = true;

              if (_views.hoarseness) SoundManager5.Instance.PlayAtoms("effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[7]);

              firstAttack = false;
              tacticsLoop = false;
              procPhaseLoopCount = 0;

              // Works out the turn order for the round.
              calc.GetInitiative();
              calc.ViewInitiative();

			  		procPhaseLoopCount = 0;
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

							if (tagCode.Count > 0) procWaitSwitch = 2;
              else procWaitSwitch = 4;
              break;
            case BattleProc.陣営戦術:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("陣営戦術処理(追加分)");
              _views.isClickSkip = false;

							// The count is raised first, so the first extra pass asks
							// NextTagTactics for 1. With legionScope[1] of 3 it asks for 1 and
							// then 2, then returns to ラウンド戦闘.
							tacCount++;
              tagCode = calc.NextTagTactics(tacCount);

              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

              if (tagCode.Count > 0) {
                procWaitSwitch = 2;
                roundBattling = true;
              } else {
                procWaitSwitch = 4;
                roundBattling = false;
              }
              break;
            case BattleProc.ラウンド戦闘:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("ラウンド戦闘＆戦術");
              _views.isClickSkip = false;
							// Starts a new series of camp-tactics passes for this action.
							tacCount = 0;

              // Runs the listed tactics calculation and backs up division data before any skill
              // tags are built.
              calc.TacticsO001O004ExecCalc();
              calc.BackUpDivision();

              // Visits divisions in the order 0, 3, 1, 4, 2, 5, switching between player and enemy
              // indices. It stops at the first division whose tactics give tags. Tactics3 is tried
              // only while the turn order is still at entry 0.
              for (int i = 0; i < calc.battleDivision.Count; i++)
              {
								// Indices above 4 all map to 5.
								int j = (i == 0 ? 0 : i == 1 ? 3 : i == 2 ? 1 : i == 3 ? 4 : i == 4 ? 2 : 5);
                // Each tactics call needs the freeze flag off, the division enabled, its tactics
                // skill flag at 0 and a tactics object present.
                if (!calc.theWorld && (calc.initiativeListNo == 0) && calc.battleDivision[j].ENABLE && calc.battleDivision[j].work.enableTacticsSkill == 0 && !CoreExtensions.IsNull(calc.battleDivision[j].tactics))
                {
                  tagCode = calc.SkillBattleTactics3(j);
                  if (tagCode.Count > 0) break;
                }
                if (!calc.theWorld && calc.battleDivision[j].ENABLE && calc.battleDivision[j].work.enableTacticsSkill == 0 && !CoreExtensions.IsNull(calc.battleDivision[j].tactics))
                {
                  tagCode = calc.SkillBattleTactics2(j);
                  if (tagCode.Count > 0) break;
                }
              }
              // With no tactics tags, effects are reset and a normal unit action is built instead.
              if (tagCode.Count == 0)
              {
                exec.ResetTacticsEffects();
                tagCode = calc.SkillBattleUnit();
              }
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

							if (tagCode.Count > 0)
              {
                procWaitSwitch = 2;
                roundBattling = true;
              } else {
                procWaitSwitch = 4;
                roundBattling = false;
              }
              // Once the turn order has been used up, the round ends even if the last action made
              // tags, so NextProc goes on to 継続前戦術.
              if (calc.initiativeListNo == calc.initiativeList.Count)
              {
                  Debug.Log("//ラウンド戦闘終了フラグ");
                  roundBattling = false;
              }
              // Starts the timer that state 2 uses to log the time from calculation to execution.
              local_time = Time.realtimeSinceStartup;
              break;
            case BattleProc.継続前戦術:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("継続前戦術");
              _views.isClickSkip = false;
							tacCount = 0;

							// Uses the same order as ラウンド戦闘, but with Tactics4, and resets damage
							// counters on all divisions before each try.
							for (int i = 0; i < calc.battleDivision.Count; i++)
              {
								int j = (i == 0 ? 0 : i == 1 ? 3 : i == 2 ? 1 : i == 3 ? 4 : i == 4 ? 2 : 5);
                if(!calc.theWorld && calc.battleDivision[j].ENABLE && calc.battleDivision[j].work.enableTacticsSkill == 0 && !CoreExtensions.IsNull(calc.battleDivision[j].tactics))
                {
                  // The counters are reset before every qualifying division is tried, not only
                  // once.
                  for (int k = 0; k < calc.battleDivision.Count; k++)
                  {
                    calc.battleDivision[k].BattleDamagesInit();
                  }
                  tagCode = calc.SkillBattleTactics4(j);
                  if (tagCode.Count > 0) break;
                }
                // When the last division is reached with no tags, the loop flag lets NextProc
                // leave this step.
                if (tagCode.Count == 0 && i == calc.battleDivision.Count -1)
                { 
                  tacticsLoop = true;
								}
              }
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

							if (tagCode.Count > 0)
              {
                procWaitSwitch = 2;
                roundBattling = true;
              }
							else
              {
                procWaitSwitch = 4;
                roundBattling = false;
              }
							break;
						case BattleProc.継続前陣営戦術:
						  loop_time = Time.realtimeSinceStartup;
						  procRoot.Add("継続前陣営戦術処理(追加分)");
							_views.isClickSkip = false;

							tacCount++;
							// Same counting as 陣営戦術: passes 1 to legionScope[1] - 1, then 継続効果計算.
							tagCode = calc.NextTagTactics(tacCount);

						  Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

						  if (tagCode.Count > 0)
              {
									procWaitSwitch = 2;
									roundBattling = true;
						  } else {
									procWaitSwitch = 4;
									roundBattling = false;
						  }
						  break;
						case BattleProc.継続効果計算:
							  loop_time = Time.realtimeSinceStartup;
							  procRoot.Add("継続効果計算");
							  // 戦闘前処理 set the pass count to 0, so damage is reset only on the
							  // first pass.
							  if (procPhaseLoopCount == 0) { for (int i = 0; i < calc.battleDivision.Count; i++){ calc.battleDivision[i].BattleDamagesInit(); } }

              // While the freeze flag is on, no end-of-round effects are calculated.
              if (!calc.theWorld)
              {
                exec.ResetTacticsEffects();
                calc.EndSkillIgnition();
              }

							procWaitSwitch = 4;
							break;
            case BattleProc.継続効果処理:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("継続効果処理");
              _views.isClickSkip = false;

              if (gamedata.battleData.mode) tagCode = exec.TagEndSkillIgnition();

  		  	  procPhaseLoopCount++;
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);

              if (tagCode.Count > 0) {
                procWaitSwitch = 2;
                roundBattling = true;
              } else {
                procWaitSwitch = 4;
                roundBattling = false;
              }
              break;
            case BattleProc.ラウンド終了判定:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("ラウンド終了判定");

              // The freeze flag lasts one round at most and is cleared here.
              calc.theWorld = false;

              isEncount = false;

              Debug.Log("<color=red>ラウンド継続判定　roundCount:" + gamedata.battleCount);
              SoundManager5.Instance.StopAtoms();
              // Ends the battle when the last counted round is done or when one side is wiped out.
              // Otherwise it lowers the count and prepares the next round. For example, a count of
              // 3 lowers to 2, then to 1, and at 1 the battle ends.
              if ( (gamedata.battleCount == 1) || calc.CheckAllDeath() )
              {
                Debug.Log("戦闘終了");
                procNextRound = false;
                isBattling = false;
              }
              else {
                Debug.Log("戦闘継続");
                // Prepares each enabled division for the next round and rebuilds status, enemy
                // tactics, field tags, the effect panel, targets and the "nextRound" marker.
                gamedata.DecBattleCount();

                foreach(DivisionData div in calc.battleDivision)
                {
                  if (div.ENABLE)
                  {
										div.RoundEnd();
										div.work.enableTacticsSkill = 0;
										div.work.InitG001005();
                  }
                }
                calc.StatusDivisionAll();
                calc.SetEnemyTactics();

                calc.InitTactics();

								tagCode.AddRange(exec.SetFieldTag(null));
								// Removes the "治" entry from every tactics effect panel before the
								// panel tag is built.
								for (int i = 0; i < calc.tacticsEffectPanel.Count; i++) calc.tacticsEffectPanel[i].Remove("治");
								tagCode.Add(exec.CreateTacticsEffectTag(calc.tacticsEffectPanel, false) );
								tagCode.AddRange(exec.TagMake(true));
                calc.SetTaegrtList();
								main.TargetFullSetter();
								// procNextRound sends NextProc back to コマンド入力. When it is false
								// NextProc goes to 報酬効果処理.
								tagCode.Add("nextRound");
                procNextRound = true;
              }
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              
              procWaitSwitch = 2;
              // Unlocks input after the round-end tags run, whichever branch was taken.
              calc.unLockFlag = true;
              break;
            case BattleProc.報酬効果処理:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("報酬効果処理");
              SoundManager5.Instance.StopAtoms();

              // Only calculates rewards; no tags are run for this step.
              calc.RewardSkill();
              procWaitSwitch = 4;
              break;
            case BattleProc.戦闘勝敗判定:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("戦闘勝敗判定処理");
              // Clears leftovers so the result tags are the only ones queued.
              tagCode.Clear();
              // Encounter battles skipped their tags during the fight, so the final status,
              // explosion and standby tags are queued here before the result.
              if (!gamedata.battleData.mode)
              {
                tagThrough = false;
                isEncount = false;
                tagCode.Add("LastStatusUpdata");
                tagCode.Add("explosion");
                tagCode.Add("standbyUpdata");
              }
              // The result depends on command, which is 戦闘中 in a normal battle and set by the skip
              // and retreat commands.
              tagCode.Add("viewResult " + calc.CheckResult(command));
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              procWaitSwitch = 2;
              break;
            case BattleProc.戦闘後会話:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("戦闘後会話");
              // Runs only when the pre-battle talk ran. A result of -1, or -3 as WinSkip sets, is
              // passed as true.
              if (procScript)
              {
                // Post-talk tags run only in main mode. In an encounter they are built but the
                // step goes straight to state 4.
                tagCode = exec.PostScriptEvent(calc.battleDivision[battleEventDivison].enemyDivision.script, (gamedata.battleData.result == -1 || gamedata.battleData.result == -3 ? true : false));
                isBattling = true;
              }
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              if(tagCode.Count > 0 && gamedata.battleData.mode) procWaitSwitch = 2;
              else procWaitSwitch = 4;
              break;
            case BattleProc.戦闘結果表示:
              loop_time = Time.realtimeSinceStartup;
              procRoot.Add("戦闘結果表示");
              isBattling = false;
              // CreateResultTag fills res, which then feeds the final tag added to the game data's
              // final view list.
              ResultCode res = new ResultCode();
              tagCode = exec.CreateResultTag(ref res);
              string final = exec.FinalBattleTag(res);
              gamedata.finalViewList.Add(final);
              // Stops the loop at the next state 4. In main mode the result tags play first
              // through states 2 and 3.
              loopEndFlg = true;
              Debug.Log("タグコード：<color=#4169e1>" + battleProc + "</color>-tagCode.Count=" + tagCode.Count);
              if(gamedata.battleData.mode) procWaitSwitch = 2;
              else procWaitSwitch = 4;
              break;
            case BattleProc.エフェクトテスト:
              Debug.Log("エフェクトテスト用");
              _views.isClickSkip = false;
              isBattling = true;
              // Effect-test path: builds one test round from the inspector settings. The three
              // test steps then repeat in a cycle through NextProc.
              tagCode = TestRoundRoutine(0, effectTest.range, effectTest.protection, effectTest.display, effectTest.particleFiles, effectTest.soundFiles);
              procWaitSwitch = 2;
              break;
            case BattleProc.テスト終了:
              Debug.Log("エフェクトテスト終了");
              procWaitSwitch = 2;
              break;
            // Waits in state 1 without showing the command menu, so only a command mode set
            // elsewhere moves the test cycle on.
            case BattleProc.テスト入力:
              Debug.Log("エフェクトテスト入力");
              isBattling = false;
              procWaitSwitch = 1;
              break;
            // An unknown step logs an error and leaves procWaitSwitch at 0, so it repeats every
            // frame.
            default:
              Debug.LogError(battleProc + " => 戦闘行動状態(battleProc)が未定義の状態です。");
              break;
					}
        } else if (procWaitSwitch == 1)
        {
					// Nothing happens until the UI sets a command mode. Each branch resets it to
					// NULL so one press is handled once.
					if (ui.commandMode != BattleUiHandler.CommandMode.NULL)
          {
						Debug.Log("<color=" + procWaitSwitchColor[procWaitSwitch] + ">[procWaitSwitch:1]</color> <color=blue>処理移行コマンド入力：.commandMode=" + ui.commandMode + "</color>");
            switch (ui.commandMode)
            {
							// Victory skip: sets the command to the skip result. It runs WinSkip
							// directly, or after a yes in the dialog when dialogs are on.
							// Meanwhile procWaitSwitch 0 lets the loop run the current step again.
							case BattleUiHandler.CommandMode.勝利Skip:
								isInput = false;
								Debug.Log("勝利スキップボタン：" + ui.commandMode);
								procWaitSwitch = 0;
								ui.commandMode = BattleUiHandler.CommandMode.NULL;
								command = DataSetDef.ENUM_RESULT.skip勝利;
                // StartCoroutine runs WinSkip at once up to its end, since it has no wait before
                // its assignments, so without the dialog the jump to the reward step happens
                // before the next frame.
                if (OptionSaveSet.Save.defaultOption.optionDialog)
                {
                  DialogControl.QueueDialog("戦闘をスキップしますか？", "戦闘は勝利となりますが、\n経験値や戦利品は入手できません。",
                  new UnityAction<bool>(OnSkipCallback), DialogControl.Mode.YesNo);
                }
                else
                {
                  // WinSkip sets battleProc to 報酬効果処理 and state 4. NextProc then moves on to
                  // 戦闘勝敗判定 straight away, so the reward calculation step is not run on this path.
                  StartCoroutine(WinSkip());
                }
                break;
							// Retreat: Escape waits for isInput to be false, then jumps to the
							// reward step with result 3, like the victory skip.
							case BattleUiHandler.CommandMode.撤退:
								isInput = false;
								Debug.Log("撤退ボタン:" + ui.commandMode);
								procWaitSwitch = 0;
								ui.commandMode = BattleUiHandler.CommandMode.NULL;
                command = DataSetDef.ENUM_RESULT.撤退;
                if (OptionSaveSet.Save.defaultOption.optionDialog)
                {
                  DialogControl.QueueDialog("戦闘から撤退しますか？", "この戦闘は敗北となり、\n経験値や戦利品は入手できません。",
                  new UnityAction<bool>(OnEscapeCallback), DialogControl.Mode.YesNo);
                }else
                {
                  StartCoroutine(Escape());
                }
                break;
							// State 4 calls NextProc, which moves from コマンド入力 to 戦闘前処理.
							case BattleUiHandler.CommandMode.戦闘開始:
								Debug.Log("戦闘開始ボタン:" + ui.commandMode);
								// Skips states 2 and 3 because there are no tags to run.
								procWaitSwitch = 4;
                ui.commandMode = BattleUiHandler.CommandMode.NULL;
                command = DataSetDef.ENUM_RESULT.戦闘中;
								SoundManager5.Instance.PlaySound(string.Empty,"effectaudio/SE0850_systemse.06");
                break;
              // Any other command unlocks input and runs the current step again from state 0.
              default:
								calc.unLockFlag = true;
								ui.commandMode = BattleUiHandler.CommandMode.NULL;
								command = DataSetDef.ENUM_RESULT.戦闘中;
								procWaitSwitch = 0;
                break;
            }
            

          }
        }else if (procWaitSwitch == 2)
        {
          //タグの解析　実行
          if(tagThrough)
          {
            Debug.Log("<color=" + procWaitSwitchColor[procWaitSwitch] + ">[procWaitSwitch:2]</color> <color=blue>エンカウント中につきタグ解析実行処理を行わない。</color>");
            encountpanel.EncountUpdata();
            procWaitSwitch = 4;
          }
          else
          {
            // Hands over the tags and waits in state 3 for the cue's completion callback.
            Debug.Log("<color=" + procWaitSwitchColor[procWaitSwitch] + ">[procWaitSwitch:2]</color> <color=blue>タグ実行(タグ数：" + tagCode.Count + ")</color>");
            TagExec(tagCode);
            procWaitSwitch = 3;
          }

          // Safe to clear here because TagExec has already copied every tag into the view's cue.
          tagCode.Clear();
          // Logs the time from the end of ラウンド戦闘 to tag start, then restarts the timer for the
          // execution-time log in state 4.
          if (procRoot.Contains("ラウンド戦闘＆戦術"))
          {
            local_time = Time.realtimeSinceStartup - local_time;
            Debug.Log("--[計算～実行間の処理時間[" + procWaitSwitch + "]：" + local_time.ToString("0.00000") + "] root=" + String.Join("/", procRoot.ToArray()));
          }

					local_time = Time.realtimeSinceStartup;

        }else if (procWaitSwitch == 3)
        {
          //指定タグの待機
          if(tagExec)
          {
            // Clears the flag right away so the next TagExec wait starts from false.
            Debug.Log("<color=" + procWaitSwitchColor[procWaitSwitch] + ">[procWaitSwitch:3]</color> <color=blue>タグ実行待機解除</color>");
            procWaitSwitch = 4;
            tagExec = false;
          }
        }else if (procWaitSwitch == 4)
        {
          //ループ返送
					local_time = Time.realtimeSinceStartup - local_time;
          // Logs the execution time, then the full step time from loop_time. The turn position is
          // added only for round-battle steps.
          Debug.Log("--[実行～終了の処理時間[" + procWaitSwitch + "]：" + local_time.ToString("0.00000") + "] root=" + String.Join("/", procRoot.ToArray()));
          float l_time = Time.realtimeSinceStartup - loop_time;
					string num = "0/0";
          if (procRoot.Contains("ラウンド戦闘＆戦術"))
          {
            num = (calc.initiativeListNo) + "/" + calc.initiativeList.Count;
          }
					Debug.Log("--[メインループ処理時間[" + num + "]<" + GC.CollectionCount(0) + ">：" + l_time.ToString("0.00000") + "] root=" + String.Join("/", procRoot.ToArray()));

          procRoot.Clear();

          // The result step is the only one that sets loopEndFlg, so the state machine ends there.
          if (loopEndFlg)
          {
            break;
          }
          else
          {
            Debug.Log("<color=" + procWaitSwitchColor[procWaitSwitch] + ">[procWaitSwitch:4]</color> <color=blue>処理進行:" + battleProc + "</color>");
            // Picks the next step; state 0 runs it on the next frame.
            NextProc();
            procWaitSwitch = 0;
          }
        }
				// Yields once per pass so each sub-state change takes effect on the next frame.
				yield return null;
			}

      Debug.Log("戦闘結果表示終了待機");
			// Passes WaitForSecondsSkipFunc a check on result.IsShow before cleanup starts.
			yield return new WaitForSecondsSkipFunc(-1f, () => result.IsShow);

			Debug.Log("戦闘終了処理");
			// Unmounts the bundles whose names contain these words, releasing battle audio, images
			// and particles before the scene changes.
			AssetLoad.AssetBundleUnMountContains("effectaudio");
      AssetLoad.AssetBundleUnMountContains("voiceaudio");
      AssetLoad.AssetBundleUnMountContains("musicaudio");
      AssetLoad.AssetBundleUnMountContains("backimage");
			AssetLoad.AssetBundleUnMountContains("particle");

			// Counts this battle for the current turn and clears the player units' battle HP and
			// the calc work data, so the next battle starts fresh.
			gamedata.IncCountBattle();
      Debug.Log("ターン内戦闘回数加算：" + gamedata.countBattle);

			for (int i = 0; i < calc.BTL_Player.Count; i++)
      {
				calc.BTL_Player[i].ClearBattleHPAll();
			}
			calc.ClearBTLWork();
			calc.BackUpDivLeaderPop();

			Debug.Log("<color=red><b>---メインループ終了---</b></color>");

			// A battle started from the selector returns there. Otherwise it returns to the map
			// when RootManager has started, and stays in this scene when it was launched directly.
			if(selector)
      {
				Debug.Log("＋＋＋バトルセレクターに戻る");
				SceneManager.LoadScene("BattleSelector");
			}
      else
      {
				Debug.Log("gamedata.battleSetting.result:" + gamedata.battleData.result);
				if (RootManager.isStart)
        {
					Debug.Log("＋＋＋マップシーンに戻る");
					SceneManager.LoadScene("MapScene");
				}
        else
        {
					Debug.Log("ーーー直起動による処理終了");
				}
			}
		}

    /// <summary>
    /// Dialog handler for retreat; a "no" leaves the command phase as it is.
    /// </summary>
    void OnEscapeCallback(bool b)
		{
			if (b) StartCoroutine(Escape());
		}

    /// <summary>
    /// Jumps the flow to the reward step and records a retreat with result 3. It first waits for
    /// isInput to be false, which the retreat command has already set.
    /// </summary>
    IEnumerator Escape()
		{
      // Passes WaitForSecondsSkipFunc a check on isInput before the flow is redirected.
      yield return new WaitForSecondsSkipFunc(-1f, () => !isInput);
      Debug.Log("撤退<color=red>開始</color>");
			Debug.Log("procWaitSwitch=" + procWaitSwitch);
			// State 4 advances with NextProc, so the next step to run is 戦闘勝敗判定.
			battleProc = BattleProc.報酬効果処理;
			procWaitSwitch = 4;
			escape = true;
			gamedata.battleData.result = 3;
		}

    /// <summary>
    /// Click setting saved by 戦闘前会話 and restored by コマンド入力.
    /// </summary>
    bool skipBakUp;

    /// <summary>
    /// Dialog handler for the victory skip; a "no" leaves the command phase as it is.
    /// </summary>
    void OnSkipCallback(bool b)
		{
		  if (b) StartCoroutine(WinSkip());
		}

		/// <summary>
		/// Like Escape but with no wait, and it records result -3, which 戦闘後会話 treats the same as
		/// -1.
		/// </summary>
		IEnumerator WinSkip()
		{
      Debug.Log("勝利スキップ<color=red>開始</color>");
			Debug.Log("procWaitSwitch=" + procWaitSwitch);
			// State 4 advances from here with NextProc, so 戦闘勝敗判定 runs next.
			battleProc = BattleProc.報酬効果処理;
			procWaitSwitch = 4;
			winskip = true;
			gamedata.battleData.result = -3;
			yield break;
		}

		/// <summary>
		/// Sets battleProc to the step after the current one. A wipe-out after the pre-round,
		/// round, after-round tactics or round-end step jumps straight to 報酬効果処理, which then runs
		/// next. Otherwise a chain of conditions maps each step to the next and sends unlisted
		/// steps to 戦闘結果表示.
		/// </summary>
		void NextProc()
		{
			float l_time = Time.realtimeSinceStartup;
			Debug.Log("現在の処理から次の処理へ移行する:" + roundBattling);
			Debug.Log("<color=#4169e1>　　⇨ 今の処理：" + battleProc + "</color>");
			bool annihilated = false;
			// Wipe-out is checked only after steps where units can be defeated or a round closes.
			if (battleProc == BattleProc.戦闘前処理 || battleProc == BattleProc.ラウンド戦闘 || battleProc == BattleProc.継続前戦術 || battleProc == BattleProc.ラウンド終了判定)
      {
				if (calc.CheckAllDeath())
        {
					Debug.Log("全滅による戦闘終了");
					battleProc = BattleProc.報酬効果処理;
					annihilated = true;
				}
			}

			// The wipe-out jump must not be advanced again, or the reward step would be skipped.
			if (!annihilated)
			{
				Debug.Log("【" + battleProc + "】処理移行判定(ラウンド戦闘中？:" + roundBattling + ")(戦術陣営処理中？:" + calc.tacTarget + ")");

	      if(battleProc == BattleProc.開幕効果処理 || battleProc == BattleProc.継続効果処理)
	      {
	        Debug.Log("開幕継続ループカウント:" + procPhaseLoopCount + " 最小レギオン数:" + legionScope[0] + " 最大レギオン数:" + legionScope[1]);
	      }

				// Repeating steps: the opening and end-of-round effect steps repeat until
				// procPhaseLoopCount reaches legionScope[1]. The camp steps repeat until tacCount
				// reaches legionScope[1] - 1. ラウンド戦闘 goes to camp tactics only with tags, a camp
				// target and more than one legion, repeats while it has tags, and otherwise goes
				// to 継続前戦術. The round-end step returns to コマンド入力 only when another round was set
				// up.
				battleProc =	battleProc == BattleProc.テスト入力 ? BattleProc.エフェクトテスト
											: battleProc == BattleProc.エフェクトテスト ? BattleProc.テスト終了
											: battleProc == BattleProc.テスト終了 ? BattleProc.テスト入力
											//開始時
											: battleProc == BattleProc.初期設定 ? BattleProc.アシスト
											: battleProc == BattleProc.アシスト ? BattleProc.開幕効果計算
											: battleProc == BattleProc.開幕効果計算 ? BattleProc.開幕効果処理
	                    : battleProc == BattleProc.開幕効果処理 ? (procPhaseLoopCount < legionScope[1] ? BattleProc.開幕効果処理 : BattleProc.スタンバイ)
	                    : battleProc == BattleProc.スタンバイ ? BattleProc.戦闘前会話
	                    : battleProc == BattleProc.戦闘前会話 ? BattleProc.コマンド入力
											: battleProc == BattleProc.コマンド入力 ? BattleProc.戦闘前処理

	                    //毎ラウンド処理
											: battleProc == BattleProc.戦闘前処理 ? BattleProc.ラウンド戦闘
	                    : battleProc == BattleProc.陣営戦術 ? (tacCount < legionScope[1]-1 ? BattleProc.陣営戦術 : BattleProc.ラウンド戦闘)
	                    : battleProc == BattleProc.ラウンド戦闘 ? ( roundBattling && calc.tacTarget && (legionScope[1] > 1) ? BattleProc.陣営戦術 : (roundBattling ? BattleProc.ラウンド戦闘 : BattleProc.継続前戦術) )
	                    : battleProc == BattleProc.継続前戦術 ? (calc.tacTarget && (legionScope[1] > 1) ? BattleProc.継続前陣営戦術 : (tacticsLoop ? BattleProc.継続効果計算 : BattleProc.継続前戦術) )
	                    : battleProc == BattleProc.継続前陣営戦術 ? (tacCount < legionScope[1] - 1 ? BattleProc.継続前陣営戦術 : BattleProc.継続効果計算)
	                    : battleProc == BattleProc.継続効果計算 ? BattleProc.継続効果処理
											: battleProc == BattleProc.継続効果処理 ? (procPhaseLoopCount < legionScope[1] ? BattleProc.継続効果処理 : BattleProc.ラウンド終了判定)
						          : battleProc == BattleProc.ラウンド終了判定 ? (procNextRound ? BattleProc.コマンド入力 : BattleProc.報酬効果処理)

											//終了時
	                    : battleProc == BattleProc.報酬効果処理 ? BattleProc.戦闘勝敗判定
						          : battleProc == BattleProc.戦闘勝敗判定 ? BattleProc.戦闘後会話
						          : battleProc == BattleProc.戦闘後会話 ? BattleProc.戦闘結果表示
	                    : BattleProc.戦闘結果表示;
			}

			// Turns the start time into the elapsed time for the log.
			l_time = Time.realtimeSinceStartup - l_time;
			Debug.Log("--[次処理移行-処理時間：" + l_time.ToString("0.00000") + "] 次の処理=" + battleProc);
		}

    // Update is called once per frame
    void Update()
    {
			// autoImage keeps the last state shown, so the indicator is switched only when isAuto
			// changes, not every frame.
			if(!autoImage)
      {
				if (_views.isAuto)
        {
					autoImage = true;
					auto.SetActive(true);
				}
			}else {
				if (!_views.isAuto)
        {
					autoImage = false;
					auto.SetActive(false);
				}
			}
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnRightClick()
		{
		}

		/// <summary>
		/// A click during the battle turns auto play off and hides its indicator. autoSkip stays
		/// set, so the next command phase goes through auto play again.
		/// </summary>
		public override void OnClick()
    {
			Debug.Log("BattleControl.OnClick()");
			// Clicks outside tag playback, such as in the command menu, leave auto play on.
			if (battleView.isAuto && isBattling)
      {
				autoImage = false;
				_views.isAuto = false;
				auto.SetActive(false);
				Debug.Log("自動戦闘キャンセル");
			}
		}

		List<string> BattleLogs()
    {
			List<string> log = new List<string>();
			return log;
		}

		List<string> BattleTags()
		{
			List<string> areaInfo = new List<string>();
			return areaInfo;
		}

		/// <summary>
		/// Passes the next-step request to the view's wait release.
		/// </summary>
		public void OnNext()
		{
			battleView.WaitReleaser();
		}

    /// <summary>
    /// Logs each division that has members, with its leader and six member slots, showing "none"
    /// for empty slots.
    /// </summary>
    private void ViewDivision()
    {
			foreach (var d in divisions.player)
      {
				// The divisions with no units are skipped; the leader lookup below reads
				// d.unit[d.leader].
				if (d.CheckUnit() == 0) continue;
				Debug.Log("リーダーチェック：" + d.CheckUnit(d.leader));
				Debug.Log("自軍師団：" + d.unique + " [Leader" + d.leader + ":" + d.unit[d.leader].unique + "]");
				List<string> ms = new List<string>() {
					string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
				};
				for (int i = 0; i < d.unit.Count; i++)
				{
					if(d.CheckUnit(i))
          {
						ms[i] = d.unit[i].unique;
					}
          else
          {
						ms[i] = "none";
					}
				}
				Debug.Log("　メンバー："+ String.Join("/", ms.ToArray()) );
			}
			foreach (var d in divisions.enemy)
      {
				if (d.CheckUnit() == 0) continue;
        Debug.Log("リーダーチェック：" + d.CheckUnit(d.leader));
        Debug.Log("敵軍師団：" + d.unique + " [Leader" + d.leader + ":" + d.unit[d.leader].unique + "]");
				List<string> ms = new List<string>() {
					string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
				};
				for (int i = 0; i < d.unit.Count; i++)
        {
					if (d.CheckUnit(i))
					{
						ms[i] = d.unit[i].unique;
					}
					else
					{
						ms[i] = "none";
					}
				}
				Debug.Log("　メンバー：" + String.Join("/", ms.ToArray()));
			}
		}

    /// <summary>
    /// Logs the battle division number of every present unit, skipping divisions with no unique
    /// name.
    /// </summary>
    private void ViewDivisionUnit()
    {
			for (int i = 0; i < calc.battleDivision.Count; i++)
      {
        if (calc.battleDivision[i].unique.IsEmpty()) continue;
        Debug.Log("敵師団番号：" + calc.battleDivision[i].index + "：" + calc.battleDivision[i].unique);
        for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
        {
          if ( calc.battleDivision[i].CheckUnit(j))
          {
            Debug.Log("　[" + calc.battleDivision[i].index + "]" + calc.battleDivision[i].unit[j].unique + "の師団番号：" + calc.battleDivision[i].unit[j].division);
          }
        }
      }
    }

    /// <summary>
    /// Logs the skills of each living unit in every battle division.
    /// </summary>
    private void LogSkill()
		{
      Debug.Log("愚者の嘘　デバッグログ" );
      for (int i = 0; i < calc.battleDivision.Count; i++)
      {
        Debug.Log(i + "    " + calc.battleDivision[i].unique);
        for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
        {
          if (calc.battleDivision[i].CheckAlive(j))
          {
            Debug.Log(j + "    " + calc.battleDivision[i].unit[j].unique);
            calc.battleDivision[i].unit[j].LogSkill();
          }
        }
      }
    }

    /// <summary>
    /// Step names for the battle flow. The numbers are spaced by 10 and are not used for ordering;
    /// the order comes only from NextProc.
    /// </summary>
    [HideInInspector]
    public enum BattleProc
    {
      初期設定 = 1000,
      アシスト = 1010,
      開幕効果計算 = 1020,
      開幕効果処理 = 1030,
      スタンバイ = 1040,
      戦闘前会話 = 1050,
      コマンド入力 = 1060,
      戦闘前処理 = 1070,
      ラウンド戦闘 = 1080,
      陣営戦術 = 1090,
      継続前戦術 = 1100,
      /// <summary>
      /// Its value sits between 継続効果計算 and 継続効果処理, but NextProc places it after 継続前戦術.
      /// </summary>
      継続前陣営戦術 = 1115,
      継続効果計算 = 1110,
      継続効果処理 = 1120,
      ラウンド終了判定 = 1130,
      報酬効果処理 = 1140,
      戦闘勝敗判定 = 1150,
      戦闘後会話 = 1160,
      戦闘結果表示 = 1170,
      /// <summary>
      /// Test steps for effect checks; NextProc cycles them in the order テスト入力, エフェクトテスト, テスト終了.
      /// </summary>
      エフェクトテスト = 10000,
      テスト終了 = 10100,
      テスト入力 = 10200,
    }
  }
}
