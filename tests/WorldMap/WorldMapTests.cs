/*
 * Runs the kingdom map scene against a GameServer started in this process, whose log lines are
 * gathered into serverLog. Each test is logged in by the constructor, opens the map, and checks
 * its pooled objects under the "Kindom" root, the head labels in the UI pool, taps on the map, or
 * a march row. Waiting is done by stepping frames with Frames.Until or Frames.Run until a
 * condition or a time is reached. Dispose tears down the map and the server after each test, so
 * every test starts logged in with no map open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using world;
using Xunit;

/// <summary>
/// The kingdom map, logged in to a stand-in server in the test process.
/// </summary>
public class WorldMapTests : IDisposable
{
    /// <summary>
    /// A test may change server.Seed before opening the map to change what the server answers, as
    /// the monster test does with deadTime.
    /// </summary>
    readonly GameServer server;
    /// <summary>
    /// Tests look for exact entries in this list, such as a request line or the WORLD_MAP_INFO
    /// summary.
    /// </summary>
    readonly List<string> serverLog = new List<string>();

    /// <summary>
    /// The order matters: tables and language before the UI, and the server before the login, which
    /// uses it.
    /// </summary>
    public WorldMapTests()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
        Frames.EnsureUI();
        server = Frames.StartServer(serverLog);
        Frames.Login(server, () => true);
    }

    /// <summary>
    /// The map root is destroyed if a test opened it. A few frames then run before the server
    /// stops.
    /// </summary>
    public void Dispose()
    {
        GameObject map = GameObject.Find("Kindom");
        if (map != null) UnityEngine.Object.DestroyImmediate(map);
        Frames.Run(0.05f);
        server.Stop();
    }

    /// <summary>
    /// If no "Kindom" object exists, Find gives null and reading transform throws, so call this
    /// only with the map open.
    /// </summary>
    static Transform Map(string path) { return GameObject.Find("Kindom").transform.Find(path); }

    /// <summary>
    /// Only children active themselves are counted, so pooled objects that are parked inactive are
    /// left out.
    /// </summary>
    static List<string> Shown(Transform parent) { return parent.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToList(); }

    static Transform Heads { get { return UIManager.Instance.transform.Find("WorldMapHeadObjPool(Clone)"); } }

    static string Head(string head, string label)
    {
        // First throws if no active head has that name, which fails the test at once.
        Transform h = Heads.Cast<Transform>().First(t => t.gameObject.activeSelf && t.name == head + "(Clone)");
        return h.Find(label).GetComponent<UILabel>().text;
    }

    void OpenMap()
    {
        // The map is opened only if it is not already open. The wait ends when five pooled points
        // are shown, matching the server's five points, and then 0.1 s more runs so the heads can
        // update.
        if (GameObject.Find("Kindom") == null) UIManager.Instance.ChangeToMap("Kindom", EmSceneState.Kindom, true);
        Assert.True(Frames.Until(() => GameObject.Find("Kindom") != null && Shown(Map("ObjPool")).Count == 5));
        Frames.Run(0.1f);
    }

    static void Tap()
    {
        // Press and release are queued at the same screen point. The wait ends once the queued
        // pointer has been used.
        Input.QueuePointer(new Vector2(640, 360), new Vector2(640, 360), 1);
        Assert.True(Frames.Until(() => !Input.PointerQueued));
    }

    [Fact]
    public void TheKingdomMapShowsTheGroundAndThePointsAroundTheCityWithTheirHeads()
    {
        // The ground and its scenery come first; the points once the view has stood still.
        UIManager.Instance.ChangeToMap("Kindom", EmSceneState.Kindom, true);
        // The wait is for the two scenery tiles, and by then no map info request has been sent
        // yet.
        Assert.True(Frames.Until(() => GameObject.Find("Kindom") != null && Shown(Map("TilePool")).Count(n => n == "Sur(Clone)") == 2));
        Assert.DoesNotContain(serverLog, l => l.StartsWith("<- WORLD_MAP_INFO"));
        OpenMap();
        Assert.Equal(EmSceneState.Kindom, UIManager.Instance.UiState);
        Assert.Contains("WORLD_MAP_INFO 200,400 -> 5 points", serverLog);
        Assert.Equal(new[] { "m101(Clone)", "m101(Clone)", "nongchang(Clone)", "wonder(Clone)", "zhucheng_2(Clone)" }, Shown(Map("ObjPool")).OrderBy(n => n));
        // Desert everywhere; the two scenery tiles are under points now.
        List<string> tiles = Shown(Map("TilePool"));
        Assert.Equal(new[] { "Desert(Clone)" }, tiles.Distinct());
        // Two monster heads go with the two m101 points.
        Assert.Equal(2, Shown(Heads).Count(n => n == "MonsterHeadObj(Clone)"));
        Assert.Equal("Goblin", Head("MonsterHeadObj", "Info/Name"));
        Assert.Equal("Lv.5", Head("MonsterHeadObj", "Info/Level"));
        Assert.Equal("80%", Head("MonsterHeadObj", "Info/Hp"));
        Assert.Equal("3", Head("ResHeadObj", "Level"));
        Assert.Equal("[AB]Great Wonder", Head("WonderHeadObj", "Name"));
        // An hour from the server's first answer, by the client's clock (whole seconds at the login).
        Assert.Matches(@"^Ends in (00:59:5\d|01:00:0[01])$", Head("WonderHeadObj", "Timer"));

        // The own city's head carries the flag, which can be hidden.
        Transform flag = Heads.Find("MyCityHeadObj(Clone)/Flag");
        // After Hide, activeSelf is false, so Hide turns off the Flag object itself, not a parent.
        Assert.True(flag.gameObject.activeInHierarchy);
        MyCityFlag.Hide();
        Assert.False(flag.gameObject.activeSelf);
    }

    [Fact]
    public void AMonsterWhoseTimeRunsOutLeavesTheMapAndItsSceneryComesBack()
    {
        // The third seeded world point gets a deadTime of 2 before the map opens. The wait of up
        // to 4 s is for one of the two m101 points to be gone.
        server.Seed["worldPoints"][2]["deadTime"] = 2;
        OpenMap();
        Assert.True(Frames.Until(() => Shown(Map("ObjPool")).Count(n => n == "m101(Clone)") == 1, 4f));
        Assert.Equal(1, Shown(Heads).Count(n => n == "MonsterHeadObj(Clone)"));
        Assert.Equal("Sur(Clone)", Shown(Map("TilePool")).Single(n => n != "Desert(Clone)"));
        // The expired point's cache entry is removed, while the other point's entry stays.
        Assert.False(LoadBigMapInfo.HasCacheData(202, 402));
        Assert.True(LoadBigMapInfo.HasCacheData(204, 404));
    }

    [Fact]
    public void ATapOpensThePointUnderItOnceWithinItsLockoutAndNotThroughTheUI()
    {
        OpenMap();
        // The ground point under the screen's centre is a world point on the ground (y = 0).
        Vector3 ground = TileCal45.Instance.PointMapPosition(new Vector2(0.5f, 0.5f));
        Assert.Equal(TileCal45.Instance.GetCenterV2(), new Vector2(ground.x, ground.z));
        Assert.Equal(0f, ground.y, 3);
        Transform select = Map("TiledMap/SelectTilePos"), select4 = Map("TiledMap/SelectTilePos4");
        Tap();
        Assert.Equal(1, CPointInfo.OpenPoint.pointType);
        Assert.True(select.gameObject.activeSelf);

        // A second tap within 0.6 s is dropped; after it the taps count again.
        CPointInfo.Clear();
        Tap();
        Assert.Null(CPointInfo.OpenPoint);
        Frames.Run(0.7f);
        Tap();
        Assert.NotNull(CPointInfo.OpenPoint);

        // An empty tile two rows under a wonder opens the wonder, with the 4-tile marker.
        WorldMap.Instance.MoveScreenToPointXY(200, 392);
        Frames.Run(0.7f);
        Tap();
        Assert.Equal(new[] { 200, 394, 7 }, new[] { CPointInfo.OpenPoint.x, CPointInfo.OpenPoint.y, CPointInfo.OpenPoint.pointType });
        Assert.True(select4.gameObject.activeSelf);
        Assert.False(select.gameObject.activeSelf);

        // A tap on a UI widget does not reach the map.
        var ui = new GameObject("UITest");
        ui.AddComponent<UICamera>();
        var button = new GameObject("Button");
        button.transform.SetParent(ui.transform, false);
        button.AddComponent<UIWidget>().width = 200;
        button.GetComponent<UIWidget>().height = 200;
        button.AddComponent<BoxCollider>();
        Frames.Run(0.7f);
        CPointInfo.Clear();
        Tap();
        UnityEngine.Object.DestroyImmediate(ui);
        Assert.Null(CPointInfo.OpenPoint);
    }

    [Fact]
    public void AGatheringMarchRowShowsItsTargetAndTurnsBetweenTimeAndGatheredAmount()
    {
        // Times are set from server time. endTime is now + 400, so the timer starts near 400 s,
        // that is 00:06:40, and the regex allows 00:06:3x to 00:06:4x.
        int now = (int)GlobalData.GetServerTimeSecond();
        var march = new UserMarchInfo
        {
            marchInfo = new MarchInfo
            {
                marchId = 7, marchType = (int)ArmyType.ARMY_OCCUPY, state = (int)EmMarchState.GATHERING, startTime = now - 100, endTime = now + 400,
                startPoint = new common.Position { x = 200, y = 400 }, target = new common.Position { x = 196, y = 404 },
            },
            targetType = (int)WorldPointType.RESOURCE, itemId = 101, gatherSpeed = 7200, armyLoad = 1000, gatherStartTime = now - 100,
        };
        // The 500 troops here are what the row shows as "Troops:500".
        march.army.Add(new MarchArmy { armyNum = 500 });
        var row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("March/MarchInfoItem"), UIManager.Instance.m_anchorCenter.transform);
        row.GetComponent<MarchInfoItem>().Init(march);
        Frames.Run(0.1f);
        Func<string, string> label = path => row.transform.Find(path).GetComponent<UILabel>().text;
        Assert.Equal("Gathering", label("Lab_Type"));
        Assert.Equal("Troops:500", label("Lab_Num"));
        Assert.Equal("To:Farm Lev.3(X:196 Y:404)", label("Lab_To"));
        Assert.Matches(@"^Gathering: 00:06:[34]\d$", label("Lab_Timer"));
        // Within 4 s the label switches from the timer to the gathered amount.
        Assert.True(Frames.Until(() => label("Lab_Timer").StartsWith("Gathered"), 4f));
        // 2 a second since gathering began 100 s before the test's start.
        int gathered = int.Parse(System.Text.RegularExpressions.Regex.Match(label("Lab_Timer"), @"^Gathered:(\d+)/1,000$").Groups[1].Value);
        Assert.InRange(gathered, 200, 200 + 2 * ((int)GlobalData.GetServerTimeSecond() - now + 1));

        // The button's OnClick is sent straight to it. The march state must become RETURNING, and
        // the server must log the return request for march 7.
        row.transform.Find("Btn_BackHome").SendMessage("OnClick");
        Assert.True(Frames.Until(() => march.marchInfo.state == (int)EmMarchState.RETURNING));
        Assert.Contains("<- MARCH_RETURN_HOME #2 marchId=7", serverLog);
        UnityEngine.Object.Destroy(row);
    }
}
