/// <summary>
/// The player's role, from the login reply.
/// </summary>
public class RoleData
{
    /// <summary>
    /// The server line (connection) the player plays on.
    /// </summary>
    public int ServerLine;

    /// <summary>
    /// The position of the player's city on the world map.
    /// </summary>
    public int X;
    public int Y;

    /// <summary>
    /// The player's alliance; null when the player is in none.
    /// </summary>
    public alliance.AllianceInfo my_AllianceUserInfo;

    /// <summary>
    /// The alliance's help requests and the player's pending applications.
    /// </summary>
    public LMAlianceController LMAlianceControler { get; set; } = new LMAlianceController();

    public void UpdateAlaicneInfo(alliance.AllianceInfo info)
    {
        my_AllianceUserInfo = info;
    }
}
