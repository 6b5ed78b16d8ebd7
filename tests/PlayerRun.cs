using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Runs the game as the README's start command does: the stand-in servers and the Player with
/// commands on standard input, on a data folder and a copy of the CDN files of the test's own.
/// </summary>
public class PlayerRun : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
    public string Cdn { get { return Path.Combine(Folder, "cdn"); } }
    public string Data { get { return Path.Combine(Folder, "data"); } }

    /// <summary>
    /// Settings over the Player's own, "key = value" a line.
    /// </summary>
    public string Settings = "";

    /// <summary>
    /// Free ports of this run for the servers, in place of the settings' 18080 (HTTP) and 18081
    /// (game server), so that runs do not meet other servers.
    /// </summary>
    public readonly int HttpPort = FreePort(), TcpPort = FreePort();

    public PlayerRun()
    {
        Copy(Path.Combine(GameFiles.Root, "stubs", "Server", "cdn"), Cdn);
        string list = CdnFile("zwcdn/serverListConfig.xml");
        File.WriteAllText(list, Ports(File.ReadAllText(list)));
    }

    static int FreePort()
    {
        var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    string Ports(string text) { return text.Replace("18080", HttpPort.ToString()).Replace("18081", TcpPort.ToString()); }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    public string CdnFile(string path) { return Path.Combine(Cdn, path); }

    public class Output
    {
        public string Screen, Log;
    }

    /// <summary>
    /// Starts both, feeds the commands (a last "quit" is added) and gives what they printed: the
    /// Player's screen, and the lines of the Player and the servers on standard error.
    /// </summary>
    public Output Run(params string[] commands)
    {
        string settingsFile = Path.Combine(Folder, "settings.txt");
        File.WriteAllText(settingsFile, Ports(File.ReadAllText(Path.Combine(GameFiles.Root, "stubs", "Player", "settings.txt")))
            + "\ndata = " + Data + "\nserver.cdn = " + Cdn + "\ndevice.getObbPath = " + Path.Combine(Data, "obb") + "/\n" + Settings + "\n");
        var log = new List<string>();
        using (Process server = Start("Server", settingsFile, log))
        {
            WaitForPort(HttpPort, log);
            try
            {
                using (Process player = Start("Player", settingsFile, log))
                {
                    var screen = player.StandardOutput.ReadToEndAsync();
                    foreach (var line in commands.Concat(new[] { "quit" })) player.StandardInput.WriteLine(line);
                    player.StandardInput.Close();
                    if (!player.WaitForExit(120000)) player.Kill();
                    player.WaitForExit();
                    lock (log) return new Output { Screen = screen.Result, Log = string.Join("\n", log) };
                }
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
            }
        }
    }

    static Process Start(string name, string settingsFile, List<string> log)
    {
        var info = new ProcessStartInfo("mono", "stubs/" + name + "/bin/Debug/net48/" + name + ".exe --settings " + settingsFile)
        {
            WorkingDirectory = GameFiles.Root,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = name == "Player",
            RedirectStandardError = true,
        };
        var process = Process.Start(info);
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
        process.BeginErrorReadLine();
        return process;
    }

    static void WaitForPort(int port, List<string> log)
    {
        for (int i = 0; i < 100; i++)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port)) return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        throw new TimeoutException("the stand-in server did not start: " + string.Join("\n", log));
    }

    public void Dispose()
    {
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
