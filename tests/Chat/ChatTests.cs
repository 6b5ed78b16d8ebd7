/*
 * Tests the chat window LMChatView and the message popup LMChatLittleView against a GameServer
 * started for each test. The server writes each request as "<- CMD #…" and each reply as "-> CMD
 * #…" into log. The constructor loads tables in English, starts the server and resets the
 * remembered tab to World. A test may change server.Seed, then calls Login and opens views. Sent
 * and Answered read log under a lock on that list, and Answered waits for a cumulative reply
 * count. Dispose destroys chat-related views and the world map object, then stops the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// The chat window and the message popup, logged in to a stand-in server in the test process whose
/// seed the test may change first (player 10001 "Lord" in alliance 7, citadel level 6).
/// </summary>
public class ChatTests : IDisposable
{
    readonly GameServer server;
    readonly List<string> log = new List<string>();
    /// <summary>
    /// Root paths of the chat window and the popup, to which child names are appended.
    /// </summary>
    const string Chat = "LMChatView(Clone)/", Pop = "LMChatLittleView(Clone)/";

    public ChatTests()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
        Frames.EnsureUI();
        server = Frames.StartServer(log);
        // The remembered tab is static and outlives a test, so it is reset here; tests that need
        // the alliance tab set it again before logging in.
        Tab(ChatView_Type.ChatView_World);
    }

    /// <summary>
    /// The tab the chat window remembers (a static of the view) from an earlier opening.
    /// </summary>
    static void Tab(ChatView_Type tab)
    {
        // GetField reads a non-public static field, so the instance argument is null. If the field
        // is renamed, GetField returns null and this line throws.
        typeof(LMChatView).GetField("NowTyrpe", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, tab);
    }

    void Login()
    {
        // The login condition is always true. The 0.1 s run afterwards lets the login replies
        // reach the game state.
        Frames.Login(server, () => true);
        Frames.Run(0.1f);
    }

    public void Dispose()
    {
        // The children are copied with ToList because objects are destroyed while the loop walks
        // the anchor's children.
        foreach (Transform view in UIManager.Instance.m_anchorCenter.transform.Cast<Transform>().ToList())
            if (new[] { "LMChat", "ViewUserInfo", "ViewJoin", "ViewSureOption" }.Any(view.name.StartsWith))
                UnityEngine.Object.DestroyImmediate(view.gameObject);
        // Chat_Go's jump loads the world map under this name, and it is removed so later tests
        // start without it.
        GameObject map = GameObject.Find("Kindom");
        if (map != null) UnityEngine.Object.DestroyImmediate(map);
        Frames.Run(0.05f);
        server.Stop();
    }

    int Sent(string cmd, string fields = "")
    {
        // Counts requests, not replies. fields must occur in the line, and the default "" matches
        // every request of cmd; for example, Sent("CHAT_PULL", " channel=0 time=0").
        lock (log) return log.Count(l => l.StartsWith("<- " + cmd + " #") && l.Contains(fields));
    }

    void Answered(string cmd, int n = 1)
    {
        // n is the running total of replies in the test, for example 2 for a test's second pull.
        // The 0.2 s run afterwards lets the view draw what the reply brought.
        Assert.True(Frames.Until(() => { lock (log) return log.Count(l => l.StartsWith("-> " + cmd + " #")) >= n; }));
        Frames.Run(0.2f);
    }

    void OpenChat()
    {
        // Opening the window sends its own CHAT_PULL, so that pull's reply is awaited here.
        UINodeManager.Instance.ShowUINodes<LMChatView>(UIMANAGE_MUTEX.UIMANAGE_LMChatView);
        Answered("CHAT_PULL");
    }

    /// <summary>
    /// The drawn rows as "template: name: content" (a system row without a name).
    /// </summary>
    static List<string> Rows()
    {
        // Each row becomes its name without "(Clone)", followed by whichever of its Name and
        // Content labels exist, joined by ": ". A system row has no Name, so it reads
        // "m_ChatSystem: text".
        return Frames.Find(Chat + "m_ScrollView/m_gridTr").transform.Cast<Transform>().Select(row =>
            row.name.Replace("(Clone)", "") + ": " + string.Join(": ", new[] { "Name", "Content" }.Where(l => row.Find(l) != null).Select(l => row.Find(l).GetComponent<UILabel>().text))).ToList();
    }

    /// <summary>
    /// Looked up again on each use, so it always refers to the input of the window shown at that
    /// moment.
    /// </summary>
    static UIInput Input { get { return Frames.Find(Chat + "Chat_Input").GetComponent<UIInput>(); } }

    static JsonData Message(int channel, long uid, string name, string msg, int ago)
    {
        // Builds a seed message by serialising an anonymous object and parsing it back. Channel 0,
        // which the alliance tab pulls, gets alliance 7; other channels get 0.
        return JsonMapper.ToObject(JsonMapper.ToJson(new { channel, allianceId = channel == 0 ? 7 : 0, uid, name, msg, ago }));
    }

    [Fact]
    public void WorldTabOpensLockedFromThePlayer()
    {
        using (var run = new PlayerRun())
        {
            // Opens the window, types into the input and presses send, then dumps the window.
            var o = run.Run("wait 6", "call UINodeManager.Instance.ShowUINodes<LMChatView> UIMANAGE_LMChatView", "wait 1",
                "type LMChatView/Chat_Input hi", "click LMChatView/m_Send", "wait 0.5", "dump LMChatView");
            // World is selected, the input is cleared and shows the lock text, and a world message
            // from Rin is drawn.
            foreach (var shown in new[] { "World [UIButton enabled] [UIToggle on]", "Aliance [UIButton enabled] [UIToggle off]", "Chat_Input [UIInput \"\"]",
                "Chat_Input/Label [UILabel \"城堡10级开启世界聊天\"]", "m_AlianceItemCopy(Clone)/Name [UILabel \"Rin\"]", "m_AlianceItemCopy(Clone)/Content [UILabel \"hello world\"]" })
                Assert.Contains(shown, o.Screen);
            Assert.DoesNotContain("UnRead", o.Screen);
            Assert.DoesNotContain("OffLine", o.Screen);
            // Only the one world pull is sent. The locked input sends no CHAT_SEND.
            Assert.Single(o.Log.Split('\n'), l => l.StartsWith("<- CHAT_PULL") && l.EndsWith(" channel=1 time=0"));
            Assert.DoesNotContain("<- CHAT_SEND", o.Log);
        }
    }

    [Fact]
    public void AllianceTabShowsSystemAndMemberLines()
    {
        Login();
        OpenChat();
        Frames.Click(Chat + "Aliance");
        // Switching to the alliance tab sends a second pull, on channel 0.
        Answered("CHAT_PULL", 2);
        Assert.Equal(1, Sent("CHAT_PULL", " channel=0 time=0"));
        Assert.Equal(new[] { "m_ChatSystem: Rin joined the alliance", "m_AlianceItemCopy: Rin: hi all" }, Rows());
        Assert.True(Frames.Shown(Chat + "UnRead") && Frames.Shown(Chat + "OffLine"));
        Assert.Equal("Tap to type", Frames.Label(Chat + "Chat_Input/Label"));
    }

    [Fact]
    public void SendAddsTheOwnLineOnceAndResetsTheInput()
    {
        Tab(ChatView_Type.ChatView_Aliance);
        Login();
        OpenChat();
        // Sending with an empty input sends nothing; the later Answered and Sent counts rely on
        // that.
        Frames.Click(Chat + "m_Send");
        Input.value = "Hello team";
        Frames.Click(Chat + "m_Send");
        Answered("CHAT_SEND");
        Assert.Equal(1, Sent("CHAT_SEND", " channel=0 msg=Hello team"));
        // The player's own line is drawn once, with the own-line template.
        Assert.Equal("m_ChatItemMeCopy: Lord: Hello team", Rows().Last());
        Assert.Equal("", Input.value);
        Assert.Equal("Tap to type", Frames.Label(Chat + "Chat_Input/Label"));
        // Nothing typed since: nothing sent.
        Frames.Click(Chat + "m_Send");
        Frames.Run(0.2f);
        Assert.Equal(1, Sent("CHAT_SEND"));
        // Typed and wiped out again: what is sent is the input's value, not the label's text.
        Input.value = "Oops";
        Input.value = "";
        Frames.Click(Chat + "m_Send");
        Answered("CHAT_SEND", 2);
        Assert.Equal(0, Sent("CHAT_SEND", "msg=Oops"));
    }

    [Fact]
    public void UnreadAndOfflinePullSinceLoginAndSinceLastOffline()
    {
        server.Seed["chat"].Add(Message(0, 10003, "Kai", "since login", 0));
        Tab(ChatView_Type.ChatView_Aliance);
        Login();
        OpenChat();
        // UserLoginTime is read after login, as the base of both pulls below.
        long login = LMChatController.Instance.UserLoginTime;
        Frames.Click(Chat + "UnRead");
        Answered("CHAT_PULL", 2);
        Assert.Equal(1, Sent("CHAT_PULL", " channel=0 time=" + login));
        Assert.Equal(new[] { "m_AlianceItemCopy: Kai: since login" }, Rows());
        Frames.Click(Chat + "OffLine");
        Answered("CHAT_PULL", 3);
        // OffLine pulls from 7200 s before the login time, the last offline time in the login
        // reply. The older "hi all" line then appears before Kai's.
        Assert.Equal(1, Sent("CHAT_PULL", " channel=0 time=" + (login - 7200)));
        Assert.Equal(new[] { "m_AlianceItemCopy: Rin: hi all", "m_AlianceItemCopy: Kai: since login" }, Rows());

        // No last offline time in the login reply: OffLine sends nothing.
        server.Seed["offlineAgo"] = 0;
        Login();
        Frames.Click(Chat + "OffLine");
        Frames.Run(0.3f);
        // The count stays at the three pulls from the open, UnRead and OffLine.
        Assert.Equal(3, Sent("CHAT_PULL"));
    }

    [Fact]
    public void WithoutAllianceTheWorldTabOpensAndAllianceLeadsToTheJoinList()
    {
        server.Seed["flags"].Add("no-alliance");
        Tab(ChatView_Type.ChatView_Aliance);
        Login();
        Assert.Null(GlobalData.RoleData.my_AllianceUserInfo);
        OpenChat();
        // Even though the remembered tab is Aliance, a player without an alliance gets a world
        // pull and the World toggle.
        Assert.Equal(1, Sent("CHAT_PULL", " channel=1 time=0"));
        Assert.True(Frames.Find(Chat + "World").GetComponent<UIToggle>().value);
        Frames.Click(Chat + "Aliance");
        // The Aliance tab closes the chat and opens the join-or-create view without pulling.
        Assert.False(Frames.Shown("LMChatView(Clone)"));
        Assert.True(Frames.Shown("ViewJoinOrCreatAllianc(Clone)"));
        Assert.Equal(1, Sent("CHAT_PULL"));
    }

    LMChatLittleView OpenPopup(long uid, string name)
    {
        var popup = UINodeManager.Instance.ShowUINodes<LMChatLittleView>(UIMANAGE_MUTEX.UIMANAGE_LMChatLittleView);
        // Binds the popup to a sender and to the point the message names, which Chat_Go and
        // Chat_Copy use.
        popup.InitData(new chat.ChatMessage { sender = new chat.ChatUser { uid = uid, name = name }, msg = "meet K:1 X:120 Y:88" }, new PointData { K = 1, X = 120, Y = 88 });
        return popup;
    }

    [Fact]
    public void PopupBlocksUnblocksAndReportsTheSender()
    {
        Login();
        OpenPopup(10002, "Rin");
        Assert.Equal(new[] { "Rin", "Go to K:1 X:120 Y:88", "Copy", "Report" }, new[] { "Chat_Name", "Chat_Go", "Chat_Copy", "Chat_GiveUp" }.Select(b => Frames.Label(Pop + b + "/Label")));
        // Opening the popup fetches the block list (op=0) before the block button's text is
        // settled.
        Answered("CHAT_BLACK_LIST");
        Assert.Equal(1, Sent("CHAT_BLACK_LIST", " op=0"));
        Assert.Equal("Block", Frames.Label(Pop + "Chat_FengSuo/Label"));
        // Each click flips between block (op=1) and unblock (op=2) for the sender's uid, and the
        // label follows.
        Frames.Click(Pop + "Chat_FengSuo");
        Answered("CHAT_BLACK_LIST", 2);
        Assert.Equal(1, Sent("CHAT_BLACK_LIST", " op=1 uid=10002"));
        Assert.Equal("Unblock", Frames.Label(Pop + "Chat_FengSuo/Label"));
        Frames.Click(Pop + "Chat_FengSuo");
        Answered("CHAT_BLACK_LIST", 3);
        Assert.Equal(1, Sent("CHAT_BLACK_LIST", " op=2 uid=10002"));
        Assert.Equal("Block", Frames.Label(Pop + "Chat_FengSuo/Label"));

        // Report closes the popup and asks for confirmation first. The request sent on confirm
        // carries uid, sid, name and the message text.
        Frames.Click(Pop + "Chat_GiveUp");
        Assert.False(Frames.Shown("LMChatLittleView(Clone)"));
        Assert.Equal("Report Rin?", Frames.Label("ViewSureOption(Clone)/Lab_Content"));
        Assert.Equal("Report", Frames.Label("ViewSureOption(Clone)/Lab_Title"));
        Frames.Click("ViewSureOption(Clone)/Btn_Sure");
        Answered("CHAT_REPORT");
        Assert.Equal(1, Sent("CHAT_REPORT", " uid=10002 sid=1 name=Rin content=meet K:1 X:120 Y:88"));

        // The player's own message: no block, no report; BG and Chat_GoOut close.
        foreach (var close in new[] { "BG", "Chat_GoOut" })
        {
            // uid 10001 is the player, so block and report are hidden even though the name differs
            // from "Lord".
            OpenPopup(10001, "Lord1");
            Assert.False(Frames.Shown(Pop + "Chat_FengSuo") || Frames.Shown(Pop + "Chat_GiveUp"));
            Frames.Click(Pop + close);
            Assert.False(Frames.Shown("LMChatLittleView(Clone)"));
        }
    }

    [Fact]
    public void BlockToggleFollowsTheChatControllersIdList()
    {
        Login();
        OpenPopup(10002, "Rin");
        Answered("CHAT_BLACK_LIST");
        // Only LMChatController's list names the sender: the click removes them.
        LMChatController.Instance.UpdateBlackList(new List<long> { 10002 });
        Frames.Click(Pop + "Chat_FengSuo");
        Answered("CHAT_BLACK_LIST", 2);
        Assert.Equal(1, Sent("CHAT_BLACK_LIST", " op=2 uid=10002"));
    }

    [Fact]
    public void PopupCopiesJumpsAndShowsTheProfile()
    {
        Tab(ChatView_Type.ChatView_Aliance);
        Login();
        OpenChat();
        OpenPopup(10002, "Rin");
        Frames.Click(Pop + "Chat_Name");
        Assert.Equal("10002", Frames.Label("ViewUserInfo(Clone)/Uid"));
        // Copy closes the popup and puts the message text into the chat input, from which a normal
        // send then goes out.
        Frames.Click(Pop + "Chat_Copy");
        Assert.False(Frames.Shown("LMChatLittleView(Clone)"));
        Assert.Equal("meet K:1 X:120 Y:88", Input.value);
        Frames.Click(Chat + "m_Send");
        Answered("CHAT_SEND");
        Assert.Equal(1, Sent("CHAT_SEND", " channel=0 msg=meet K:1 X:120 Y:88"));

        OpenPopup(10002, "Rin");
        Frames.Click(Pop + "Chat_Go");
        // Go takes X and Y from the point with z 0, closes both views and leads to a map request
        // for 120,88 within 10 s.
        Assert.Equal(new Vector3(120, 88, 0), WorldMap.JumpWorldPos);
        Assert.False(Frames.Shown("LMChatLittleView(Clone)") || Frames.Shown("LMChatView(Clone)"));
        Assert.True(Frames.Until(() => Sent("WORLD_MAP_INFO", " x=120 y=88") == 1, 10f));
    }

    [Fact]
    public void OnlyTheNewest15LinesAreDrawnAndSystemLinesStaySystemRows()
    {
        JsonData chat = new JsonData();
        // Rin sends m0 to m37 on channel 1, then the player sends m38 and a system line. Only the
        // newest 15 of these 40 are drawn: m25 to m37 (13 lines) plus the last two.
        for (int i = 0; i < 38; i++) chat.Add(Message(1, 10002, "Rin", "m" + i, 100));
        chat.Add(Message(1, 10001, "Lord1", "m38", 100));
        // A "SYS_" message is drawn as a system row, with the join or leave text built from its
        // fields.
        chat.Add(Message(1, 10001, "Lord1", "SYS_1_Lord1", 100));
        server.Seed["chat"] = chat;
        Login();
        OpenChat();
        var rows = Rows();
        Assert.Equal(Enumerable.Range(25, 13).Select(i => "m_AlianceItemCopy: Rin: m" + i), rows.Take(13));
        Assert.Equal(new[] { "m_ChatItemMeCopy: Lord1: m38", "m_ChatSystem: Lord1 left the alliance" }, rows.Skip(13));
    }

    [Fact]
    public void WorldChatOpensAtTheConfiguredCastleLevel()
    {
        // Changes the first seeded building to 200009, which raises the castle to a level that
        // opens world chat.
        server.Seed["buildings"][0]["buildId"] = 200009;
        Login();
        OpenChat();
        Assert.Equal("Tap to type", Frames.Label(Chat + "Chat_Input/Label"));
        // The input's collider is enabled, so it takes taps now that world chat is open.
        Assert.True(Input.GetComponent<BoxCollider>().enabled);
        Input.value = "hi world";
        Frames.Click(Chat + "m_Send");
        Answered("CHAT_SEND");
        Assert.Equal(1, Sent("CHAT_SEND", " channel=1 msg=hi world"));
    }
}
