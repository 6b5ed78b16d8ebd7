/*
 * Builds equipment text and state from TrophieData rows and the player's item counts. GetAttrDesc
 * turns the two '|'-separated attribute strings into one localized line per non-zero value.
 * GetEquipState combines the hero's level, the held count of the equipment and a one-unit
 * CanComposeEquip check into an EmEquipState. CanComposeEquip walks the recipe tree recursively.
 * It reads recipes through LstComposeNeed and reserves counts in a shared lock dictionary through
 * GetCanUseItemNum and LockItemNum, so a held unit is not counted for two needs within one check.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

public class EquipManager
{
    /// <summary>
    /// Returns one line per non-zero attribute, written as the name, then '+', then the value. If
    /// every value is zero, it returns an empty string.
    /// </summary>
    public static string GetAttrDesc(TrophieData data)
    {
        var sb = new StringBuilder();
        // attr_1 is read by position: indexes 0, 1 and 2 each have a language key, and any index
        // past 2 keeps an empty name. Example: "0|12|3.5" gives two lines, one for index 1 with
        // +12 and one for index 2 with +3.5.
        string[] attr_1 = data.attr_1.Split('|');
        for (int i = 0; i < attr_1.Length; i++)
        {
            string name = string.Empty;
            // float.Parse with the invariant culture expects '.' as the decimal mark. It throws
            // FormatException on an empty or non-numeric entry, such as the one a trailing '|'
            // leaves.
            var value = float.Parse(attr_1[i], CultureInfo.InvariantCulture);
            if (value == 0)
            {
                continue;
            }
            switch (i)
            {
                case 0:
                    name = LanguageString.GetLang("YXsx_004");
                    break;
                case 1:
                    name = LanguageString.GetLang("YXsx_005");
                    break;
                case 2:
                    name = LanguageString.GetLang("YXsx_006");
                    break;
            }
            sb.AppendLine(name + "+" + value);
        }


        string[] attr_2 = data.attr_2.Split('|');
        // attr_2 is indexed by the integer value of AttribValue, so position i holds the value for
        // (AttribValue)i. Only the first 17 positions are examined, and any extra entries are
        // ignored.
        for (int i = 0, count = 17; i < count; i++)
        {
            var type = (AttribValue)i;
            // Str, Dex and Int are never listed here, even when their positions hold non-zero
            // values.
            if (type == AttribValue.AttribValue_Str || type == AttribValue.AttribValue_Dex || type == AttribValue.AttribValue_Int)
                continue;

            // A shorter attr_2 is accepted: missing positions are treated like zero.
            if (i >= attr_2.Length)
            {
                continue;
            }
            var value = float.Parse(attr_2[i], CultureInfo.InvariantCulture);
            if (value == 0)
            {
                continue;
            }
            string name = string.Empty;
            // A type with no case here keeps an empty name but is still appended when its value is
            // non-zero.
            switch (type)
            {
                case AttribValue.AttribValue_HP:
                    name = LanguageString.GetLang("YXsx_008");
                    break;
                case AttribValue.AttribValue_PhysicAttack:
                    name = LanguageString.GetLang("YXsx_009");
                    break;
                case AttribValue.AttribValue_MagicAttack:
                    name = LanguageString.GetLang("YXsx_010");
                    break;
                case AttribValue.AttribValue_PhysicDefend:
                    name = LanguageString.GetLang("YXsx_011");
                    break;
                case AttribValue.AttribValue_MagicDefend:
                    name = LanguageString.GetLang("YXsx_012");
                    break;
                case AttribValue.AttribValue_PhysicCrit:
                    name = LanguageString.GetLang("YXsx_013");
                    break;
                case AttribValue.AttribValue_MagicCrit:
                    name = LanguageString.GetLang("YXsx_014");
                    break;
                case AttribValue.AttribValue_HPRecover:
                    name = LanguageString.GetLang("YXsx_015");
                    break;
                case AttribValue.AttribValue_AngerRecover:
                    name = LanguageString.GetLang("YXsx_016");
                    break;
                case AttribValue.AttribValue_Vampire:
                    name = LanguageString.GetLang("YXsx_017");
                    break;
                case AttribValue.AttribValue_Dodge:
                    name = LanguageString.GetLang("YXsx_018");
                    break;
                case AttribValue.AttribValue_PhysicPThrough:
                    name = LanguageString.GetLang("YXsx_020");
                    break;
                case AttribValue.AttribValue_MagicPThrough:
                    name = LanguageString.GetLang("YXsx_021");
                    break;
            }
            sb.AppendLine(name + "+" + value);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Within each level band, ownership is checked first, then composability, then the no-good
    /// state. Example: heroLev 10 against equipData.level 15, with none held but composable, gives
    /// LevelLimitButCanGet. All three flags are computed up front, so the compose check and its
    /// table reads run even when the result does not need them.
    /// </summary>
    public static EmEquipState GetEquipState(TrophieData equipData, int heroLev)
    {
        bool levelTooLow = heroLev < equipData.level;
        bool hasNum = CItemManage.GetItemCount(equipData.id) > 0;
        // Passes no dictionary, so this check starts with no reservations.
        bool canCompose = CanComposeEquip(equipData, 1);
        if (levelTooLow)
        {
            if (hasNum)
                return EmEquipState.LevelLimitButOwn;

            if (canCompose)
                return EmEquipState.LevelLimitButCanGet;

            return EmEquipState.LevelLimitAndNoGood;
        }
        else
        {
            if (hasNum)
            {
                return EmEquipState.LevelEnoughAndOwn;
            }

            if (canCompose)
            {
                return EmEquipState.LevelEnoughAndCanGet;

            }
            return EmEquipState.LevelEnoughButNoGood;
        }
    }

    /// <summary>
    /// 返回能否合成需求的道具
    /// </summary>
    /// <param name="data">TrophieData 表中的数据</param>
    /// <param name="needCount">需要的数量</param>
    /// <param name="LstLockCompose">锁定的前一个道具合成需求</param>
    static public bool CanComposeEquip(TrophieData data, int needCount, Dictionary<int, int> LstLockCompose = null)
    {
        // A null dictionary starts a fresh check. A caller that passes its own dictionary keeps
        // the reservations afterwards, including the partial ones left when the check returns
        // false.
        if (LstLockCompose == null)
        {
            LstLockCompose = new Dictionary<int, int>();
        }
        //读取通用道具表
        ItemData item_s = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, data.id);

        if (item_s == null)
        {
            UnityEngine.Debug.LogError("ItemData 缺少" + data.id);
            return false;
        }
        // An item without a recipe, or a debris item even if it has one, can only come from stock.
        // The unreserved count must cover needCount, and that amount is then reserved.
        if (string.IsNullOrEmpty(data.need_material) || item_s.type == (int)ItemType.TrophiesDebris)
        {//没有需求材料 说明不可合成
            if (GetCanUseItemNum(data.id, LstLockCompose) >= needCount)
            {
                LockItemNum(data.id, needCount, LstLockCompose);
                return true;
            }
            return false;
        }

        //解析材料
        Dictionary<int, int> LstComposeItems = LstComposeNeed(data.need_material);
        //计算额外道具
        foreach (var item in LstComposeItems)
        {
            // Per-unit amounts scale with needCount. Example: recipe "1001|2,1002|1" with
            // needCount 3 needs 6 of 1001; with 4 unreserved, the shortfall is 2.
            int needNum = item.Value * needCount;
            int shortfall = needNum - GetCanUseItemNum(item.Key, LstLockCompose);
            // Stock alone covers this material, so the full amount is reserved and there is no
            // recursion.
            if (shortfall <= 0)
            {
                LockItemNum(item.Key, needNum, LstLockCompose);
                continue;
            }
            //读材料信息
            TrophieData materialData = TableTool.GetTableDataRow<TrophieData>(TableType.TrophieData, item.Key);
            // A short material with no TrophieData row cannot be composed, so the whole check
            // fails.
            if (materialData == null)
            {
                return false;
            }

            ItemData materialItem = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, materialData.id);
            if (materialItem == null)
            {
                return false;
            }

            // A material that is short and cannot itself be composed fails the whole check.
            if (string.IsNullOrEmpty(materialData.need_material) || materialItem.type == (int)ItemType.TrophiesDebris)
            {
                return false;
            }

            // The units held are claimed, and only the shortfall is composed.
            LockItemNum(item.Key, needNum - shortfall, LstLockCompose);
            // The nested check gets the same dictionary, so it sees everything the outer levels
            // have already reserved. In the example, 4 of 1001 are reserved, then 1001's own
            // recipe is checked for 2 units.
            if (!CanComposeEquip(materialData, shortfall, LstLockCompose))
            {
                return false;
            }
        }
        // Reached only when every material was covered from stock or by a successful nested check.
        return true;
    }

    /// <summary>
    /// Returns the held count minus what the current check has reserved for id. CanComposeEquip
    /// only reserves amounts this method reported as available, so in that use the result does not
    /// drop below zero.
    /// </summary>
    public static int GetCanUseItemNum(int id, Dictionary<int, int> LstLockCompose)
    {
        int held = CItemManage.GetItemCount(id);

        if (LstLockCompose.ContainsKey(id))
        {
            return held - LstLockCompose[id];
        }
        return held;
    }

    /// <summary>
    /// Adds to an existing reservation instead of replacing it, so several needs for one id
    /// accumulate.
    /// </summary>
    static void LockItemNum(int key, int lockNum, Dictionary<int, int> LstLockCompose)
    {
        if (LstLockCompose.ContainsKey(key))
        {
            LstLockCompose[key] += lockNum;
        }
        else
        {
            LstLockCompose.Add(key, lockNum);
        }
    }

    /// <summary>
    /// 解析所需要材料
    /// </summary>
    /// <param name="mat">装备表中的配方</param>
    static public Dictionary<int, int> LstComposeNeed(string mat)
    {
        // The recipe is a comma-separated list of 'id|count' pairs. Entries with fewer than two
        // parts are skipped, extra parts are ignored, and repeated ids are summed. Example:
        // "1001|2,1002|1,1001|3" gives {1001: 5, 1002: 1}.
        string[] LstAllID = mat.Split(',');
        Dictionary<int, int> LstComposeItems = new Dictionary<int, int>();
        foreach (var t in LstAllID)
        {
            string[] getID_Num = t.Split('|');
            if (getID_Num.Length < 2)
            {
                continue;
            }
            // Convert.ToInt32 throws FormatException when an id or count is not an integer.
            int id = Convert.ToInt32(getID_Num[0]);
            int count = Convert.ToInt32(getID_Num[1]);
            if (LstComposeItems.ContainsKey(id))
            {
                LstComposeItems[id] += count;
            }
            else
            {
                LstComposeItems.Add(id, count);
            }
        }
        return LstComposeItems;
    }
}
