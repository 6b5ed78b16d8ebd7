/// <summary>
/// Writes a mail; the receiver shows in To.
/// </summary>
public class ViewWriteMail : PopupPanel
{
    public UILabel To;

    public static void ShowViewWriteMail(bool b, string to, string title, bool b2)
    {
        ViewWriteMail view = UINodeManager.Instance.ShowUINodes<ViewWriteMail>(UIMANAGE_MUTEX.UIMANAGE_ViewWriteMail, UIManager.Instance.m_anchorCenter.transform);
        view.To.text = to;
    }
}
