/// <summary>
/// A lord's profile.
/// </summary>
public class ViewRoleInfo : PopupPanel
{
    /// <summary>
    /// The lord shown; 0 is the player.
    /// </summary>
    public long m_uid;

    public static void ShowView(long uid)
    {
        ViewRoleInfo view = UINodeManager.Instance.ShowUINodes<ViewRoleInfo>(UIMANAGE_MUTEX.UIMANAGE_ViewRoleInfo, UIManager.Instance.m_anchorCenter.transform);
        view.m_uid = uid;
    }
}
