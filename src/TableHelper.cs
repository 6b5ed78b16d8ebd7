/*
 * Gives typed access to table rows in two ways: reading a public property by name through
 * reflection, and turning raw string columns into parsed values cached in the row's Properties
 * bag. The cached helpers check the bag first and parse the column only when the entry is absent,
 * and the string parsers store what they build. Cross-table lookups, such as from a battle to its
 * leading hero or from a character to its model, go through TableTool.GetTableDataRow.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public static class TableHelper
{
    //**********************************************************************
    //根据项的名字获取相应的数据(成员版)
    //**********************************************************************
    public static int GetPropertyInt(string propertyName,ITableBase table)
    {
        var type = table.GetType();

        var fetchProp = type.GetProperty(propertyName);
        if (fetchProp == null)
            return 0;

        var obj = fetchProp.GetValue(table, null);
        return Convert.ToInt32( obj );
    }

    /// <summary>
    /// Same lookup as GetPropertyInt, returning 0.0f for an unknown name; an int 3 becomes 3.0f.
    /// </summary>
    public static float GetPropertyFloat(string propertyName, ITableBase table)
    {
        var type = table.GetType();

        var fetchProp = type.GetProperty(propertyName);
        if (fetchProp == null)
            return 0.0f;

        var obj = fetchProp.GetValue(table, null);
        return Convert.ToSingle(obj);
    }

    /// <summary>
    /// An unknown name returns string.Empty. Convert.ToString of a null property value also gives
    /// an empty string, so callers cannot tell the two cases apart.
    /// </summary>
    public static string GetPropertyString(string propertyName, ITableBase table)
    {
        var type = table.GetType();

        var fetchProp = type.GetProperty(propertyName);
        if (fetchProp == null)
            return string.Empty;
        
        var obj = fetchProp.GetValue(table, null);
        return Convert.ToString( obj );
    }

    public static long GetPropertyLong(string propertyName, ITableBase table)
    {
        var type = table.GetType();

        var fetchProp = type.GetProperty(propertyName);
        if (fetchProp == null)
            return 0L;

        var obj = fetchProp.GetValue(table, null);
        return Convert.ToInt64(obj);
    }

    /// <summary>
    /// Follows the dialog chain by loading the row keyed by this row's next value; the TableType
    /// argument is ignored by that overload.
    /// </summary>
    public static DialogConfigData GetNextDialog(DialogConfigData table)
    {
        return TableTool.GetTableDataRow<DialogConfigData>(TableType.DialogConfigData, table.next);
    }

    /// <summary>
    /// Returns a BattleConfigData already held in the area's Properties under "BattleData" if there
    /// is one. Otherwise it loads the battle row keyed by the area's campaign_id.
    /// </summary>
    public static BattleConfigData GetBattleData(CityAreaData cityArea)
    {
        object obj = cityArea.Properties.GetPropertyObject("BattleData");
        if (obj != null)
        {
            return (BattleConfigData)obj;
        }
        BattleConfigData table = TableTool.GetTableDataRow<BattleConfigData>(TableType.CampaignData, cityArea.campaign_id);

        obj = cityArea.Properties.GetPropertyObject("BattleData");

        return table;
    }

    /// <summary>
    /// Parses key_black_hero in id|level|quality form and stores all three numbers at once;
    /// "1001|5|3" sets MainHeroId 1001, MainHeroLevel 5 and MainHeroQuality 3. Any other number of
    /// parts stores nothing, and a non-numeric part makes Convert.ToInt32 throw FormatException.
    /// </summary>
    static void InitBattleHero(BattleConfigData battleData)
    {
        string[] mHeros = battleData.key_black_hero.Split(new char[] { '|' });
        if (mHeros.Length == 3)
        {
            int id = Convert.ToInt32(mHeros[0]);
            int level = Convert.ToInt32(mHeros[1]);
            int quality = Convert.ToInt32(mHeros[2]);

            battleData.Properties.SetPropertyInt("MainHeroId", id);
            battleData.Properties.SetPropertyInt("MainHeroLevel", level);
            battleData.Properties.SetPropertyInt("MainHeroQuality", quality);
        }
    }

    /// <summary>
    /// Each of the three getters checks only its own key, but InitBattleHero fills all three, so
    /// the first call to any of them parses the string for all. When the string does not have three
    /// parts, nothing is stored and every call parses it again.
    /// </summary>
    public static int GetMainHeroId(BattleConfigData battleData)
    {
        if (!battleData.Properties.ContainsProperty("MainHeroId"))
        {
            InitBattleHero(battleData);
        }

        return battleData.Properties.GetPropertyInt("MainHeroId");
    }

    public static int GetMainHeroLevel(BattleConfigData battleData)
    {
        if (!battleData.Properties.ContainsProperty("MainHeroLevel"))
        {
            InitBattleHero(battleData);
        }

        return battleData.Properties.GetPropertyInt("MainHeroLevel");
    }

    public static int GetMainHeroQuality(BattleConfigData battleData)
    {
        if (!battleData.Properties.ContainsProperty("MainHeroQuality"))
        {
            InitBattleHero(battleData);
        }

        return battleData.Properties.GetPropertyInt("MainHeroQuality");
    }

    public static RpgHeroData GetLeader(BattleConfigData battleData)
    {
        int id = GetMainHeroId(battleData);
        return TableTool.GetTableDataRow<RpgHeroData>(TableType.RpgHeroClientData, id);
    }

    /// <summary>
    /// Returns an empty string when the hero row lookup yields null.
    /// </summary>
    public static string GetLeaderName(BattleConfigData battleData)
    {
        RpgHeroData data = GetLeader(battleData);
        if (data != null)
        {
            return data.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Parses equipment.buff as comma-separated id|rate pairs; "12|50,7|20" gives entries 12 and 7
    /// with rates 50 and 20. Pieces without exactly two parts are skipped, and a repeated id makes
    /// Dictionary.Add throw ArgumentException. An empty buff still caches an empty dictionary, so
    /// later calls take the early return.
    /// </summary>
    public static Dictionary<int, EquipBufferData> GetBufferEffects(EquipmentData equipment)
    {
        object obj = equipment.Properties.GetPropertyObject("BufferEffects");
        if (obj != null)
        {
            return (Dictionary<int, EquipBufferData>)obj;
        }

        Dictionary<int, EquipBufferData> bufferEffects = new Dictionary<int, EquipBufferData>();
        if (!string.IsNullOrEmpty(equipment.buff))
        {
            string[] bs = equipment.buff.Split(new char[] { ',' });
            foreach (string s in bs)
            {
                string[] b = s.Split(new char[] { '|' });
                if (b.Length == 2)
                {
                    int id = System.Convert.ToInt32(b[0]);
                    int rate = System.Convert.ToInt32(b[1]);
                    bufferEffects.Add(id, new EquipBufferData(id, rate));
                }
            }
        }

        equipment.Properties.SetPropertyObject("BufferEffects", bufferEffects);

        return bufferEffects;
    }

    /// <summary>
    /// Reads create_cost in the same id|value,id|value format, keyed by the first number. Unlike
    /// buff, it is split without a null check, so a null create_cost throws NullReferenceException.
    /// </summary>
    public static Dictionary<int, int> GetCreateMat(EquipmentData equipment)
    {
        object obj = equipment.Properties.GetPropertyObject("CreateMat");
        if (obj != null)
        {
            return (Dictionary<int, int>)obj;
        }

        Dictionary<int, int> createMat = new Dictionary<int, int>();

        string[] ms = equipment.create_cost.Split(new char[] { ',' });
        foreach (string m in ms)
        {
            string[] s = m.Split(new char[] { '|' });
            if (s.Length == 2)
            {
                int id = Convert.ToInt32(s[0]);
                int rate = Convert.ToInt32(s[1]);
                createMat.Add(id, rate);
            }
        }

        equipment.Properties.AddPropertyObject("CreateMat", createMat);

        return createMat;
    }

    /// <summary>
    /// These three read or write per-row values kept in the skill's Properties bag rather than
    /// table columns.
    /// </summary>
    public static bool GetSkillIsUnlock(SkillData skillData)
    {
        return skillData.Properties.GetPropertyBool("IsUnLock");
    }

    public static float GetDamageRateValue(SkillData skillData)
    {
        return skillData.Properties.GetPropertyFloat("DamageRateValue");
    }

    public static void SetDamageRateValue(SkillData skillData, float val)
    {
        skillData.Properties.SetPropertyFloat("DamageRateValue", val);
    }

    /// <summary>
    /// Parses rank_value into a float array of length AttribValue_MAX. Each part is read with the
    /// invariant culture, so "1.5" parses the same in every locale. Extra parts are ignored,
    /// missing ones stay 0f, and the array is cached under "Attributes". type is not range-checked,
    /// so it must lie in 0 to AttribValue_MAX - 1 or the indexer throws IndexOutOfRangeException.
    /// </summary>
    public static float GetAttribute(MilitaryRankData data, int type)
    {
        object obj = data.Properties.GetPropertyObject("Attributes");
        float[] attributes = null;
        if (obj == null)
        {
            attributes = new float[(int)AttribValue.AttribValue_MAX];
            if (!string.IsNullOrEmpty(data.rank_value))
            {
                string[] values = data.rank_value.Split(new char[] { '|' });
                int len = Math.Min(attributes.Length, values.Length);
                for (int i = 0; i < len; i++)
                {
                    attributes[i] = System.Convert.ToSingle(values[i], CultureInfo.InvariantCulture);
                }
            }

            data.Properties.SetPropertyObject("Attributes", attributes);
        }
        else
        {
            attributes = (float[])obj;
        }

        return attributes[type];
    }

    /// <summary>
    /// Here the array length follows the number of parts, so "10|2.5" gives a two-element array. An
    /// empty attribute string yields one empty part, and Convert.ToSingle throws FormatException on
    /// it.
    /// </summary>
    static float[] GetAttributes(RpgMonsterData data)
    {
        float[] obj = (float[])data.Properties.GetPropertyObject("Attributes");
        if(obj == null)
        {
            var arr = data.attribute.Split('|');
            obj = new float[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                obj[i] = Convert.ToSingle(arr[i], CultureInfo.InvariantCulture);
            }
            data.Properties.SetPropertyObject("Attributes", obj);
        }
        return obj;
    }

    /// <summary>
    /// Returns 0f for an index outside the parsed array instead of throwing.
    /// </summary>
    public static float GetAttribute(RpgMonsterData data, int type)
    {
        var arr = GetAttributes(data);
        if (type < 0 || type > arr.Length - 1)
            return 0f;
        return arr[type];
    }

    /// <summary>
    /// Returns a ModelData cached under "Model" if present. Otherwise it converts the model column
    /// of an RpgHeroData or RpgMonsterData row to int and loads that ModelData row. Any other row
    /// type logs an error and returns null. An empty model returns null without logging, and a
    /// model id with no row logs the row's type and key and returns null.
    /// </summary>
    public static ModelData GetCharacterModelData(CommonObject table)
    {
        object obj = table.Properties.GetPropertyObject("Model");
        if (obj != null)
        {
            return (ModelData)obj;
        }

        string id = string.Empty;

        RpgHeroData hero = table as RpgHeroData;
        if (hero != null)
        {
            id = hero.model;
        }
        else if (table is RpgMonsterData)
        {
            id = (table as RpgMonsterData).model;
        }
        else
        {
            Debugger.LogErrorFormat("table type must be RpgHeroData or RpgMonsterData but {0}", table.GetType());
        }

        if (string.IsNullOrEmpty(id))
        {
            return null;
        }

        ModelData data = TableTool.GetTableDataRow<ModelData>(TableType.ModelData, Convert.ToInt32(id));
        if (data == null)
        {
            Debugger.LogErrorFormat("缺失 model id :{0} {1}", table.GetType(), ((ITableBase)table).GetKey());
        }

        return data;
    }

    /// <summary>
    /// Maps a slot index to a property name: 0 is the common attack and 1 to 4 are skill attacks.
    /// Other indexes, or a row without that property, give 0.
    /// </summary>
    public static int GetCharacterSkillId(ITableBase table, int p_index)
    {
        switch (p_index)
        {
            case 0:
                return GetPropertyInt("rpgCommonAttackID", table);
            case 1:
                return GetPropertyInt("rpgSkillAttackID1", table);
            case 2:
                return GetPropertyInt("rpgSkillAttackID2", table);
            case 3:
                return GetPropertyInt("rpgSkillAttackID3", table);
            case 4:
                return GetPropertyInt("rpgSkillAttackID4", table);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Slots 0 to 4 match GetCharacterSkillId, 5 reads rpgBeHitEngryAdd and 6 reads
    /// rpgKillEngryAdd; other indexes return 0.
    /// </summary>
    public static float GetCharacterAddEngry(ITableBase table, int p_index)
    {
        if(p_index == 0)
        {
            return GetPropertyFloat("rpgCommonEngryAdd", table);
        }
        else if(p_index == 1)
        {
            return GetPropertyFloat("rpgSkillEngryAdd1", table);
        }
        else if(p_index == 2)
        {
            return GetPropertyFloat("rpgSkillEngryAdd2", table);
        }
        else if(p_index == 3)
        {
            return GetPropertyFloat("rpgSkillEngryAdd3", table);
        }
        else if(p_index == 4)
        {
            return GetPropertyFloat("rpgSkillEngryAdd4", table);
        }
        else if(p_index == 5)
        {
            return GetPropertyFloat("rpgBeHitEngryAdd", table);
        }
        else if(p_index == 6)
        {
            return GetPropertyFloat("rpgKillEngryAdd", table);
        }
        return 0;
    }

    /// <summary>
    /// The row must be a CommonObject, or the cast throws InvalidCastException, and it must resolve
    /// to a model row. A null ModelData makes slots 0 to 4 throw NullReferenceException.
    /// </summary>
    public static float GetCharacterSkillDelay(ITableBase table, int p_index)
    {
        ModelData modeldata = GetCharacterModelData((CommonObject)table);
        if (p_index == 0)
        {
            return modeldata.rpgCommonDelay;
        }
        else if (p_index == 1)
        {
            return modeldata.rpgSkillDelay1;
        }
        else if (p_index == 2)
        {
            return modeldata.rpgSkillDelay2;
        }
        else if (p_index == 3)
        {
            return modeldata.rpgSkillDelay3;
        }
        else if (p_index == 4)
        {
            return modeldata.rpgSkillDelay4;
        }
        return 0;
    }
}
