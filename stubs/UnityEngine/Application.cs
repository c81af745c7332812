/*
 * Stand-in for the engine's Application, Debug, PlayerPrefs and WWW. What the phone would show
 * (an opened URL, a log line) is printed to the console; saved data is kept in a plain file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;

        // Raised by Quit; the start ends on it.
        public static event Action quitting;

        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Ints by key, kept as key=value lines in the file at path, which is a setting.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                    {
                        foreach (var line in File.ReadAllLines(path))
                        {
                            int at = line.LastIndexOf('=');
                            values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        // 0 when the key is absent.
        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public class WWW
    {
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
}
