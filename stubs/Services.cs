// Stand-in for the Unity engine (UnityEngine): time, input, saved preferences and what a phone
// does for the player (links, quitting, Android calls), written from what the game's scripts call.
// What the phone would do is recorded for the host to print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float timeScale = 1;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }

        internal static void Advance(float realStep)
        {
            deltaTime = realStep * timeScale;
            now += deltaTime;
        }
    }

    public enum KeyCode
    {
        Escape,
        V,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>Keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>The device's tilt, set by the host.</summary>
        public static Vector3 acceleration;

        /// <summary>The host presses a key for the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

        public static bool GetKey(KeyCode key) { return pressed.Contains(key) || held.Contains(key); }

        /// <summary>The arrow keys: -1, 0 or 1.</summary>
        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal"
                ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0)
                : (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
        }

        internal static void EndFrame() { pressed.Clear(); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }

    public class WWW
    {
        /// <summary>URL escaping with spaces as '+'.</summary>
        public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s); }
    }

    public static class Application
    {
        public static string lastOpenedURL;
        public static bool quitAsked;

        public static void OpenURL(string url) { lastOpenedURL = url; }

        public static void Quit() { quitAsked = true; }
    }

    /// <summary>Kept in one file, prefs.txt, in <see cref="Folder"/>; written on Save.</summary>
    public static class PlayerPrefs
    {
        static string folder = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs");
        static Dictionary<string, string> values;

        public static string Folder
        {
            get { return folder; }
            set { folder = value; values = null; }
        }

        static string FilePath { get { return Path.Combine(folder, "prefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string s) ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out string s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>A Java object on the phone: every call is recorded in <see cref="calls"/>.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<(AndroidJavaObject target, string method, object[] args)> calls =
            new List<(AndroidJavaObject, string, object[])>();

        public readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default(T);
        }

        public void Call(string methodName, params object[] args) { calls.Add((this, methodName, args)); }

        /// <summary>A constant reads as its qualified name; an object field as a new object.</summary>
        public T GetStatic<T>(string fieldName)
        {
            object value = typeof(T) == typeof(string) ? className + "." + fieldName : (object)new AndroidJavaObject(fieldName);
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
