/*
 * Drives the lord's profile screens through the UI frame helpers against an in-process game
 * server, and checks both the on-screen labels and the command lines the server writes into a
 * shared log. The constructor loads the game tables, makes sure the UI exists and starts the
 * server with that log. Tests that need the player's data call Login first. Dispose stops the
 * server and destroys the change-lord view and the HUD text objects, so the next test builds them
 * afresh. Besides the lord change, the tests cover renaming with an item, nation flags, the VIP
 * panel, the alliance welcome view and item ids by type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The lord's profile views against the stand-in game server in the test process, logged in as its
/// seed player (lord 1001; heroes 1001 and 1002 may lead, 1003 may not).
/// </summary>
public class LordTests : IDisposable
{
    /// <summary>
    /// Command lines reported by the server; the list is shared with it, so every read here takes a
    /// lock on it.
    /// </summary>
    readonly List<string> log = new List<string>();
    readonly GameServer server;
    /// <summary>
    /// Table1 is the table in the view's scroll view whose two cells are the heroes 1001 and 1002.
    /// </summary>
    const string Lord = "ViewChangeLord(Clone)/", Table1 = Lord + "ScrollView/Table/Table1";

    public LordTests()
    {
        GameFiles.LoadTables();
        Frames.EnsureUI();
        server = Frames.StartServer(log);
    }

    void Login()
    {
        // Clears the cached general before logging in, so the wait in Frames.Login ends only once
        // this login's reply has filled it; a value left by an earlier test would otherwise end
        // the wait at once.
        CUserGeneralManage.UpdateUserGeneral(null);
        Frames.Login(server, () => CUserGeneralManage.UserGeneral != null);
    }

    public void Dispose()
    {
        server.Stop();
        // The change-lord list is built once, when the view starts: the next test makes it anew.
        // The HUD lines go with it.
        foreach (Transform view in UIManager.Instance.m_anchorCenter.transform.Cast<Transform>().ToList())
            if (view.name == "ViewChangeLord(Clone)" || view.name == "HudText(Clone)")
                UnityEngine.Object.DestroyImmediate(view.gameObject);
    }

    /// <summary>
    /// Matches a whole log line exactly.
    /// </summary>
    bool Logged(string line) { lock (log) return log.Contains(line); }

    /// <summary>
    /// Last picks the newest HudText clone under the centre anchor, so an earlier message in the
    /// same test does not hide a later one.
    /// </summary>
    static string Hud() { return UIManager.Instance.m_anchorCenter.transform.Cast<Transform>().Last(t => t.name == "HudText(Clone)").GetComponent<UILabel>().text; }

    static void ClickHero(string table, int index)
    {
        // Sends OnClick to the index-th cell of the table, as a tap on that hero would.
        Frames.Find(table).transform.GetChild(index).SendMessage("OnClick");
    }

    /// <summary>
    /// Frame sprite name of each Table1 cell in child order; the tests read Selected, Current and
    /// Normal from it to see which cell is the lord and which is picked.
    /// </summary>
    static string[] Frames1() { return Frames.Find(Table1).transform.Cast<Transform>().Select(t => t.Find("frame").GetComponent<UISprite>().spriteName).ToArray(); }

    [Fact]
    public void RenameWithTheItem()
    {
        Login();
        ViewChangeName.ShowViewChangeName();
        Frames.Click("ViewChangeName(Clone)/ChangeName");
        // The change-name button opens the item-use dialog, titled from the language table, with a
        // buy price of 100.
        Assert.Equal(LanguageString.GetLang("BB_ui_002"), Frames.Label("ViewUseItemOption(Clone)/Lab_Title"));
        Assert.Equal("100", Frames.Label("ViewUseItemOption(Clone)/Btn_Buy/Lab_Price"));
        // Using the item rather than buying it is why the logged command ends with buy=false.
        Frames.Click("ViewUseItemOption(Clone)/Btn_Use");
        Frames.Find("ViewInputName(Clone)/Input").GetComponent<UIInput>().value = "Arthur";
        Frames.Click("ViewInputName(Clone)/Btn_Sure");
        Assert.True(Frames.Until(() => CUserProfile.UserName == "Arthur"));
        // 200013 is the id that ItemIdOfAType expects for ItemType.ChangeName.
        Assert.True(Logged("CHANGE_NAME itemId=200013 name=Arthur buy=false"));
        Assert.False(Frames.Shown("ViewChangeName(Clone)"));
    }

    [Fact]
    public void PickAndConfirmANewLord()
    {
        Login();
        ViewChangeLord.ShowView();
        // A short run of frames lets the view build its hero list, which it does once, at start.
        Frames.Run(0.1f);
        Assert.Equal("1200", Frames.Label(Lord + "Leader/lab_number"));
        // Before any pick, two heroes may lead, the title for heroes who may not is shown, and the
        // confirm button is disabled.
        Assert.Equal(2, Frames.Find(Table1).transform.childCount);
        Assert.True(Frames.Shown(Lord + "ScrollView/Table/HeroUnableTitle"));
        Assert.False(Frames.Find(Lord + "btnChangeLord").GetComponent<UIButton>().isEnabled);

        ClickHero(Table1, 1);
        Assert.Equal(LanguageString.GetLang("HR_name_1002"), Frames.Label(Lord + "SelectHero/name"));
        // The first cell keeps the Selected frame and the picked second cell takes Current.
        Assert.Equal(new[] { "Selected", "Current" }, Frames1());
        Frames.Click(Lord + "btnChangeLord");
        // The change is done once the reply sets the general's heroId to 1002.
        Assert.True(Frames.Until(() => CUserGeneralManage.UserGeneral.heroId == 1002));
        Assert.True(Logged("CMD_LEADER_CHANGE heroId=1002"));
        Frames.Run(0.1f);
        // On success the view closes, the role info view opens, and the HUD shows lord_change_005.
        Assert.False(Frames.Shown("ViewChangeLord(Clone)"));
        Assert.True(Frames.Shown("ViewRoleInfo(Clone)"));
        Assert.Equal(LanguageString.GetLang("lord_change_005"), Hud());

        // Opened again, the view shows the new lord with nothing picked.
        ViewChangeLord.ShowView();
        Frames.Run(0.1f);
        Assert.Equal(LanguageString.GetLang("HR_name_1002"), Frames.Label(Lord + "Leader/name"));
        Assert.False(Frames.Shown(Lord + "SelectHero"));
        Assert.False(Frames.Find(Lord + "btnChangeLord").GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void TheLordAndHeroesThatMayNotLeadAreRefused()
    {
        Login();
        ViewChangeLord.ShowView();
        Frames.Run(0.1f);
        ClickHero(Table1, 1);
        // Cell 0 is the current lord; clicking it shows lord_change_004 and leaves the pick of
        // 1002 in place.
        ClickHero(Table1, 0);
        Assert.Equal(LanguageString.GetLang("lord_change_004"), Hud());
        // Table2 holds the hero that may not lead; clicking it shows lord_change_006 and the pick
        // of 1002 still stands.
        ClickHero(Lord + "ScrollView/Table/Table2", 0);
        Assert.Equal(LanguageString.GetLang("lord_change_006"), Hud());
        Assert.Equal(LanguageString.GetLang("HR_name_1002"), Frames.Label(Lord + "SelectHero/name"));

        // The chosen hero clicked again is let go.
        ClickHero(Table1, 1);
        Assert.False(Frames.Shown(Lord + "SelectHero"));
        Assert.False(Frames.Find(Lord + "btnChangeLord").GetComponent<UIButton>().isEnabled);
        // Letting the pick go puts the second cell's frame back to Normal.
        Assert.Equal(new[] { "Selected", "Normal" }, Frames1());
    }

    [Fact]
    public void ALordThatMayNotLeadIsNotReplaced()
    {
        // The first seed hero's state is set to 2 before login, so the client reads it from the
        // login reply.
        server.Seed["heroes"][0]["state"] = 2;
        Login();
        ViewChangeLord.ShowView();
        Frames.Run(0.1f);
        ClickHero(Table1, 0);
        Frames.Click(Lord + "btnChangeLord");
        Assert.Equal(LanguageString.GetLang("lord_change_008"), Hud());
        // Extra frames give a late command time to reach the log, so its absence means none was
        // sent.
        Frames.Run(0.2f);
        lock (log) Assert.DoesNotContain(log, l => l.Contains("CMD_LEADER_CHANGE"));
    }

    [Fact]
    public void NationFlagByIdAndCountry()
    {
        Login();
        CFlagManager flags = Singleton<CFlagManager>.GetInstance();
        // The flag table maps code 49 and the ISO code DE both ways; an unknown code gives null.
        Assert.Equal("DE", flags.GetFlagIso(49));
        Assert.Equal(49, flags.GetFlagCode("DE"));
        Assert.Null(flags.GetFlagIso(999));

        var answers = new List<bool>();
        // A null flag is refused at once with a fixed HUD text, and the callback is never called,
        // which is why answers later holds only one value.
        flags.UpdateFlag(null, answers.Add);
        Assert.Equal("更换旗帜错误", Hud());
        flags.UpdateFlag(flags.GetFlagClientData(49), answers.Add);
        Assert.True(Frames.Until(() => answers.Count > 0));
        Assert.Equal(new[] { true }, answers);
        Assert.True(Logged("Flag_Update id=49"));
        // The update request reaches the server exactly once.
        lock (log) Assert.Single(log, l => l.StartsWith("<- Flag_Update"));
        Frames.Run(0.1f);
        // After the reply, the profile, the server-side flag data and a message panel line all
        // show the new flag.
        Assert.Equal(49, CUserProfile.UserNationFlag);
        Assert.Equal("DE", flags.GetFlagServerData().country);
        Assert.Equal(LanguageString.GetLang("setting_ui_016"), Frames.Label("ViewMessagePanel(Clone)/MessageItem(Clone)/MessageLabel"));
    }

    /// <summary>
    /// The device stand-in has no activity (GetStatic answers null): the country is "UN" from
    /// then on, whatever the device would answer later.
    /// </summary>
    [Fact]
    public void DeviceCountryFallsBackToUN()
    {
        CFlagManager flags = Singleton<CFlagManager>.GetInstance();
        // With no device answer, the native flag code is 1.
        Assert.Equal(1, flags.GetNativeFlagCode());
        Settings.Device["GetNationIso"] = "de";
        try
        {
            Assert.Equal("UN", flags.GetNativeISOUpper());
        }
        finally
        {
            // Removing the key in finally keeps this device answer out of other tests that read
            // Settings.Device.
            Settings.Device.Remove("GetNationIso");
        }
    }

    [Fact]
    public void VipNumbersAndPaging()
    {
        // Level 3 with 150 points and 300 needed for the next level gives the label 150 / 300 and
        // a bar value of 150 / 300 = 0.5.
        CUserProfile.UpdateData(new response.UserProfile { vipLevel = 3, vipPoints = 150, vipDays = 4, vipTomorrowPoints = 40 });
        VipManager vip = VipManager.Manager;
        Assert.Equal(10, vip.GetMaxVipLevel());
        Assert.Equal(300, vip.GetNextLevelPoints());
        // Level 3's buffs are two language strings formatted with 15 and 2.
        Assert.Equal(new[] { LanguageString.Format("vip_buff_001", 15), LanguageString.Format("vip_buff_002", 2) }, vip.GetBuffTexts(3));

        ViewVipPanel.ShowView();
        Assert.Equal("150 / 300", Frames.Label("ViewVipPanel(Clone)/Points_v"));
        Assert.Equal(0.5f, Frames.Find("ViewVipPanel(Clone)/PointBar_v").GetComponent<UISlider>().value);
        // The panel shows the buff text with its [ff0000] and [-] colour markup removed; the
        // second buff is the table's third child.
        Assert.Equal(vip.GetBuffTexts(3)[1].Replace("[ff0000]", "").Replace("[-]", ""), Frames.Find("ViewVipPanel(Clone)/Left/BuffL_v/Table_v").transform.GetChild(2).GetComponent<UILabel>().text);
        var panel = UINodeManager.Instance.GetUINode<ViewVipPanel>(UIMANAGE_MUTEX.Vip);
        // Eight clicks on Next put the left page at level 9 and hide Next; nine clicks on Last
        // bring it to level 1 and hide Last.
        for (int i = 0; i < 8; i++) Frames.Click("ViewVipPanel(Clone)/NextBtn");
        Assert.Equal(9, panel.LeftLevel);
        Assert.False(Frames.Shown("ViewVipPanel(Clone)/NextBtn"));
        for (int i = 0; i < 9; i++) Frames.Click("ViewVipPanel(Clone)/LastBtn");
        Assert.Equal(1, panel.LeftLevel);
        Assert.False(Frames.Shown("ViewVipPanel(Clone)/LastBtn"));

        // At the top level the points to reach are the top row's.
        CUserProfile.UpdateData(new response.UserProfile { vipLevel = 10 });
        Assert.Equal(3000, vip.GetNextLevelPoints());
    }

    [Fact]
    public void AllianceWelcomeHandsOnToJoinOrCreate()
    {
        UINodeManager.Instance.ShowUINodes<WelcomeAliancejoinView>(UIMANAGE_MUTEX.UIMANAGE_Welcome_AliancejoinView);
        Frames.Click("WelcomeAliancejoinView(Clone)/CreateBtn");
        // The create button closes the welcome view and opens the join-or-create view.
        Assert.False(Frames.Shown("WelcomeAliancejoinView(Clone)"));
        Assert.True(Frames.Shown("ViewJoinOrCreatAllianc(Clone)"));
    }

    [Fact]
    public void ItemIdOfAType()
    {
        Assert.Equal(200013, CItemManage.GetItemID(ItemType.ChangeName));
        // A type that has no item gives -1.
        Assert.Equal(-1, CItemManage.GetItemID(ItemType.MaterialBox));
    }
}
