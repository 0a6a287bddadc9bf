// Plain stand-in for the Unity engine's API (written from the game's callers):
// the frame loop a host drives. Not a Unity type; Unity's own player loop does this inside the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. A host calls <see cref="Tick"/> once per frame. One frame:
    /// Time advances; Start (once, for behaviours enabled since last frame); FixedUpdate; Update;
    /// due Invokes; DOTween's tweens; coroutines (null / WaitForSeconds / WaitUntil / ... ); LateUpdate;
    /// WaitForEndOfFrame coroutines; destroyed GameObjects leave their parents.
    /// Behaviours run in [DefaultExecutionOrder] order, then in the order they were enabled.
    /// </summary>
    public static class EngineLoop
    {
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float due, float repeat)> s_invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<Transform> s_detach = new List<Transform>();
        static readonly Dictionary<Type, int> s_order = new Dictionary<Type, int>();
        static bool s_inEndOfFrame;

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale for Time.deltaTime).</summary>
        public static void Tick(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            var snap = s_behaviours.ToArray();
            foreach (var mb in snap) if (!mb.m_started && mb.isActiveAndEnabled) mb.RunStart();
            // FixedUpdate runs exactly once per Tick, whatever deltaTime is; Unity's player loop
            // runs it zero or more times per frame so that it keeps a fixed timestep.
            CallAll(snap, "FixedUpdate");
            CallAll(snap, "Update");
            RunInvokes();
            DG.Tweening.DOTween.ManualUpdate(Time.deltaTime, Time.unscaledDeltaTime);
            StepCoroutines(false);
            CallAll(snap, "LateUpdate");
            s_inEndOfFrame = true;
            try { StepCoroutines(true); } finally { s_inEndOfFrame = false; }
            FlushDetached();
        }

        static void CallAll(MonoBehaviour[] snap, string message)
        {
            foreach (var mb in snap)
                if (mb.m_started && mb.isActiveAndEnabled && Messages.Find(mb.GetType(), message) != null)
                    Messages.Call(mb, message);
        }

        static int OrderOf(Type t)
        {
            if (!s_order.TryGetValue(t, out int o))
                s_order[t] = o = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
            return o;
        }
        internal static void Register(MonoBehaviour mb)
        {
            if (s_behaviours.Contains(mb)) return;
            int o = OrderOf(mb.GetType()), i = s_behaviours.Count;
            while (i > 0 && OrderOf(s_behaviours[i - 1].GetType()) > o) i--;
            s_behaviours.Insert(i, mb);
        }
        internal static void Unregister(MonoBehaviour mb) => s_behaviours.Remove(mb);

        // ---- coroutines ----
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { m_owner = owner, m_root = routine, m_methodName = methodName };
            c.m_stack.Push(routine);
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (var c in s_coroutines) if (c.m_owner == (object)owner && !c.m_done && match(c)) c.m_done = true;
        }
        internal static void StopAll(MonoBehaviour owner) => Stop(owner, c => true);

        /// <summary>Runs the coroutine until it yields something to wait for, or ends.</summary>
        static void Advance(Coroutine c)
        {
            while (!c.m_done)
            {
                var top = c.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.m_done) return;
                if (!more)
                {
                    c.m_stack.Pop();
                    if (c.m_stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.m_stack.Push(nested); continue; }
                c.m_wait = y;
                c.m_waitFrame = Time.frameCount;
                c.m_yieldedAtEndOfFrame = s_inEndOfFrame;
                if (y is WaitForSeconds w) c.m_waitUntil = Time.time + w.m_Seconds;
                // Things already finished don't cost a frame.
                try { if ((y is Coroutine co && co.m_done) || (y is CustomYieldInstruction cy && !cy.keepWaiting)) continue; }
                catch (Exception e) { Debug.LogException(e); Finish(c); }   // a throwing wait ends its coroutine, as in Unity
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            foreach (var w in s_coroutines.ToArray())
                if (!w.m_done && w.m_wait == c) { w.m_wait = null; Advance(w); }
        }

        static bool IsReady(Coroutine c, bool endOfFrame)
        {
            switch (c.m_wait)
            {
                case WaitForEndOfFrame _: return endOfFrame && (Time.frameCount > c.m_waitFrame || !c.m_yieldedAtEndOfFrame);
                case WaitForSeconds _: return !endOfFrame && Time.frameCount > c.m_waitFrame && Time.time >= c.m_waitUntil;
                case Coroutine other: return other.m_done;
                case CustomYieldInstruction y: return !endOfFrame && !y.keepWaiting;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                default: return !endOfFrame && Time.frameCount > c.m_waitFrame;   // null and anything else: next frame
            }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in s_coroutines.ToArray())
            {
                if (c.m_done) continue;
                var owner = c.m_owner;
                if (!owner || !owner.gameObject.activeInHierarchy) { c.m_done = true; continue; }
                bool ready;
                try { ready = IsReady(c, endOfFrame); }
                catch (Exception e) { Debug.LogException(e); Finish(c); continue; }
                if (ready) Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        // ---- Invoke ----
        internal static void ScheduleInvoke(MonoBehaviour owner, string method, float time, float repeat)
            => s_invokes.Add((owner, method, Time.time + time, repeat));
        internal static void CancelInvokes(MonoBehaviour owner, string method)
            => s_invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));

        static void RunInvokes()
        {
            float now = Time.time;
            foreach (var inv in s_invokes.ToArray())
            {
                if (inv.due > now || !s_invokes.Remove(inv)) continue;
                if (!inv.owner) continue;
                if (inv.repeat >= 0f) s_invokes.Add((inv.owner, inv.method, inv.due + Math.Max(inv.repeat, 0.001f), inv.repeat));
                var m = Messages.Find(inv.owner.GetType(), inv.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                else Messages.Invoke(inv.owner, m, null);
            }
        }

        internal static void ScheduleDetach(Transform t) => s_detach.Add(t);
        /// <summary>Destroyed GameObjects leave their parents' child lists (done at the end of every Tick).</summary>
        public static void FlushDestroyed()
        {
            foreach (var t in s_detach) t.DetachFromParent();
            s_detach.Clear();
        }
        static void FlushDetached() => FlushDestroyed();

        /// <summary>Application.Quit: OnApplicationQuit on every live behaviour.</summary>
        internal static void SendApplicationQuit()
        {
            foreach (var go in GameObject.s_all.ToArray())
                foreach (var c in go.m_components.ToArray())
                    if (c is MonoBehaviour mb && mb.m_awoken && !mb.IsDead) Messages.Call(mb, "OnApplicationQuit");
        }
    }
}
