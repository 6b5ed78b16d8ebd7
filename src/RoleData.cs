/// <summary>
/// The player's role, from the login reply.
/// </summary>
public class RoleData
{
    /// <summary>
    /// The server line (connection) the player plays on.
    /// </summary>
    public int ServerLine;
}
