/*
 * Tests the city battle replay and the views around it. One test drives a whole player run through
 * text commands. Most tests call CityBattleReplayManager.Replay or CBaseAiCorpsManage directly,
 * using logs built by Battle, and then check corps layout, figure deaths, chase and fail actions,
 * target search and the wall flag. Other tests cover CorpsCount rounding, the result view, the
 * battling ring and the chapter award. Tests share static state, mainly
 * GlobalRPG.m_userInfo.userID, which decides the player's side, and the CBaseAiCorpsManage.m_corps
 * list, so each test sets the user id before it replays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CityBattleTests
{
    /// <summary>
    /// Holds the same battle that Battle(10001, …) builds, as JSON text for the "call
    /// CityBattleReplayManager.Replay" command. Side 10001 loses 40 of 100 of soldier 11, and side
    /// 20002 loses 50 of 80 of soldier 21.
    /// </summary>
    const string Log = "{\"result\":1,\"attacker\":{\"userId\":10001,\"troops\":[{\"soldierId\":11,\"count\":100,\"dead\":40}],\"heroIds\":[1001]},"
        + "\"defender\":{\"userId\":20002,\"troops\":[{\"soldierId\":21,\"count\":80,\"dead\":50}],\"heroIds\":[1002]}}";
    /// <summary>
    /// Path prefix of the result view's node. Top, Lab_Desc, Btn_Repeat and Btn_Close are appended
    /// to it in the dump and click commands.
    /// </summary>
    const string Result = "…/ViewCityBattleResult/NormalNode/";

    /// <summary>
    /// xUnit builds a new instance for every test, so tables are loaded and the UI is ensured
    /// before each one.
    /// </summary>
    public CityBattleTests()
    {
        GameFiles.LoadTables();
        Frames.EnsureUI();
    }

    /// <summary>
    /// Only the attacker id and the result vary. The defender is always 20002, with one troop and
    /// one hero per side, so the user id set before the replay picks which side the player watches
    /// from.
    /// </summary>
    static fight.FightReplayLog Battle(long attackerId, fight.FightResult result)
    {
        var log = new fight.FightReplayLog { result = result, attacker = new fight.FightSide { userId = attackerId }, defender = new fight.FightSide { userId = 20002 } };
        log.attacker.troops.Add(new fight.FightTroop { soldierId = 11, count = 100, dead = 40 });
        log.defender.troops.Add(new fight.FightTroop { soldierId = 21, count = 80, dead = 50 });
        log.attacker.heroIds.Add(1001);
        log.defender.heroIds.Add(1002);
        return log;
    }

    /// <summary>
    /// Counts only figures in m_soldierAnimations, so the corps hero (m_corpsHero) is never
    /// included.
    /// </summary>
    static int Dead(CBaseAiCorps corps)
    {
        return corps.m_soldierAnimations.Count(s => s.m_animationAction == SOLDIER_ACTION.SOLDIER_ACTION_Die);
    }

    [Fact]
    public void CityBattlePlaysAndReplaysFromThePlayer()
    {
        using (var run = new PlayerRun())
        {
            // Before the replay the result view does not exist yet, so the first IsSuccess prints
            // False. Top is dumped four times: after each 8 s wait it is shown, but right after
            // Btn_Repeat and after Btn_Close it is not.
            var o = run.Run("wait 6", "call ViewCityBattleResult.IsSuccess", "call CityBattleReplayManager.Replay " + Log, "dump Corp",
                "wait 8", "dump " + Result + "Top", "dump " + Result + "Lab_Desc", "call ViewCityBattleResult.IsSuccess",
                "click " + Result + "Btn_Repeat", "dump Corp", "dump " + Result + "Top", "wait 8", "dump " + Result + "Top",
                "click " + Result + "Btn_Close", "dump " + Result + "Top");
            // Each "call" prints its result after "=> ", so parts[1] and parts[2] are the two
            // IsSuccess answers, and parts[0] is everything before them.
            string[] parts = o.Screen.Split(new[] { "=> " }, System.StringSplitOptions.None);
            Assert.StartsWith("False", parts[1]);
            Assert.StartsWith("True", parts[2]);
            // Each of the two Corp dumps, one per replay, lists nine Point lines carrying
            // inf_blue.
            Assert.Equal(2 * 9, o.Screen.Split('\n').Count(l => l.StartsWith("Corp/Corpzhenxing(Clone)/Point") && l.Contains("inf_blue")));
            // The two counts come from the two shown results. Here the left side is the attacker's
            // loss of 40, and the right side is the defender's loss of 50.
            Assert.Equal(2, o.Screen.Split('\n').Count(l => l.EndsWith("Lab_LeftLoseNum [UILabel \"40\"]")));
            Assert.Equal(2, o.Screen.Split('\n').Count(l => l.EndsWith("Lab_RightLoseNum [UILabel \"50\"]")));
            Assert.Contains("Lab_LeftName [UILabel \"我方损失\"]", o.Screen);
            Assert.Contains("Lab_RightName [UILabel \"敌方损失\"]", o.Screen);
            Assert.Contains("Lab_Desc [UILabel \"胜利\"]", o.Screen);
            Assert.Equal(2, o.Screen.Split('\n').Count(l => l.StartsWith("error: no active object")));
            // The success sound plays once for each shown result: once for the replay and once for
            // the repeat.
            Assert.Equal(2, o.Log.Split('\n').Count(l => l == "sound: UICampaignSuccess"));
        }
    }

    [Fact]
    public void LostDefenceSendsTheAttackersChasing()
    {
        // With the user id set to 20002, the player is the defending side.
        GlobalRPG.m_userInfo.userID = 20002;
        CityBattleReplayManager.Replay(Battle(10001, fight.FightResult.DEFEAT));
        var corps = CBaseAiCorpsManage.m_corps;
        Assert.Equal(8, corps.Count);
        Assert.Equal(new Vector3(-10, 0, 3), corps[1].m_transform.position);
        Assert.Equal(new Vector3(10, 0, 6), corps[6].m_transform.position);
        Assert.Equal("cav_blue(Clone)", corps[4].m_soldierAnimations[0].m_soldierTrans.name);

        Assert.True(Frames.Until(() => corps.Any(c => c.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_WinChase), 8f));
        // Traced with CorpsCount: the attackers keep 60 of 100 troops on 36 figures, which is 21.6
        // rounded up to 22, so 14 fall (5+3+3+3). The defenders keep 30 of 80, which is 13.5
        // rounded up to 14, so 22 fall (7+5+5+5).
        Assert.Equal(new[] { 5, 3, 3, 3, 7, 5, 5, 5 }, corps.Select(Dead));
        Assert.All(corps.Take(4), c => Assert.Equal(SOLDIER_ACTION.SOLDIER_ACTION_WinChase, c.Enum_SoliderAcion));
        Assert.All(corps.Skip(4), c => Assert.Equal(SOLDIER_ACTION.SOLDIER_ACTION_BattleFail, c.Enum_SoliderAcion));
        // 7 of the defending corps' 9 figures fall: its hero still stands.
        Assert.Equal(SOLDIER_ACTION.SOLDIER_ACTION_BattleFail, corps[4].m_corpsHero.m_action);

        Assert.True(Frames.Until(() => Frames.Shown("ViewCityBattleResult(Clone)"), 3f));
        Assert.Equal("50", Frames.Label("ViewCityBattleResult(Clone)/NormalNode/Top/Lab_LeftLoseNum"));
        Assert.Equal("40", Frames.Label("ViewCityBattleResult(Clone)/NormalNode/Top/Lab_RightLoseNum"));
        Assert.Equal(LanguageString.String("PVEui_011"), Frames.Label("ViewCityBattleResult(Clone)/NormalNode/Lab_Desc"));
        Frames.Click("ViewCityBattleResult(Clone)/NormalNode/Btn_Close");
    }

    [Fact]
    public void CorpsCountSplitsTroopsIntoFiguresRoundingSurvivorsUp()
    {
        // Soldier row 11 provides the per-figure data that ADDCorpsCount uses to split troops into
        // corps and figures.
        var soldier = TableTool.GetTableDataRow<SoldierClientData>(11);
        int corps = 0, figures = 0;
        // Each row holds troops, dead, expected corps, expected figures and expected fallen
        // figures. For example, 3 troops make 3 corps of 1 figure, and 1 dead leaves 2 of 3, so 1
        // falls. Zero troops yield zeros throughout.
        foreach (var c in new[] { new[] { 100L, 40, 4, 9, 14 }, new[] { 3L, 1, 3, 1, 1 }, new[] { 0L, 0, 0, 0, 0 } })
        {
            // A new CorpsCount per row keeps earlier counts out, and corps and figures are read
            // before the deaths are added.
            var count = new CorpsCount();
            count.InitCorpsCount();
            count.ADDCorpsCount(c[0], soldier);
            count.GetCorpsNumCount(ref corps, ref figures);
            count.ADDieCount(c[1]);
            // 60 of 100 troops on 36 figures are 21.6 figures: 22 stay, 14 fall.
            Assert.Equal(new[] { c[2], c[3], c[4] }, new long[] { corps, figures, count.CountCorpsResult() });
        }
        // A last hit of 2.5 figures: 2 whole and the half rounded up.
        Assert.Equal(3, new CorpsCount { m_singleSoliderCounts = 2f }.Die(5, true));
    }

    [Fact]
    public void CorpsFallAndTheSearchSkipsDeadAndUnloadedEnemies()
    {
        // With the user id 10001, the player is the attacker.
        GlobalRPG.m_userInfo.userID = 10001;
        CityBattleReplayManager.Replay(Battle(10001, fight.FightResult.GLORIOUS_VICTORY));
        var corps = CBaseAiCorpsManage.m_corps;
        // The nearest enemy of the first attacking corps is the first defending corps.
        Assert.Same(corps[4], CBaseAiCorpsManage.TempSearchNearestTargetAICorps(corps[0]));
        corps[4].RemoveShowSoldierNum(1, false);
        Assert.NotEqual(SOLDIER_ACTION.SOLDIER_ACTION_Die, corps[4].m_corpsHero.m_action);
        corps[4].RemoveShowSoldierNum(9);
        Assert.Equal(9, Dead(corps[4]));
        Assert.Equal(SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die, corps[4].Enum_SoliderAcion);
        Assert.Equal(SOLDIER_ACTION.SOLDIER_ACTION_Die, corps[4].m_corpsHero.m_action);
        // A corps whose soldiers are not marked initialised is passed over, so the search moves on
        // to corps[6].
        corps[5].haved_InitSolder = false;
        Assert.Same(corps[6], CBaseAiCorpsManage.TempSearchNearestTargetAICorps(corps[0]));
        Assert.Same(corps[6], CBaseAiCorpsManage.SearchSpecialIDTargetAICorps(corps[0], 21));
        // Soldier 11 is only on corps[0]'s own side, so no enemy matches and the search gives
        // null.
        Assert.Null(CBaseAiCorpsManage.SearchSpecialIDTargetAICorps(corps[0], 11));

        // A wall that falls to zero is broken: the defenders then move like any corps.
        CBaseAiCorpsManage.defend_Wall = true;
        // With corpType 8, corps[7]'s losses drive the flag. Four of its nine figures leave it
        // set, and the next five, which take it to nine, clear it.
        corps[7].corpType = 8;
        corps[7].RemoveShowSoldierNum(4);
        Assert.True(CBaseAiCorpsManage.defend_Wall);
        corps[7].RemoveShowSoldierNum(5);
        Assert.False(CBaseAiCorpsManage.defend_Wall);

        // A replay removes the last battle's corps.
        CBaseAiCorps first = corps[0];
        GlobalRPG.cityBattleFinished = null;
        // The same m_corps list object is refilled with eight new corps, and the earlier corps
        // lose their transforms.
        CBaseAiCorpsManage.StartCityBattle(Battle(10001, fight.FightResult.GLORIOUS_VICTORY));
        Assert.Null(first.m_transform);
        Assert.Equal(8, corps.Count);
    }

    [Fact]
    public void ResultCountsEqualLossesAsDefeatAndShowsTheDefenderOnTheLeft()
    {
        // Shows the result view directly, without a replay, so Init alone decides the labels.
        var view = UINodeManager.Instance.ShowUINodes<ViewCityBattleResult>(UIMANAGE_MUTEX.CityBattleResult, UIManager.Instance.m_anchorCenter.transform, 5f, 0f, 0f, false);
        // An attacker whose losses are equal (5 and 5) gets false.
        Assert.False(view.Init(CORP_ATTACETYPE.CORP_ATTACETYPE_ATTACK, new[] { 5, 5 }));
        // For a defender, the second count (3) goes to the left label and the first (5) to the
        // right one.
        Assert.True(view.Init(CORP_ATTACETYPE.CORP_ATTACETYPE_DEFEND, new[] { 5, 3 }));
        Assert.Equal("3", Frames.Label("ViewCityBattleResult(Clone)/NormalNode/Top/Lab_LeftLoseNum"));
        Assert.Equal("5", Frames.Label("ViewCityBattleResult(Clone)/NormalNode/Top/Lab_RightLoseNum"));
        Assert.Equal(LanguageString.String("PVEui_010"), Frames.Label("ViewCityBattleResult(Clone)/NormalNode/Lab_Desc"));
        view.Close();
    }

    [Fact]
    public void BattlingRingCountsToHundredThenHides()
    {
        ViewCityBattling.ShowCityBattling();
        Assert.Equal("0%", Frames.Label("ViewCityBattling(Clone)/Label"));
        Frames.Run(1.5f);
        // After 1.5 s the ring is about half full. It then reaches 100% and hides within 2 more
        // seconds.
        Assert.InRange(Frames.Find("ViewCityBattling(Clone)/Circle").GetComponent<UISprite>().fillAmount, 0.45f, 0.6f);
        Assert.True(Frames.Until(() => !Frames.Shown("ViewCityBattling(Clone)"), 2f));
    }

    [Fact]
    public void ChapterAwardShowsAReceivedRewardThenAChapterPreview()
    {
        const string Preview = "ViewChapterAward(Clone)/Preview/";
        var reward = new table.RewardInfo();
        reward.itemList.Add(new common.ItemSpec { itemId = 101, itemCount = 3 });
        // A RewardInfo holding item 101 x3 is shown as an already received reward, with the claim
        // header and AffirmBtn, which closes the view.
        ViewChapterAward.ShowViewChapterAward(reward);
        Assert.Equal("3", Frames.Label(Preview + "AwardPanel/101/Num"));
        Assert.True(Frames.Shown(Preview + "Top/ChapterAward"));
        Frames.Click(Preview + "AffirmBtn");
        Assert.False(Frames.Shown("ViewChapterAward(Clone)"));

        // Chapter 1002 has no boss in rpg_monster: its rewards, no model, no claim button.
        ViewChapterAward.ShowViewChapterAward(1002);
        Frames.Run(0.1f);
        // Chapter 1002's rewards come from the tables: item 101 x5 and item 102 x10.
        Assert.Equal(new[] { "5", "10" }, new[] { "101", "102" }.Select(i => Frames.Label(Preview + "AwardPanel/" + i + "/Num")));
        Assert.Equal(0, Frames.Find(Preview + "BossModel").transform.childCount);
        Assert.False(Frames.Shown(Preview + "AffirmBtn"));
        Assert.False(Frames.Shown(Preview + "Top/ChapterAward"));
        ViewChapterAward.Instance.Close();
        // Chapter 1001 has a boss row, so its model is loaded under BossModel.
        ViewChapterAward.ShowViewChapterAward(1001);
        Assert.Equal("m_boss01(Clone)", Frames.Find(Preview + "BossModel").transform.GetChild(0).name);
        ViewChapterAward.Instance.Close();

        // A reward shown after a chapter is that reward, with no boss.
        ViewChapterAward.ShowViewChapterAward(reward);
        Frames.Run(0.1f);
        Assert.Equal("3", Frames.Label(Preview + "AwardPanel/101/Num"));
        Assert.Equal(0, Frames.Find(Preview + "BossModel").transform.childCount);
        ViewChapterAward.Instance.Close();
    }
}
