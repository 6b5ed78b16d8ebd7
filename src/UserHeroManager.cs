using System;

/// <summary>
/// Hero levels from the character_level table, and the news of a changed hero.
/// </summary>
public static class UserHeroManager
{
    /// <summary>
    /// Raised when a hero changes (equipment, rank...).
    /// </summary>
    public static event Action<EmHeroOption, common.UserHero> OnUpdateHero;

    /// <summary>
    /// The top level of the character_level table.
    /// </summary>
    public static int MaxLev
    {
        get
        {
            int max = 0;
            foreach (CharacterLevelData data in TableTool.GetTableData<CharacterLevelData>())
            {
                max = Math.Max(max, data.level);
            }
            return max;
        }
    }

    /// <summary>
    /// The experience a hero of that level needs to go up; 0 for a level without a row.
    /// </summary>
    public static long GetUpLevNeedExp(int level)
    {
        CharacterLevelData data = TableTool.GetTableDataRow<CharacterLevelData>(level);
        return data == null ? 0 : data.xp;
    }
}
