/*
 * Base MonoBehaviour that fills attributed fields by reflection at runtime. [SetComponent] paths
 * find a child or component under this transform, creating it if absent; [SetAsset] and
 * [SetAssets] load from Resources. Empty serializable fields get Unity-style defaults. Filling
 * happens once per instance, from Awake or an earlier SetComponentAttributes call, and then runs
 * OnValidateComponent and SetControlComponents. It also offers number-digit helpers, system-sound
 * playback and click forwarding.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using CoreSystem.SoundManager;

namespace CoreSystem
{
    /// <summary>
    /// コア:MonoBehaviour基本クラス
    /// [SetComponent]/[SetAsset]/[SetAssets]のフィールドを設定する(Unityではエディタ(OnValidate)で設定していたもの)
    /// シーンを組む側がアクティブにする前に SetComponentAttributes(root) を呼ぶか、Awakeで設定する
    /// </summary>
    public class CoreMonoBehaviour : MonoBehaviour
    {
        /// <summary>
        /// 表示中
        /// </summary>
        public bool IsShow;

        /// <summary>
        /// Shared by all instances; loaded on first access.
        /// </summary>
        static SoundResources _soundResources;

        /// <summary>
        /// Makes SetComponentAttributes run only once per instance, so a later Awake or repeat call
        /// is a no-op.
        /// </summary>
        bool _componentsSet;

        /// <summary>
        /// サウンドマネージャー
        /// </summary>
        protected SoundManager5 soundManager { get { return SoundManager5.Instance; } }

        /// <summary>
        /// 共通のシステム音 (Resources/SoundResources、無ければ音なし)
        /// </summary>
        public static SoundResources soundResources
        {
            get
            {
                if (_soundResources == null)
                {
                    // A missing resource is replaced by an empty instance, so this never returns
                    // null.
                    _soundResources = Resources.Load<SoundResources>("SoundResources") ?? ScriptableObject.CreateInstance<SoundResources>();
                }
                return _soundResources;
            }
        }

        void Awake()
        {
            SetComponentAttributes();
        }

        /// <summary>
        /// コンポーネントを再設定する
        /// </summary>
        public virtual void ResetControlComponents()
        {
            SetControlComponents();
        }

        /// <summary>
        /// 継承先クラスの参照取得 (属性のフィールドを設定した後に呼ばれる)
        /// </summary>
        public virtual void SetControlComponents()
        {
        }

        /// <summary>
        /// 継承先クラスのコンポーネント初期化
        /// </summary>
        public virtual void ResetComponent()
        {
        }

        /// <summary>
        /// 継承先クラスのコンポーネント確認 (属性のフィールドを設定した後に呼ばれる)
        /// </summary>
        public virtual void OnValidateComponent()
        {
        }

        /// <summary>
        /// システム音を鳴らす
        /// </summary>
        protected void PlaySound(AudioClip clip)
        {
            if (clip != null && soundManager != null)
            {
                soundManager.PlaySystem(clip);
            }
        }

        /// <summary>
        /// EventSystemで疑似的なクリックイベント発行
        /// </summary>
        public static bool ExecuteEventClick(GameObject g)
        {
            return CoreModalControl.ExecuteEventClick(g);
        }

        /// <summary>
        /// EventSystemで疑似的なクリックイベント発行 (パスで指定)
        /// </summary>
        public static bool ExecuteEventClick(string s)
        {
            return CoreModalControl.ExecuteEventClick(s);
        }

        /// <summary>
        /// 数値を桁ごとに分ける (0番目が1の位)
        /// </summary>
        public static int[] GetNumberParse(int value, int count)
        {
            int[] pars = new int[count];
            // Higher digits beyond count are dropped. Example: value 1234 with count 3 gives [4,
            // 3, 2].
            for (int i = 0; i < count; i++, value /= 10)
            {
                pars[i] = value % 10;
            }
            return pars;
        }

        /// <summary>
        /// 桁ごとの数値をまとめる (0番目が1の位)
        /// </summary>
        public static int SetNumberParse(int[] pars)
        {
            int value = 0;
            // Reads from the last (highest) digit down. Example: [4, 3, 2] gives 234.
            for (int i = pars.Length - 1; i >= 0; i--)
            {
                value = value * 10 + pars[i];
            }
            return value;
        }

        /// <summary>
        /// 空ならパスからコンポーネントを取得する (階層に無ければ作る)
        /// </summary>
        protected T SetComponents<T>(T current, string path)
        {
            // Uses IsNull so a destroyed reference is looked up again, not returned.
            return current.IsNull() ? (T)GetPathComponent(typeof(T), path) : current;
        }

        protected T CheckComponents<T>(T current, string path)
        {
            return SetComponents(current, path);
        }

        protected T SetCheckComponents<T>(T current, string path)
        {
            return SetComponents(current, path);
        }

        /// <summary>
        /// 階層の中のCoreMonoBehaviour(非アクティブも)のフィールドを設定する
        /// </summary>
        public static void SetComponentAttributes(GameObject root)
        {
            // Passing true includes inactive children, so objects that are not yet shown are
            // filled too.
            foreach (var c in root.GetComponentsInChildren<CoreMonoBehaviour>(true))
            {
                c.SetComponentAttributes();
            }
        }

        /// <summary>
        /// 属性の付いたフィールドのうち空のものを設定し、OnValidateComponent / SetControlComponents を呼ぶ (一度だけ)
        /// シリアライズされるフィールドの空のList・配列・文字列・[Serializable]クラスはUnityと同じく作る
        /// </summary>
        public void SetComponentAttributes()
        {
            if (_componentsSet) return;
            _componentsSet = true;
            // Walks from the runtime type up to, but not including, CoreMonoBehaviour.
            // DeclaredOnly reads each level's private fields exactly once, and fields declared on
            // CoreMonoBehaviour itself are never touched.
            for (Type t = GetType(); t != typeof(CoreMonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    SetField(f);
                }
            }
            // The hooks run after all fields are filled, so overrides can rely on them.
            OnValidateComponent();
            SetControlComponents();
        }

        void SetField(FieldInfo f)
        {
            object value = f.GetValue(this);
            var component = f.GetCustomAttribute<SetComponentAttribute>();
            var asset = f.GetCustomAttribute<SetAssetAttribute>();
            var assets = f.GetCustomAttribute<SetAssetsAttribute>();
            // For arrays, component.path is a format string given the index. Example: "Slot{0}"
            // with count 3 fills Slot0, Slot1 and Slot2; entries already set are kept.
            if (component != null && f.FieldType.IsArray)
            {
                f.SetValue(this, FillArray(value as Array, f.FieldType.GetElementType(), component.count,
                    i => GetPathComponent(f.FieldType.GetElementType(), string.Format(component.path, i))));
            }
            else if (component != null)
            {
                if (value.IsNull()) f.SetValue(this, GetPathComponent(f.FieldType, component.path));
            }
            else if (asset != null)
            {
                if (value.IsNull()) f.SetValue(this, Resources.Load(asset.name, f.FieldType));
            }
            else if (assets != null)
            {
                f.SetValue(this, FillArray(value as Array, f.FieldType.GetElementType(), assets.names.Length,
                    i => Resources.Load(assets.names[i], f.FieldType.GetElementType())));
            }
            else if (value == null && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
            {
                f.SetValue(this, NewSerializedValue(f.FieldType));
            }
        }

        static Array FillArray(Array a, Type elementType, int length, Func<int, object> get)
        {
            // A missing array, or one of the wrong length, is replaced by a new one, which drops
            // any previous entries.
            if (a == null || a.Length != length) a = Array.CreateInstance(elementType, length);
            for (int i = 0; i < length; i++)
            {
                if (a.GetValue(i).IsNull()) a.SetValue(get(i), i);
            }
            return a;
        }

        static object NewSerializedValue(Type type)
        {
            // Strings become empty and arrays zero-length. Unity objects, abstract types and types
            // without a parameterless constructor stay null. Only List<> and [Serializable] types
            // from this assembly or UnityEngine's are constructed.
            if (type == typeof(string)) return string.Empty;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (typeof(UnityEngine.Object).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            bool own = type.Assembly == typeof(CoreMonoBehaviour).Assembly || type.Assembly == typeof(MonoBehaviour).Assembly;
            if (!list && !(own && type.IsDefined(typeof(SerializableAttribute), false))) return null;
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        /// <summary>
        /// 自分のTransformからのパスのGameObject/コンポーネント (無ければ子のGameObjectを作りコンポーネントを追加する)
        /// </summary>
        object GetPathComponent(Type type, string path)
        {
            Transform t = transform;
            // "this" means this object itself; any other path is split on '/', with empty segments
            // ignored.
            if (path != "this")
            {
                string[] names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                int i = 0;
                if (names.Length > 1 && names[0] == ".")
                {
                    // "./X/..." はシーンのルートのオブジェクトXから
                    t = Array.Find(FindObjectsOfType<Transform>(true), r => r.parent == null && r.name == names[1]) ?? new GameObject(names[1]).transform;
                    i = 2;
                }
                for (; i < names.Length; i++)
                {
                    // Missing path segments are created as children, so the lookup always reaches
                    // an object.
                    t = t.Find(names[i]) ?? CreateChild(t, names[i]);
                }
            }
            if (type == typeof(GameObject)) return t.gameObject;
            Component c = t.GetComponent(type);
            // A component is added only for concrete Component types. Anything else that is not
            // found, such as an abstract type, returns null.
            if (c == null && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
            {
                c = AddPathComponent(t.gameObject, type);
            }
            return c;
        }

        static Transform CreateChild(Transform parent, string name)
        {
            var go = new GameObject(name);
            // Children of UI objects get a RectTransform. SetParent with false keeps the new
            // object's local values.
            if (parent is RectTransform) go.AddComponent<RectTransform>();
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        /// <summary>
        /// 空のGameObjectには非アクティブで追加し、フィールドを設定してからアクティブに戻す (追加したもののAwakeより前に設定する)
        /// </summary>
        static Component AddPathComponent(GameObject go, Type type)
        {
            // Only a freshly created object (active, holding just its Transform, with no children)
            // is deactivated. This defers the new component's Awake until its fields are set; its
            // Awake then finds them already done.
            bool hold = go.activeSelf && go.GetComponents<Component>().Length == 1 && go.transform.childCount == 0;
            if (hold) go.SetActive(false);
            Component c = go.AddComponent(type);
            var core = c as CoreMonoBehaviour;
            if (core != null) core.SetComponentAttributes();
            if (hold) go.SetActive(true);
            return c;
        }
    }
}
