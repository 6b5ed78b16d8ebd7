/*
 * xUnit tests that open the game's alliance views, click through them frame by frame and check the
 * labels they show, the requests a local game server receives and the player's global role data. A
 * new instance, and with it a fresh server and login, is built for each test, and Dispose stops
 * that server and destroys the alliance views it left, so tests do not see each other's screens.
 * The server writes into the shared log, where Sent counts lines starting "<- cmd #" and Answered
 * waits for "-> cmd #" lines. Tests keep the order open, click, Answered, then Sent, so a request
 * is counted only after it has been answered and read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using alliance;
using UnityEngine;
using Xunit;

/// <summary>
/// The alliance views against the stand-in game server in the test process, logged in as its seed
/// player (10001 "Lord", rank 4 in alliance 7).
/// </summary>
public class AllianceTests : System.IDisposable
{
    /// <summary>
    /// Passed to Frames.StartServer, which fills it. Both readers lock the list itself, so any
    /// writer must lock the same object.
    /// </summary>
    readonly List<string> log = new List<string>();
    GameServer server;
    /// <summary>
    /// The label of the first item in the notice panel; tests read it after an action to see the
    /// short message it produced.
    /// </summary>
    const string Toast = "ViewMessagePanel(Clone)/MessageItem(Clone)/MessageLabel";
    /// <summary>
    /// The confirmation dialog; tests read its Lab_Content and press Btn_Sure or Btn_Cancel.
    /// </summary>
    const string Sure = "ViewSureOption(Clone)";

    /// <summary>
    /// xUnit makes a new instance for each test, so tables, the English language setting, the UI
    /// root and a fresh login are set up before every test.
    /// </summary>
    public AllianceTests()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
        Frames.EnsureUI();
        Login();
    }

    /// <summary>
    /// Stops the previous server, if any, so a second call starts again from the server's seed
    /// data, which LeaveAndDisband needs after leaving. A new controller is installed before
    /// logging in, and the login waits until that controller reports 2 valid helps, a count that
    /// only the seeded data gives it.
    /// </summary>
    void Login()
    {
        if (server != null) server.Stop();
        server = Frames.StartServer(log);
        GlobalData.RoleData.LMAlianceControler = new LMAlianceController();
        Frames.Login(server, () => GlobalData.RoleData.LMAlianceControler.GetValidHelpCount() == 2);
    }

    /// <summary>
    /// The views this test opened go, so the next test makes them anew.
    /// </summary>
    public void Dispose()
    {
        server.Stop();
        // The children are copied into a list first, because DestroyImmediate takes each view out
        // of the parent while the loop is still walking it. Only views whose names begin with LM,
        // ViewLeague or ViewJoin are removed; the rest of the UI stays up for the next test.
        foreach (Transform view in UIManager.Instance.m_anchorCenter.transform.Cast<Transform>().ToList())
            if (view.name.StartsWith("LM") || view.name.StartsWith("ViewLeague") || view.name.StartsWith("ViewJoin"))
                Object.DestroyImmediate(view.gameObject);
    }

    /// <summary>
    /// Shows the view registered under id through UINodeManager and returns its component T, so a
    /// test can call the view's setup methods directly.
    /// </summary>
    static T Open<T>(UIMANAGE_MUTEX id) where T : Component { return UINodeManager.Instance.ShowUINodes<T>(id); }

    /// <summary>
    /// How many requests of cmd the server got with all these fields.
    /// </summary>
    int Sent(string cmd, params string[] fields)
    {
        // The " #" after cmd keeps LM_GIFT_OPEN from being counted as LM_GIFT, and the leading
        // space on each field makes it match a whole field name. With no fields, All is true, so
        // Sent("LM_KICK_USER") counts every kick request.
        lock (log) return log.Count(l => l.StartsWith("<- " + cmd + " #") && fields.All(f => l.Contains(" " + f)));
    }

    /// <summary>
    /// Runs frames until the server has answered cmd n times, and the client has read the answer.
    /// </summary>
    void Answered(string cmd, int n = 1)
    {
        // The answer count covers the whole test, so a second wait on the same command passes n =
        // 2, not 1. If Until returns false, the assertion fails instead of the test hanging. The
        // 0.2 s of frames that follow let the client handle the reply before the test checks the
        // screen.
        Assert.True(Frames.Until(() => { lock (log) return log.Count(l => l.StartsWith("-> " + cmd + " #")) >= n; }));
        Frames.Run(0.2f);
    }

    /// <summary>
    /// Sets the input's value directly, with no key events, before the test presses the dialog's
    /// confirm button.
    /// </summary>
    static void Type(string path, string text) { Frames.Find(path).GetComponent<UIInput>().value = text; }

    [Fact]
    public void DiplomacyBoardListsAndPosts()
    {
        // Alliance 7 is the seed player's own, so the first board request carries allianceId=7.
        Open<LMAlianceDiplomatic>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceDiplomatic).SetInistData(7);
        Answered("LM_GET_ALIANCE_Diplomatic");
        Assert.Equal(1, Sent("LM_GET_ALIANCE_Diplomatic", "allianceId=7"));
        const string board = "LMAlianceDiplomatic(Clone)/";
        Frames.Click(board + "m_OkChangCliack");
        Frames.Click(board + "m_InPut");
        Type("ViewInputStr(Clone)/Input", "Truce");
        Frames.Click("ViewInputStr(Clone)/Btn_Sure");
        // Posting makes the board load again, so this waits for the second GET answer, and the
        // POST is counted only once.
        Answered("LM_GET_ALIANCE_Diplomatic", 2);
        Assert.Equal(1, Sent("LM_POST_ALIANCE_Diplomatic", "allianceId=7", "strParam=Truce"));

        // Each row's name, nickname and text labels are joined in grid order; the posted Truce row
        // appears with the player's [ABC]Alpha tag and the name Lord.
        var rows = Frames.Find(board + "m_ScrollView/m_gridTr").transform.Cast<Transform>().Select(row =>
            string.Join(" / ", new[] { "Lab_AlianceName", "Lab_AlianceNickName", "Lab_AlianceMain" }.Select(l => row.Find(l).GetComponent<UILabel>().text)));
        Assert.Equal(new[] { "[BBB]Beta / Ash / Peace?", "[ABC]Alpha / Lord / Truce" }, rows);
        const string row0 = board + "m_ScrollView/m_gridTr/m_AlianceItemCopy(Clone)/";
        // The expected text goes through the same TimeUtil conversion as the view, so the check
        // holds in any local time zone.
        Assert.Equal(TimeUtil.ConverIntToDateTime(1700000000).ToString("yyyy/MM/dd HH:mm"), Frames.Label(row0 + "Lab_Time"));
        // Pressing the alliance button in a row opens that alliance's public view.
        Frames.Click(row0 + "Aliance_btn");
        Assert.True(Frames.Shown("LMAliancePublic(Clone)"));
    }

    [Fact]
    public void RankPanelsAndRecruitment()
    {
        var panel = Open<LMAlianceFunction>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction);
        panel.SetAlianceLeve(LMAlianceController_Leve.Five_Leve);
        // Five_Leve shows only the fifth of the five panels, P5.
        Assert.Equal(new[] { false, false, false, false, true }, panel.Panels.Select(p => p.activeSelf));
        const string zhaomu = "LMAlianceFunction(Clone)/P5/AlianceZhaomu";
        Assert.Equal("Approval needed", Frames.Label(zhaomu + "/m_zhaomu_type"));
        // The first click, while the label reads Approval needed, sends intParam=0 and turns it to
        // Open to all; the second click sends 1 and turns it back.
        Frames.Click(zhaomu);
        Answered("LM_CHANGE_ZHAOMU");
        Assert.Equal(1, Sent("LM_CHANGE_ZHAOMU", "intParam=0"));
        Assert.Equal("Open to all", Frames.Label(zhaomu + "/m_zhaomu_type"));
        Frames.Click(zhaomu);
        Answered("LM_CHANGE_ZHAOMU", 2);
        Assert.Equal(1, Sent("LM_CHANGE_ZHAOMU", "intParam=1"));
        Assert.Equal("Approval needed", Frames.Label(zhaomu + "/m_zhaomu_type"));

        panel.SetAlianceLeve(LMAlianceController_Leve.Four_Leve);
        // Not_set changes no panel, so the P4 shown for Four_Leve stays the only one visible.
        panel.SetAlianceLeve(LMAlianceController_Leve.Not_set);
        Assert.Equal(new[] { false, false, false, true, false }, panel.Panels.Select(p => p.activeSelf));
    }

    [Fact]
    public void SloganLanguageAndEmblem()
    {
        Open<LMAlianceFunction>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction).SetAlianceLeve(LMAlianceController_Leve.Five_Leve);
        Frames.Click("LMAlianceFunction(Clone)/P5/m_ChangeBiaoyu");
        Type("ViewInputName(Clone)/Input", "Onward");
        Frames.Click("ViewInputName(Clone)/Btn_Sure");
        Answered("LM_CHANGE_ALLIANCE_Slogn");
        Assert.Equal(1, Sent("LM_CHANGE_ALLIANCE_Slogn", "strParam=Onward"));
        // The slogan goes through the name-input dialog, then the toast confirms it and the role
        // data holds the new text.
        Assert.Equal("Changed", Frames.Label(Toast));
        Assert.Equal("Onward", GlobalData.RoleData.my_AllianceUserInfo.slogan);

        Frames.Click("LMAlianceFunction(Clone)/P5/m_ChangAlianc_langue");
        // Picking Lang_2 sends language=2 and closes the language picker.
        Frames.Click("LMAlianceLangueMgr(Clone)/Lang_2");
        Answered("LM_CHANGE_ALIANCE_LANGE");
        Assert.Equal(1, Sent("LM_CHANGE_ALIANCE_LANGE", "language=2"));
        Assert.Equal("Language changed", Frames.Label(Toast));
        Assert.False(Frames.Shown("LMAlianceLangueMgr(Clone)"));

        Frames.Click("LMAlianceFunction(Clone)/P5/m_ChangHuizhang");
        // Typed as "2315", the code is expected to reach the server as logoBase=3, logoColor=2 and
        // logoTotem=15.
        Type("LMAlianceIcon(Clone)/Code", "2315");
        Frames.Click("LMAlianceIcon(Clone)/OK");
        Answered("LM_CHANGE_ALICNE_HUIZHANG");
        Assert.Equal(1, Sent("LM_CHANGE_ALICNE_HUIZHANG", "logoBase=3 logoColor=2 logoTotem=15"));
        Assert.Equal("Changed", Frames.Label(Toast));
    }

    [Fact]
    public void RenameItemIsBoughtAndUsed()
    {
        Open<LMAlianceFunction>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction).SetAlianceLeve(LMAlianceController_Leve.Five_Leve);
        // With this flag false, buying with gold asks for confirmation first, so the test presses
        // the Sure dialog after Btn_Buy.
        GlobalData.DontPopSureOperationWithGold = false;
        Frames.Click("LMAlianceFunction(Clone)/P5/m_changAlianceName");
        const string use = "ViewUseItemOption(Clone)/";
        Assert.Equal("Use item", Frames.Label(use + "Lab_Title"));
        Assert.Equal("Renames the alliance 1 time", Frames.Label(use + "Lab_Desc"));
        // The player owns none of the rename item, so Use is disabled and only buying at 300 is
        // possible.
        Assert.Equal("0", Frames.Label(use + "Lab_Count"));
        Assert.False(Frames.Find(use + "Btn_Use").GetComponent<UIButton>().isEnabled);
        Assert.Equal("300", Frames.Label(use + "Btn_Buy/Lab_Price"));
        Frames.Click(use + "Btn_Buy");
        Frames.Click(Sure + "/Btn_Sure");
        Answered("ITEM_USE");
        // Buying and using go out together as one ITEM_USE with buy=true.
        Assert.Equal(1, Sent("ITEM_USE", "item.itemId=200015", "buy=true"));
    }

    [Fact]
    public void LeaveAndDisband()
    {
        var panel = Open<LMAlianceFunction>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction);
        panel.SetAlianceLeve(LMAlianceController_Leve.Four_Leve);
        Frames.Click("LMAlianceFunction(Clone)/P4/m_OutAliance_Btn4");
        Assert.Equal("Leave the alliance?", Frames.Label(Sure + "/Lab_Content"));
        // Leaving asks twice: the same question appears again after the first confirmation, and
        // only the second one acts.
        Frames.Click(Sure + "/Btn_Sure");
        Assert.Equal("Leave the alliance?", Frames.Label(Sure + "/Lab_Content"));
        Frames.Click(Sure + "/Btn_Sure");
        // The view closes and the player's alliance info is cleared before the server has
        // answered, since these are checked before Answered.
        Assert.False(Frames.Shown("LMAlianceFunction(Clone)"));
        Assert.Null(GlobalData.RoleData.my_AllianceUserInfo);
        Answered("LM_LEAVE_ALLIANCE");
        // Leaving also sends a system chat message, SYS_1_ followed by the player's name.
        Assert.Equal(1, Sent("CHAT_SEND", "channel=0 msg=SYS_1_Lord"));
        Assert.Equal(1, Sent("LM_LEAVE_ALLIANCE", "allianceId=7"));
        // Once the answer arrives, a new confirmation box reports the result and is closed here.
        Assert.Equal("You have left the alliance", Frames.Label(Sure + "/Lab_Content"));
        Frames.Click(Sure + "/Btn_Sure");

        // Only the leader may disband: the server refuses rank 4, and the alliance stays.
        Login();
        foreach (int rank in new[] { 4, 5 })
        {
            // The server's seed rank is changed between rounds, and the server decides from it
            // whether to allow disbanding.
            server.Seed["alliance"]["rank"] = rank;
            Open<LMAlianceFunction>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction).SetAlianceLeve(LMAlianceController_Leve.Five_Leve);
            Frames.Click("LMAlianceFunction(Clone)/P5/m_ClearAliance_Btn");
            Assert.Equal("Disband the alliance?", Frames.Label(Sure + "/Lab_Content"));
            Frames.Click(Sure + "/Btn_Sure");
            Assert.False(Frames.Shown("LMAlianceFunction(Clone)"));
            // The answer count is cumulative: rank 4 waits for the 1st answer and rank 5 for the
            // 2nd.
            Answered("LM_CLEAR_ALLIANCE", rank - 3);
            // The alliance info stays only after rank 4's refused request and is cleared after
            // rank 5's.
            Assert.Equal(rank == 4, GlobalData.RoleData.my_AllianceUserInfo != null);
        }
        Assert.Equal(2, Sent("LM_CLEAR_ALLIANCE", "allianceId=7"));
    }

    /// <summary>
    /// Hands the gifts to the view, then sets up the pool; in GiftsOpenAndClear, level 3, 120 exp,
    /// 2 and two gifts show as Lv.3, 120/200, 2/6 and Gifts: 2/20.
    /// </summary>
    LMAlianceGift OpenGifts(int giftExp, params AllianceGift[] gifts)
    {
        var view = Open<LMAlianceGift>(UIMANAGE_MUTEX.UIMANAGE_LMGift);
        view.SetAllianceGifts(gifts.ToList());
        view.InitLMAlicanceGift(3, giftExp, 2, gifts.Length, 1);
        return view;
    }

    [Fact]
    public void GiftsOpenAndClear()
    {
        // Expiry times are set relative to the server clock that the countdowns read, so the test
        // does not depend on the machine's clock.
        int t = (int)GlobalData.GetServerTimeSecond();
        OpenGifts(120, new AllianceGift { id = 501, giftId = 1, packageId = 1, expireTime = t + 3600 },
            new AllianceGift { id = 502, giftId = 2, packageId = 1, openFlag = 1, itemId = 220003, itemCount = 2, expireTime = t - 60 });
        // 1.2 s of frames lets the countdown tick, so 3600 s shows as 00:59:5x.
        Frames.Run(1.2f);
        const string view = "LMAlianceGift(Clone)/", item0 = view + "loopScrollView/grid/Item_0/", item1 = view + "loopScrollView/grid/Item_1/";
        Assert.Equal(new[] { "Lv.3", "120/200", "2/6", "Gifts: 2/20" }, new[] { "GiftPackLev", "LevValueLabel", "GetGiftNeedLabel", "MaxGiftNumLabel" }.Select(l => Frames.Label(view + l)));
        Assert.True(Frames.Shown(item0 + "getBtn"));
        Assert.StartsWith("00:59:5", Frames.Label(item0 + "timeLable"));
        Assert.True(Frames.Shown(item1 + "delBtn"));
        // An opened gift that has expired shows its item and count, a +1 key and Expired, and can
        // only be deleted.
        Assert.Equal(new[] { "Shieldx2", "+1", "Expired" }, new[] { "GiftNumber", "KeyNumber", "gotLabel" }.Select(l => Frames.Label(item1 + l)));

        Frames.Click(item0 + "getBtn");
        Answered("LM_GIFT_OPEN");
        Assert.Equal(1, Sent("LM_GIFT_OPEN", "longParam=501"));
        Assert.True(Frames.Shown(item0 + "delBtn"));
        Assert.Equal("Opened", Frames.Label(item0 + "gotLabel"));
        Assert.Equal("3/6", Frames.Label(view + "GetGiftNeedLabel"));
        // Opening gift 501 moves its row to the opened layout, raises the keys from 2/6 to 3/6 and
        // the pool exp from 120 to 170.
        Assert.Equal("170/200", Frames.Label(view + "LevValueLabel"));

        Frames.Click(item1 + "delBtn");
        Answered("LM_GIFT_CLEAR");
        Assert.Equal(1, Sent("LM_GIFT_CLEAR", "longParam=502"));
        // Deleting one gift sends its id; the Clear-all button then sends isImmediately=true,
        // which is the 2nd LM_GIFT_CLEAR answer, and empties the grid.
        Assert.False(Frames.Shown(item1));
        Frames.Click(view + "ClearGiftsBtn");
        Answered("LM_GIFT_CLEAR", 2);
        Assert.Equal(1, Sent("LM_GIFT_CLEAR", "isImmediately=true"));
        Assert.False(Frames.Shown(item0));
    }

    [Fact]
    public void GiftPoolLevelsUpOnlyPastTheNeedAndOneLevelANotice()
    {
        OpenGifts(120);
        Frames.Run(0.1f);
        const string view = "LMAlianceGift(Clone)/";
        // Each step is {exp in the notice, expected level, expected need}. At 200 the pool is
        // exactly at level 3's need of 200 and stays at Lv.3 showing 200/200. At 700 it moves up
        // one level only, carrying 500 over against level 4's need of 300.
        foreach (var step in new[] { new[] { 200, 3, 200 }, new[] { 700, 4, 300 } })
        {
            var notice = new MemoryStream();
            ProtoBuf.Serializer.Serialize(notice, new AllianceGiftNotice { giftKeyAmount = 2, giftExp = step[0] });
            // The notice is serialized with protobuf and fed straight into the client's push
            // handler, as if it had come over the socket.
            Network.PlayerNetwork.OnPush((int)Network.TcpServerGameCmds.LM_GIFT_NOTICE, new Network.SocketConnectEventArgs { bytesData = notice.ToArray(), bytesSize = (int)notice.Length });
            Assert.Equal("Lv." + step[1], Frames.Label(view + "GiftPackLev"));
            Assert.Equal((step[1] == 3 ? 200 : 500) + "/" + step[2], Frames.Label(view + "LevValueLabel"));
        }
    }

    [Fact]
    public void GiftCountdownShowsDaysOnlyWhenThereAreAny()
    {
        int t = (int)GlobalData.GetServerTimeSecond();
        OpenGifts(120, new AllianceGift { id = 1, giftId = 1, packageId = 1, expireTime = t + 90063 }, new AllianceGift { id = 2, giftId = 2, packageId = 1, expireTime = t + 3663 },
            new AllianceGift { id = 3, giftId = 3, packageId = 1, expireTime = t + 2 });
        Frames.Run(1.2f);
        // 90063 s is 1 day plus 3663 s, so after about a second the label starts with a day field,
        // "1:01:01:0".
        Assert.StartsWith("1:01:01:0", Frames.Label("LMAlianceGift(Clone)/loopScrollView/grid/Item_0/timeLable"));
        // 3663 s is 1 h 1 min 3 s; with no whole day left, the label has no day field at all.
        Assert.Matches("^01:01:0\\d$", Frames.Label("LMAlianceGift(Clone)/loopScrollView/grid/Item_1/timeLable"));
        // A countdown that ends redraws its row in the opened layout.
        const string item2 = "LMAlianceGift(Clone)/loopScrollView/grid/Item_2/";
        Assert.True(Frames.Shown(item2 + "getBtn"));
        // 2.5 s more takes the third gift, due at t + 2, past its end.
        Frames.Run(2.5f);
        Assert.False(Frames.Shown(item2 + "getBtn"));
        Assert.True(Frames.Shown(item2 + "delBtn"));
        Assert.Equal("Expired", Frames.Label(item2 + "gotLabel"));
    }

    [Fact]
    public void HelpTextsOfBuildingsAndResearch()
    {
        // Building help text joins the level phrase and the building name with no space between
        // them; an id with no match gives "".
        Assert.Equal("Level 4Wall", LMAlianceHelp.GetStrBuild(new AllianceHelp { itemId = 1203 }));
        Assert.Equal("", LMAlianceHelp.GetStrBuild(new AllianceHelp { itemId = 9903 }));
        Assert.Equal("Level 2Gathering speed", LMAlianceHelp.GetStrScen(new AllianceHelp { itemId = 30100, level = 2 }));
        // Level 5 of this research gives a fixed fallback string rather than English text.
        Assert.Equal("没有数据", LMAlianceHelp.GetStrScen(new AllianceHelp { itemId = 30100, level = 5 }));
    }

    [Fact]
    public void NothingToHelpAndKickBelowRankThreeSendNothing()
    {
        // With the help list emptied, the empty-list marker shows and Help all is pressed with
        // nothing to send.
        GlobalData.RoleData.LMAlianceControler.DeleteAll();
        Open<LMAlianceHelp>(UIMANAGE_MUTEX.UIMANAGE_LMHelp);
        Assert.True(Frames.Shown("LMAlianceHelp(Clone)/NoSeacheItem"));
        Frames.Click("LMAlianceHelp(Clone)/m_HelpAlll");

        // Rank 2 is below the kick threshold, so the kick is refused with a toast.
        GlobalData.RoleData.my_AllianceUserInfo.rank = 2;
        Open<LMAllianceMemberControl>(UIMANAGE_MUTEX.UIMANAGE_LMAllianceMemberControl).InitData(new AllianceMemberInfo { uid = 10005, name = "Zed", rank = 1 }, () => { });
        Frames.Click("LMAllianceMemberControl(Clone)/m_GoOutAliance_Btn");
        Assert.Equal("Your rank does not allow this", Frames.Label(Toast));
        // The extra frames give a stray request time to reach the server before zero requests are
        // asserted.
        Frames.Run(0.3f);
        Assert.Equal(0, Sent("LM_HELP_OTHER_PEOPLE") + Sent("LM_KICK_USER"));
    }

    [Fact]
    public void JoinListAppliesThenJoins()
    {
        Open<ViewJoinOrCreatAllianc>(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView);
        const string cell = "ViewJoinOrCreatAllianc(Clone)/AllianceCell/", button = cell + "m_ApplyAliance_btn";
        var view = Frames.Find("ViewJoinOrCreatAllianc(Clone)/AllianceCell").GetComponent<LMAlianceViewCell>();
        var basic = new AllianceBasicInfo { tag = "CCC", name = "Gamma", language = "1" };
        view.Init(new AllianceSimpleInfo { allianceId = 9, joinType = 1, basic = basic });
        // joinType 1 labels the button Apply; after the apply answer it reads Applied, and a
        // second press sends nothing more.
        Assert.Equal("Apply", Frames.Label(button + "/m_Btn_lable"));
        Frames.Click(button);
        Answered("LM_APPLY_JOIN");
        Assert.Equal("Applied", Frames.Label(button + "/m_Btn_lable"));
        Frames.Click(button);
        Frames.Run(0.3f);
        Assert.Equal(1, Sent("LM_APPLY_JOIN", "allianceId=9"));

        // joinType 0 joins directly: the join view closes, ViewLeague opens on its first panel,
        // the player's alliance becomes 8 and a SYS_0_ chat message goes out.
        view.Init(new AllianceSimpleInfo { allianceId = 8, joinType = 0, basic = basic });
        Assert.Equal("Join", Frames.Label(button + "/m_Btn_lable"));
        Frames.Click(button);
        Answered("LM_JOIN_ALLIANCE");
        Assert.False(Frames.Shown("ViewJoinOrCreatAllianc(Clone)"));
        Assert.Equal(new[] { true, false, false }, UINodeManager.Instance.GetUINode<ViewLeague>(UIMANAGE_MUTEX.UIMANAGE_ViewLeague).Panels.Select(p => p.activeSelf));
        Assert.Equal(8, GlobalData.RoleData.my_AllianceUserInfo.allianceId);
        Answered("CHAT_SEND");
        Assert.Equal(1, Sent("CHAT_SEND", "channel=0 msg=SYS_0_Lord"));
    }

    [Fact]
    public void RefusedJoinKeepsTheJoinViewOpen()
    {
        Open<ViewJoinOrCreatAllianc>(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView);
        var view = Frames.Find("ViewJoinOrCreatAllianc(Clone)/AllianceCell").GetComponent<LMAlianceViewCell>();
        view.Init(new AllianceSimpleInfo { allianceId = 9, joinType = 0, basic = new AllianceBasicInfo() });
        Frames.Click("ViewJoinOrCreatAllianc(Clone)/AllianceCell/m_ApplyAliance_btn");
        Answered("LM_JOIN_ALLIANCE");
        // The server refuses this join, so a message box shows, the join view stays open and the
        // player stays in alliance 7.
        Assert.Equal("This alliance takes applications only", Frames.Label("MessageBox(Clone)/Lab_Content"));
        Assert.True(Frames.Shown("ViewJoinOrCreatAllianc(Clone)"));
        Assert.Equal(7, GlobalData.RoleData.my_AllianceUserInfo.allianceId);
        Frames.Click("MessageBox(Clone)/Btn_Ok");
    }

    [Fact]
    public void MemberActions()
    {
        const string popup = "LMAllianceMemberControl(Clone)/";
        System.Action<long, string, uint> open = (uid, name, rank) =>
            Open<LMAllianceMemberControl>(UIMANAGE_MUTEX.UIMANAGE_LMAllianceMemberControl).InitData(new AllianceMemberInfo { uid = uid, name = name, rank = rank }, () => { });
        // The player is rank 4 and Rin is rank 2, so the lead button is hidden and a kick asks for
        // confirmation before LM_KICK_USER and the SYS_4_ chat message.
        open(10002, "Rin", 2);
        Assert.Equal("Rin", Frames.Label(popup + "m_Name_all"));
        Assert.Equal("jibie_2", Frames.Find(popup + "m_Icon_rank").GetComponent<UISprite>().spriteName);
        Assert.False(Frames.Shown(popup + "m_KillTheMger_Btn"));
        Frames.Click(popup + "m_GoOutAliance_Btn");
        Assert.Equal("Kick Rin out of the alliance?", Frames.Label(Sure + "/Lab_Content"));
        Frames.Click(Sure + "/Btn_Sure");
        Answered("LM_KICK_USER");
        Assert.Equal(1, Sent("LM_KICK_USER", "allianceId=7", "targetUid=10002"));
        Assert.False(Frames.Shown("LMAllianceMemberControl(Clone)"));
        Answered("CHAT_SEND");
        Assert.Equal(1, Sent("CHAT_SEND", "msg=SYS_4_Rin"));

        // Mo has the player's own rank 4, so both kick and rank change are refused with a toast
        // and the popup stays open.
        open(10004, "Mo", 4);
        Frames.Click(popup + "m_GoOutAliance_Btn");
        Frames.Click(popup + "m_UpORDown_Btn");
        Assert.Equal("Your rank does not allow this", Frames.Label(Toast));
        Assert.True(Frames.Shown("LMAllianceMemberControl(Clone)"));

        // Against a rank-5 member the lead button reads Impeach the leader; pressing it closes the
        // popup and sends LM_KILL_THE_BOSS without a confirmation and without another kick.
        open(10003, "Kai", 5);
        Assert.Equal("Impeach the leader", Frames.Label(popup + "m_KillTheMger_Btn/Label"));
        Frames.Click(popup + "m_KillTheMger_Btn");
        Assert.False(Frames.Shown("LMAllianceMemberControl(Clone)"));
        Answered("LM_KILL_THE_BOSS");
        Assert.Equal(1, Sent("LM_KILL_THE_BOSS", "targetUid=10003"));
        Assert.Equal(1, Sent("LM_KICK_USER"));

        open(10002, "Rin", 2);
        // Info opens the role view for the member's uid, and Mail opens a letter addressed to the
        // member.
        Frames.Click(popup + "m_PersonInfor_Btn");
        Assert.Equal(10002, UINodeManager.Instance.GetUINode<ViewRoleInfo>(UIMANAGE_MUTEX.UIMANAGE_ViewRoleInfo).m_uid);
        Frames.Click(popup + "m_SendMail_Btn");
        Assert.Equal("Rin", Frames.Label("ViewWriteMail(Clone)/To"));

        // The leader may hand leadership over.
        GlobalData.RoleData.my_AllianceUserInfo.rank = 5;
        // As leader (rank 5), the same button hands leadership over, and afterwards the player's
        // own rank is 4.
        open(10002, "Rin", 2);
        Assert.True(Frames.Shown(popup + "m_KillTheMger_Btn"));
        Assert.Equal("Hand over leadership", Frames.Label(popup + "m_KillTheMger_Btn/Label"));
        Frames.Click(popup + "m_KillTheMger_Btn");
        Answered("LM_TRANSAFE_LEAFERSHIP");
        Assert.Equal(1, Sent("LM_TRANSAFE_LEAFERSHIP", "targetUid=10002"));
        Assert.Equal(4u, GlobalData.RoleData.my_AllianceUserInfo.rank);
    }

    [Fact]
    public void WithdrawingAnApplicationTakesTheSureChoice()
    {
        Open<ViewJoinOrCreatAllianc>(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView);
        var view = Frames.Find("ViewJoinOrCreatAllianc(Clone)/AllianceCell").GetComponent<LMAlianceViewCell>();
        // The extra arguments start the cell in its applied state, so pressing the button offers
        // to withdraw the application.
        view.Init(new AllianceSimpleInfo { allianceId = 9, joinType = 1, basic = new AllianceBasicInfo() }, () => { }, 2);
        foreach (string choice in new[] { "Btn_Cancel", "Btn_Sure" })
        {
            Frames.Click("ViewJoinOrCreatAllianc(Clone)/AllianceCell/m_ApplyAliance_btn");
            // The Cancel round sends nothing; only the Sure round sends, so exactly one
            // LM_CANCEL_APPLY_JOIN is expected.
            Frames.Click(Sure + "/" + choice);
        }
        Answered("LM_CANCEL_APPLY_JOIN");
        Assert.Equal(1, Sent("LM_CANCEL_APPLY_JOIN", "allianceId=9"));
    }

    [Fact]
    public void HelpFromThePlayer()
    {
        // Drives the game through PlayerRun's script commands (wait, call, dump, click); Screen
        // collects the dumps and Log collects the server's lines.
        using (var run = new PlayerRun())
        {
            const string help = "LMAlianceHelp/";
            var o = run.Run("wait 6", "call UINodeManager.Instance.ShowUINodes<LMAlianceHelp> UIMANAGE_LMHelp", "dump LMAlianceHelp",
                "click " + help + "m_ScrollView/m_gridTr/m_AlianceItemCopy(Clone)/Btn_Help", "wait 0.5", "dump ViewMessagePanel",
                "click " + help + "m_HelpAlll", "wait 0.5", "dump " + help + "m_ScrollView", "dump " + help + "NoSeacheItem", "click " + help + "m_HelpAlll", "wait 0.5");
            foreach (var shown in new[] { "Create/Label_Num [UILabel \"3 / 5\"]", "Create/HelpType [UILabel \"建筑建造\"]", "Create/Label_over [UILabel \"等级4城墙\"]",
                "Label_EveryDayCoin [UILabel \"150 / 300\"]", "Player_name [UILabel \"Lord\"]", "Lable_ResetTime [UILabel \"每日 0 : 00重置\"]",
                "Lab_PlayerName [UILabel \"Rin\"]", "Lab_PlayerName [UILabel \"Mo\"]", "Lab_HelpNumber [UILabel \"1/5\"]", "MessageLabel [UILabel \"帮助成功\"]", "LMAlianceHelp(Clone)/NoSeacheItem" })
                Assert.Contains(shown, o.Screen);
            Assert.DoesNotContain("Science", o.Screen);
            // Searching only after the notice dump checks that Help all has cleared the rows by
            // the time of the later m_ScrollView dump.
            Assert.DoesNotContain("m_gridTr/m_AlianceItemCopy(Clone)\n", o.Screen.Substring(o.Screen.IndexOf("MessageLabel")));
            var lines = o.Log.Split('\n');
            // A single help sends item1=21 for 10002 and Help all sends isImmediately=true; the
            // second Help all, on an empty list, sends nothing, so the total is 2.
            Assert.Single(lines, l => l.StartsWith("<- LM_HELP_OTHER_PEOPLE") && l.Contains(" item1=21 targetUid=10002"));
            Assert.Single(lines, l => l.StartsWith("<- LM_HELP_OTHER_PEOPLE") && l.Contains(" isImmediately=true"));
            Assert.Equal(2, lines.Count(l => l.StartsWith("<- LM_HELP_OTHER_PEOPLE")));
            // Each of options 3 and 4 for alliance 7 must appear on exactly one step=ALIANCEOPTION
            // line.
            Assert.Single(lines, l => l.Contains("step=ALIANCEOPTION") && l.Contains("\"option\":\"3\",\"aid\":\"7\""));
            Assert.Single(lines, l => l.Contains("step=ALIANCEOPTION") && l.Contains("\"option\":\"4\",\"aid\":\"7\""));
        }
    }
}
