/// <summary>
/// The game's log, handed on to the engine's Debug.
/// </summary>
public static class Debugger
{
    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void LogError(string message)
    {
        UnityEngine.Debug.LogError(message);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        UnityEngine.Debug.LogErrorFormat(format, args);
    }
}
