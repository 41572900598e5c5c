// Stand-in for the Unity engine: PlayerPrefs, kept in the file PlayerPrefs.txt in the working folder
// (one "<i|s> TAB key TAB value" line a key), written on each change, so settings last between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string filePath;
        private static Dictionary<string, object> data;

        /// <summary>The file: Environment.CurrentDirectory/PlayerPrefs.txt at first use.</summary>
        private static string FilePath
        {
            get { return filePath ?? (filePath = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt")); }
        }

        private static Dictionary<string, object> Data => data ?? (data = Read());

        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static void Save() => Write();

        public static void DeleteAll()
        {
            Data.Clear();
            Write();
        }

        private static void Set(string key, object value)
        {
            Data[key] = value;
            // Each change is written to the file at once. Unity keeps changes in memory until Save
            // is called or the application quits.
            Write();
        }

        private static Dictionary<string, object> Read()
        {
            var read = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
                return read;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                if (parts[0] == "i" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                    read[key] = i;
                else if (parts[0] == "s")
                    read[key] = value;
            }
            return read;
        }

        private static void Write()
        {
            var sb = new StringBuilder();
            foreach (var pair in Data)
            {
                string type = pair.Value is int ? "i" : "s";
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }

        private static string Escape(string s) =>
            s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
