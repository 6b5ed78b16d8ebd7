// Stand-in for the game engine's log: Debug lines go to standard error, as the Player's screen goes
// to standard output, and to Application.logMessageReceived.
namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static ILogger logger { get; } = new Logger();

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }

        // The lines go out whatever logEnabled says: the Player's log is for the developers.
        static void Write(LogType type, object message)
        {
            string text = "" + message;
            System.Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, "", type);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class SerializeField : System.Attribute { }
}
