/// <summary>
/// The player's general (the lord), from the login reply.
/// </summary>
public static class CUserGeneralManage
{
    /// <summary>
    /// Null until the login.
    /// </summary>
    public static common.UserGeneral UserGeneral { get; private set; }

    public static void UpdateUserGeneral(common.UserGeneral general)
    {
        UserGeneral = general;
    }
}
