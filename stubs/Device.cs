// Stand-in for the engine (UnityEngine): the phone's side, that is touches, platform, screen, log
// and the saved prefs. The host sets the touches of the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        /// <summary>The touches of the next frame; the frame clears them.</summary>
        public static void SetTouches(params Touch[] next)
        {
            touches.Clear();
            touches.AddRange(next);
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        // The game's target.
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>
        /// Prints the address instead of opening it, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
        public static void Quit() => Console.WriteLine("quit");
    }

    public enum ScreenOrientation { Portrait, Landscape }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 800 and writable, unlike Unity, where the size is the device's and
        /// read-only.
        /// </summary>
        public static int width = 1280;
        public static int height = 800;
        public static bool lockCursor;
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in a plain text file in the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, string> saved;

        static Dictionary<string, string> prefs => saved ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out string v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
            // Every set rewrites the whole file at once, unlike Unity, which writes on Save or on
            // quit.
            save();
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            save();
        }

        static void save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
    }
}
