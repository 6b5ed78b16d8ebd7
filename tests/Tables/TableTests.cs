/*
 * Checks that the loaded tables hold rows, survive a write to their binary form and a read back
 * unchanged, and can be read by id, by string key or by column name. It also checks the values
 * TableHelper derives from rows, such as battle leaders, next dialogs, buff and material maps,
 * attributes and skill data. The last two tests change static state and put it back in finally:
 * the thread culture, and the game language. All tests share the TableDataManager singleton that
 * the constructor fills with GameFiles.LoadTables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class TableTests
{
    public TableTests()
    {
        GameFiles.LoadTables();
    }

    [Fact]
    public void EveryTableLoadsFromXmlAndReadsBackFromItsBinaryForm()
    {
        // Each value of TableType is tried, and a type without a table name is skipped. Every
        // named table must have rows. It is then written to bytes and loaded again from those
        // bytes. Each row read back must give the same bytes as before, so any column the binary
        // form loses or changes fails here.
        foreach (TableType type in Enum.GetValues(typeof(TableType)))
        {
            string name = TableDefine.GetTableName(type);
            if (string.IsNullOrEmpty(name)) continue;
            List<object> rows = GetRows(name);
            Assert.NotEmpty(rows);

            byte[] bytes = TableDataManager.Instance.GetTableBytes(name);
            // Loading from bytes replaces the table's rows, so GetRows on the next line sees the
            // rows read back, not the ones first read from XML.
            TableDataManager.Instance.LoadTable(name, bytes);
            List<object> read = GetRows(name);
            Assert.Equal(rows.Select(r => ((ITableBase)r).ToBytes()), read.Select(r => ((ITableBase)r).ToBytes()));
        }

        ItemData item = TableTool.GetTableDataRow<ItemData>(200013);
        Assert.Equal(13, item.type);
        Assert.Equal(100, item.price_shop);
        // A missing id gives null rather than throwing. The config table is keyed by string, and
        // its "free_time" value is kept as text.
        Assert.Null(TableTool.GetTableDataRow<ItemData>(999999));
        Assert.Equal("300", TableTool.GetTableDataRow<DataConfigData>("free_time").value);
    }

    /// <summary>
    /// The table name has no compile-time row type. GetTableType gives an instance whose runtime
    /// type closes the parameterless generic GetTableData, and the result is read through
    /// reflection on the singleton.
    /// </summary>
    static List<object> GetRows(string tableName)
    {
        Type type = TableDefine.GetTableType(tableName).GetType();
        var method = typeof(TableDataManager).GetMethod("GetTableData", Type.EmptyTypes).MakeGenericMethod(type);
        return (List<object>)method.Invoke(TableDataManager.Instance, null);
    }

    [Fact]
    public void RowsAndColumnsAreReadByName()
    {
        // Queue rows come back in id order 1, 2. GetQueueData takes the id as a string and gives
        // null for 9, which is not in the table.
        Assert.Equal(new[] { 1, 2 }, TableTool.GetTableData<QueueData>().Select(q => q.id));
        Assert.Equal(2, TableTool.GetQueueData("2").id);
        Assert.Null(TableTool.GetQueueData("9"));

        ItemData item = TableTool.GetTableDataRow<ItemData>(200013);
        // TableHelper reads a column by name and converts it to the asked type. Here "type" 13 is
        // read as 13f and as "13". A column that does not exist gives the type's default (0, 0f,
        // 0L or an empty string) and does not throw.
        Assert.Equal(100, TableHelper.GetPropertyInt("price_shop", item));
        Assert.Equal(100L, TableHelper.GetPropertyLong("price_shop", item));
        Assert.Equal(13f, TableHelper.GetPropertyFloat("type", item));
        Assert.Equal("13", TableHelper.GetPropertyString("type", item));
        Assert.Equal(0, TableHelper.GetPropertyInt("no_such_column", item));
        Assert.Equal(0f, TableHelper.GetPropertyFloat("no_such_column", item));
        Assert.Equal(0L, TableHelper.GetPropertyLong("no_such_column", item));
        Assert.Equal(string.Empty, TableHelper.GetPropertyString("no_such_column", item));

        // TableUser wraps a row and gives the same by-name column reads, with the same empty
        // result for a missing column.
        var user = new TableUser { Table = TableTool.GetTableDataRow<RpgHeroData>(1001) };
        Assert.Equal("HR_name_1001", user.GetPropertyString("name"));
        Assert.Equal(11, user.GetPropertyInt("rpgCommonAttackID"));
        Assert.Equal(string.Empty, user.GetPropertyString("no_such_column"));
    }

    [Fact]
    public void BattleLeaderIsParsedFromKeyBlackHero()
    {
        // City area 1 points to battle 101. Its leader's hero id, level and quality are parsed
        // from the battle's key hero value. The leader name is hero 1001's name column, the same
        // value that user.GetPropertyString("name") gives above.
        BattleConfigData battle = TableHelper.GetBattleData(TableTool.GetTableDataRow<CityAreaData>(1));
        Assert.Equal(101, battle.id);
        Assert.Equal(1001, TableHelper.GetMainHeroId(battle));
        Assert.Equal(30, TableHelper.GetMainHeroLevel(battle));
        Assert.Equal(4, TableHelper.GetMainHeroQuality(battle));
        Assert.Equal("HR_name_1001", TableHelper.GetLeaderName(battle));

        // "1001|30" has two parts: nothing is stored and there is no leader.
        BattleConfigData malformed = TableTool.GetTableDataRow<BattleConfigData>(102);
        // A malformed value gives 0 for the hero id and an empty leader name, not an exception.
        Assert.Equal(0, TableHelper.GetMainHeroId(malformed));
        Assert.False(malformed.Properties.ContainsProperty("MainHeroId"));
        Assert.Equal(string.Empty, TableHelper.GetLeaderName(malformed));
    }

    [Fact]
    public void DerivedLookupsOfTableHelper()
    {
        // Dialog 1 leads to dialog 2, and dialog 2 has no next dialog.
        DialogConfigData first = TableTool.GetTableDataRow<DialogConfigData>(1);
        Assert.Equal(2, TableHelper.GetNextDialog(first).id);
        Assert.Null(TableHelper.GetNextDialog(TableHelper.GetNextDialog(first)));

        EquipmentData equipment = TableTool.GetTableDataRow<EquipmentData>(3001);
        Dictionary<int, EquipBufferData> buffs = TableHelper.GetBufferEffects(equipment);
        // GetBufferEffects maps effect id to EquipBufferData. A second call gives the same
        // dictionary instance, so the map is built once per equipment row and then reused.
        // GetCreateMat maps material item id to count.
        Assert.Equal(new[] { 5, 7 }, buffs.Keys);
        Assert.Same(buffs, TableHelper.GetBufferEffects(equipment));
        Assert.Equal(new Dictionary<int, int> { { 4001, 2 }, { 4002, 1 } }, TableHelper.GetCreateMat(equipment));

        MilitaryRankData rank = TableTool.GetTableDataRow<MilitaryRankData>(1);
        // Rank attributes are read by index; index 19 gives 0.
        Assert.Equal(1.5f, TableHelper.GetAttribute(rank, 0));
        Assert.Equal(2f, TableHelper.GetAttribute(rank, 1));
        Assert.Equal(0f, TableHelper.GetAttribute(rank, 19));

        SkillData skill = TableTool.GetTableDataRow<SkillData>(1);
        // A skill starts locked. The damage rate set here is read back unchanged from the same
        // row.
        Assert.False(TableHelper.GetSkillIsUnlock(skill));
        TableHelper.SetDamageRateValue(skill, 1.25f);
        Assert.Equal(1.25f, TableHelper.GetDamageRateValue(skill));

        RpgMonsterData monster = TableTool.GetTableDataRow<RpgMonsterData>(2001);
        // Monster attribute 1 is 20; index 3 gives 0.
        Assert.Equal(20f, TableHelper.GetAttribute(monster, 1));
        Assert.Equal(0f, TableHelper.GetAttribute(monster, 3));

        RpgHeroData hero = TableTool.GetTableDataRow<RpgHeroData>(1001);
        // The model row is found for both a hero and a monster row. An item row has no model and
        // gives null.
        Assert.Equal(1, TableHelper.GetCharacterModelData(hero).id);
        Assert.Equal(1, TableHelper.GetCharacterModelData(monster).id);
        Assert.Null(TableHelper.GetCharacterModelData(TableTool.GetTableDataRow<ItemData>(200013)));
        // Skill slot 5 of the hero is empty and gives 0. The skill delay of 1.2 for slot 1 is the
        // model's rpgSkillDelay1 value, which the culture test reads directly.
        Assert.Equal(12, TableHelper.GetCharacterSkillId(hero, 1));
        Assert.Equal(0, TableHelper.GetCharacterSkillId(hero, 5));
        Assert.Equal(0f, TableHelper.GetCharacterAddEngry(hero, 7));
        Assert.Equal(1.2f, TableHelper.GetCharacterSkillDelay(hero, 1));
    }

    [Fact]
    public void DotDecimalsReadTheSameUnderACommaCulture()
    {
        // The thread culture is saved and put back in finally, so later tests parse numbers as
        // before. Under de-DE the comma is the decimal separator. The two tables are read again
        // from their XML text while this culture is set, so the values below show whether dot
        // decimals still parse the same.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            foreach (string name in new[] { "model", "military_rank" })
                TableDataManager.Instance.LoadTable(name, File.ReadAllText(GameFiles.TableFile(name)));
            Assert.Equal(1.2f, TableTool.GetTableDataRow<ModelData>(1).rpgSkillDelay1);
            Assert.Equal(1.5f, TableHelper.GetAttribute(TableTool.GetTableDataRow<MilitaryRankData>(1), 0));
            // The monster's attack effect has the same timings as the hero's in RecordHelperTests.
            // Here delay, exit and offset.y are parsed under the comma culture.
            new CharacterData(TableTool.GetTableDataRow<RpgMonsterData>(2001)).GetCharacterAnimationEffect(2001, "attack", out _, out float delay, out float exit, out Vector3 offset);
            Assert.Equal(new Vector3(0.1f, 0.8f, 1f), new Vector3(delay, exit, offset.y));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void TextIsTakenInTheLanguageOfTheGame()
    {
        // The language is static, and finally leaves it at CN. RecordHelperTests and WorldMapTests
        // set EN again in their constructors.
        try
        {
            LanguageString.languageType = LANGUAGE_TYPE.CN;
            Assert.Equal("集结中", LanguageString.String("combat_rally_046"));
            // Format puts 1 into the CN text of the key. The EN form of the same item shows as
            // "Rename card 1" in RecordHelperTests.
            Assert.Equal("改名卡1", LanguageString.Format("IT_name_200013", 1));
            LanguageString.languageType = LANGUAGE_TYPE.EN;
            Assert.Equal("Rallying", LanguageString.String("combat_rally_046"));
            Assert.Equal("Rallying", LanguageString.GetLang("combat_rally_046"));
            // A key with no text gives back the key itself, both through String and through
            // GetLang.
            Assert.Equal("no_such_text", LanguageString.String("no_such_text"));
            Assert.Equal("no_such_text", LanguageString.GetLang("no_such_text"));
        }
        finally
        {
            LanguageString.languageType = LANGUAGE_TYPE.CN;
        }
    }
}
