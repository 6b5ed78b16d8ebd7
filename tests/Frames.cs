using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's frame loop for the tests that run the game in the test process: a UI root with
/// UIManager, as the start scene has it, and frames run until a condition holds.
/// </summary>
public static class Frames
{
    public static void EnsureUI()
    {
        if (UIManager.Instance != null) return;
        Settings.ResourcesFolder = System.IO.Path.Combine(GameFiles.Root, "src", "Resources");
        Settings.StreamingAssetsFolder = System.IO.Path.Combine(GameFiles.Root, "src", "StreamingAssets");
        Settings.DataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        // The addresses the code names go to this machine, as the Player's settings map them.
        foreach (string line in File.ReadAllLines(Path.Combine(GameFiles.Root, "stubs", "Player", "settings.txt")))
        {
            if (!line.StartsWith("host.")) continue;
            string[] pair = line.Substring(5).Split('=');
            Settings.Hosts[pair[0].Trim()] = pair[1].Trim();
        }
        var root = new GameObject("UI Root");
        root.SetActive(false);
        var ui = root.AddComponent<UIManager>();
        ui.m_anchorCenter = new GameObject("Anchor_Center");
        ui.m_anchorCenter.transform.SetParent(root.transform, false);
        root.SetActive(true);
    }

    /// <summary>
    /// Runs frames at about 30 a second, on the real clock, until done() holds; false when seconds pass first.
    /// </summary>
    public static bool Until(Func<bool> done, float seconds = 5f)
    {
        var clock = Stopwatch.StartNew();
        double last = 0;
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            Engine.Tick((float)(now - last));
            last = now;
        }
        return true;
    }

    public static void Run(float seconds)
    {
        Until(() => false, seconds);
    }

    /// <summary>
    /// An object under the centre anchor by its path there ("MessageBox(Clone)/Btn_Ok").
    /// </summary>
    public static GameObject Find(string path)
    {
        Transform t = UIManager.Instance.m_anchorCenter.transform.Find(path);
        return t == null ? null : t.gameObject;
    }

    public static bool Shown(string path)
    {
        GameObject go = Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// A click as the UI camera sends it.
    /// </summary>
    public static void Click(string path)
    {
        Find(path).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public static string Label(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The stand-in game server in the test process, on a free port, with the seed of
    /// stubs/Server/seed; its lines go to log.
    /// </summary>
    public static GameServer StartServer(List<string> log)
    {
        var server = new GameServer(0, Path.Combine(GameFiles.Root, "stubs", "Server", "seed"), line => { lock (log) log.Add(line); });
        server.Start();
        return server;
    }

    /// <summary>
    /// Logs in to the server as the start does, and runs frames until the reply is kept and
    /// loaded() holds.
    /// </summary>
    public static void Login(GameServer server, Func<bool> loaded)
    {
        GlobalData.m_serverListConfig = new ServerListConfigData { GameServerIp = "127.0.0.1", GameServerPort = server.Port };
        GlobalData.m_userInfo = null;
        LoginManager.Instance.Login();
        Xunit.Assert.True(Until(() => GlobalData.m_userInfo != null && loaded()));
    }
}
