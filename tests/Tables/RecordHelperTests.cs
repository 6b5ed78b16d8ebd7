/*
 * Checks the helper methods that turn loaded table rows into display text and derived values, for
 * buildings, buffs, items, alliance skills, queues, soldiers, characters and a record's property
 * bag. Every test reads rows by id through TableTool, so it needs the tables loaded and English
 * chosen, which the constructor does. Expected texts are English words where a row's key resolves,
 * and the raw key or number where it does not. The last test works on a fresh record's
 * PropertyManager and needs no table data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RecordHelperTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. The language is
    /// static state, and TableTests.TextIsTakenInTheLanguageOfTheGame leaves it at CN. Setting EN
    /// here keeps the English expectations true whatever ran before.
    /// </summary>
    public RecordHelperTests()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
    }

    [Fact]
    public void BuildingExtraTextAndMoreData()
    {
        Assert.Equal("Output up", TableTool.GetTableDataRow<BuildingData>(100101).GetExtra());
        // "wood|1550" is hundredths of a percent, truncated.
        Assert.Equal("15%", TableTool.GetTableDataRow<BuildingData>(100102).GetExtra());
        // GetExtra is called as an extension on a null row and gives an empty string rather than
        // throwing.
        Assert.Equal(string.Empty, ((BuildingData)null).GetExtra());
        // Row 1001 gives its extra data as separate strings in table order. Row 1002 gives an
        // empty array, not null, so callers can loop without a check.
        Assert.Equal(new[] { "201", "3" }, TableTool.GetTableDataRow<BuildingDesData>(1001).DesMoreDataArr());
        Assert.Empty(TableTool.GetTableDataRow<BuildingDesData>(1002).DesMoreDataArr());
    }

    [Fact]
    public void BuffNames()
    {
        EffectBuffClientData client = TableTool.GetTableDataRow<EffectBuffClientData>(5);
        Assert.Equal("Attack bonus", client.SpecialName());
        // The true argument picks the shorter form of the same name. Row 7 has no special name and
        // gives an empty string.
        Assert.Equal("Attack", client.SpecialName(true));
        Assert.Equal(string.Empty, TableTool.GetTableDataRow<EffectBuffClientData>(7).SpecialName());

        // For buff 5 the value is shown as the plain number, and the name stays a key rather than
        // resolved text. For buff 7 a value of 500 shows as "5%", which is 500 / 100.
        var flat = new EquipBufferData(5, 20);
        Assert.Equal("20", flat.ValueStr);
        Assert.Equal("EB_name_005", flat.EffectName);
        Assert.Equal("5%", new EquipBufferData(7, 500).ValueStr);
        // Buff id 99 is in no table, so both the value text and the name fall back to the id, and
        // the value 3 is not shown.
        var unknown = new EquipBufferData(99, 3);
        Assert.Equal("99", unknown.ValueStr);
        Assert.Equal("99", unknown.EffectName);
    }

    [Fact]
    public void ItemNamesTabsQualityAndType()
    {
        ItemClientData renameCard = TableTool.GetTableDataRow<ItemClientData>(200013);
        ItemClientData medal = TableTool.GetTableDataRow<ItemClientData>(230001);
        Assert.Equal("Rename card 1", renameCard.GetName());
        // IsShield is a static check that takes an item id, not a row.
        Assert.True(ItemClientDataExtent.IsShield(220003));
        Assert.False(ItemClientDataExtent.IsShield(200013));
        // tab 10 has bits 1 and 3.
        Assert.True(renameCard.IsType(1));
        Assert.True(renameCard.IsType(3));
        Assert.False(renameCard.IsType(2));
        // Medal 230001 has a quality and gives it as the string "4"; the rename card has none and
        // gives empty. GetTypeName gives a resolved name for the medal, the bare type number "13"
        // for the card, and "none" for row 240001.
        Assert.Equal("4", medal.GetQualityName(null));
        Assert.Equal(string.Empty, renameCard.GetQualityName(null));
        Assert.Equal("Medal", medal.GetTypeName(null));
        Assert.Equal("13", renameCard.GetTypeName(null));
        Assert.Equal("none", TableTool.GetTableDataRow<ItemClientData>(240001).GetTypeName(null));
    }

    [Fact]
    public void AllianceSkillQueueAndSoldierHelpers()
    {
        LegionSkillClientData skill = TableTool.GetTableDataRow<LegionSkillClientData>(1);
        // GetRankValue reads one value per rank from the skill row: rank 2 gives 1.5 and rank 9
        // gives 2.
        Assert.Equal(1.5f, skill.GetRankValue(2));
        Assert.Equal(2f, skill.GetRankValue(9));

        QueueData build = TableTool.GetTableDataRow<QueueData>(1);
        // AnalysisName resolves only index 1; index 2 gives empty. Queue 1's free time of 300
        // matches the "free_time" config value that TableTests reads; queue 2 gives 0.
        Assert.Equal("Upgrade", build.AnalysisName(1));
        Assert.Equal(string.Empty, build.AnalysisName(2));
        Assert.Equal(300, build.FreeTime());
        Assert.Equal(0, TableTool.GetTableDataRow<QueueData>(2).FreeTime());

        SoldierClientData soldier = TableTool.GetTableDataRow<SoldierClientData>(11);
        SoldierClientData trap = TableTool.GetTableDataRow<SoldierClientData>(51);
        // SoldierType gives a text key, not resolved text. Row 51's key goes with IsTrap being
        // true, row 11's with false.
        Assert.Equal("SBtype_000", soldier.SoldierType());
        Assert.False(soldier.IsTrap());
        Assert.Equal("SBtype_004", trap.SoldierType());
        Assert.True(trap.IsTrap());
    }

    [Fact]
    public void CharacterDataReadsHeroAndMonsterRows()
    {
        // CharacterData takes its id and model from the hero row. The model comes as the string
        // "1", and DtModel is the model row with that id. Skill slot 0 gives 11, which is the
        // hero's rpgCommonAttackID column.
        var hero = new CharacterData(TableTool.GetTableDataRow<RpgHeroData>(1001));
        Assert.Equal(1001, hero.id);
        Assert.Equal("1", hero.model);
        Assert.Equal(1, hero.DtModel.id);
        Assert.Equal(11, hero.GetCharacterSkillId(0));

        // The out values come from the model data for character 1001 and the animation name. An
        // animation with no entry leaves the effect null.
        hero.GetCharacterAnimationEffect(1001, "attack", out string effect, out float delay, out float exit, out Vector3 offset);
        Assert.Equal("fx_hit", effect);
        Assert.Equal(0.1f, delay);
        Assert.Equal(0.8f, exit);
        Assert.Equal(1f, offset.y);
        hero.GetCharacterAnimationEffect(1001, "no_such_animation", out effect, out delay, out exit, out offset);
        Assert.Null(effect);

        // The same type is built from a monster row, and attribute 0 is read from that row.
        var monster = new CharacterData(TableTool.GetTableDataRow<RpgMonsterData>(2001));
        Assert.Equal(100f, monster.GetAttribute(0));
    }

    [Fact]
    public void PropertyBagOnARecord()
    {
        // A fresh record's bag has no keys, and reading a missing int gives 0 rather than
        // throwing. Set overwrites, so 3 then 4 leaves 4. Add on an existing key throws
        // ArgumentException. 1L << 40 is past the int range, so it checks that longs are kept
        // whole.
        PropertyManager bag = new CityDefaultData().Properties;
        Assert.False(bag.ContainsProperty("level"));
        Assert.Equal(0, bag.GetPropertyInt("level"));
        bag.SetPropertyInt("level", 3);
        bag.SetPropertyInt("level", 4);
        bag.SetPropertyString("name", "Lord1");
        bag.AddPropertyBool("open", true);
        bag.SetPropertyLong("gold", 1L << 40);
        bag.SetPropertyFloat("rate", 0.5f);
        Assert.True(bag.ContainsProperty("level"));
        Assert.Equal(4, bag.GetPropertyInt("level"));
        Assert.Equal("Lord1", bag.GetPropertyString("name"));
        Assert.True(bag.GetPropertyBool("open"));
        Assert.Equal(1L << 40, bag.GetPropertyLong("gold"));
        Assert.Equal(0.5f, bag.GetPropertyFloat("rate"));
        Assert.Throws<System.ArgumentException>(() => bag.AddPropertyInt("level", 5));
        bag.RemoveProperty("level");
        Assert.False(bag.ContainsProperty("level"));
    }
}
