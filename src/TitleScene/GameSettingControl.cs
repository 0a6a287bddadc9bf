/*
 * Collects new-game options (difficulty, berserk level, mode, starting weekday and day/night,
 * carry-over and bonuses) into one GameSettingData and hands it to GameStartEvents on decide. Each
 * open builds fresh defaults. Every button handler writes one field and then redraws. UpdateDraw
 * works out which buttons are enabled from the clear state and the GameStartEvents checks.
 * Right-click is ignored, so OnDecide is the only exit.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace TitleScene
{
	// シーン：ゲーム設定（新しく始めるときの難易度・バーサク・モード・開始の曜日と昼夜・引継ぎ・ボーナス）
	public class GameSettingControl : ControlBase
	{
		#region SerializeField変数:

		[SerializeField, SetComponent("Panel")]
		GameObject _Panel;

		// 難易度（DataSetDef.STR_DIFFICULTY）.
		[SerializeField, SetComponent("Panel/Difficulty/Button{0}", 6)]
		ButtonExpander[] _difficulty;

		// バーサク（DataSetDef.STR_DIFFICULTY2）.
		[SerializeField, SetComponent("Panel/Berserk/Button{0}", 10)]
		ButtonExpander[] _berserk;

		// モード（DataSetDef.STR_GAMEMODE）.
		[SerializeField, SetComponent("Panel/Mode/Button{0}", 2)]
		ButtonExpander[] _mode;

		// 開始の曜日（DataSetDef.STR_WEEK）.
		[SerializeField, SetComponent("Panel/Week/Button{0}", 6)]
		ButtonExpander[] _week;

		// 開始の昼夜（DataSetDef.STR_TIME）.
		[SerializeField, SetComponent("Panel/Day/Button{0}", 2)]
		ButtonExpander[] _day;

		// 引継ぎ（0:通常引継 1:新生軍）.
		[SerializeField, SetComponent("Panel/Over/Button{0}", 2)]
		ButtonExpander[] _over;

		// ボーナス（0:無神論 1～4:各物資）.
		[SerializeField, SetComponent("Panel/Bonus/Button{0}", 5)]
		ButtonExpander[] _bonus;

		#endregion

		// 選んでいる設定.
		GameStartEvents.GameSettingData _setting = new GameStartEvents.GameSettingData();

		GameStartEvents _events
		{
			// Read on every access, so it uses the current FunctionSet instance.
			get { return FunctionSet.Instance.gamestart; }
		}

		// クリア後（引継ぎとボーナスが選べる）.
		bool IsCleared
		{
			// Carry-over and bonus buttons are enabled only once the save records at least one
			// clear.
			get { return UserDataSet.Save.gameData.clear > 0; }
		}

		//----------------------------------
		// 起動処理.
		void Awake()
		{
			_Panel.SetActive(false);
		}

		//----------------------------------
		// 初期値.
		void SetInitialize()
		{
			// A new object on each open, so choices from an earlier visit are discarded.
			_setting = new GameStartEvents.GameSettingData();
			_setting.difficulty = DataSetDef.INIT_DIFFICULTY;
			_setting.difficulty2 = DataSetDef.INIT_DIFFICULTY2;
			// Mode 1 is the default only when both the true-clear and deus-mode checks pass,
			// otherwise mode 0.
			_setting.mode = (_events.GetGameSettingTrueClear() && _events.GetGameSettingDeusMode()) ? 1 : 0;
			UpdateDraw();
		}

		//----------------------------------
		// 難易度が選べるか（Nightmare は VeryHard のクリア後）.
		bool IsDifficultyOpen(int n)
		{
			// Indices below MAX_DIFFICULTY are always selectable, and the rest need the nightmare
			// check.
			return n < DataSetDef.MAX_DIFFICULTY || _events.GetGameSettingNightMare();
		}

		//----------------------------------
		// バーサクが選べるか.
		bool IsBerserkOpen(int n)
		{
			// A berserk level needs both checks, and the first depends on the chosen difficulty,
			// so changing difficulty can change which levels are enabled.
			return _events.GetGameSettingBerserk(n, _setting.difficulty) && _events.GetGameSettingBerserkOpen(n);
		}

		//----------------------------------
		// 表示の更新：選べるものを有効に、選んでいるものにチェック.
		void UpdateDraw()
		{
			for (int i = 0; i < _difficulty.Length; i++)
			{
				_difficulty[i].SetInteractable(IsDifficultyOpen(i));
				_difficulty[i].SetActiveCheck(i == _setting.difficulty);
			}
			for (int i = 0; i < _berserk.Length; i++)
			{
				_berserk[i].SetInteractable(IsBerserkOpen(i));
				_berserk[i].SetActiveCheck(i == _setting.difficulty2);
			}
			for (int i = 0; i < _mode.Length; i++)
			{
				// Mode 0 is always available, and the others need the true-clear check.
				_mode[i].SetInteractable(i == 0 || _events.GetGameSettingTrueClear());
				_mode[i].SetActiveCheck(i == _setting.mode);
			}
			for (int i = 0; i < _week.Length; i++)
			{
				// Weekday and day/night have no locks, only a check mark.
				_week[i].SetActiveCheck(i == _setting.week);
			}
			for (int i = 0; i < _day.Length; i++)
			{
				_day[i].SetActiveCheck(i == _setting.day);
			}
			for (int i = 0; i < _over.Length; i++)
			{
				_over[i].SetInteractable(IsCleared);
				_over[i].SetActiveCheck(i == _setting.over);
			}
			for (int i = 0; i < _bonus.Length; i++)
			{
				_bonus[i].SetInteractable(IsCleared);
				// Bonuses are separate flags, so several can be checked together, unlike the
				// single-choice groups above.
				_bonus[i].SetActiveCheck(_setting.bonus[i]);
			}
		}

		//=================================
		// ボタンイベント関数

		public void OnDifficulty(ButtonEventData e)
		{
			_setting.difficulty = e.buttonIndex;
			// The current berserk level is re-validated against the new difficulty, which may
			// replace it.
			_setting.difficulty2 = _events.GetGameSettingBerserkCheck(_setting.difficulty2, _setting.difficulty);
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		public void OnBerserk(ButtonEventData e)
		{
			_setting.difficulty2 = e.buttonIndex;
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		public void OnMode(ButtonEventData e)
		{
			_setting.mode = e.buttonIndex;
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		public void OnWeek(ButtonEventData e)
		{
			_setting.week = e.buttonIndex;
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		public void OnDay(ButtonEventData e)
		{
			_setting.day = e.buttonIndex;
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		public void OnOver(ButtonEventData e)
		{
			_setting.over = e.buttonIndex;
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		public void OnBonus(ButtonEventData e)
		{
			// Toggles one flag, so clicking a checked bonus clears it.
			_setting.bonus[e.buttonIndex] = !_setting.bonus[e.buttonIndex];
			PlaySound(soundResources.Click);
			UpdateDraw();
		}

		//----------------------------------
		// 決定：設定でゲームを始め、ユーザ引継ぎ画面ごと閉じる（HandoverControl が次のノードへ進める）.
		public void OnDecide(ButtonEventData e)
		{
			OnlockInput();
			PlaySound(soundResources.Click);

			// The settings are applied before the screen closes, so the next node sees the started
			// game.
			_events.OnGameStart(_setting);

			// タイトルの設定ボタン（TitleControl.OnInitStart）から開いたときは、ユーザ引継ぎを経ずに次のノードへ.
			if (TitleControl.titleMode == TitleControl.TitleMode.setting) CoreModalControl.Instance.RestorModalGoNode("setting");
			else CoreModalControl.Instance.RestorModal(null, false);
		}

		//=================================
		// プロセス

		//----------------------------------
		// OnOpen時のコルーチン処理(オーバーライド).
		public override IEnumerator OnOpen()
		{
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			IsShow = true;
			SetInitialize();
			_Panel.SetActive(true);
			OnUnlockInputFirst();
		}

		//----------------------------------
		// OnClosed時のコルーチン処理(オーバーライド).
		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			_Panel.SetActive(false);
			yield break;
		}

		//----------------------------------
		public override void OnKeyUpdate()
		{
		}

		//----------------------------------
		// 右クリック：設定は決定するまで閉じない(オーバーライド).
		public override void OnRightClick()
		{
		}
	}
}
