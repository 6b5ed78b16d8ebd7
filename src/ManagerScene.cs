/// <summary>
/// Switches the game's scenes.
/// </summary>
public static class ManagerScene
{
    /// <summary>
    /// On a first login: waits for the resource update, then logs in (VersionCheckManage.OnLoginStart).
    /// </summary>
    public static void ChangeMapWhenLogin(bool b)
    {
        VersionCheckManage.Instance.StartCoroutine(VersionCheckManage.Instance.OnLoginStart());
    }
}
