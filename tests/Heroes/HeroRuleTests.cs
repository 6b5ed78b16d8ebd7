/*
 * Checks hero rules worked out from the loaded tables. These cover base and derived stats with
 * equipment, equipment text and compose needs, the selection screen's add and refuse rules, and
 * the material cell. Logged messages are captured through Application.logMessageReceived to check
 * what the code reports when table data cannot be used. The selection test sets the general
 * through reflection and puts it back in a finally block so later tests do not see it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroRuleTests
{
    public HeroRuleTests()
    {
        GameFiles.LoadTables();
        Frames.EnsureUI();
    }

    /// <summary>
    /// Builds a rank 1, quality 1 hero with only slot 1 possibly filled; -1 marks an empty slot.
    /// </summary>
    static common.UserHero Hero(int id, int level, int slot1 = -1)
    {
        return new common.UserHero { heroId = id, level = level, rank = 1, quality = 1, equipSlot1 = slot1, equipSlot2 = -1, equipSlot3 = -1, equipSlot4 = -1, equipSlot5 = -1, equipSlot6 = -1 };
    }

    /// <summary>
    /// Collects every message logged while action runs; the handler is removed in finally, so a
    /// throwing action still unhooks it.
    /// </summary>
    static List<string> Logged(Action action)
    {
        var log = new List<string>();
        Application.LogCallback onLog = (text, stack, type) => log.Add(text);
        Application.logMessageReceived += onLog;
        try { action(); } finally { Application.logMessageReceived -= onLog; }
        return log;
    }

    [Fact]
    public void StatsFromTablesAndEquipment()
    {
        common.UserHero hero = Hero(1002, 8);
        Assert.Equal(30f, CCharacterPropMgr.GetBaseProp(hero, AttribType.AttribType_Str));
        Assert.Equal(1050f, CCharacterPropMgr.GetAttributeSelf(hero, AttribValue.AttribValue_HP));
        Assert.Equal(155L, GlobalData.GetHeroMight(hero));

        // Trophy 5001 in slot 1 raises strength from 30 to 34 and HP from 1050 to 1230.
        common.UserHero equipped = Hero(1002, 8, 5001);
        Assert.Equal(34f, CCharacterPropMgr.GetBaseProp(equipped, AttribType.AttribType_Str));
        Assert.Equal(1230f, CCharacterPropMgr.GetAttributeSelf(equipped, AttribValue.AttribValue_HP));

        // Trophy 5008's attr_1 "x|1" is no number: logged, and the slot adds nothing.
        float str = 0f;
        List<string> log = Logged(() => str = CCharacterPropMgr.GetBaseProp(Hero(1002, 8, 5008), AttribType.AttribType_Str));
        Assert.Equal(30f, str);
        Assert.Contains(log, l => l.StartsWith("装备力敏智转换失败->"));
    }

    [Fact]
    public void EquipmentTextAndCompose()
    {
        Assert.Equal(LanguageString.GetLang("YXsx_004") + "+4" + Environment.NewLine + LanguageString.GetLang("YXsx_008") + "+120" + Environment.NewLine,
            EquipManager.GetAttrDesc(TableTool.GetTableDataRow<TrophieData>(5001)));
        // Repeated ids are summed: 3001|2 and 3001|1 give 3001 three times, beside one 3002.
        Assert.Equal(new Dictionary<int, int> { { 3001, 3 }, { 3002, 1 } }, EquipManager.LstComposeNeed("3001|2,3002|1,3001|1"));

        TrophieData trophy = TableTool.GetTableDataRow<TrophieData>(5007);
        // With two 3001 held, trophy 5007 can be got at both levels; at level 10 the level limit
        // is not met and at 12 it is.
        CItemManage.UpdateItems(new List<common.ItemSpec> { new common.ItemSpec { itemId = 3001, itemCount = 2 } });
        Assert.Equal(EmEquipState.LevelLimitButCanGet, EquipManager.GetEquipState(trophy, 10));
        Assert.Equal(EmEquipState.LevelEnoughAndCanGet, EquipManager.GetEquipState(trophy, 12));
        // One 3001 short, and 3001 has no trophie row to compose it from.
        CItemManage.UpdateItems(new List<common.ItemSpec> { new common.ItemSpec { itemId = 3001, itemCount = 1 } });
        Assert.Equal(EmEquipState.LevelLimitAndNoGood, EquipManager.GetEquipState(trophy, 10));
        // 5010 needs two 5007 and a 5009 made of one more 5007: the one held goes to the first need.
        CItemManage.UpdateItems(new List<common.ItemSpec> { new common.ItemSpec { itemId = 5007, itemCount = 1 }, new common.ItemSpec { itemId = 3001, itemCount = 2 } });
        Assert.False(EquipManager.CanComposeEquip(TableTool.GetTableDataRow<TrophieData>(5010), 1));

        bool can = true;
        // 5008 has a trophie row but CanComposeEquip still returns false, logging a line that
        // names ItemData and the id.
        List<string> log = Logged(() => can = EquipManager.CanComposeEquip(TableTool.GetTableDataRow<TrophieData>(5008), 1));
        Assert.False(can);
        Assert.Contains("ItemData 缺少5008", log);
    }

    static List<string> Huds()
    {
        return UIManager.Instance.m_anchorCenter.GetComponentsInChildren<UILabel>().Where(l => l.name == "HudText(Clone)").Select(l => l.text).ToList();
    }

    static void ClickCard(int heroId)
    {
        // Cards are named by hero id under Grid, and the click is sent as the UI camera would send
        // it.
        ViewSelectHero.Instance.transform.Find("Grid/" + heroId).gameObject.SendMessage("OnClick");
    }

    [Fact]
    public void HeroCardsOfTheSelectionScreen()
    {
        GlobalData.SetUserHeroes(new List<common.UserHero> { Hero(1001, 10), Hero(1002, 8), Hero(1003, 5) });
        SelectHeroClass.selectHeroType = SelectCardType.Expedition;
        // The static UserGeneral property is set through reflection to make hero 1001 the lord,
        // which the expedition refusal below depends on.
        typeof(CUserGeneralManage).GetProperty("UserGeneral").SetValue(null, new common.UserGeneral { heroId = 1001 }, null);
        try
        {
            ViewSelectHero.SelectHeroIds = new List<int> { 1001 };
            // With one hero chosen and room for two, clicking 1002 adds it to the list.
            ViewSelectHero.MaxSelectCount = 2;
            UINodeManager.Instance.ShowUINodes<ViewSelectHero>(UIMANAGE_MUTEX.UIMANAGE_MUTEX_HeroSelectView);
            ClickCard(1002);
            Assert.Equal(new[] { 1001, 1002 }, ViewSelectHero.SelectHeroIds);

            // Refusals change nothing: no more room, and the lord's card on an expedition.
            ViewSelectHero.SelectHeroIds = new List<int> { 1001, 1003 };
            // Hide then show rebuilds the screen so it reads the new selection list.
            UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_MUTEX_HeroSelectView);
            UINodeManager.Instance.ShowUINodes<ViewSelectHero>(UIMANAGE_MUTEX.UIMANAGE_MUTEX_HeroSelectView);
            // HUD labels already present are taken first, so only the two hints the clicks add are
            // compared, in click order.
            List<string> before = Huds();
            ClickCard(1002);
            ClickCard(1001);
            Assert.Equal(new[] { LanguageString.String("PVEui_012"), LanguageString.String("wall_006") }, Huds().Except(before));
            Assert.Equal(new[] { 1001, 1003 }, ViewSelectHero.SelectHeroIds);

            // A card enabled before Init has no hero to refresh.
            var card = new GameObject("Card");
            card.AddComponent<UIButton>();
            card.AddComponent<ViewSelectHeroItem>().RefreshUI();
            UnityEngine.Object.DestroyImmediate(card);
        }
        finally
        {
            typeof(CUserGeneralManage).GetProperty("UserGeneral").SetValue(null, null, null);
            UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_MUTEX_HeroSelectView);
        }
    }

    [Fact]
    public void MaterialCellShowsItsMaterial()
    {
        // The cell gets children named CountLabel and NameLabel before it is added, and the
        // assertions read the text it puts on them.
        var go = new GameObject("MaterialtArkItem");
        go.AddComponent<UIButton>();
        UILabel count = new GameObject("CountLabel").AddComponent<UILabel>(), name = new GameObject("NameLabel").AddComponent<UILabel>();
        count.transform.SetParent(go.transform, false);
        name.transform.SetParent(go.transform, false);
        var cell = go.AddComponent<MaterialtArkItem>();

        cell.Init(new MaterialCell { ItemID = 3001, ItemCount = 5 });
        Assert.Equal("5", count.text);
        Assert.Equal(LanguageString.String("EM_name_3001"), name.text);
        // Init(null) keeps the earlier text instead of clearing it or throwing.
        cell.Init(null);
        Assert.Equal("5", count.text);
        // A click on the cell logs a line containing BtnOnClick.
        Assert.Contains("BtnOnClick", Logged(() => go.SendMessage("OnClick")));
        UnityEngine.Object.DestroyImmediate(go);
    }
}
