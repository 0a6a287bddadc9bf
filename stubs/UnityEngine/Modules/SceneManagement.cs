// Plain stand-in for Unity's UnityEngine.SceneManagement, written from the game's callers.
// There are no .unity files here: the host registers, per scene name, a builder that creates the
// scene's objects (SceneManager.builders). Loads happen the way Unity orders them: LoadScene takes
// effect at the end of the current frame, LoadSceneAsync completes on a later frame (and waits while
// allowSceneActivation is false, with progress at 0.9). A Single load destroys the root objects of
// every other loaded scene (DontDestroyOnLoad objects survive), then runs the builder with new objects
// going to the new scene, then raises sceneLoaded. The per-frame work is done by a hidden
// DontDestroyOnLoad object "[SceneManager]" (ModulesRunner, which also advances VideoPlayers);
// a host may call SceneManager.ProcessPending() to run due loads at once.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    [Serializable]
    public struct Scene : IEquatable<Scene>
    {
        readonly int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        public int handle { get { return m_Handle; } }

        SceneManager.SceneData data { get { return SceneManager.DataOf(m_Handle); } }

        public bool IsValid() { return data != null; }
        public string name { get { var d = data; return d != null ? d.name : null; } }
        public bool isLoaded { get { var d = data; return d != null && d.isLoaded; } }

        public GameObject[] GetRootGameObjects()
        {
            if (!IsValid()) throw new ArgumentException("The scene is invalid.");
            if (!isLoaded) throw new ArgumentException("The scene is not loaded.");
            return SceneManager.RootsOf(m_Handle).ToArray();
        }

        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }
        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
        public bool Equals(Scene other) { return m_Handle == other.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
        public override string ToString() { return name ?? "(invalid scene)"; }
    }

    public static class SceneManager
    {
        /// <summary>Host registry: scene name → code that creates that scene's objects. New GameObjects
        /// made while the builder runs belong to the scene passed in. Keys are scene names (a path such as
        /// "Assets/Scenes/Title.unity" is looked up by its full text, then by "Title").</summary>
        public static readonly Dictionary<string, Action<Scene>> builders = new Dictionary<string, Action<Scene>>();

        /// <summary>Host-filled "Build Settings" list: index → scene name, for LoadScene(int) and buildIndex.</summary>
        public static readonly List<string> scenesInBuild = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal sealed class SceneData
        {
            public int handle;
            public string name, path;
            public int buildIndex;
            public bool isLoaded;
        }

        sealed class Pending
        {
            public bool unload;
            public int handle;
            public LoadSceneMode mode;
            public AsyncOperation op;   // null for LoadScene (sync)
        }

        const int DontDestroyHandle = -1;
        static int s_NextHandle = 1;
        static readonly Dictionary<int, SceneData> s_Data = new Dictionary<int, SceneData>();
        static readonly List<int> s_Loaded = new List<int>();          // in load order (GetSceneAt)
        static readonly List<Pending> s_Pending = new List<Pending>();
        static int s_Active;
        static ModulesRunner s_Runner;

        static SceneManager()
        {
            s_Data[DontDestroyHandle] = new SceneData { handle = DontDestroyHandle, name = "DontDestroyOnLoad", path = "", buildIndex = -1, isLoaded = true };
            // The scene that exists before anything is loaded (Unity's untitled scene).
            var first = NewScene("", LoadSceneMode.Single);
            first.isLoaded = true;
            s_Active = first.handle;
            foreach (var go in GameObject.s_all) if (go.m_sceneHandle == 0) go.m_sceneHandle = first.handle;
            GameObject.s_currentSceneHandle = first.handle;
            EnsureRunner();
        }

        static SceneData NewScene(string nameOrPath, LoadSceneMode mode)
        {
            string name = SceneNameOf(nameOrPath);
            var d = new SceneData
            {
                handle = s_NextHandle++,
                name = name,
                path = nameOrPath != null && nameOrPath.EndsWith(".unity", StringComparison.OrdinalIgnoreCase) ? nameOrPath : "",
                buildIndex = BuildIndexOf(nameOrPath),
            };
            s_Data[d.handle] = d;
            s_Loaded.Add(d.handle);
            return d;
        }

        static string SceneNameOf(string nameOrPath)
        {
            if (string.IsNullOrEmpty(nameOrPath)) return nameOrPath ?? "";
            return nameOrPath.IndexOf('/') >= 0 || nameOrPath.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)
                ? Path.GetFileNameWithoutExtension(nameOrPath) : nameOrPath;
        }

        static int BuildIndexOf(string nameOrPath)
        {
            string name = SceneNameOf(nameOrPath);
            for (int i = 0; i < scenesInBuild.Count; i++)
                if (scenesInBuild[i] == nameOrPath || SceneNameOf(scenesInBuild[i]) == name) return i;
            return -1;
        }

        internal static SceneData DataOf(int handle) { s_Data.TryGetValue(handle, out var d); return d; }

        /// <summary>The scene a GameObject belongs to: that of its root, or DontDestroyOnLoad.
        /// (For GameObject.scene.)</summary>
        internal static Scene SceneOf(GameObject go)
        {
            if (ReferenceEquals(go, null)) return default(Scene);
            var root = go.transform != null ? go.transform.root.gameObject : go;
            if (root.m_dontDestroyOnLoad) return new Scene(DontDestroyHandle);
            return new Scene(root.m_sceneHandle);
        }

        internal static List<GameObject> RootsOf(int handle)
        {
            var list = new List<GameObject>();
            foreach (var go in GameObject.s_all.ToArray())
            {
                if (go.IsDead || go.transform == null || go.transform.parent != null) continue;
                bool ddol = go.m_dontDestroyOnLoad;
                if (handle == DontDestroyHandle ? ddol : (!ddol && go.m_sceneHandle == handle)) list.Add(go);
            }
            return list;
        }

        // ---- queries ----------------------------------------------------------------------------
        public static int sceneCount { get { return s_Loaded.Count; } }

        public static Scene GetActiveScene() { return new Scene(s_Active); }

        public static Scene GetSceneAt(int index)
        {
            if (index < 0 || index >= s_Loaded.Count) throw new ArgumentException("The scene index is out of range.");
            return new Scene(s_Loaded[index]);
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (var h in s_Loaded) { var d = s_Data[h]; if (d.name == name || (d.path.Length > 0 && d.path == name)) return new Scene(h); }
            return default(Scene);
        }

        static void SetActive(int handle)
        {
            if (s_Active == handle) { GameObject.s_currentSceneHandle = handle; return; }
            var old = new Scene(s_Active);
            s_Active = handle;
            GameObject.s_currentSceneHandle = handle;
            activeSceneChanged?.Invoke(old, new Scene(handle));
        }

        // ---- loading ----------------------------------------------------------------------------
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Request(sceneName, mode, null); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Request(sceneName, mode, op);
            return op;
        }

        static Scene Request(string sceneName, LoadSceneMode mode, AsyncOperation op)
        {
            if (sceneName == null) sceneName = "";
            var d = NewScene(sceneName, mode);   // listed at once, not loaded yet (as in Unity)
            s_Pending.Add(new Pending { handle = d.handle, mode = mode, op = op });
            EnsureRunner();
            return new Scene(d.handle);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var d = DataOf(scene.handle);
            if (d == null || d.handle == DontDestroyHandle || !s_Loaded.Contains(d.handle))
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            if (s_Loaded.Count <= 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + d.name + ", is not supported. Please use SceneManager.LoadScene()/EditorSceneManager.OpenScene() to switch to another scene.");
                return null;
            }
            var op = new AsyncOperation();
            s_Pending.Add(new Pending { unload = true, handle = d.handle, op = op });
            EnsureRunner();
            return op;
        }

        /// <summary>Runs the loads and unloads that are due now. Called by the scene runner at the end of
        /// each frame; a host may call it directly (e.g. before its first frame) to load at once.</summary>
        public static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                var p = s_Pending[0];
                if (p.op != null && !p.unload && !p.op.allowSceneActivation)
                {
                    p.op.SetProgress(0.9f);   // loaded, waiting for activation
                    return;
                }
                s_Pending.RemoveAt(0);
                if (p.unload) DoUnload(p.handle);
                else DoLoad(p.handle, p.mode);
                if (p.op != null) p.op.Complete();
            }
        }

        static void DoLoad(int handle, LoadSceneMode mode)
        {
            var d = DataOf(handle);
            if (d == null) return;
            if (mode == LoadSceneMode.Single)
                foreach (var h in s_Loaded.ToArray())
                    if (h != handle && s_Data[h].isLoaded) DoUnload(h, false);

            Action<Scene> builder;
            if (!builders.TryGetValue(d.path.Length > 0 ? d.path : d.name, out builder) && !builders.TryGetValue(d.name, out builder))
                Debug.LogWarning("Scene '" + d.name + "' has no registered builder; loading it empty.");

            d.isLoaded = true;
            if (mode == LoadSceneMode.Single) SetActive(handle);
            GameObject.s_currentSceneHandle = handle;
            try { builder?.Invoke(new Scene(handle)); }
            catch (Exception e) { Debug.LogException(e); }
            finally { GameObject.s_currentSceneHandle = s_Active; }   // objects made later go to the active scene
            sceneLoaded?.Invoke(new Scene(handle), mode);
        }

        static void DoUnload(int handle, bool pickNewActive = true)
        {
            var d = DataOf(handle);
            if (d == null) return;
            foreach (var go in RootsOf(handle)) Object.Destroy(go);
            d.isLoaded = false;
            s_Loaded.Remove(handle);
            if (pickNewActive && s_Active == handle)
            {
                int next = s_Loaded.Find(h => s_Data[h].isLoaded);   // handles start at 1: 0 = none
                if (next != 0) SetActive(next);
            }
            sceneUnloaded?.Invoke(new Scene(handle));
            s_Data.Remove(handle);
        }

        internal static void EnsureRunner()
        {
            if (s_Runner != null) return;
            int keep = GameObject.s_currentSceneHandle;
            var go = new GameObject("[SceneManager]");
            Object.DontDestroyOnLoad(go);
            go.hideFlags = HideFlags.HideAndDontSave;
            s_Runner = go.AddComponent<ModulesRunner>();
            GameObject.s_currentSceneHandle = keep;
        }
    }

    /// <summary>Hidden DontDestroyOnLoad behaviour that gives the modules their per-frame work:
    /// video players advance in Update; scene loads/unloads run in LateUpdate, after every other one.</summary>
    [DefaultExecutionOrder(int.MaxValue)]
    internal sealed class ModulesRunner : MonoBehaviour
    {
        void Update() { Video.VideoPlayer.TickAll(Time.unscaledDeltaTime); }
        void LateUpdate() { SceneManager.ProcessPending(); }
    }
}
