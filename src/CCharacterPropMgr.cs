/*
 * Computes a hero's own attribute values from its table data, military rank, level growth,
 * equipment and, optionally, skill buffs. GetAttributeSelf is the entry point. It combines the
 * hero's initial stats and rank bonus with strength, dexterity and intelligence taken from
 * GetBaseProp, which adds per-level growth and equipment base values. Equipment values come from
 * six slot ids, each looked up in the trophy table and parsed from a '|' separated string indexed
 * by the enum's integer value. Every lookup and parse is redone on each call, and no state is kept
 * between calls.
 */
using System;
using System.Globalization;
using UnityEngine;
using Random = UnityEngine.Random;

public class CCharacterPropMgr
{
    /// <summary>
    /// 自身属性
    /// </summary>
    /// <param name="attrType"></param>
    /// <param name="hero"></param>
    /// <param name="withSkillAdd"></param>
    /// <returns></returns>
    public static float GetAttributeSelf(common.UserHero hero, AttribValue attrType, bool withSkillAdd = true)
    {
        float attrValue = 0.0f;
        RpgHeroData clientData = hero.ClientData;
        QualityData qualityData = hero.HeroQualityData;
        MilitaryRankData rankData = hero.RankData;
        // When withSkillAdd is false these stay at their neutral defaults: a factor of 1 leaves
        // the HP and attack sums unscaled.
        float buffFactor = 1f;
        float skillAdd = 0f;
        if (withSkillAdd)
            hero.GetSkillBuffBySelf(attrType, out buffFactor, out skillAdd);

        // attributeType is one-based relative to AttribType, so a value of 1 maps to enum value 0;
        // the result selects which attack formula applies below.
        AttribType mainAttribType = (AttribType)(hero.ClientData.attributeType - 1);
        // In the HP and attack cases the equipment secondary value is added after the buff factor,
        // so buffs never scale gear.
        float equipAtt = GetEquipAttribute(hero, attrType);

        // Rank bonus for this attribute, read from the rank row by the AttribValue's integer
        // value; for most secondary stats it is the whole result.
        float rank = TableHelper.GetAttribute(rankData, (int)attrType);
        switch (attrType)
        {
            case AttribValue.AttribValue_HP:
                // Each strength point gives 15 HP. Example: InitAttribHP 100, rank 20, strength
                // 10, buffFactor 1.1 and equipment 30 give (100 + 20 + 150) * 1.1 + 30 = 327.
                attrValue = (clientData.InitAttribHP + rank + GetBaseProp(hero, AttribType.AttribType_Str) * 15)
                            * buffFactor + equipAtt;
                break;
            case AttribValue.AttribValue_PhysicAttack:
                {
                    float att = clientData.InitPhysicalAtk + rank;
                    // Physical attack weights dexterity for every main attribute: strength heroes
                    // get 0.75 per dexterity plus 0.5 per strength, dexterity heroes 1.25 per
                    // dexterity, and intelligence heroes 0.75 per dexterity. Example: a dexterity
                    // hero with att 50, dexterity 20, factor 1 and no gear gets 50 + 25 = 75. A
                    // main attribute matching none of these leaves 0.
                    if (mainAttribType == AttribType.AttribType_Str)
                        attrValue = (att + GetBaseProp(hero, AttribType.AttribType_Dex) * 0.75f + GetBaseProp(hero, AttribType.AttribType_Str) * 0.5f) * buffFactor + equipAtt;
                    else if (mainAttribType == AttribType.AttribType_Dex)
                        attrValue = (att + GetBaseProp(hero, AttribType.AttribType_Dex) * 1.25f) * buffFactor + equipAtt;
                    else if (mainAttribType == AttribType.AttribType_Int)
                        attrValue = (att + GetBaseProp(hero, AttribType.AttribType_Dex) * 0.75f) * buffFactor + equipAtt;
                }

                break;
            case AttribValue.AttribValue_MagicAttack:
                {
                    float matt = clientData.InitMagicAtk + rank;
                    // Magic attack scales with intelligence only, at 1.25 per point for
                    // intelligence heroes and 0.75 for strength or dexterity heroes; any other
                    // main attribute yields 0.
                    if (mainAttribType == AttribType.AttribType_Str || mainAttribType == AttribType.AttribType_Dex)
                        attrValue = (matt + GetBaseProp(hero, AttribType.AttribType_Int) * 0.75f) * buffFactor + equipAtt;
                    else if (mainAttribType == AttribType.AttribType_Int)
                        attrValue = (matt + GetBaseProp(hero, AttribType.AttribType_Int) * 1.25f) * buffFactor + equipAtt;
                }

                break;
            case AttribValue.AttribValue_PhysicDefend:
                // Defences, crits and the three primary stats are not multiplied by the skill buff
                // factor.
                attrValue = clientData.InitPhysicalDef + rank + GetBaseProp(hero, AttribType.AttribType_Str) * 0.1f +
                            GetBaseProp(hero, AttribType.AttribType_Dex) * 0.05f + equipAtt;
                break;
            case AttribValue.AttribValue_MagicDefend:
                attrValue = clientData.InitMagicDef + rank + GetBaseProp(hero, AttribType.AttribType_Int) * 0.1f +
                            GetBaseProp(hero, AttribType.AttribType_Dex) * 0.05f + equipAtt;
                break;
            case AttribValue.AttribValue_PhysicCrit:
                attrValue = rank + GetBaseProp(hero, AttribType.AttribType_Dex) * 0.1f + equipAtt;
                break;
            case AttribValue.AttribValue_MagicCrit:
                attrValue = rank + GetBaseProp(hero, AttribType.AttribType_Int) * 0.1f + equipAtt;
                break;
            // These secondary stats come only from the rank table; neither base attributes nor
            // equipment add to them.
            case AttribValue.AttribValue_HPRecover:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_AngerRecover:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_Vampire:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_Dodge:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_PhysicPThrough:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_MagicPThrough:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_HitRating:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_Healing_Add:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_HpRecoverBySec:
                attrValue = rank;
                break;
            case AttribValue.AttribValue_HurtImmune:
                attrValue = rank;
                break;
            // Primary stats add rank and equipment secondary values on top of GetBaseProp, which
            // already includes equipment base values from the other column.
            case AttribValue.AttribValue_Str:
                attrValue = GetBaseProp(hero, AttribType.AttribType_Str) + rank + equipAtt;
                break;
            case AttribValue.AttribValue_Dex:
                attrValue = GetBaseProp(hero, AttribType.AttribType_Dex) + rank + equipAtt;
                break;
            case AttribValue.AttribValue_Int:
                attrValue = GetBaseProp(hero, AttribType.AttribType_Int) + rank + equipAtt;
                break;
            // The MAX sentinel yields 0 instead of reaching the throwing default.
            case AttribValue.AttribValue_MAX:
                break;
            default:
                throw new ArgumentOutOfRangeException("attrType", attrType, null);
        }

        //属性下限
        return attrValue > 0 ? attrValue : 0;
    }

