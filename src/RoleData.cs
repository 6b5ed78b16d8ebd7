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
}
