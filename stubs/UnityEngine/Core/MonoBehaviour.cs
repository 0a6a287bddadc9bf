// Plain stand-in for the Unity engine's API (written from the game's callers):
// MonoBehaviour lifecycle messages, coroutines and Invoke (driven by EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started, m_onEnableCalled;

        internal override void ResetAfterClone()
        {
            base.ResetAfterClone();
            m_awoken = m_started = m_onEnableCalled = false;
        }

        // ---- lifecycle (Awake once when first active, OnEnable/OnDisable as it comes and goes) ----
        internal override void OnBecameActive()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Messages.Call(this, "Awake");
                if (IsDead || !m_gameObject.activeInHierarchy) return;
            }
            if (enabled && !m_onEnableCalled)
            {
                m_onEnableCalled = true;
                EngineLoop.Register(this);
                Messages.Call(this, "OnEnable");
            }
        }
        internal override void OnBecameInactive()
        {
            EngineLoop.StopAll(this);   // Unity stops coroutines when the GameObject is deactivated
            Disable();
        }
        void Disable()
        {
            if (!m_onEnableCalled) return;
            m_onEnableCalled = false;
            EngineLoop.Unregister(this);
            Messages.Call(this, "OnDisable");
        }
        internal override void OnEnabledChanged()
        {
            if (IsDead || m_gameObject == null || !m_gameObject.activeInHierarchy) return;
            if (enabled) OnBecameActive(); else Disable();
        }
        internal override void OnDestroyed()
        {
            Disable();
            EngineLoop.StopAll(this);
            EngineLoop.CancelInvokes(this, null);
            if (m_awoken) Messages.Call(this, "OnDestroy");
            base.OnDestroyed();
        }
        internal void RunStart()
        {
            m_started = true;
            if (Messages.Call(this, "Start") is IEnumerator e) StartCoroutine(e);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (IsDead || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.Start(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = null;
            for (var t = GetType(); t != null && m == null; t = t.BaseType)
                foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == methodName && x.GetParameters().Length == (value == null ? 0 : 1)) { m = x; break; }
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = m.Invoke(this, value == null ? null : new[] { value }) as IEnumerator;
            if (e == null || IsDead || !m_gameObject.activeInHierarchy) return null;
            return EngineLoop.Start(this, e, methodName);
        }
        public void StopCoroutine(IEnumerator routine) => EngineLoop.Stop(this, c => c.m_root == routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) EngineLoop.Stop(this, c => c == routine); }
        public void StopCoroutine(string methodName) => EngineLoop.Stop(this, c => c.m_methodName == methodName);
        public void StopAllCoroutines() => EngineLoop.StopAll(this);

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => EngineLoop.ScheduleInvoke(this, methodName, time, -1f);
    }

    public class YieldInstruction { }

    /// <summary>A running coroutine (returned by StartCoroutine; yield it to wait for it to finish).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal string m_methodName;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;          // what the top routine yielded last
        internal int m_waitFrame;        // frame in which it yielded
        internal float m_waitUntil;      // for WaitForSeconds: Time.time to reach
        internal bool m_yieldedAtEndOfFrame;
        internal bool m_done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Polled each frame: the coroutine waits while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_until = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_until < 0f) m_until = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_until;
                if (!wait) m_until = -1f;
                return wait;
            }
        }
        public override void Reset() { m_until = -1f; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => !m_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => m_predicate();
    }

    /// <summary>An operation that completes later (scene loads, Resources.LoadAsync...). Yield it to wait for isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        bool m_isDone;
        float m_progress;

        public AsyncOperation() { }
        public bool isDone => m_isDone;
        public float progress => m_isDone ? 1f : m_progress;
        /// <summary>
        /// Nothing in this class reads the flag. In Unity, a scene load started with this set to
        /// false stays at progress 0.9 and does not finish until the flag is set to true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>For the code that runs the operation: report progress (0..1).</summary>
        internal void SetProgress(float p) { m_progress = p; }
        /// <summary>For the code that runs the operation: mark it done.</summary>
        internal void Complete()
        {
            m_isDone = true; m_progress = 1f;
        }
    }
}
