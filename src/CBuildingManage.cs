using System.Collections.Generic;

/// <summary>
/// The player's buildings, from the login reply.
/// </summary>
public static class CBuildingManage
{
    private static List<CBuilding> m_buildings = new List<CBuilding>();

    public static void UpdateBuildings(List<response.UserBuilding> buildings)
    {
        m_buildings.Clear();
        foreach (response.UserBuilding building in buildings)
        {
            m_buildings.Add(new CBuilding { m_buildID = building.buildId, m_userBuilding = building });
        }
    }

    /// <summary>
    /// The first building of the type (the row id's hundreds, below 1000), or null.
    /// </summary>
    public static CBuilding GetUserCBuildingByType(CObjectType type)
    {
        return m_buildings.Find(b => b.m_buildID / 100 % 1000 == (int)type);
    }
}
