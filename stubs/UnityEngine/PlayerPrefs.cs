// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    // Kept in memory; written to `file` by Save when the host has set one (one line per entry:
    // type, key and value, tab-separated, with \ tab and line breaks escaped).
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> entries = new Dictionary<string, object>();
        public static string file;

        public static int GetInt(string key, int defaultValue = 0) => entries.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => entries.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => entries.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => entries[key] = value;
        public static void SetFloat(string key, float value) => entries[key] = value;
        public static void SetString(string key, string value) => entries[key] = value ?? "";
        public static bool HasKey(string key) => entries.ContainsKey(key);
        public static void DeleteKey(string key) => entries.Remove(key);
        public static void DeleteAll() => entries.Clear();

        public static void Save()
        {
            // With no file set by Load or the host, Save keeps nothing beyond memory, unlike
            // Unity, which writes to its platform store.
            if (file == null) return;
            var sb = new StringBuilder();
            foreach (var e in entries)
            {
                string type = e.Value is int ? "int" : e.Value is float ? "float" : "string";
                string value = e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(file, sb.ToString());
        }

        // Sets `file` and reads its entries (over any already held) when it exists.
        public static void Load(string file)
        {
            PlayerPrefs.file = file;
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), value = Unescape(p[2]);
                if (p[0] == "int" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) entries[key] = i;
                else if (p[0] == "float" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) entries[key] = f;
                else if (p[0] == "string") entries[key] = value;
            }
        }

        internal static void Reset() { entries.Clear(); file = null; }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s) =>
            Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value switch { "t" => "\t", "n" => "\n", "r" => "\r", var x => x });
    }
}
