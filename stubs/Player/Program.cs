// The Player: does the engine's part for the game's scripts. It reads its settings, builds the start
// scene in code as the engine would load it, runs the frame loop at Application.targetFrameRate on
// the real clock, takes commands on standard input and prints the screen as text on standard
// output (Debug.Log lines go to standard error).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string scene = "game", settingsFile = "stubs/Player/settings.txt";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--scene") scene = args[i + 1];
            else if (args[i] == "--settings") settingsFile = args[i + 1];
        }
        PlayerSettings.Load(settingsFile);
        Scenes.Build(scene);

        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        var screen = new Commands();
        while (!screen.Quit && !Application.QuitRequested)
        {
            string line;
            while (clock.Elapsed.TotalSeconds >= waitUntil && !Input.PointerQueued && !screen.Quit && commands.TryTake(out line))
            {
                double wait = screen.Execute(line);
                if (wait > 0) waitUntil = clock.Elapsed.TotalSeconds + wait;
            }
            if (screen.Quit) break;
            double frame = 1.0 / Math.Max(1, Application.targetFrameRate);
            double sleep = last + frame - clock.Elapsed.TotalSeconds;
            if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
            double now = clock.Elapsed.TotalSeconds;
            Engine.Tick((float)(now - last));
            last = now;
        }
        return 0;
    }
}
