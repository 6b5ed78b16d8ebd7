using UnityEngine;

/// <summary>
/// The game's debug console.
/// </summary>
public static class DebugConsole
{
    /// <summary>
    /// Where the debug lines are posted: the analytics host's debug endpoint.
    /// </summary>
    static string _url = "http://bi-collect.example/client/debug";

    /// <summary>
    /// Posts a debug line to the server.
    /// </summary>
    public static void sendmsgServer(string msg)
    {
        WWWForm form = new WWWForm();
        form.AddField("msg", msg);
        new WWW(_url, form);
    }
}
