using System.Collections.Generic;

/// <summary>
/// Helpers shared by the views.
/// </summary>
public static class GameTools
{
    /// <summary>
    /// Sorts in place: higher level first, then by heroId.
    /// </summary>
    public static void SortHeroList(List<common.UserHero> heroes)
    {
        heroes.Sort((a, b) => a.level != b.level ? b.level.CompareTo(a.level) : a.heroId.CompareTo(b.heroId));
    }
}
