// Stand-in for the Unity engine's platform services: Application (quit, open a web address),
// PlayerPrefs kept in a file (the PLAYERPREFS_FILE setting names it), Debug.Log to standard error,
// and the inspector attributes Header and Space.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Raised by Quit; the host ends its loop.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }

        /// <summary>
        /// Prints the address a browser would open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }
    }

    /// <summary>
    /// Saved values, written to the file at each change so that they survive a restart. The file is
    /// PLAYERPREFS_FILE, or PlayerPrefs.txt in the user's local application data folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string loadedFrom;

        static string FilePath
        {
            get
            {
                string setting = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(setting)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "checkout-game", "PlayerPrefs.txt")
                    : setting;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (path != loadedFrom)
                {
                    loadedFrom = path;
                    values.Clear();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] parts = line.Split('\t', 3);
                            values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[2];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                lines.Add((pair.Value is int ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
            File.WriteAllLines(loadedFrom, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
