/*
 * Registers each configuration table under a text name. A static constructor fills one map from
 * that name to a newly built row object of the matching class, and another from a TableType value
 * to the same name. GetTableName turns a TableType into the name used for its data. GetTableType
 * instead asks TableDataManager for a class name at run time and creates an instance of that class
 * by reflection. Both maps are built once, before any static member is first used, and nothing in
 * this class writes them afterwards.
 */
using System;
using System.Collections.Generic;

public class TableDefine
{
    /// <summary>
    /// The string value, not the field name, is the table name used as a key. Several values differ
    /// from their fields; for example, might_attri_para holds "attri_para" and campaign_config
    /// holds "battle_config".
    /// </summary>
    static readonly string building = "building";
    static readonly string building_des = "building_des";
    static readonly string character_level = "character_level";
    static readonly string city_area = "city_area";
    static readonly string city_default = "city_default";
    static readonly string data_config = "data_config";
    static readonly string effect_buff = "effect_buff";
    static readonly string effect_buff_client = "effect_buff_client";
    static readonly string equip_drop = "equip_drop";
    static readonly string equip_material = "equip_material";
    static readonly string equipment = "equipment";
    static readonly string equip_suit = "equip_suit";
    /// <summary>
    /// Keyed as "event_quest_type", without the _data suffix the field carries.
    /// </summary>
    static readonly string event_quest_type_data = "event_quest_type";
    static readonly string formation_client = "formation_client";
    static readonly string item_client = "item_client";
    static readonly string item = "item";
    /// <summary>
    /// The field lacks the _client suffix its value carries; TableType.LegionSkillData maps to it.
    /// </summary>
    static readonly string legion_skill = "legion_skill_client";
    static readonly string league_gift = "league_gift";
    static readonly string kingdom_title = "kingdom_title";
    static readonly string league_language = "league_language";
    static readonly string league_rank = "league_rank";
    static readonly string LeagueGiftExp = "league_gift_exp";
    static readonly string lord = "lord";
    static readonly string mail = "mail";
    static readonly string message = "message";
    static readonly string might_attri_para = "attri_para";
    static readonly string might_level_para = "level_para";
    static readonly string might_rank_para = "rank_para";
    static readonly string military_rank = "military_rank";
    static readonly string pve_chapter_client = "pve_chapter_client";
    static readonly string pve_level_client = "pve_level_client";
    static readonly string pn = "pn";
    static readonly string quest_client = "quest_client";
    static readonly string queue = "queue";
    static readonly string res_tile_client = "res_tile_client";
    /// <summary>
    /// Two separate names, res_tile_client and res_tile, mapped to ResTileClient and ResTileServer
    /// respectively.
    /// </summary>
    static readonly string res_tile_server = "res_tile";
    static readonly string reward_client = "reward_client";
    /// <summary>
    /// Table name "quality", which is filled with QualityData rows.
    /// </summary>
    static readonly string rpg_quality_para = "quality";
    static readonly string science_client = "science_client";
    static readonly string science_type_client = "science_type_client";
    static readonly string scout = "scout";
    static readonly string soldier_client = "soldier_client";
    static readonly string skill = "skill";
    static readonly string skill_buff_data = "skill_buff";
    static readonly string text = "text";
    static readonly string trophie = "trophie";
    static readonly string rpg_monster = "rpg_monster";
    static readonly string rpg_hero = "rpg_hero";
    static readonly string model = "model";
    static readonly string vip_exp = "vip_exp";
    static readonly string vip_buff = "vip_buff";
    static readonly string dialog_config = "dialog_config";
    static readonly string guide_config = "guide_config";
    /// <summary>
    /// Keyed as "battle_config"; the static constructor pairs it with BattleConfigData and
    /// TableType.CampaignData.
    /// </summary>
    static readonly string campaign_config = "battle_config";
    static readonly string special_item_shop = "special_item_shop";
    static readonly string flag_config = "flag";
    static readonly string monster_client = "monster_client";
    static readonly string monster_series = "monster_series";
    static readonly string gold = "gold";
    static readonly string color_change = "color_change";
    static readonly string mission = "mission";
    static readonly string story = "story";
    static readonly string wonder = "wonder";
    /// <summary>
    /// The field is spelled erro_code but its value is "error_code".
    /// </summary>
    static readonly string erro_code = "error_code";

