// Stand-in for the Unity engine: Time, Application, PlayerPrefs, Resources, Input, Screen, Debug, SystemLanguage, Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset()
        {
            time = deltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Fixed in this stub: isPlaying is always true and isEditor always false. Unity reports
        /// false for isPlaying outside play mode and true for isEditor inside the editor.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static int targetFrameRate { get; set; } = -1;
        // From the current UI culture; any culture but Russian counts as English.
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.Name.Split('-')[0] == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
        public static void LoadLevel(string name)
        {
            EngineHost.loadName = name;
            EngineHost.loadOp = null;
        }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            EngineHost.loadName = name;
            return EngineHost.loadOp = new AsyncOperation { progress = 0.9f };
        }
        /// <summary>
        /// Writes the address to the log instead of opening it, unlike Unity, which hands it to the
        /// platform.
        /// </summary>
        public static void OpenURL(string url) => EngineHost.Log("OpenURL: " + url);
    }

    // Kept in memory; loaded from EngineHost.PrefsFile when one is named, written there by Save (lines: key, type, value).
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> data = new();
        static string loaded;

        static Dictionary<string, object> D
        {
            get
            {
                if (EngineHost.PrefsFile != loaded && (loaded = EngineHost.PrefsFile) != null && File.Exists(loaded))
                    foreach (var p in File.ReadAllLines(loaded).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    {
                        string k = Regex.Unescape(p[0]), v = Regex.Unescape(p[2]);
                        data[k] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : v;
                    }
                return data;
            }
        }
        static string Esc(object o) => Convert.ToString(o, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => D[key] = value;
        public static void SetString(string key, string value) => D[key] = value;
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void Save()
        {
            if (EngineHost.PrefsFile == null) return;
            File.WriteAllLines(EngineHost.PrefsFile, D.Select(kv => Esc(kv.Key) + "\t" + (kv.Value is int ? "i" : "s") + "\t" + Esc(kv.Value)));
        }
        internal static void Clear()
        {
            data.Clear();
            loaded = null;
        }
    }

    // Registered assets first, then files under <output>/Resources/ (any extension) as TextAssets.
    public static class Resources
    {
        static readonly Dictionary<string, Object> files = new();

        public static Object Load(string path)
        {
            if (EngineHost.resources.TryGetValue(path, out var o) || files.TryGetValue(path, out o)) return o;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            return file == null ? null : files[path] = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path, Type type) => Load(path) is Object o && type.IsInstanceOfType(o) ? o : null;
    }

    public static class Input
    {
        internal static readonly HashSet<int> released = new(), up = new();
        // True during the frame after EngineHost.ReleaseMouseButton(button).
        public static bool GetMouseButtonUp(int button) => up.Contains(button);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, whereas Unity reports the current screen or window
        /// size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Log(message?.ToString() ?? "Null");
        public static void LogError(object message) => EngineHost.Log("error: " + message);
        public static void LogException(Exception e) => EngineHost.LogException(e);
    }

    // Device stand-in: every call is written to the log.
    public class AndroidJavaObject : IDisposable
    {
        readonly string id;
        public AndroidJavaObject(string className, params object[] args) { id = className; }
        void Write(string kind, string member, object[] args) =>
            EngineHost.Log(GetType().Name + "(" + id + ")." + kind + " " + member + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.id : a)) + ")");
        T Result<T>(string member) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(id + "." + member) : default;
        public void CallStatic(string methodName, params object[] args) => Write("CallStatic", methodName, args);
        public T GetStatic<T>(string fieldName) { Write("GetStatic", fieldName, new object[0]); return Result<T>(fieldName); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
