/// <summary>
/// What the building upgrades are checked against.
/// </summary>
public static class CheckBuildingUp
{
    /// <summary>
    /// The highest level among the buildings of the type and that building; 0 and null when there
    /// is none.
    /// </summary>
    public static int MaxLevelBuildType(int type, out CBuilding building)
    {
        building = null;
        int maxLevel = 0;
        foreach (CBuilding b in CBuildingManage.GetAllBuildings())
        {
            if (b.m_buildID / 100 % 1000 == type && b.m_userBuilding.level > maxLevel)
            {
                maxLevel = b.m_userBuilding.level;
                building = b;
            }
        }
        return maxLevel;
    }
}