    /// <summary>
    /// 根据人物属性获得基础力敏智属性
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="attrType"></param>
    /// <returns></returns>
    public static float GetBaseProp(common.UserHero hero, AttribType attrType)
    {
        // The base value is the initial stat plus quality growth times level. Example:
        // InitAttribStr 12, str_grow 1.5 and level 10 give 12 + 15 = 27 before equipment is added.
        float basePropValue = 0;
        switch (attrType)
        {
            case AttribType.AttribType_Str:
                basePropValue += hero.ClientData.InitAttribStr + hero.HeroQualityData.str_grow * hero.level;
                break;
            case AttribType.AttribType_Dex:
                basePropValue += hero.ClientData.InitAttribDex + hero.HeroQualityData.dex_grow * hero.level;
                break;
            case AttribType.AttribType_Int:
                basePropValue += hero.ClientData.InitAttribInt + hero.HeroQualityData.int_grow * hero.level;
                break;
            default:
                // Any type other than the three primaries returns 0 without reading equipment.
                return 0;
        }
        //装备基础属性
        basePropValue += GetEquipBaseProp(hero, attrType);
        return basePropValue;
    }

    /// <summary>
    /// 获得总的力敏智成长率属性
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="attrType"></param>
    /// <returns></returns>
    public static float GetBasePropGrow(common.UserHero hero, AttribType attrType)
    {
        // Returns only the per-level growth rate from the quality row, with no level, initial
        // value or equipment included.
        float basePropValue = 0;
        switch (attrType)
        {
            case AttribType.AttribType_Str:
                basePropValue += hero.HeroQualityData.str_grow;
                break;
            case AttribType.AttribType_Dex:
                basePropValue += hero.HeroQualityData.dex_grow;
                break;
            case AttribType.AttribType_Int:
                basePropValue += hero.HeroQualityData.int_grow;
                break;
            default:
                return 0;
        }

        return basePropValue;
    }

