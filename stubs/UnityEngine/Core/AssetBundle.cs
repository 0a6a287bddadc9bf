// Plain stand-in for the Unity engine's API (written from the game's callers): AssetBundle, Caching, WWW.
// A "bundle" here is a folder of asset files, a zip archive of them, or a plain file that is its one asset;
// assets load the way Resources does
// (TextAsset = the bytes, textures from PNG, blank placeholders for other types).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        string m_dir;
        string m_path;
        Dictionary<string, byte[]> m_zip;

        AssetBundle() { }

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (Directory.Exists(path)) return Track(new AssetBundle { m_dir = path, m_path = Path.GetFullPath(path), name = Path.GetFileName(path.TrimEnd('/', '\\')) });
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            var b = LoadFromMemory(File.ReadAllBytes(path), Path.GetFileName(path));
            if (b != null) b.m_path = Path.GetFullPath(path);
            return b;
        }
        /// <summary>Whether the bundle of that file is loaded and not unloaded (Unity won't load the same files twice).</summary>
        internal static bool IsLoaded(string path) => path != null && s_loaded.Any(b => b.m_path == Path.GetFullPath(path));
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => Done(LoadFromFile(path));
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => Done(LoadFromFile(path));
        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, "");
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => Done(LoadFromMemory(binary));
        static AssetBundle LoadFromMemory(byte[] binary, string name)
        {
            try
            {
                var files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream(); using (var s = e.Open()) s.CopyTo(ms);
                        files[e.FullName] = ms.ToArray();
                    }
                return Track(new AssetBundle { m_zip = files, name = name });
            }
            catch (InvalidDataException)
            {
                // not an archive: a bundle of the one asset the file holds, named after the file
                return Track(new AssetBundle { m_zip = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase) { { name, binary } }, name = name });
            }
        }
        static AssetBundle Track(AssetBundle b) { s_loaded.Add(b); return b; }
        static AssetBundleCreateRequest Done(AssetBundle b) { var r = new AssetBundleCreateRequest { m_bundle = b }; r.Complete(); return r; }
        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() => s_loaded.ToArray();
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in s_loaded.ToArray()) b.Unload(unloadAllObjects); }

        IEnumerable<string> Files => m_zip != null ? m_zip.Keys : Directory.GetFiles(m_dir, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(m_dir, f).Replace('\\', '/'));
        byte[] Read(string rel) => m_zip != null ? m_zip[rel] : File.ReadAllBytes(Path.Combine(m_dir, rel));

        /// <summary>Finds an entry by full relative path, by path without extension, or by file name (with or without extension), ignoring case.</summary>
        string Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string n = name.Replace('\\', '/');
            bool Match(string f)
            {
                string noExt = f.Contains('.') ? f.Substring(0, f.LastIndexOf('.')) : f;
                string file = f.Substring(f.LastIndexOf('/') + 1);
                string fileNoExt = Path.GetFileNameWithoutExtension(file);
                return string.Equals(f, n, StringComparison.OrdinalIgnoreCase) || string.Equals(noExt, n, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(file, n, StringComparison.OrdinalIgnoreCase) || string.Equals(fileNoExt, n, StringComparison.OrdinalIgnoreCase);
            }
            return Files.Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(Match);
        }

        public bool isStreamedSceneAssetBundle => false;
        public bool Contains(string name) => Find(name) != null;
        public string[] GetAllAssetNames() => Files.Select(f => f.ToLowerInvariant()).ToArray();
        public string[] GetAllScenePaths() => new string[0];
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type)
        {
            var f = Find(name);
            return f == null ? null : Resources.FromBytes(Path.GetFileNameWithoutExtension(f), () => Read(f), type);
        }
        /// <summary>The asset and its sub-assets: the asset itself, or for a sliced sheet given as a folder "name/", its pieces (each named after its file).</summary>
        public Object[] LoadAssetWithSubAssets(string name) => LoadAssetWithSubAssets(name, typeof(Object));
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object => LoadAssetWithSubAssets(name, typeof(T)).Cast<T>().ToArray();
        public Object[] LoadAssetWithSubAssets(string name, Type type)
        {
            var o = LoadAsset(name, type);
            if (o != null) return new[] { o };
            string sheet = name.Replace('\\', '/').TrimEnd('/') + "/";
            return Files.Where(f => f.StartsWith(sheet, StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
                        .Select(f => Resources.FromBytes(Path.GetFileNameWithoutExtension(f), () => Read(f), type))
                        .Where(a => a != null && type.IsInstanceOfType(a)).ToArray();
        }
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { var r = new AssetBundleRequest(); r.m_asset = LoadAsset(name, type); r.m_all = r.m_asset != null ? new[] { r.m_asset } : new Object[0]; r.Complete(); return r; }
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets(typeof(T)).Cast<T>().ToArray();
        public Object[] LoadAllAssets(Type type)
            => Files.Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => Resources.FromBytes(Path.GetFileNameWithoutExtension(f), () => Read(f), type))
                    .Where(o => o != null && type.IsInstanceOfType(o)).ToArray();
        public AssetBundleRequest LoadAllAssetsAsync() { var r = new AssetBundleRequest(); r.m_all = LoadAllAssets(); r.m_asset = r.m_all.FirstOrDefault(); r.Complete(); return r; }
        public void Unload(bool unloadAllLoadedObjects) { s_loaded.Remove(this); m_destroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_bundle;
        public AssetBundle assetBundle => m_bundle;
    }

    public class AssetBundleRequest : ResourceRequest
    {
        internal Object[] m_all = new Object[0];
        public Object[] allAssets => m_all;
    }

    /// <summary>No download cache exists here: it is always ready.</summary>
    public static class Caching
    {
        public static bool ready => true;
        public static bool compressionEnabled { get; set; } = true;
        public static bool ClearCache() => true;
        public static long spaceFree => long.MaxValue;
        public static long spaceOccupied => 0;
    }

    /// <summary>Old-style download, done at once: file paths / file:// URLs are read from disk; anything else fails with an error
    /// (there is no network here).</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        byte[] m_bytes;
        AssetBundle m_bundle;
        bool m_wantBundle;

        public WWW(string url)
        {
            this.url = url;
            string path = url;
            if (path != null && path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = Uri.UnescapeDataString(path.Substring(7));
            if (path != null && (File.Exists(path) || Directory.Exists(path)))
            {
                localPath = path;
                if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
            }
            else error = "Cannot connect to destination host (" + url + ")";
        }
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            var w = new WWW(url) { m_wantBundle = true };
            if (w.error == null && AssetBundle.IsLoaded(w.localPath))
                w.error = "The AssetBundle '" + url + "' can't be loaded because another AssetBundle with the same files is already loaded.";
            return w;
        }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => LoadFromCacheOrDownload(url, version);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        string localPath;
        public string url { get; }
        public string error { get; private set; }
        public bool isDone => true;
        public float progress => 1f;
        public byte[] bytes => m_bytes ?? new byte[0];
        public string text => m_bytes == null ? "" : Encoding.UTF8.GetString(m_bytes);
        public Texture2D texture { get { var t = new Texture2D(2, 2); if (m_bytes != null) t.LoadImage(m_bytes); return t; } }
        public AssetBundle assetBundle => m_bundle ??= (error == null && localPath != null ? AssetBundle.LoadFromFile(localPath) : null);
        public override bool keepWaiting => false;
        public void Dispose() { }
    }
}
