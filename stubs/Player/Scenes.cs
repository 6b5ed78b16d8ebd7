// The Player's start scenes, built in code as the engine would load them: objects made inactive,
// their serialized fields set, then activated.
using System;
using UnityEngine;

public static class Scenes
{
    public static void Build(string name)
    {
        switch (name)
        {
            case "game":
                BuildGame();
                break;
            case "TestAdjustSDK":
            case "TestAdwordsSDK":
            case "TestFacebookSDK":
            case "TestPushSDK":
                BuildSdkTest(name);
                break;
            default:
                throw new ArgumentException("No scene " + name);
        }
    }

    /// <summary>
    /// The game's start scene: the UI root with UIManager, its camera and the centre anchor, which
    /// holds the loading background and the version view; and VersionCheckManage, wired to the
    /// version view, the version text and the audio.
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
        SceneObject("Common/ViewLoadingMap", ui.m_anchorCenter);
        var version = SceneObject("Common/ViewVersion", ui.m_anchorCenter).GetComponent<ViewVersion>();

        var check = new GameObject("VersionCheck");
        check.SetActive(false);
        var manage = check.AddComponent<VersionCheckManage>();
        manage.versionScript = version;
        manage.m_versionText = Resources.Load<TextAsset>("version");
        manage.audioListener = check.AddComponent<AudioListener>();
        manage.audioListener.enabled = false;
        manage.audioSource = check.AddComponent<AudioSource>();
        manage.audioSource.enabled = false;

        root.SetActive(true);
        check.SetActive(true);
    }

    /// <summary>
    /// A test scene of a service bridge: a Canvas with its buttons (and the sign-in scene's Text),
    /// and the scene's script on the object SDKTest.
    /// </summary>
    static void BuildSdkTest(string name)
    {
        var canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        var button = Child(canvas, name == "TestFacebookSDK" ? "FacebookLogin" : "Button").AddComponent<UnityEngine.UI.Button>();
        if (name == "TestAdwordsSDK") Child(canvas, "Button2").AddComponent<UnityEngine.UI.Button>();
        if (name == "TestFacebookSDK") Child(canvas, "FacebookLog").AddComponent<UnityEngine.UI.Text>();
        var test = new GameObject("SDKTest");
        test.SetActive(false);
        var script = test.AddComponent(Calls.FindType(name));
        if (script is TestPushSDK push) push.button = button;
        canvas.SetActive(true);
        test.SetActive(true);
    }

    /// <summary>
    /// An object of the scene, made from its prefab, with the prefab's name.
    /// </summary>
    static GameObject SceneObject(string prefab, GameObject parent)
    {
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefab), parent.transform);
        go.name = go.name.Replace("(Clone)", "");
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
