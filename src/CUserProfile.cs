/// <summary>
/// The player's profile.
/// </summary>
public static class CUserProfile
{
    /// <summary>
    /// The player's name, from the login reply.
    /// </summary>
    public static string UserName = string.Empty;
}