    /// <summary>
    /// Maps a table name to a prototype row object. Values are typed as object so one map can hold
    /// every row class.
    /// </summary>
    static Dictionary<string, object> ObjectDic = new Dictionary<string, object>();
    /// <summary>
    /// Maps a TableType to a table name; this is the map GetTableName reads.
    /// </summary>
    static Dictionary<TableType, string> TableTypeDic = new Dictionary<TableType, string>();

    /// <summary>
    /// Runs once, before any static member of TableDefine is first used. The field initializers
    /// above have already run, so every name string and both dictionaries exist here. Each pair of
    /// lines registers one table in both maps.
    /// </summary>
    static TableDefine()
    {
        ObjectDic.Clear();

        // This uses indexer assignment, not Add, so registering the same name twice silently
        // replaces the earlier entry instead of throwing. A copy-pasted name would therefore hide
        // a table without any error.
        ObjectDic[building] = new BuildingData();
        TableTypeDic[TableType.BuildingData] = building;

        ObjectDic[building_des] = new BuildingDesData();
        TableTypeDic[TableType.BuildingDesData] = building_des;

        ObjectDic[character_level] = new CharacterLevelData();
        TableTypeDic[TableType.CharacterLevelData] = character_level;

        ObjectDic[city_area] = new CityAreaData();
        TableTypeDic[TableType.CityArea] = city_area;

        ObjectDic[city_default] = new CityDefaultData();
        TableTypeDic[TableType.CityDefault] = city_default;

        ObjectDic[data_config] = new DataConfigData();
        // TableType.ConstantData points at "data_config". Enum member names do not always match
        // table names, so look a table up through this map rather than deriving the name from the
        // enum.
        TableTypeDic[TableType.ConstantData] = data_config;

        ObjectDic[effect_buff] = new EffectBuffData();
        TableTypeDic[TableType.EffectBuffData] = effect_buff;

        ObjectDic[effect_buff_client] = new EffectBuffClientData();
        TableTypeDic[TableType.EffectBuffClient] = effect_buff_client;

        ObjectDic[equip_drop] = new EquipDropData();
        TableTypeDic[TableType.EquipDropData] = equip_drop;

        ObjectDic[equip_material] = new EquipMaterialData();
        TableTypeDic[TableType.EquipMaterialData] = equip_material;

        ObjectDic[equip_suit] = new EquipSuitData();
        TableTypeDic[TableType.EquipSuitData] = equip_suit;

        ObjectDic[equipment] = new EquipmentData();
        // The enum member is spelled EquipMentData and maps to "equipment".
        TableTypeDic[TableType.EquipMentData] = equipment;

        ObjectDic[event_quest_type_data] = new EventQuestTypeData();
        TableTypeDic[TableType.EventQuestTypeData] = event_quest_type_data;

        ObjectDic[formation_client] = new FormationClientData();
        TableTypeDic[TableType.FormationClient] = formation_client;

        ObjectDic[item_client] = new ItemClientData();
        TableTypeDic[TableType.ItemClientData] = item_client;

        ObjectDic[item] = new ItemData();
        // ItemServerData maps to "item", while ItemClientData above maps to "item_client"; these
        // are two separate tables.
        TableTypeDic[TableType.ItemServerData] = item;

        ObjectDic[league_gift] = new LeagueGiftData();
        TableTypeDic[TableType.LeagueGift] = league_gift;

        ObjectDic[kingdom_title] = new KingdomTitleData();
        TableTypeDic[TableType.KingdomTitle] = kingdom_title;

        ObjectDic[LeagueGiftExp] = new LeagueGiftExpData();
        TableTypeDic[TableType.LeagueGiftExp] = LeagueGiftExp;

        ObjectDic[league_language] = new LeagueLanguageData();
        TableTypeDic[TableType.LeagueLanguage] = league_language;

        ObjectDic[legion_skill] = new LegionSkillClientData();
        TableTypeDic[TableType.LegionSkillData] = legion_skill;

        ObjectDic[league_rank] = new LeagueRankData();
        TableTypeDic[TableType.LeagueRankData] = league_rank;

        ObjectDic[lord] = new LordData();
        TableTypeDic[TableType.LordData] = lord;

        ObjectDic[mail] = new MailData();
        TableTypeDic[TableType.MailData] = mail;

        ObjectDic[message] = new MessageData();
        TableTypeDic[TableType.Message] = message;

        // The three might_ tables register under attri_para, level_para and rank_para. Their keys
        // lack the might_ prefix of the field names.
        ObjectDic[might_attri_para] = new AttriParaData();
        TableTypeDic[TableType.AttriParaData] = might_attri_para;

        ObjectDic[might_level_para] = new LevelParaData();
        TableTypeDic[TableType.LevelParaData] = might_level_para;

        ObjectDic[might_rank_para] = new RankParaData();
        TableTypeDic[TableType.RankParaData] = might_rank_para;

        ObjectDic[military_rank] = new MilitaryRankData();
        TableTypeDic[TableType.MilitaryRankData] = military_rank;

        ObjectDic[pve_chapter_client] = new PveChapterClientData();
        TableTypeDic[TableType.PveChapterClient] = pve_chapter_client;

        ObjectDic[pve_level_client] = new PveLevelClientData();
        TableTypeDic[TableType.PveLevelClient] = pve_level_client;

        ObjectDic[pn] = new PnData();
        TableTypeDic[TableType.Pn] = pn;

        ObjectDic[quest_client] = new QuestClientData();
        TableTypeDic[TableType.QuestClientData] = quest_client;

        ObjectDic[queue] = new QueueData();
        TableTypeDic[TableType.QueueData] = queue;

        ObjectDic[res_tile_client] = new ResTileClientData();
        TableTypeDic[TableType.ResTileClient] = res_tile_client;

        ObjectDic[res_tile_server] = new ResTileData();
        TableTypeDic[TableType.ResTileServer] = res_tile_server;

        ObjectDic[reward_client] = new RewardClientData();
        TableTypeDic[TableType.RewardClientData] = reward_client;

        // QualityData is stored under "quality", the value of rpg_quality_para.
        ObjectDic[rpg_quality_para] = new QualityData();
        TableTypeDic[TableType.QualityData] = rpg_quality_para;

        ObjectDic[science_client] = new ScienceClientData();
        TableTypeDic[TableType.ScienceClient] = science_client;

        ObjectDic[science_type_client] = new ScienceTypeClientData();
        TableTypeDic[TableType.ScienceTypeClient] = science_type_client;

        ObjectDic[soldier_client] = new SoldierClientData();
        TableTypeDic[TableType.SoldierClient] = soldier_client;

        ObjectDic[scout] = new ScoutData();
        TableTypeDic[TableType.Scout] = scout;

        ObjectDic[skill] = new SkillData();
        TableTypeDic[TableType.SkillData] = skill;

        ObjectDic[skill_buff_data] = new SkillBuffData();
        TableTypeDic[TableType.SkillBuffData] = skill_buff_data;

        ObjectDic[text] = new TextData();
        TableTypeDic[TableType.TextData] = text;

        ObjectDic[trophie] = new TrophieData();
        TableTypeDic[TableType.TrophieData] = trophie;

        ObjectDic[model] = new ModelData();
        TableTypeDic[TableType.ModelData] = model;

        ObjectDic[rpg_monster] = new RpgMonsterData();
        // RpgMonsterData and RpgHeroData are registered under the Client-named enum members but
        // under the plain rpg_monster and rpg_hero names.
        TableTypeDic[TableType.RpgMonsterClientData] = rpg_monster;

        ObjectDic[rpg_hero] = new RpgHeroData();
        TableTypeDic[TableType.RpgHeroClientData] = rpg_hero;

        ObjectDic[vip_exp] = new VipExpData();
        TableTypeDic[TableType.VipExpClientData] = vip_exp;

        ObjectDic[color_change] = new ColorChangeData();
        TableTypeDic[TableType.ColorChange] = color_change;

        ObjectDic[gold] = new GoldData();
        TableTypeDic[TableType.Gold] = gold;

        ObjectDic[vip_buff] = new VipBuffData();
        TableTypeDic[TableType.VipBuffClientData] = vip_buff;

        ObjectDic[guide_config] = new GuideConfigData();
        TableTypeDic[TableType.GuideConfigData] = guide_config;

        ObjectDic[dialog_config] = new DialogConfigData();
        TableTypeDic[TableType.DialogConfigData] = dialog_config;

        // BattleConfigData rows are registered through TableType.CampaignData under the name
        // "battle_config".
        ObjectDic[campaign_config] = new BattleConfigData();
        TableTypeDic[TableType.CampaignData] = campaign_config;

        ObjectDic[special_item_shop] = new SpecialItemShopData();
        TableTypeDic[TableType.SpecialShopItemClientData] = special_item_shop;

        ObjectDic[erro_code] = new ErrorCodeData();
        // The enum member ErroCodeClientDatta is used as spelled.
        TableTypeDic[TableType.ErroCodeClientDatta] = erro_code;

        ObjectDic[flag_config] = new FlagData();
        TableTypeDic[TableType.Flag] = flag_config;

        ObjectDic[monster_client] = new MonsterClientData();
        TableTypeDic[TableType.MonsterClientData] = monster_client;

        ObjectDic[monster_series] = new MonsterSeriesData();
        TableTypeDic[TableType.MonsterSeriesData] = monster_series;

        ObjectDic[mission] = new MissionData();
        TableTypeDic[TableType.MissionData] = mission;

        ObjectDic[story] = new StoryData();
        TableTypeDic[TableType.StoryData] = story;

        ObjectDic[wonder] = new WonderData();
        // Adding a table takes a name field, one ObjectDic entry and one TableTypeDic entry. A
        // TableType left out of TableTypeDic is not found by GetTableName.
        TableTypeDic[TableType.WonderData] = wonder;
    }

    /// <summary>
    /// Creates a new instance of the class that TableDataManager names for tableName, independent
    /// of ObjectDic. Type.GetType with a name that is not assembly-qualified searches only the
    /// calling assembly and the core library, so the class name must resolve there. Passing true
    /// lets a non-public parameterless constructor be used. When no type is found, it logs an error
    /// naming the table and returns null, so callers must check for null.
    /// </summary>
    public static object GetTableType(string tableName)
    {
        string classPath = TableDataManager.GetClassName(tableName);
        System.Type type = System.Type.GetType(classPath);

        if (type != null)
        {
            // The instance is returned as object, and the caller casts it to the row class it
            // expects.
            return Activator.CreateInstance(type, true);
        }

        UnityEngine.Debug.LogErrorFormat("{0}没有代码，请导出代码", tableName); 
        return null;
    }

    /// <summary>
    /// Maps a TableType to its registered table name through TableTypeDic; TableType.CampaignData,
    /// for example, returns "battle_config".
    /// </summary>
    public static string GetTableName(TableType tableTpye)
    {
        string retStr = string.Empty;
        if (TableTypeDic.TryGetValue(tableTpye, out retStr))
        {
            return retStr;
        }
        return retStr;
    }
}
