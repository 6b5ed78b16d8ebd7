// Stand-in for the game engine (namespace UnityEngine): only the members the game's scripts call.
// Debug lines go to standard error, as the Player's screen goes to standard output.
namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }

        static void Write(LogType type, object message)
        {
            System.Console.Error.WriteLine(type == LogType.Log ? "" + message : type + ": " + message);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class SerializeField : System.Attribute { }
}
