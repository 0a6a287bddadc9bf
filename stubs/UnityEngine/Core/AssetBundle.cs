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

        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type)
        {
            var f = Find(name);
            return f == null ? null : Resources.FromBytes(Path.GetFileNameWithoutExtension(f), () => Read(f), type);
        }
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
        public void Unload(bool unloadAllLoadedObjects) { s_loaded.Remove(this); m_destroyed = true; }
    }

    /// <summary>No download cache exists here: it is always ready.</summary>
    public static class Caching
    {
        public static bool ready => true;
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

        string localPath;
        public string url { get; }
        public string error { get; private set; }
        public AssetBundle assetBundle => m_bundle ??= (error == null && localPath != null ? AssetBundle.LoadFromFile(localPath) : null);
        public override bool keepWaiting => false;
        public void Dispose() { }
    }
}
