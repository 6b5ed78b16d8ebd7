using System;
using System.Diagnostics;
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
        var root = new GameObject("UI Root");
        root.SetActive(false);
        var ui = root.AddComponent<UIManager>();
        ui.m_anchorCenter = new GameObject("Anchor_Center");
        ui.m_anchorCenter.transform.SetParent(root.transform, false);
        root.SetActive(true);
    }

    /// <summary>
    /// Runs frames at 30 a second until done() holds; false when seconds pass first.
    /// </summary>
    public static bool Until(Func<bool> done, float seconds = 5f)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Engine.Tick(1f / 30f);
            Thread.Sleep(10);
        }
        return true;
    }

    public static void Run(float seconds)
    {
        Until(() => false, seconds);
    }
}
