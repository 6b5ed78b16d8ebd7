// Stand-in for the game engine's application services: Time, Application, PlayerPrefs, Screen,
// Random and SystemInfo. Folders and device answers come from the Player's settings (Settings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// What the Player sets before the scene starts: folders, host names mapped to this machine,
    /// and the device's answers.
    /// </summary>
    public static class Settings
    {
        public static string DataFolder = Path.Combine(Path.GetTempPath(), "game-data");
        public static string ResourcesFolder = "src/Resources";
        public static string StreamingAssetsFolder = "src/StreamingAssets";
        public static string AppVersion = "1.0.0";
        public static string BundleIdentifier = "com.game.client";
        // Host name (or host:port) -> "127.0.0.1:port", applied to every web request.
        public static Dictionary<string, string> Hosts = new Dictionary<string, string>();
        // "Class.method" -> answer of the Android device stand-in.
        public static Dictionary<string, string> Device = new Dictionary<string, string>();

        public static string MapUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || uri.IsFile) return url;
            string mapped;
            if (Hosts.TryGetValue(uri.Host + ":" + uri.Port, out mapped) || Hosts.TryGetValue(uri.Host, out mapped))
            {
                var b = new UriBuilder(uri);
                string[] hp = mapped.Split(':');
                b.Host = hp[0];
                if (hp.Length > 1) b.Port = int.Parse(hp[1]);
                return b.Uri.ToString();
            }
            return url;
        }
    }

    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float time { get; private set; }
        public static float unscaledTime { get { return time; } }
        /// <summary>
        /// Nothing here reads timeScale. Advance sets deltaTime and time from dt unscaled, so
        /// setting timeScale to 0 pauses nothing, unlike Unity, which scales deltaTime and time by
        /// it.
        /// </summary>
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// These are fixed answers: platform is always Android and isEditor always false on
        /// whatever machine runs the stub, where Unity reports the one it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string version { get { return Settings.AppVersion; } }
        public static string bundleIdentifier { get { return Settings.BundleIdentifier; } }
        public static string identifier { get { return Settings.BundleIdentifier; } }
        public static string dataPath { get { return Path.GetFullPath(Path.Combine(Settings.DataFolder, "data")); } }
        public static string persistentDataPath { get { return Dir(Path.Combine(Settings.DataFolder, "persistent")); } }
        public static string temporaryCachePath { get { return Dir(Path.Combine(Settings.DataFolder, "cache")); } }
        public static string streamingAssetsPath { get { return Path.GetFullPath(Settings.StreamingAssetsFolder); } }
        // The URLs the game asked to open, and whether it asked to quit: the Player reads them.
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested { get; private set; }

        static string Dir(string path)
        {
            Directory.CreateDirectory(path);
            return Path.GetFullPath(path);
        }

        /// <summary>
        /// Only records and logs the URL and opens nothing, unlike Unity, which hands it to the
        /// system.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Console.Error.WriteLine("Application.OpenURL " + url);
        }

        /// <summary>
        /// Only sets QuitRequested and logs, and the process keeps running, unlike Unity, which
        /// closes the player.
        /// </summary>
        public static void Quit()
        {
            QuitRequested = true;
            Console.Error.WriteLine("Application.Quit");
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }
    }

    /// <summary>
    /// Saved at each change as "key\ttype\tvalue" lines in playerprefs.txt in the data folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Settings.DataFolder, "playerprefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split(new[] { '\t' }, 3);
                        if (p.Length < 3) continue;
                        string v = Uri.UnescapeDataString(p[2]);
                        values[Uri.UnescapeDataString(p[0])] = p[1] == "int" ? int.Parse(v) : p[1] == "float" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Settings.DataFolder);
            File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" +
                (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" +
                Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
        public static float dpi { get { return 160f; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// The float range and value come from NextDouble, which stays below 1, so max (or 1) is
        /// never returned, unlike Unity, whose float Range and value include max and 1.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int RandomRange(int min, int max) { return Range(min, max); }
        public static float value { get { return (float)random.NextDouble(); } }
        public static void InitState(int seed) { random = new System.Random(seed); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Settings.Device.TryGetValue("SystemInfo.deviceUniqueIdentifier", out string id) ? id : "device-0001"; } }
        /// <summary>
        /// These are fixed answers, not read from the machine, unlike Unity.
        /// </summary>
        public static string deviceModel { get { return "Player"; } }
        public static string operatingSystem { get { return "Android OS"; } }
        public static int systemMemorySize { get { return 4096; } }
    }
}
