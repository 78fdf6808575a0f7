// Stand-in for Unity's device and application services (UnityEngine.Application, SceneManagement, Screen,
// SystemInfo, Handheld, iPhoneSettings, PlayerPrefs, AndroidJavaObject/AndroidJavaClass, the legacy Network,
// SocialPlatforms): a desktop with fixed defaults, scene loads through the player loop, PlayerPrefs kept in memory
// and saved to the file the host names. There is no Android here: Java calls answer defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Japanese = 22, Korean = 23, Portuguese = 28,
        Thai = 36, ChineseSimplified = 40, ChineseTraditional = 41,
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

    public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum FullScreenMovieControlMode { CancelOnInput = 2 }
    public enum FullScreenMovieScalingMode { AspectFill = 2 }

    public enum iPhoneGeneration
    {
        Unknown = 0, iPhone3G = 2, iPhone3GS = 3, iPodTouch1Gen = 4, iPodTouch2Gen = 5, iPodTouch3Gen = 6, iPad1Gen = 7,
        iPhone4 = 8, iPodTouch4Gen = 9,
    }

    internal class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public sealed class Application
    {
        /// <summary>
        /// The working directory stands in for both paths, where Unity gives the app's own data
        /// folders.
        /// </summary>
        internal static string s_PersistentDataPath = Directory.GetCurrentDirectory();
        internal static string s_DataPath = Directory.GetCurrentDirectory();

        /// <summary>
        /// Fixed answers: the platform is always LinuxPlayer and the language English, whatever the
        /// host, unlike Unity, which reports the real player and device.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string dataPath { get { return s_DataPath; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        [Obsolete]
        public static string loadedLevelName { get { return Runtime.s_SceneName; } }
        [Obsolete]
        public static bool isLoadingLevel { get { return Runtime.s_PendingScene != null; } }
        [Obsolete]
        public static void LoadLevel(string name) { Runtime.RequestScene(name); }
        [Obsolete]
        public static AsyncOperation LoadLevelAsync(string levelName) { return Runtime.RequestScene(levelName); }

        // There is no browser here: the request is logged.
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit() { PlayerLoop.RequestQuit(); }

        // Nothing is rendered, so there is no picture to save.
        [Obsolete]
        public static void CaptureScreenshot(string filename) { }
    }

    public sealed class Screen
    {
        /// <summary>
        /// The screen starts at 960 by 640 and SetResolution only stores the numbers; Unity reports
        /// the real window and changes it.
        /// </summary>
        static int s_Width = 960;
        static int s_Height = 640;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }
    }

    public sealed class SystemInfo
    {
        /// <summary>
        /// Fixed values, not read from the machine as Unity does.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return "Desktop"; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return "Linux"; } }
        public static int systemMemorySize { get { return 8192; } }
    }

    public sealed class Handheld
    {
        // No movie player on a desktop: nothing is played.
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return false; }
    }

    public sealed class iPhoneSettings
    {
        [Obsolete]
        public static iPhoneGeneration generation { get { return iPhoneGeneration.Unknown; } }
    }

    // Values stay in memory and are written to the host's file on Save (and on quit).
    public sealed class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_File;

        internal static void Load(string file)
        {
            s_File = file;
            s_Values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                if (parts[0] == "i") s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else s_Values[key] = value;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // One line per key: "i" or "s", the key and the value, tab-separated.
        public static void Save()
        {
            if (s_File == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in s_Values)
            {
                sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t')
                  .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            File.WriteAllText(s_File, sb.ToString(), new UTF8Encoding(false));
        }

        public static void SetInt(string key, int value) { s_Values[key] = value; }
        public static void SetString(string key, string value) { s_Values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
        public static void DeleteKey(string key) { s_Values.Remove(key); }
    }

    // There is no Java VM here. A Java class with a stand-in in this assembly (a C# class of the same full name, such
    // as the billing plugin's) gets the calls made on it; any other call does nothing and answers a default ("" for
    // strings, a blank object for Java objects).
    public class AndroidJavaObject : IDisposable
    {
        internal Type m_StandIn;
        object m_Instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_StandIn = StandIn(className);
            if (m_StandIn != null && !m_StandIn.IsAbstract) m_Instance = Activator.CreateInstance(m_StandIn, args);
        }
        internal AndroidJavaObject() { }

        internal static Type StandIn(string className)
        {
            return string.IsNullOrEmpty(className) ? null : typeof(AndroidJavaObject).Assembly.GetType(className);
        }

        static T Default<T>()
        {
            Type t = typeof(T);
            if (t == typeof(string)) return (T)(object)"";
            if (t.IsArray) return (T)(object)Array.CreateInstance(t.GetElementType(), 0);
            if (t == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
            if (t == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass("");
            return default(T);
        }

        // The stand-in's public method of that name, static or not; null when there is none.
        System.Reflection.MethodInfo Method(string methodName, bool isStatic)
        {
            if (m_StandIn == null || (!isStatic && m_Instance == null)) return null;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | (isStatic ? System.Reflection.BindingFlags.Static : System.Reflection.BindingFlags.Instance);
            return m_StandIn.GetMethod(methodName, flags);
        }

        T Invoke<T>(string methodName, bool isStatic, object[] args)
        {
            System.Reflection.MethodInfo m = Method(methodName, isStatic);
            if (m == null) return Default<T>();
            object r = m.Invoke(isStatic ? null : m_Instance, args);
            return m.ReturnType == typeof(void) ? Default<T>() : (T)r;
        }

        public void Call(string methodName, params object[] args) { Invoke<object>(methodName, false, args); }
        public T Call<T>(string methodName, params object[] args) { return Invoke<T>(methodName, false, args); }
        public void CallStatic(string methodName, params object[] args) { Invoke<object>(methodName, true, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Invoke<T>(methodName, true, args); }
        public T Get<T>(string fieldName) { return Default<T>(); }
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) { return Default<T>(); }
        public void SetStatic<T>(string fieldName, T val) { }
        /// <summary>
        /// No Java object exists, so both raw pointers are zero.
        /// </summary>
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { m_StandIn = StandIn(className); }
    }

    public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15 }

    // The legacy networking layer: it connects nowhere.
    public sealed class Network
    {
        /// <summary>
        /// Always fails here, where Unity tries to connect.
        /// </summary>
        public static NetworkConnectionError Connect(string GUID) { return NetworkConnectionError.ConnectionFailed; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_Name;

        public string name { get { return m_Name; } }
    }

    public class SceneManager
    {
        public static Scene GetActiveScene()
        {
            Scene s = new Scene();
            s.m_Name = Runtime.s_SceneName;
            return s;
        }

        public static void LoadScene(string sceneName) { Runtime.RequestScene(sceneName); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The platform's achievement record (Game Center); nothing here reports one.
    public interface IAchievement { }
}
