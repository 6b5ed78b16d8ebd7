// Stand-in for the game's servers, on 127.0.0.1 only: HTTP for the CDN files under cdn/ and the
// analytics posts (logged to its output), and the game server (GameServer.cs). Its ports, CDN
// folder and a second seed come from the Player's settings file (server.http, server.tcp,
// server.cdn, server.seed.add).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

static class Program
{
    static readonly object logLock = new object();

    public static void Log(string line)
    {
        lock (logLock) Console.Error.WriteLine(line);
    }

    static int Main(string[] args)
    {
        string settingsFile = args.Length > 1 && args[0] == "--settings" ? args[1] : "stubs/Player/settings.txt";
        // A later line sets a key again, as the Player reads them.
        var settings = new Dictionary<string, string>();
        foreach (var line in File.ReadAllLines(settingsFile).Select(l => l.Trim()).Where(l => !l.StartsWith("#") && l.Contains('=')))
            settings[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
        string cdn = Path.GetFullPath(settings.TryGetValue("server.cdn", out string folder) ? folder : "stubs/Server/cdn");
        var http = new Http(int.Parse(settings["server.http"]), cdn);
        new Thread(http.Run) { IsBackground = true }.Start();
        Log("server: http on 127.0.0.1:" + settings["server.http"]);
        var game = new GameServer(int.Parse(settings["server.tcp"]), Path.GetFullPath("stubs/Server/seed"), Log);
        // A second seed file (server.seed.add): the items of its lists are added to the seed's.
        if (settings.TryGetValue("server.seed.add", out string add))
        {
            LitJson.JsonData more = LitJson.JsonMapper.ToObject(File.ReadAllText(add));
            foreach (string key in more.Keys)
                foreach (LitJson.JsonData item in more[key]) game.Seed[key].Add(item);
        }
        game.Start();
        Log("server: game server on 127.0.0.1:" + game.Port);
        // Runs until the process is stopped.
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}

/// <summary>
/// Serves GET requests from the cdn folder and logs the body of each POST (the analytics posts).
/// </summary>
class Http
{
    readonly HttpListener listener = new HttpListener();
    readonly string folder;

    public Http(int port, string folder)
    {
        this.folder = folder;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
    }

    public void Run()
    {
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
        }
    }

    void Handle(HttpListenerContext ctx)
    {
        try
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            byte[] body;
            if (ctx.Request.HttpMethod == "POST")
            {
                string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Program.Log("analytics " + path + " " + Uri.UnescapeDataString(text.Replace('+', ' ')));
                body = Encoding.UTF8.GetBytes("ok");
            }
            else
            {
                string file = Path.GetFullPath(Path.Combine(folder, path));
                if (!file.StartsWith(folder) || !File.Exists(file))
                {
                    Program.Log("http 404 " + path);
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    return;
                }
                Program.Log("http GET " + path);
                body = File.ReadAllBytes(file);
            }
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
        catch (Exception e)
        {
            Program.Log("http error " + e.Message);
        }
    }
}
