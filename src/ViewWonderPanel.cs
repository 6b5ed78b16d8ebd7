/// <summary>
/// The wonders' panel on the world map. Only its closer is in this project.
/// </summary>
public class ViewWonderPanel : PopupPanel
{
    public static void HideWonderPanel()
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewWonderPanel);
    }
}
