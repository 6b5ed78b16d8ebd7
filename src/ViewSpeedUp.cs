/// <summary>
/// The speed-up view of a queue. Only its opener is in this project.
/// </summary>
public class ViewSpeedUp : PopupPanel
{
    public static void ShowSpeedUp(response.UserQueue queue)
    {
        UINodeManager.Instance.ShowUINodes<ViewSpeedUp>(UIMANAGE_MUTEX.SpeedUp, UIManager.Instance.m_anchorCenter.transform);
    }
}
