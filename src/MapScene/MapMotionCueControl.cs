/*
 * Plays one map cue by choosing an action from its mode and reading its arguments by position from
 * the boxed option array. Camera moves go through MapMoveHandler, the front view opens and closes,
 * and drop, unit move, standby and position updates go to targets taken from TargetDrawer. Most
 * cases yield what the called method returns, so a coroutine runner can wait on it before the cue
 * ends, while cases that call a plain method finish in the same step. Option types and counts must
 * match the mode, because a wrong unboxing cast or a short array throws. A mode with no case ends
 * at once.
 */
namespace MapScene
{
	using DG.Tweening;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class MapMotionCueControl : MotionCueControlBase<MAPMOTIONS>
	{
		[SerializeField]
		private TargetDrawer _TargetDrawer;
		[SerializeField]
		private LineDrawer _LineDrawer;
		[SerializeField]
		private MapMoveHandler _MapMoveHandler;
		[SerializeField]
		private FrontView _FrontView;

		Vector3 _stackpos;

		void Awake()
		{
		}

		void Start()
		{
		}

		void Update()
		{
		}
		public override IEnumerator QueExec(CUE obj)
		{
			switch (obj.mode)
			{
			case MAPMOTIONS.FrontOpen:
			{
				// Both values must be boxed floats; an int or double in the array fails the
				// unboxing cast.
				float t = (float)obj.option[0];
				float w = (float)obj.option[1];
				yield return _FrontView.OpenMotionWait(t, w);
			}
			break;
			case MAPMOTIONS.FrontClose:
			{
				yield return _FrontView.CloseMotion(0.2f, 0f);
			}
			break;
			case MAPMOTIONS.Camera:
			{
				Vector3 v = (Vector3)obj.option[0];
				// The default camera move lasts one second, and MoveCamera applies the z offset.
				yield return _MapMoveHandler.MoveCamera(v, 1f, false, Ease.OutQuart);
			}
			break;
			case MAPMOTIONS.CameraTownZoom:
			{
				Vector3 v = (Vector3)obj.option[0];
				// Height is fixed at 25; MoveCamera does not clamp, so this can sit below
				// _limitZoom's minimum, which is 30 by default.
				v.y = 25;
				yield return _MapMoveHandler.MoveCamera(v, 0.5f, false, Ease.OutQuart);
			}
			break;
			case MAPMOTIONS.CameraTown:
			{
				Vector3 v = (Vector3)obj.option[0];
				// Height is fixed at 30 and eased in and out, unlike the zoom case's 25 with
				// OutQuart.
				v.y = 30;
				yield return _MapMoveHandler.MoveCamera(v, 0.5f, false, Ease.InOutQuart);
			}
			break;
			case MAPMOTIONS.CameraRaw:
			{
				Vector3 v = (Vector3)obj.option[0];
				// With b true the vector is the final camera position, with no z offset.
				yield return _MapMoveHandler.MoveCamera(v, 0.5f, true, Ease.OutQuart);
			}
			break;
			case MAPMOTIONS.CameraTownID:
			{
				int n = (int)obj.option[0];
				// Looks the target up directly by list position, while other cases use GetTarget.
				var m   = _TargetDrawer.targets[n];
				var vn = m.transform.position;
				vn.y = 30;
				yield return _MapMoveHandler.MoveCamera(vn, 0.5f, false, Ease.InOutQuad);
			}
			break;
			case MAPMOTIONS.CameraTownHF:
			{
				Vector3 v0 = (Vector3)obj.option[0];
				Vector3 v1 = (Vector3)obj.option[1];
				// Height grows with the gap between the two points' distances from the origin:
				// magnitudes 50 and 70 give 60, while 40 and 45 give 15, which is raised to the
				// floor of 30. Magnitudes use the incoming y values, before y is overwritten.
				float h = Mathf.Abs(v0.magnitude - v1.magnitude) * 3.0f;
				h = (h < 30) ? 30 : h;
				v0.y = v1.y = h;
				// MoveCamera adds the z offset to the midpoint of the two raised points.
				var vn = Vector3.Lerp(v0, v1, 0.5f);
				yield return _MapMoveHandler.MoveCamera(vn, 0.5f, false, Ease.InOutQuad);
			}
			break;
			case MAPMOTIONS.CameraPos:
			{
				Vector3 v = (Vector3)obj.option[0];
				// The second option may be left out, in which case the z offset is applied.
				bool b = (obj.option.Length > 1) ? (bool)obj.option[1] : false;
				_MapMoveHandler.SetCamera(v, b);
				yield return null;
			}
			break;
			case MAPMOTIONS.Drop:
			{
				int       n = (int)obj.option[0];
				var       m = _TargetDrawer.targets[n];

				yield return m.SetUnitDrops(true);
			}
			break;
			case MAPMOTIONS.DropID:
			{
				int n = (int)obj.option[0];
				var m = _TargetDrawer.GetTarget(n);
				// The int in option 1 goes to SetUnitDrops with flags (false, true); DropNoWait
				// and dropAll call the same overload with 0 and other flags.
				int i = (int)obj.option[1];

				Debug.Log(StringExtensions.Params(
					"MAPMOTIONS.dropId {0},{1}",
					n, m
				));
				yield return m.SetUnitDrops(i, false, true);
			}
			break;
			case MAPMOTIONS.DropIDAll:
			{
				int n = (int)obj.option[0];
				var m = _TargetDrawer.GetTarget(n);
				Debug.Log(StringExtensions.Params(
					"MAPMOTIONS.dropId {0},{1}",
					n, m
				));
				yield return m.SetUnitDrops(true);
			}
			break;
			case MAPMOTIONS.UnDropID:
			{
				int n   = (int)obj.option[0];
				var m   = _TargetDrawer.GetTarget(n);
				// Option 1 must be an int[]; UnDropIDAll calls the overload that takes no array.
				int[] i = (int[])obj.option[1];

				Debug.Log(StringExtensions.Params(
					"MAPMOTIONS.UnDropID {0},{1}",
					n, m
				));
				yield return m.UnitUnDrops(i);
			}
			break;
			case MAPMOTIONS.UnDropIDAll:
			{
				int n = (int)obj.option[0];
				var m = _TargetDrawer.GetTarget(n);
				Debug.Log(StringExtensions.Params(
					"MAPMOTIONS.UnDropID {0},{1}",
					n, m
				));
				yield return m.UnitUnDrops();
			}
			break;
			case MAPMOTIONS.DropShow:
			{
				int n = (int)obj.option[0];
				var m = _TargetDrawer.targets[n];
				Debug.Log(StringExtensions.Params(
					"MAPMOTIONS.DropShow {0},{1}",
					n, m
				));
				yield return m.SetUnitDropsShow();
			}
			break;
			case MAPMOTIONS.PosUpdate:
			{
				int c  = (int)obj.option[0];
				var cm = _TargetDrawer.GetTarget(c);
				cm.OnPosUpdate();
			}
			break;
			case MAPMOTIONS.TownUpdate:
			{
				int n       = (int)obj.option[0];
				var m       = _TargetDrawer.GetTarget(n);
				yield return m.OnTownUpdate();
			}
			break;
			case MAPMOTIONS.LineUpdate:
			{
				// Called without yielding, so the cue ends in the same step.
				_LineDrawer.DrawLinesUpdate();
			}
			break;
			case MAPMOTIONS.Outside:
			{
				int n  = (int)obj.option[0];
				var m  = _TargetDrawer.GetTarget(n);
				int[] i = (int[])obj.option[1];

				yield return m.OnOutside(i);
			}
			break;
			case MAPMOTIONS.Inside:
			{
				int n  = (int)obj.option[0];

				var m  = _TargetDrawer.GetTarget(n);
				yield return m.SetUnitInside();
			}
			break;
			case MAPMOTIONS.DropNoWait:
			{
				int n = (int)obj.option[0];
				var m = _TargetDrawer.targets[n];
				yield return m.SetUnitDrops(0, false, false);
			}
			break;
			case MAPMOTIONS.dropAll:
			{
				for (int i = 0; i < _TargetDrawer.targets.Count; i++)
				{
					// Each target is awaited before the next one starts, and a fixed 0.5 second
					// pause follows the last.
					yield return _TargetDrawer.targets[i].SetUnitDrops(0, true, false);
				}
				yield return new WaitForSeconds(0.5f);
			}
			break;
			case MAPMOTIONS.UnitMove:
			{
				int n   = (int)obj.option[0];
				int no  = (int)obj.option[1];
				var m   = _TargetDrawer.GetTarget(n);
				var mo  = _TargetDrawer.GetTarget(no);
				int[] i = (int[])obj.option[2];
				// OnMoveUnit receives the int[] from option 2 and the world position of the target
				// named by option 1.
				yield return m.OnMoveUnit(i, mo.transform.position);
			}
			break;
			case MAPMOTIONS.unitwarpout:
			{
				int id    = (int)obj.option[0];
				var m     = _TargetDrawer.GetTarget(id);
				bool[] go = (bool[])obj.option[2];
			}
			break;
			case MAPMOTIONS.unitwarpin:
			{
				int n     = (int)obj.option[0];
				// Option 2 is read, so the array must hold at least three items.
				bool[] go = (bool[])obj.option[2];
				var m     = _TargetDrawer.GetTarget(n);
				yield return m.OnInside(go);
			}
			break;
			case MAPMOTIONS.Action:
			{
				// The delegate runs synchronously, and the null yield then lets one frame pass
				// before the cue ends.
				System.Action a = obj.action;
				a();
				yield return null;
			}
			break;
			case MAPMOTIONS.Audio:
			{
				AudioClip c = (AudioClip)obj.option[0];
				// The clip starts and the cue goes on without waiting for it to finish.
				soundManager.PlaySystem(c);
			}
			break;
			case MAPMOTIONS.StandbyAll:
			{
				int except  = (int)obj.option[0];
				int except2 = (int)obj.option[1];
				
				List<MapTargetHandler> exceptList = new List<MapTargetHandler>();
				// An index of -1 adds null, so it excludes no target; (3, -1) skips only the
				// target for 3.
				exceptList.Add((except != -1) ? _TargetDrawer.GetTarget(except) : null);
				exceptList.Add((except2 != -1) ? _TargetDrawer.GetTarget(except2) : null);
				
				for (int i = 0; i < _TargetDrawer.targets.Count; i++)
				{
					if (exceptList.Contains(_TargetDrawer.targets[i]) == false)
					{
						_TargetDrawer.targets[i].UnitUpdateStandby();
					}
				}
			}
			break;
			case MAPMOTIONS.Standby:
			{
				int n = (int)obj.option[0];
				var m = _TargetDrawer.GetTarget(n);
				m.UnitUpdateStandby();
			}
			break;
			case MAPMOTIONS.PosUpdateAll:
			{
				int except  = (int)obj.option[0];
				int except2 = (int)obj.option[1];
				
				List<MapTargetHandler> exceptList = new List<MapTargetHandler>();
				// Uses the same exclusion rule as StandbyAll but refreshes positions instead.
				exceptList.Add((except != -1) ? _TargetDrawer.GetTarget(except) : null);
				exceptList.Add((except2 != -1) ? _TargetDrawer.GetTarget(except2) : null);
				
				for (int i = 0; i < _TargetDrawer.targets.Count; i++)
				{
					if (exceptList.Contains(_TargetDrawer.targets[i]) == false)
					{
						_TargetDrawer.targets[i].OnPosUpdate();
					}
				}
			}
			break;
			case MAPMOTIONS.PosUpdateStandbyAll:
			{
				int except  = (int)obj.option[0];
				int except2 = (int)obj.option[1];
				
				List<MapTargetHandler> exceptList = new List<MapTargetHandler>();
				exceptList.Add((except != -1) ? _TargetDrawer.GetTarget(except) : null);
				exceptList.Add((except2 != -1) ? _TargetDrawer.GetTarget(except2) : null);
				
				for (int i = 0; i < _TargetDrawer.targets.Count; i++)
				{
					if (exceptList.Contains(_TargetDrawer.targets[i]) == false)
					{
						// Each target that is not excluded has its position refreshed before its
						// standby update.
						_TargetDrawer.targets[i].OnPosUpdate();
						_TargetDrawer.targets[i].UnitUpdateStandby();
					}
				}
			}
			break;
			}
			// Reached after every case that breaks out of the switch and after an unmatched mode,
			// ending the routine.
			yield break;
		}
	}
}
