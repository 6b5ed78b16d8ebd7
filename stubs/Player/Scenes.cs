// The Player's start scenes, built in code as the engine would load them: objects made inactive,
// their serialized fields set, then activated.
using System;
using UnityEngine;

static class Scenes
{
    public static void Build(string name)
    {
        switch (name)
        {
            case "game":
                BuildGame();
                break;
            default:
                throw new ArgumentException("No scene " + name);
        }
    }

    /// <summary>
    /// The game's start scene: the UI root with UIManager, its camera and the centre anchor.
    /// </summary>
    static void BuildGame()
    {
        var root = new GameObject("UI Root");
        root.SetActive(false);
        var ui = root.AddComponent<UIManager>();
        var camera = Child(root, "Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        ui.m_anchorCenter = Child(camera, "Anchor_Center");
        root.SetActive(true);
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
