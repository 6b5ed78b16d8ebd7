using Network;

/// <summary>
/// The player's profile.
/// </summary>
public static class CUserProfile
{
    /// <summary>
    /// The player's name: the profile's.
    /// </summary>
    public static string UserName
    {
        get { return Profile.name; }
    }

    private static response.UserProfile m_profile = new response.UserProfile();

    /// <summary>
    /// The login reply's profile, replaced by each profile the server answers.
    /// </summary>
    public static response.UserProfile Profile
    {
        get { return m_profile; }
    }

    public static int UserNationFlag
    {
        get { return Profile.nationFlag; }
    }

    /// <summary>
    /// A null profile (none in the reply) is passed over.
    /// </summary>
    public static void UpdateData(response.UserProfile profile)
    {
        if (profile != null)
        {
            m_profile = profile;
        }
    }

    /// <summary>
    /// Renames the lord with the item (bought first when buy); the reply profile is kept.
    /// </summary>
    public static void SendChangeName(int itemId, string name, bool buy)
    {
        request.ChangeNameReq req = new request.ChangeNameReq();
        req.itemId = itemId;
        req.name = name;
        req.isBuy = buy;
        Global.SendData(req, TCPGameServerCmds.CHANGE_NAME, (SocketConnectEventArgs e) =>
        {
            UpdateData(DataHelper.BytesToObject<response.UserProfile>(e.bytesData, 0, e.bytesSize));
        });
    }
}
