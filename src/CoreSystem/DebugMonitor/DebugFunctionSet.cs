/*
 * Supplies the debug window's button actions. Three of them flip GameDatas.debugSwitch entries 0
 * to 2 and show the new state on their button through the DebugMonitorFunction given at
 * construction. The others add 10000 to every stored resource, add 10 to moved, or call
 * RootManager.GoNode.
 */
using UnityEngine;

namespace CoreSystem.DebugMonitor
{
	/// <summary>
	/// デバッグウィンドウ（DebugWindowControl、LoadScreen）のボタンから呼ぶイベント
	/// [DebugEventSet("ボタン名")] の public メソッドがボタン順に並ぶ
	/// </summary>
	public class DebugFunctionSet
	{
		DebugMonitorFunction _monitor;

		public DebugFunctionSet(DebugMonitorFunction monitor)
		{
			_monitor = monitor;
		}

		// デバッグスイッチを切り替えて、ボタン名に状態を出す
		void SwitchToggle(string method, string memo, int n)
		{
			// Flips the shared switch, so every reader of debugSwitch[n] sees the change at once.
			// The button then shows the label with the state, for example "条件無視 ON".
			GameDatas.debugSwitch[n] = !GameDatas.debugSwitch[n];
			_monitor.SetEventMemo(method, memo + (GameDatas.debugSwitch[n] ? " ON" : " OFF"));
			Debug.Log("DebugFunctionSet.{0} = {1}".Params(method, GameDatas.debugSwitch[n]).Magenta());
		}

		/// <summary> スイッチ0：ミッション条件・回想の解放を無視 </summary>
		[DebugEventSet("条件無視")]
		public void SwitchConditions()
		{
			SwitchToggle("SwitchConditions", "条件無視", 0);
		}

		/// <summary> スイッチ1：ユニット・拠点のデバッグ表示 </summary>
		[DebugEventSet("詳細表示")]
		public void SwitchInformation()
		{
			SwitchToggle("SwitchInformation", "詳細表示", 1);
		}

		/// <summary> スイッチ2：勝利ボタン・戦闘メニューの制限を解除 </summary>
		[DebugEventSet("制限解除")]
		public void SwitchBattleMenu()
		{
			SwitchToggle("SwitchBattleMenu", "制限解除", 2);
		}

		/// <summary> 全物資を10000増やす </summary>
		[DebugEventSet("物資+10000")]
		public void AddResources()
		{
			foreach (DataSet.ResourceData r in UserDataSet.Save.forceData.resource)
			{
				r.now += 10000;
			}
		}

		/// <summary> 行動力を10増やす </summary>
		[DebugEventSet("行動力+10")]
		public void AddMoved()
		{
			UserDataSet.Save.gameData.moved += 10;
		}

		/// <summary> 今のノードを next で出る </summary>
		[DebugEventSet("次のノード")]
		public void NextNode()
		{
			RootManager.RootManager.GoNode();
		}
	}
}
