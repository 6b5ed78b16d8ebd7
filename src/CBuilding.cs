/// <summary>
/// One of the player's buildings.
/// </summary>
public class CBuilding
{
    /// <summary>
    /// The building's row id in the building table.
    /// </summary>
    public int m_buildID;

    public response.UserBuilding m_userBuilding;
}
