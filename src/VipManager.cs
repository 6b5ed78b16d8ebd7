using System.Collections.Generic;

/// <summary>
/// The player's VIP level and points from the profile, and the VIP tables' levels and perks.
/// </summary>
public class VipManager
{
    private static VipManager _instance;

    public static VipManager Manager
    {
        get
        {
            if (_instance == null)
            {
                _instance = new VipManager();
            }
            return _instance;
        }
    }

    public int GetVipLevel()
    {
        return CUserProfile.Profile.vipLevel;
    }

    public int GetCurrentPoints()
    {
        return CUserProfile.Profile.vipPoints;
    }

    public int GetDays()
    {
        return CUserProfile.Profile.vipDays;
    }

    public int GetTomorrowPoints()
    {
        return CUserProfile.Profile.vipTomorrowPoints;
    }

    /// <summary>
    /// The highest vip_exp id; 0 without rows.
    /// </summary>
    public int GetMaxVipLevel()
    {
        int max = 0;
        foreach (VipExpData data in TableTool.GetTableData<VipExpData>())
        {
            if (data.id > max)
            {
                max = data.id;
            }
        }
        return max;
    }

    /// <summary>
    /// points_needed of the next level's vip_exp row; at the top level, of the top row.
    /// </summary>
    public int GetNextLevelPoints()
    {
        int level = GetVipLevel() + 1;
        int max = GetMaxVipLevel();
        VipExpData data = TableTool.GetTableDataRow<VipExpData>(level > max ? max : level);
        return data != null ? data.points_needed : 0;
    }

    /// <summary>
    /// The perk texts of a VIP level, in their order: each name formatted with its buff_para.
    /// </summary>
    public List<string> GetBuffTexts(int level)
    {
        List<VipBuffData> rows = TableTool.GetTableData<VipBuffData>().FindAll(b => b.vip_level == level);
        rows.Sort((a, b) => a.order.CompareTo(b.order));
        List<string> texts = new List<string>();
        foreach (VipBuffData row in rows)
        {
            texts.Add(LanguageString.Format(row.name, row.buff_para));
        }
        return texts;
    }
}
