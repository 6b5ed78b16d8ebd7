/// <summary>
/// The detail view of a march. Only its opener is in this project.
/// </summary>
public class ViewMarchDetailInfo : PopupPanel
{
    public static void ShowMarchDetailInfo(UserMarchInfo info)
    {
        UINodeManager.Instance.ShowUINodes<ViewMarchDetailInfo>(UIMANAGE_MUTEX.ShowMarchDetailInfo, UIManager.Instance.m_anchorCenter.transform);
    }
}
