// Stand-in for the Unity engine's PlayerPrefs: kept in a text file (one "key<TAB>type<TAB>value"
// a line) at PlayerPrefs.path, read on first use and written by Save, so a second run resumes the
// first.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        // Setting the path drops what is in memory; the next read loads that file.
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            string[] parts = line.Split('\t', 2);
                            if (parts.Length == 2)
                            {
                                values[parts[0]] = parts[1];
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("i\t") ? int.Parse(v.Substring(2)) : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("s\t") ? v.Substring(2) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = "i\t" + value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = "s\t" + value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values)
            {
                lines.Add(kv.Key + "\t" + kv.Value);
            }
            File.WriteAllLines(file, lines);
        }
    }
}
