using System.Collections.Generic;

/// <summary>
/// The player's buildings, from the login reply. A building's row id holds its type in the
/// hundreds below 1000 and its level less one in the last two digits (200005: citadel, level 6).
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
    /// The first building of the type, or null.
    /// </summary>
    public static CBuilding GetUserCBuildingByType(CObjectType type)
    {
        return m_buildings.Find(b => b.m_buildID / 100 % 1000 == (int)type);
    }

    public static int GetBuildCountByType(CObjectType type)
    {
        return m_buildings.FindAll(b => b.m_buildID / 100 % 1000 == (int)type).Count;
    }

    /// <summary>
    /// The state of the building the queue works on, or NONE.
    /// </summary>
    public static BuildingState GetBuildState(response.UserQueue queue)
    {
        CBuilding building = m_buildings.Find(b => b.m_buildID == queue.itemId);
        return building == null ? BuildingState.NONE : (BuildingState)building.m_userBuilding.state;
    }

    public static void ClearBuildingDeleteState(int itemId)
    {
        CBuilding building = m_buildings.Find(b => b.m_buildID == itemId);
        if (building != null && building.m_userBuilding.state == (int)BuildingState.BuildingState_Delete)
        {
            building.m_userBuilding.state = (int)BuildingState.BuildingState_Normal;
        }
    }

    public static List<CBuilding> GetAllBuildings()
    {
        return m_buildings;
    }
}
