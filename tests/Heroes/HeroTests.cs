/*
 * Runs the hero detail screen against the game server started from the seed in stubs/Server/seed.
 * Each test may edit that seed, then logs in and opens the detail of one hero from the login
 * reply. Assertions read labels, sprites and effect children by path under the detail. Clicks on
 * Btn_Next, the tabs or the rank button drive it between reads. Dispose stops the server and
 * destroys the views so the next test builds them fresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class HeroTests : IDisposable
{
    /// <summary>
    /// xUnit builds the class anew for each test, so every test gets its own server, stopped in
    /// Dispose.
    /// </summary>
    readonly GameServer server;

    /// <summary>
    /// A stand-in server in the test process whose seed the test may change before the login.
    /// </summary>
    public HeroTests()
    {
        GameFiles.LoadTables();
        Frames.EnsureUI();
        server = Frames.StartServer(new List<string>());
    }

    void Login()
    {
        // The hero list is emptied first, so the login wait passes only once the reply's three
        // heroes are stored.
        GlobalData.SetUserHeroes(new List<common.UserHero>());
        Frames.Login(server, () => GlobalData.GetHeroCnt() == 3);
    }

    /// <summary>
    /// The details of the hero at that index of the login data, as the hero bag opens them.
    /// </summary>
    static Transform ShowDetail(int index)
    {
        // The bag item is built by hand and given only the index and the hero that the detail view
        // reads from it.
        var item = new GameObject("BagItem").AddComponent<ViewHeroBagItemBase>();
        item.Index = index;
        item.UserHeroData = GlobalData.GetHeroByIndex(index);
        ViewHeroDetail.ShowHeroDetailInfo(item);
        // 0.2 s of frames lets the views finish their setup before any path is read.
        Frames.Run(0.2f);
        return ViewShowHeroModel.Instance.transform.Find("HeroDetail");
    }

    /// <summary>
    /// Path prefixes under the detail for the base info panel and for the equipment page.
    /// </summary>
    const string Base = "ViewHeroDetailBaseInfo/", Equip = "Pages/ViewHeroDetailEquipInfo/ViewHeroDetailEquipBaseInfo/";

    // Each test starts on new views: the detail and the model view it put the details under.
    public void Dispose()
    {
        server.Stop();
        ViewHeroDetail view = ViewHeroDetail.Instance;
        // Tests that never opened a detail have nothing to destroy.
        if (view == null) return;
        // The model view is reached through the parent of the detail transform, since the details
        // were moved under it.
        UnityEngine.Object.DestroyImmediate(view.TsHeroDetail.parent.gameObject);
        UnityEngine.Object.DestroyImmediate(view.gameObject);
    }

    static string Text(Transform detail, string path) { return detail.Find(path).GetComponent<UILabel>().text; }

    [Fact]
    public void DetailsOfTheFirstHeroAfterTheLogin()
    {
        // The third hero is raised to the top level before login so the last page can be checked.
        server.Seed["heroes"][2]["level"] = UserHeroManager.MaxLev;
        Login();
        Transform detail = ShowDetail(0);
        // The first hero has no previous page, so Btn_Pre is hidden and only Btn_Next shows.
        Assert.False(Frames.Shown("ViewHeroDetail(Clone)/Btn_Pre"));
        Assert.True(Frames.Shown("ViewHeroDetail(Clone)/Btn_Next"));
        Assert.Equal("1(Clone)", ViewShowHeroModel.Instance.TsShowHero.GetChild(0).name);
        Assert.Equal(LanguageString.GetLang("HR_name_1001"), Text(detail, Base + "Lab_Name"));
        Assert.Equal(LanguageString.GetLang("HR_title_1001"), Text(detail, Base + "Lab_NickName"));
        Assert.Equal("10", Text(detail, Base + "Lab_Lev"));
        Assert.Equal(LanguageString.GetLang("YXty_004") + GlobalData.GetHeroMight(GlobalData.GetHeroByIndex(0)), Text(detail, Base + "Lab_Might"));
        Assert.Equal("2", detail.Find(Base + "Spr_Rank").GetComponent<UISprite>().spriteName);
        Assert.Equal("Attrib_1", detail.Find(Base + "Spr_Type").GetComponent<UISprite>().spriteName);
        // Experience 300 of 1200 fills the bar to 300 / 1200 = 0.25.
        Assert.Equal("300 / 1200 Exp", Text(detail, Base + "Lab_Exp"));
        Assert.Equal(0.25f, detail.Find(Base + "Bar_Exp").GetComponent<UISlider>().value);
        Assert.Equal("", Text(detail, Base + "Lab_Preview"));

        // The last hero, at the top level, has no experience to show.
        Frames.Click("ViewHeroDetail(Clone)/Btn_Next");
        Frames.Click("ViewHeroDetail(Clone)/Btn_Next");
        Assert.Equal(UserHeroManager.MaxLev.ToString(), Text(detail, Base + "Lab_Lev"));
        Assert.False(detail.Find(Base + "Bar_Exp").gameObject.activeSelf);
        Assert.False(detail.Find(Base + "Lab_Exp").gameObject.activeSelf);
        Assert.False(Frames.Shown("ViewHeroDetail(Clone)/Btn_Next"));
    }

    [Fact]
    public void RankButtonWithoutFullEquipmentOpensNothing()
    {
        Login();
        Transform detail = ShowDetail(0);
        Transform rank = detail.Find(Equip + "Spr_Rank_Cur");
        // For the first hero the keshengji effect is shown and the button pulses with a PingPong
        // scale tween.
        Assert.True(rank.Find("keshengji(Clone)").gameObject.activeSelf);
        Assert.Equal(UITweener.Style.PingPong, rank.GetComponent<TweenScale>().style);

        // Hero 1002's slots are empty: the pulse and the effect stop, and a click is refused.
        Frames.Click("ViewHeroDetail(Clone)/Btn_Next");
        Assert.Equal("8", Text(detail, Base + "Lab_Lev"));
        Assert.False(rank.Find("keshengji(Clone)").gameObject.activeSelf);
        Assert.False(rank.GetComponent<TweenScale>().enabled);
        Assert.Equal(Vector3.one, rank.localScale);
        // Logs are captured by hand around the click to find the refusal message.
        var log = new List<string>();
        Application.LogCallback onLog = (text, stack, type) => log.Add(text);
        Application.logMessageReceived += onLog;
        rank.gameObject.SendMessage("OnClick");
        Application.logMessageReceived -= onLog;
        Assert.Contains("装备不足以升级", log);
        // A refused click opens no rank-up choice view.
        Assert.Null(UINodeManager.Instance.GetUINode<ViewSelectDiamonOrFreeUpRank>(UIMANAGE_MUTEX.UIMANAGE_ViewSelectDiamonOrFree_UpRank));
    }

    [Fact]
    public void RankButtonWhileRankingUpShowsAHint()
    {
        // The added queue on item 1001, with 600 s left, keeps the first hero mid rank-up for the
        // whole test.
        server.Seed["queues"].Add(JsonMapper.ToObject("{\"qid\":3004,\"type\":13,\"itemId\":1001,\"amount\":0,\"level\":0,\"left\":600,\"endHelpInfo\":\"\"}"));
        Login();
        Transform detail = ShowDetail(0);
        // While the queue runs, a progress bar sits under Pos_Process.
        Assert.NotNull(detail.Find(Equip + "Pos_Process").GetComponentInChildren<ViewProgressUpTrainSolider>());
        Transform rank = detail.Find(Equip + "Spr_Rank_Cur");
        Assert.True(rank.Find("shengjizhong(Clone)").gameObject.activeSelf);

        // The hint count is taken before the click, so earlier labels with the same text do not
        // affect the check.
        int huds = UIManager.Instance.m_anchorCenter.GetComponentsInChildren<UILabel>().Count(l => l.text == LanguageString.GetLang("ui_heroupgrading"));
        rank.gameObject.SendMessage("OnClick");
        Assert.Equal(huds + 1, UIManager.Instance.m_anchorCenter.GetComponentsInChildren<UILabel>().Count(l => l.text == LanguageString.GetLang("ui_heroupgrading")));
        Assert.Null(UINodeManager.Instance.GetUINode<ViewSelectDiamonOrFreeUpRank>(UIMANAGE_MUTEX.UIMANAGE_ViewSelectDiamonOrFree_UpRank));
    }

    [Fact]
    public void RankUpBarFinishingEndsTheRankingState()
    {
        // Here the queue has 2 s left: once its bar leaves Pos_Process, another 0.2 s lets the
        // rank button go from shengjizhong back to keshengji.
        server.Seed["queues"].Add(JsonMapper.ToObject("{\"qid\":3004,\"type\":13,\"itemId\":1001,\"amount\":0,\"level\":0,\"left\":2,\"endHelpInfo\":\"\"}"));
        Login();
        Transform detail = ShowDetail(0);
        Transform rank = detail.Find(Equip + "Spr_Rank_Cur");
        Assert.True(Frames.Until(() => detail.Find(Equip + "Pos_Process").childCount == 0, 5f));
        Frames.Run(0.2f);
        Assert.False(rank.Find("shengjizhong(Clone)").gameObject.activeSelf);
        Assert.True(rank.Find("keshengji(Clone)").gameObject.activeSelf);
    }

    [Fact]
    public void EquipPageFollowsTheHeroAfterATabSwitch()
    {
        Login();
        Transform detail = ShowDetail(0);
        // Switching away from the equipment tab and back checks that the page is active again and
        // still follows hero updates.
        detail.Find("Tabs/TabSkill").gameObject.SendMessage("OnClick");
        detail.Find("Tabs/TabEquip").gameObject.SendMessage("OnClick");
        Assert.True(detail.Find(Equip).gameObject.activeInHierarchy);
        common.UserHero hero = GlobalData.GetHeroByIndex(0);
        hero.rank = 3;
        // OnUpdateHero is a private static delegate on UserHeroManager; it is read by reflection
        // and invoked directly to send an equipment update for the changed hero.
        var raise = (Action<EmHeroOption, common.UserHero>)typeof(UserHeroManager).GetField("OnUpdateHero", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        raise(EmHeroOption.EquipItem, hero);
        // The rank button's normal sprite follows the new rank, 3.
        Assert.Equal("3", detail.Find(Equip + "Spr_Rank_Cur").GetComponent<UIButton>().normalSprite);
    }
}
