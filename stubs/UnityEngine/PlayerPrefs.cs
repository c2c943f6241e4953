// Stand-in for Unity 4's engine API: PlayerPrefs, kept in a JSON file at EngineHost.PlayerPrefsPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed partial class PlayerPrefs
    {
        internal static string s_Path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, object> s_Values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null) Load();
                return s_Values;
            }
        }

        // The file is read again at the next access.
        internal static void Reload(string path)
        {
            s_Path = path;
            s_Values = null;
        }

        // Each key is stored as {"i": int}, {"f": float} or {"s": string}.
        static void Load()
        {
            s_Values = new Dictionary<string, object>();
            if (!File.Exists(s_Path)) return;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(s_Path)))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    foreach (JsonProperty v in p.Value.EnumerateObject())
                    {
                        if (v.Name == "i") s_Values[p.Name] = v.Value.GetInt32();
                        else if (v.Name == "f") s_Values[p.Name] = v.Value.GetSingle();
                        else s_Values[p.Name] = v.Value.GetString();
                    }
                }
            }
        }

        static void Write()
        {
            Dictionary<string, Dictionary<string, object>> doc = new Dictionary<string, Dictionary<string, object>>();
            foreach (KeyValuePair<string, object> p in s_Values)
            {
                string kind = p.Value is int ? "i" : p.Value is float ? "f" : "s";
                doc[p.Key] = new Dictionary<string, object> { { kind, p.Value } };
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(s_Path));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(s_Path, JsonSerializer.Serialize(doc));
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Every Set writes the whole file at once, so values reach disk without Save; Unity
            // keeps changes in memory until Save is called or the application quits.
            Write();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// Does nothing here, because Set has already written the file.
        /// </summary>
        public static void Save() { }
    }
}