    /// <summary>
    /// 获得装备的基础属性
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="attrType"></param>
    /// <returns></returns>
    public static float GetEquipBaseProp(common.UserHero hero, AttribType attrType)
    {
        // Each of the six slots contributes on its own, so slot order does not change the sum.
        float baseProp = 0f;
        baseProp += ComputeEquipBaseProp(hero.equipSlot1, attrType);
        baseProp += ComputeEquipBaseProp(hero.equipSlot2, attrType);
        baseProp += ComputeEquipBaseProp(hero.equipSlot3, attrType);
        baseProp += ComputeEquipBaseProp(hero.equipSlot4, attrType);
        baseProp += ComputeEquipBaseProp(hero.equipSlot5, attrType);
        baseProp += ComputeEquipBaseProp(hero.equipSlot6, attrType);

        return baseProp;
    }

    /// <summary>
    /// 获得装备 的属性
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="attrType"></param>
    /// <returns></returns>
    public static float GetEquipAttribute(common.UserHero hero, AttribValue attrType)
    {
        // The same six-slot sum as GetEquipBaseProp, but it reads the attr_2 column indexed by
        // AttribValue.
        float attr = 0;
        attr += ComputeEquipAttribute(hero.equipSlot1, attrType);
        attr += ComputeEquipAttribute(hero.equipSlot2, attrType);
        attr += ComputeEquipAttribute(hero.equipSlot3, attrType);
        attr += ComputeEquipAttribute(hero.equipSlot4, attrType);
        attr += ComputeEquipAttribute(hero.equipSlot5, attrType);
        attr += ComputeEquipAttribute(hero.equipSlot6, attrType);
        return attr;
    }

    private static float ComputeEquipBaseProp(int id, AttribType attrType)
    {
        float equipPropValue = 0f;
        // A negative id marks an empty slot, which contributes 0.
        if (id < 0)
            return equipPropValue;

        TrophieData clientData = TableTool.GetTableDataRow<TrophieData>(TableType.TrophieData, id);
        if (clientData == null)
            return equipPropValue;

        if (string.IsNullOrEmpty(clientData.attr_1))
            return 0f;

        // attr_1 holds one value per AttribType position. Example: with "5|0|3", an attribute
        // whose enum value is 2 reads 3.
        string[] equipAttribStr = clientData.attr_1.Split('|');
        try
        {
            // InvariantCulture makes '.' the decimal separator whatever the device locale. A
            // position past the end of the split array, or a non-numeric entry, throws; it is
            // logged below and the result stays 0.
            equipPropValue = Convert.ToSingle(equipAttribStr[(int) attrType], CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("装备力敏智转换失败->" + attrType + "_" + clientData.attr_1);
        }

        return equipPropValue;
    }

    private static float ComputeEquipAttribute(int id, AttribValue attrType)
    {
        float attr = 0f;
        if (id < 0)
            return attr;

        TrophieData clientData = TableTool.GetTableDataRow<TrophieData>(TableType.TrophieData, id);
        if (clientData == null)
            return attr;

        if (string.IsNullOrEmpty(clientData.attr_2))
            return 0f;

        // attr_2 is positioned by AttribValue's integer value, so its entry count must cover every
        // attribute queried; shorter strings fall into the catch and contribute 0.
        string[] equipAttribStr = clientData.attr_2.Split('|');
        try
        {
            attr = Convert.ToSingle(equipAttribStr[(int)attrType], CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("装备二级属性转换失败->" + attrType + "_" + clientData.attr_2);
        }

        return attr;
    }
}
