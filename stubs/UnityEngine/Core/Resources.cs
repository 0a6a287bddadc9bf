// Plain stand-in for the Unity engine's API (written from the game's callers): Resources.
// Assets are files under Resources.root (default: the nearest src/Assets/Resources or Assets/Resources
// found walking up from the current directory). "path" may name the file exactly or without its extension.
// TextAsset gets the file's bytes; other asset types get a blank placeholder named after the file;
// no file gives null. A prefab a host registered in Resources.prefabs is built by the host instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static string s_root;
        static readonly string[] s_skip = { ".meta", ".cs" };

        /// <summary>Folder the asset paths are relative to; a host may set it.</summary>
        public static string root
        {
            get => s_root ??= FindDefaultRoot();
            set => s_root = value;
        }

        static string FindDefaultRoot()
        {
            for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
                foreach (var rel in new[] { Path.Combine("src", "Assets", "Resources"), Path.Combine("Assets", "Resources") })
                {
                    var p = Path.Combine(dir.FullName, rel);
                    if (Directory.Exists(p)) return p;
                }
            return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
        }

        static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string full = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(full)) return full;
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, name + ".*")
                .Where(f => Path.GetFileNameWithoutExtension(f) == name && !s_skip.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
        }

        static Object FromFile(string file, Type type) => FromBytes(Path.GetFileNameWithoutExtension(file), () => File.ReadAllBytes(file), type);

        /// <summary>Makes an asset of the asked type from a file's contents (also used by AssetBundle).</summary>
        internal static Object FromBytes(string name, Func<byte[]> read, Type type)
        {
            if (type == typeof(Object) || typeof(TextAsset).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset(read()) { name = name };
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                var t = new Texture2D(2, 2) { name = name };
                t.LoadImage(read());
                return t;
            }
            if (type == typeof(Sprite))
            {
                var t = new Texture2D(2, 2) { name = name };
                t.LoadImage(read());
                var sp = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
                sp.name = name;
                return sp;
            }
            if (type == typeof(AudioClip)) return AudioClip.Create(name, 0, 1, 44100, false);
            if (type == typeof(GameObject)) { var g = new GameObject(name); GameObject.s_all.Remove(g); return g; }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) { var so = ScriptableObject.CreateInstance(type); so.name = name; Lengths(so, read()); return so; }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var g = new GameObject(name); GameObject.s_all.Remove(g);
                return g.AddComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var o = (Object)Activator.CreateInstance(type); o.name = name; return o;
            }
            return null;
        }

        /// <summary>
        /// A placeholder asset's file may give the lengths of its lists of art as JSON, e.g. {"sprites": 7}:
        /// each such array field gets that many blank assets (an empty file leaves them empty).
        /// </summary>
        static void Lengths(Object asset, byte[] bytes)
        {
            if (bytes.Length == 0) return;
            using var doc = System.Text.Json.JsonDocument.Parse(bytes);
            foreach (var p in doc.RootElement.EnumerateObject())
            {
                var f = asset.GetType().GetField(p.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (f == null || !f.FieldType.IsArray || p.Value.ValueKind != System.Text.Json.JsonValueKind.Number) continue;
                var a = Array.CreateInstance(f.FieldType.GetElementType(), p.Value.GetInt32());
                for (int i = 0; i < a.Length; i++) a.SetValue(FromBytes(p.Name + i, () => new byte[0], f.FieldType.GetElementType()), i);
                f.SetValue(asset, a);
            }
        }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Prefabs a host stands in for (a prefab's objects can't be had as a file): path → a builder of the
        /// prefab's root object. Load gives the built prefab (or its component of the asked type) in place of a file.
        /// </summary>
        public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path != null && prefabs.TryGetValue(path, out var build))
            {
                var go = build();
                return systemTypeInstance.IsInstanceOfType(go) ? go : typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
            }
            var file = FindFile(path);
            return file == null ? null : FromFile(file, systemTypeInstance);
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        /// <summary>Every file in the folder (and its subfolders) that loads as the type; or the one file the path names.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(root, (path ?? "").Replace('/', Path.DirectorySeparatorChar));
            var result = new List<Object>();
            if (Directory.Exists(dir))
            {
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (s_skip.Contains(Path.GetExtension(f).ToLowerInvariant())) continue;
                    var o = FromFile(f, systemTypeInstance);
                    if (o != null && systemTypeInstance.IsInstanceOfType(o)) result.Add(o);
                }
            }
            else
            {
                var one = Load(path, systemTypeInstance);
                if (one != null) result.Add(one);
            }
            return result.ToArray();
        }
    }
}
