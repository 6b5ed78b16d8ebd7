/*
 * Tests the city wall views and city queues: the trap factory and its queue bar, free speed-ups
 * and the local reminders they save, the defence statistics list, quest text and state, and the
 * district marker. Each test instance starts a GameServer that writes its traffic into serverLog.
 * A test may change server.Seed before Login, which waits until the wall's maximum health is known
 * so city data is in place. DistrictMarkerShowsItsState works without logging in. Dispose stops
 * the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class CityTests : IDisposable
{
    readonly GameServer server;
    readonly List<string> serverLog = new List<string>();

    /// <summary>
    /// Logs in to a stand-in server in the test process whose seed the test may change first.
    /// </summary>
    public CityTests()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
        Frames.EnsureUI();
        server = Frames.StartServer(serverLog);
    }

    void Login()
    {
        // Waiting on the wall's maximum health holds the test back until the login has loaded city
        // data.
        Frames.Login(server, () => CUserWallManage.GetWallMaxHealth() > 0);
        Frames.Run(0.1f);
    }

    public void Dispose() { server.Stop(); }

    /// <summary>
    /// Root name of the trap factory view.
    /// </summary>
    const string Factory = "ViewCityWallTrapFactory(Clone)";

    [Fact]
    public void TrapFactoryShowsTheRunningTrapQueueUntilItEnds()
    {
        // The first seeded queue ends 3 s after login.
        server.Seed["queues"][0]["left"] = 3;
        Login();
        ViewCityWallTrapFactory.ShowViewCityWallTrapFactory(null);
        Frames.Run(0.1f);
        Assert.Equal("Traps: 20/500", Frames.Label(Factory + "/Top/TrapCapacity"));
        // The "no queue" hint stays hidden while a trap queue runs.
        Assert.False(Frames.Shown(Factory + "/Top/Label"));
        Transform bars = Frames.Find(Factory + "/Top/QueueParent").transform;
        Assert.Equal(1, bars.childCount);
        // A second may have passed since the login.
        Assert.Matches("^00:00:0[23]$", bars.GetChild(0).Find("Label").GetComponent<UILabel>().text);

        // Each HUD line is an object of its own: the end message shows once.
        var huds = new HashSet<UILabel>();
        // Collects every distinct "Traps ready" label while waiting up to 6 s for the bar to
        // leave.
        Assert.True(Frames.Until(() =>
        {
            huds.UnionWith(UIManager.Instance.m_anchorCenter.GetComponentsInChildren<UILabel>().Where(l => l.text == "Traps ready"));
            return bars.childCount == 0;
        }, 6f));
        // The condition never holds, so this runs the full 1.5 s, catching any end message that
        // shows late.
        Frames.Until(() => { huds.UnionWith(UIManager.Instance.m_anchorCenter.GetComponentsInChildren<UILabel>().Where(l => l.text == "Traps ready")); return false; }, 1.5f);
        Assert.Single(huds);
        Frames.Click(Factory + "/Btn_Close");
        Assert.False(Frames.Shown(Factory));

        // Shown again with no running trap queue: the hint and no bar.
        ViewCityWallTrapFactory.ShowViewCityWallTrapFactory(null);
        Assert.True(Frames.Shown(Factory + "/Top/Label"));
        Assert.Equal(0, bars.childCount);
        ViewCityWallTrapFactory.CloseViewCityWallTrapFactory();
    }

    static string Reminders()
    {
        // Reminders are kept as a JSON array in PlayerPrefs under the user id followed by
        // "_push_local_cache".
        return PlayerPrefs.GetString(GlobalData.m_userInfo.userID + "_push_local_cache");
    }

    [Fact]
    public void FreeSpeedUpUpdatesTheQueueAndItsReminder()
    {
        Login();
        // Clears the recorded platform calls so only those caused by this speed-up are checked.
        AndroidJavaObject.Calls.Clear();
        QueueListManage.SendQueFreeSpeedUp(3003);
        // One request at a time: this one is not sent while the first waits for its reply.
        QueueListManage.SendQueFreeSpeedUp(3002);
        // The reminder is written only once the reply arrives, so this also waits for the first
        // request's answer.
        Assert.True(Frames.Until(() => Reminders() != ""));
        Assert.Single(serverLog, l => l.StartsWith("<- FREE_SPEED_UP"));
        JsonData reminders = JsonMapper.ToObject(Reminders());
        Assert.Equal(1, reminders.Count);
        Assert.Equal("7001", (string)reminders[0]["pushType"]);
        Assert.Equal("Your research is done", (string)reminders[0]["message"]);
        // The reminder's endTime is the queue's new finishTime, and its remaining time is now
        // between 1400 and 1500 s.
        Assert.Equal(QueueListManage.SearchQueueByID(3003).m_userQueue.finishTime, (long)reminders[0]["endTime"]);
        Assert.InRange(QueueListManage.SearchQueueByID(3003).m_leftTime, 1400, 1500);
        // The reminder is also handed to the push service adapter's initLocalNotifyOnceSet.
        Assert.Contains(AndroidJavaObject.Calls, c => c.StartsWith("com.zalvevex.hcg.adapter.PushServiceAdapter.initLocalNotifyOnceSet("));

        // With the first reply in, this request is sent. The training queue ends, a toast names
        // the troops, and the reminders still hold one entry.
        QueueListManage.SendQueFreeSpeedUp(3002);
        // The toast may still show an earlier test's message: wait for this one.
        Assert.True(Frames.Until(() => Frames.Shown("ViewMessagePanel(Clone)/MessageItem(Clone)")
            && Frames.Label("ViewMessagePanel(Clone)/MessageItem(Clone)/MessageLabel") == "Trained Footman x50"));
        Assert.Empty(QueueListManage.GetQueueList(PROCESS_TYPE.PROCESS_TYPE_Army_Training));
        Assert.Equal(1, JsonMapper.ToObject(Reminders()).Count);
    }

    [Fact]
    public void DefenceStatisticsListTheWallAndTraps()
    {
        Login();
        // On the fresh view first: a building with no building_des row gives no rows.
        var errors = new List<string>();
        // Collects logged messages so the missing-row error can be checked.
        Application.LogCallback onLog = (text, stack, type) => errors.Add(text);
        Application.logMessageReceived += onLog;
        ViewCityDefenceStatistics.ShowCityWallStatistics(new BuildTempData { m_buildID = 999901 });
        Application.logMessageReceived -= onLog;
        Assert.Contains("m_buildingDesData == null", errors);
        // Even without a building_des row, the list still has two children.
        Assert.Equal(2, Frames.Find("ViewCityDefenceStatistics(Clone)/List").transform.childCount);
        ViewCityDefenceStatistics.CloseCityWallStatistics();

        ViewCityDefenceStatistics.ShowCityWallStatistics(new BuildTempData { m_buildID = 200105 });
        Transform list = Frames.Find("ViewCityDefenceStatistics(Clone)/List").transform;
        // Only active children count. Title rows give their Label text, and other rows give
        // "Des1=Des2".
        var rows = list.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name == "Title(Clone)"
            ? t.Find("Label").GetComponent<UILabel>().text
            : t.Find("Des1").GetComponent<UILabel>().text + "=" + t.Find("Des2").GetComponent<UILabel>().text).ToArray();
        Assert.Equal(new[] { "Wall", "Wall strength=800/1000", "Traps=20/500", "Defending heroes=1/3", "Damaged traps=5/500",
            "Trap bonus", "Trap building speed=25%", "Trap building time=-20.0%", "Trap list", "Rolling stones=20",
            "Trap repair", "Rolling stones=5" }, rows);
        ViewCityDefenceStatistics.CloseCityWallStatistics();
    }

    [Fact]
    public void QuestTextTitleAndState()
    {
        // The first seeded queue ends 2 s after login, which ends the quest's OnGoing state.
        server.Seed["queues"][0]["left"] = 2;
        Login();
        QuestClientData quest = TableTool.GetTableDataRow<QuestClientData>(220001);
        Assert.Equal("Build Rolling stones x20", quest.Descript());
        Assert.Equal("Build", quest.MissionTitle());
        Assert.Equal(MissionState.OnGoing, quest.GetMissionState());
        // Once the queue is over, the quest state becomes None within 4 s.
        Assert.True(Frames.Until(() => quest.GetMissionState() == MissionState.None, 4f));
        // A type-42 quest whose pve row is missing keeps its raw text.
        Assert.Equal("Explore {0}", TableTool.GetTableDataRow<QuestClientData>(420001).Descript());
    }

    [Fact]
    public void DistrictMarkerShowsItsState()
    {
        ViewCityArea area = null;
        // The view is handed over through the callback, which runs before the 0.1 s step ends.
        ViewCityArea.ShowCityArea(c => area = (ViewCityArea)c);
        Frames.Run(0.1f);
        Transform btn = area.transform.Find("Btn");
        Assert.True(btn.Find("Lock").gameObject.activeSelf);
        Assert.False(btn.Find("Battle").gameObject.activeSelf);
        // A click on the locked marker, with no target set yet, has no effect.
        btn.gameObject.SendMessage("OnClick");
        bool clicked = false;
        // Once a target is set, the marker in the CanUnLock state calls the given action when
        // clicked.
        area.SetTarget(TableTool.GetTableDataRow<CityAreaData>(1), EmCityAreaState.CanUnLock, () => clicked = true, null);
        area.UpdateState(EmCityAreaState.CanUnLock);
        Assert.True(btn.Find("Battle").gameObject.activeSelf);
        Assert.False(btn.Find("Lock").gameObject.activeSelf);
        btn.gameObject.SendMessage("OnClick");
        Assert.True(clicked);
        area.UpdateState(EmCityAreaState.Battle);
        // In the Battle state the button is disabled.
        Assert.False(btn.GetComponent<UIButton>().isEnabled);
        // Shown anew, the marker keeps its last state; out of the Battle state the button works again.
        area.gameObject.SetActive(false);
        area.gameObject.SetActive(true);
        Assert.False(btn.Find("Battle").gameObject.activeSelf);
        area.UpdateState(EmCityAreaState.Unlock);
        Assert.True(btn.GetComponent<UIButton>().isEnabled);
        UnityEngine.Object.Destroy(area.gameObject);
    }
}
