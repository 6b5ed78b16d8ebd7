using System.Collections;
using UnityEngine;

/// <summary>
/// The UI root of the scene: its anchors, coroutines for code that is no behaviour, and the HUD
/// text lines.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance { get; private set; }

    /// <summary>
    /// The centre anchor, parent of the views.
    /// </summary>
    public GameObject m_anchorCenter;

    /// <summary>
    /// The scene the game shows.
    /// </summary>
    public EmSceneState UiState = EmSceneState.NONE;

    /// <summary>
    /// Seconds a HUD text line shows before it has faded out.
    /// </summary>
    private const float HudTextSeconds = 2f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        QueueListManage.OnFrame();
        Game.Instance.OnFrame(Time.deltaTime);
    }

    public Coroutine DoCoroutine(IEnumerator routine)
    {
        return StartCoroutine(routine);
    }

    /// <summary>
    /// Shows a line of text over the UI that fades and goes.
    /// </summary>
    public void AddHudText(string text)
    {
        GameObject hud = Object.Instantiate(Resources.Load<GameObject>(UIPath.getUIPath("HudText")), m_anchorCenter.transform);
        hud.GetComponent<UILabel>().text = text;
        TweenAlpha.Begin(hud, HudTextSeconds, 0f);
        Destroy(hud, HudTextSeconds);
    }

    /// <summary>
    /// A HUD text line for a network message, shown as AddHudText shows it.
    /// </summary>
    public void AddHudText_NetCamera(string text)
    {
        AddHudText(text);
    }

    /// <summary>
    /// The root of the map the game shows (World/&lt;name&gt;), or null.
    /// </summary>
    private GameObject m_mapRoot;

    /// <summary>
    /// Switches the game to the scene state under the sliding cover: once it covers the screen,
    /// the earlier map goes and World/&lt;mapName&gt; (the state's name when mapName is empty) is
    /// loaded, then LoadSceneFinished is fired.
    /// </summary>
    public void ChangeToMap(string mapName, EmSceneState state, bool b = false)
    {
        ZheDangSceneView cover = UINodeManager.Instance.ShowUINodes<ZheDangSceneView>(UIMANAGE_MUTEX.ZheDangSceneView, m_anchorCenter.transform);
        cover.TruePosFunc = () =>
        {
            UiState = state;
            if (m_mapRoot != null)
            {
                DestroyImmediate(m_mapRoot);
            }
            string name = string.IsNullOrEmpty(mapName) ? state.ToString() : mapName;
            m_mapRoot = Instantiate(Resources.Load<GameObject>("World/" + name));
            m_mapRoot.name = name;
            EventManager.instance.Fire(EventManagerType.LoadSceneFinished);
        };
        cover.InitZheDangScene();
    }

    /// <summary>
    /// Readies the UI's common parts once the default UI is built. The code that needs them is
    /// not in this project, so nothing is readied yet.
    /// </summary>
    public void InitCom()
    {
    }

    /// <summary>
    /// Loads the role's base information view. The code that shows it is not in this project.
    /// </summary>
    public void LoadRoleBaseInfo()
    {
    }

    /// <summary>
    /// Loads the tutorial manager (UIPath's TutorialManage) under the UI root.
    /// </summary>
    public void LoadTutorialManage()
    {
        GlobalData.NewGameObject("TutorialManage", obj => GlobalData.AddChild(transform, obj.transform), true);
    }
}
