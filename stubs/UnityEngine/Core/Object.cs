// Plain stand-in for the Unity engine's API (written from the game's callers):
// Object (identity, fake-null, Instantiate, Destroy, Find*), Component, Behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId;
        int m_instanceId = System.Threading.Interlocked.Decrement(ref s_nextId);
        string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get => m_name; set => m_name = value ?? ""; }
        public HideFlags hideFlags { get; set; }

        /// <summary>True once Destroy has been called (Unity's "fake null").</summary>
        internal virtual bool IsDead => m_destroyed;
        static bool DeadOrNull(Object o) => ReferenceEquals(o, null) || o.IsDead;

        public static implicit operator bool(Object o) => !DeadOrNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = DeadOrNull(a), bn = DeadOrNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : (other == null && IsDead);
        public override int GetHashCode() => m_instanceId;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // ---- Instantiate ----
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, true, null, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

        // ---- Destroy ----
        public static void Destroy(Object obj) => DestroyImpl(obj, false);
        public static void DestroyImmediate(Object obj) => DestroyImpl(obj, true);

        /// <summary>Marks the object destroyed at once (== null becomes true, OnDisable/OnDestroy run);
        /// a destroyed GameObject leaves its parent's child list at the end of the frame, as in Unity,
        /// unless immediate.</summary>
        static void DestroyImpl(Object obj, bool immediate)
        {
            if (DeadOrNull(obj)) return;
            // The object counts as null at once in this stub, while in Unity a Destroy call (not
            // DestroyImmediate) leaves it non-null until after the current Update loop.
            switch (obj)
            {
                case GameObject go: go.DestroyTree(immediate); break;
                case Transform t: Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); break;
                case Component c: c.gameObject.DestroyComponent(c); break;
                default: obj.m_destroyed = true; break;
            }
        }

        /// <summary>
        /// Any object in a hierarchy marks its root here, while Unity accepts only root
        /// GameObjects, or components on them, and logs a warning for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        // ---- Find ----
        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T), includeInactive), o => (T)o);
        public static Object[] FindObjectsOfType(Type type) => FindObjectsOfType(type, false);
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var result = new List<Object>();
            foreach (var go in GameObject.s_all.ToArray())
            {
                if (go.IsDead || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (var c in go.m_components)
                    if (!c.IsDead && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result.ToArray();
        }

        /// <summary>Used by Instantiate: a fresh identity for a member-wise copy.</summary>
        internal virtual void ResetAfterClone()
        {
            m_instanceId = System.Threading.Interlocked.Decrement(ref s_nextId);
            m_destroyed = false;
        }
        internal Object CloneShallow() { var o = (Object)MemberwiseClone(); o.ResetAfterClone(); return o; }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.transform;
        public override string name { get => m_gameObject != null ? m_gameObject.name : base.name; set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        public string tag { get => m_gameObject.tag; set => m_gameObject.tag = value; }
        public bool CompareTag(string t) => m_gameObject.CompareTag(t);

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_gameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();

        /// <summary>Called when the owning GameObject becomes active in the hierarchy (or the component is added to an active one).</summary>
        internal virtual void OnBecameActive() { }
        /// <summary>Called when the owning GameObject stops being active in the hierarchy.</summary>
        internal virtual void OnBecameInactive() { }
        /// <summary>Called when the component or its GameObject is destroyed.</summary>
        internal virtual void OnDestroyed() { m_destroyed = true; }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                OnEnabledChanged();
            }
        }
        public bool isActiveAndEnabled => m_enabled && !IsDead && m_gameObject != null && m_gameObject.activeInHierarchy;
        internal virtual void OnEnabledChanged() { }
    }
}
