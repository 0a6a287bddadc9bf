// Plain stand-in for Unity's UnityEngine.Events (UnityAction / UnityEvent), written from the game's callers.
// Listeners added at runtime are kept in a real list and called in order by Invoke; there are no
// inspector-serialized ("persistent") listeners here.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> _calls = new List<Delegate>();

        protected void AddCall(Delegate d) { if (d != null) _calls.Add(d); }
        protected void RemoveCall(Delegate d) { if (d != null) _calls.RemoveAll(x => x.Equals(d)); }
        // Snapshot so listeners may add/remove listeners while the event runs (as in Unity).
        protected Delegate[] Calls() { return _calls.ToArray(); }

        public void RemoveAllListeners() { _calls.Clear(); }
        public int GetPersistentEventCount() { return 0; }
        public override string ToString() { return base.ToString() + " " + GetType().FullName; }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void Invoke() { foreach (UnityAction c in Calls()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Calls()) c(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> c in Calls()) c(arg0, arg1); }
    }
}
