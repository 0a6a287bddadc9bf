// Plain stand-in for the Unity engine's API (written from the game's callers):
// GameObject keeps its component list; activation and destruction drive the behaviours' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every live GameObject (for Find / FindObjectsOfType / scene handling).</summary>
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_dontDestroyOnLoad;
        /// <summary>Handle of the scene the object was created in (set by whoever manages scenes).</summary>
        internal int m_sceneHandle = s_currentSceneHandle;
        internal static int s_currentSceneHandle;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform) AttachNew(new Transform());
            s_all.Add(this);
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is stored here; Unity only accepts layers 0 to 31 and logs an error otherwise.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any string is stored as given, and null becomes "Untagged"; Unity throws when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }
        /// <summary>
        /// A tag that is not defined just gives false here; Unity logs an error for it.
        /// </summary>
        public bool CompareTag(string t) => m_tag == t;
        public bool activeSelf => m_activeSelf;
        public SceneManagement.Scene scene => SceneManagement.SceneManager.SceneOf(this);
        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return m_transform != null;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object returns quietly here; Unity throws MissingReferenceException when
            // a destroyed GameObject is used.
            if (m_activeSelf == value || IsDead) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now) { if (now) ActivateTree(); else DeactivateTree(); }
        }

        internal void ActivateTree()
        {
            foreach (var c in m_components.ToArray())
            {
                if (!activeInHierarchy) return;
                if (!c.IsDead) c.OnBecameActive();
            }
            foreach (var child in m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf && !child.IsDead && activeInHierarchy) child.m_gameObject.ActivateTree();
        }

        internal void DeactivateTree()
        {
            foreach (var c in m_components.ToArray())
                if (!c.IsDead) c.OnBecameInactive();
            foreach (var child in m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf && !child.IsDead) child.m_gameObject.DeactivateTree();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (IsDead) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (type == typeof(Transform) || (type == typeof(RectTransform) && m_transform is RectTransform)) return m_transform;
            if (type == typeof(RectTransform)) { var rt = new RectTransform(); rt.TakeOver(m_transform); return rt; }
            foreach (var req in type.GetCustomAttributes<RequireComponent>(true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) == null && !rt.IsAbstract) AddComponent(rt);
            var comp = (Component)Activator.CreateInstance(type, true);
            AttachNew(comp);
            if (activeInHierarchy) comp.OnBecameActive();
            return comp;
        }
        internal void AttachNew(Component comp)
        {
            comp.m_gameObject = this;
            if (comp is Transform t) { m_transform = t; m_components.Insert(0, t); }
            else m_components.Add(comp);
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_components) if (c is T t && !c.IsDead) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (type.IsInstanceOfType(c) && !c.IsDead) return c;
            return null;
        }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in m_components) if (c is T t && !c.IsDead) results.Add(t);
        }
        public Component[] GetComponents(Type type) => m_components.Where(c => type.IsInstanceOfType(c) && !c.IsDead).ToArray();

        IEnumerable<GameObject> Descendants(bool includeInactive)
        {
            if (IsDead || (!includeInactive && !activeInHierarchy)) yield break;
            yield return this;
            foreach (var child in m_transform.m_children.ToArray())
                foreach (var g in child.m_gameObject.Descendants(includeInactive)) yield return g;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var g in Descendants(includeInactive)) { var c = g.GetComponent<T>(); if (c != null) return c; }
            return default;
        }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var g in Descendants(includeInactive)) { var c = g.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            // The object the call starts on is searched even when inactive if includeInactive, like Unity.
            foreach (var g in Descendants(includeInactive))
                foreach (var c in g.m_components) if (c is T t && !c.IsDead) result.Add(t);
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>();
            foreach (var g in Descendants(includeInactive)) l.AddRange(g.GetComponents(type));
            return l.ToArray();
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (var t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy) continue;
                var c = t.m_gameObject.GetComponent<T>(); if (c != null) return c;
            }
            return default;
        }

        // ---- find ----
        /// <summary>Finds an active GameObject by name, or by a path "a/b/c" from a root object.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                // a path from a root object; without a leading '/' the path may also start below the roots (as in Unity)
                string path = name.TrimStart('/');
                int i = path.IndexOf('/');
                string first = i < 0 ? path : path.Substring(0, i), rest = i < 0 ? null : path.Substring(i + 1);
                foreach (bool roots in name.StartsWith("/") ? new[] { true } : new[] { true, false })
                    foreach (var go in s_all)
                    {
                        if (go.IsDead || (go.m_transform.m_parent == null) != roots || go.name != first || !go.activeInHierarchy) continue;
                        if (rest == null) return go;
                        var t = go.m_transform.Find(rest);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var go in s_all)
                if (!go.IsDead && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        // ---- destruction ----
        internal void DestroyTree(bool immediate)
        {
            if (IsDead) return;
            if (activeInHierarchy) DeactivateTree();
            MarkDestroyed();
            if (immediate) m_transform.DetachFromParent();
            else EngineLoop.ScheduleDetach(m_transform);
        }
        void MarkDestroyed()
        {
            foreach (var child in m_transform.m_children.ToArray()) child.m_gameObject.MarkDestroyed();
            foreach (var c in m_components.ToArray()) if (!c.IsDead) c.OnDestroyed();
            m_destroyed = true;
            s_all.Remove(this);
        }
        internal void DestroyComponent(Component c)
        {
            if (c.IsDead) return;
            if (activeInHierarchy) c.OnBecameInactive();
            c.OnDestroyed();
            m_components.Remove(c);
        }
    }

    public class MissingReferenceException : Exception { public MissingReferenceException(string m) : base(m) { } public MissingReferenceException() { } }

    /// <summary>Instantiate: copies a GameObject hierarchy (member-wise copies of the components,
    /// references inside the copied hierarchy re-pointed to the copies, arrays/lists copied).</summary>
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.IsDead)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CopyTree(srcGo, map);
            foreach (var v in map.Values) if (v is Component c && !(c is Transform)) Remap(c, map);
            root.name = srcGo.name + "(Clone)";
            var rt = root.m_transform;
            if (position.HasValue)
            {
                rt.SetParentNoEvents(parent, false);
                rt.position = position.Value; rt.rotation = rotation.Value;
            }
            else if (worldStays)
            {
                // keep the original's world placement under the new parent
                Vector3 p = srcGo.m_transform.position; Quaternion r = srcGo.m_transform.rotation;
                rt.SetParentNoEvents(parent, false);
                rt.position = p; rt.rotation = r;
            }
            else rt.SetParentNoEvents(parent, false);
            if (root.activeInHierarchy) root.ActivateTree();
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, false) { layer = src.layer, tag = src.tag, isStatic = src.isStatic };
            dst.m_activeSelf = src.m_activeSelf;
            dst.m_sceneHandle = GameObject.s_currentSceneHandle;
            map[src] = dst;
            foreach (var c in src.m_components)
            {
                if (c.IsDead) continue;
                var cc = (Component)c.CloneShallow();
                dst.AttachNew(cc);
                map[c] = cc;
            }
            foreach (var child in src.m_transform.m_children)
            {
                if (child.IsDead) continue;
                var cd = CopyTree(child.m_gameObject, map);
                cd.m_transform.m_parent = dst.m_transform;
                dst.m_transform.m_children.Add(cd.m_transform);
            }
            return dst;
        }

        static FieldInfo[] FieldsOf(Type t)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(t, out var f)) return f;
                var list = new List<FieldInfo>();
                for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object) && k != typeof(object); k = k.BaseType)
                    list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                return s_fields[t] = list.ToArray();
            }
        }

        static readonly Assembly s_engine = typeof(Object).Assembly;
        static readonly MethodInfo s_memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Unity's rule: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable type.</summary>
        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) && !f.IsDefined(typeof(SerializeReference))) return false;
            var t = f.FieldType;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(t.GetGenericArguments()[0]);
            return IsSerializableElement(t);
        }
        static bool IsSerializableElement(Type t)
            => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
               || (t.Assembly == s_engine && t.IsValueType)
               || (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsArray && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
                   && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)));

        /// <summary>After the member-wise copy: references into the copied hierarchy are re-pointed, arrays and lists copied.
        /// The game's own fields follow Unity's serialization: serialized ones are copied (plain [Serializable] objects deeply),
        /// the others get the values a new instance starts with.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            object fresh = null;
            foreach (var f in FieldsOf(c.GetType()))
            {
                if (f.IsStatic || f.IsLiteral) continue;
                bool game = f.DeclaringType.Assembly != s_engine;
                if (game && !IsSerialized(f))
                {
                    if (fresh == null)
                    {
                        try { fresh = Activator.CreateInstance(c.GetType(), true); }
                        catch (Exception) { fresh = c; }
                    }
                    if (!ReferenceEquals(fresh, c)) f.SetValue(c, f.GetValue(fresh));
                    continue;
                }
                f.SetValue(c, CopyValue(f.GetValue(c), map, game, 0));
            }
            if (fresh is Object o && !ReferenceEquals(fresh, c)) o.m_destroyed = true;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, bool deep, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case string _: return v;
                case Array a when a.Rank == 1:
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map, deep, depth + 1), i);
                    return copy;
                }
            }
            var t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) copy.Add(CopyValue(e, map, deep, depth + 1));
                return copy;
            }
            if (deep && depth < 10 && !t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != s_engine && t.Assembly != typeof(object).Assembly)
            {
                var copy = s_memberwise.Invoke(v, null);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (IsSerialized(f)) f.SetValue(copy, CopyValue(f.GetValue(copy), map, true, depth + 1));
                return copy;
            }
            return v;
        }
    }

    /// <summary>Finds and calls Unity's message methods (Awake, Start, Update, ...) by reflection, private ones too.</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            lock (s_cache)
            {
                if (s_cache.TryGetValue((type, name), out var m)) return m;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0 && !x.IsGenericMethodDefinition);
                    if (m != null) break;
                }
                return s_cache[(type, name)] = m;
            }
        }

        /// <summary>Calls a parameterless message; exceptions are logged, as Unity does. Returns the method's result.</summary>
        internal static object Call(Object target, string name)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return null;
            return Invoke(target, m, null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }
    }
}
