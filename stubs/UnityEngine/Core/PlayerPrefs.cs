// Plain stand-in for the Unity engine's API (written from the game's callers): PlayerPrefs.
// Values live in memory; Save() (and Application.Quit) writes them to
// Application.persistentDataPath/PlayerPrefs.json, which is read back on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // value stored with a type tag: "i:", "f:", "s:"
        static Dictionary<string, string> s_values;
        static bool s_dirty;

        /// <summary>The file Save() writes (set by a host to move it).</summary>
        public static string filePath { get; set; }
        /// <summary>
        /// Unity stores prefs in the Windows registry or a macOS plist. This stub uses a JSON file,
        /// so it never sees prefs that Unity itself saved.
        /// </summary>
        static string FilePath => filePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string>();
                try
                {
                    if (File.Exists(FilePath))
                        s_values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? s_values;
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + FilePath + ": " + e.Message); }
                return s_values;
            }
        }

        static void Put(string key, string v) { Values[key] = v; s_dirty = true; }
        static bool TryGet(string key, char tag, out string v)
        {
            v = null;
            if (!Values.TryGetValue(key, out var raw) || raw.Length < 2 || raw[0] != tag) return false;
            v = raw.Substring(2);
            return true;
        }

        public static void SetInt(string key, int value) => Put(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Put(key, "s:" + (value ?? ""));
        public static int GetInt(string key, int defaultValue) => TryGet(key, 'i', out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => TryGet(key, 's', out var v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) s_dirty = true; }

        public static void Save()
        {
            if (s_values == null || !s_dirty) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonSerializer.Serialize(s_values, new JsonSerializerOptions { WriteIndented = true }));
                s_dirty = false;
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not write " + FilePath + ": " + e.Message); }
        }

        /// <summary>For a host or test: forget the in-memory values (they are re-read from the file on next use).</summary>
        public static void Reload() { s_values = null; s_dirty = false; }
    }
}
