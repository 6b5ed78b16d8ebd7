using UnityEngine;

/// <summary>
/// Short toast messages: one MessageItem that shows the last message for 2 s.
/// </summary>
public class ViewMessagePanel : PopupPanel
{
    private static ViewMessagePanel _instance;

    /// <summary>
    /// The open panel, opened on first use under the centre anchor; null while there is no UI.
    /// </summary>
    public static ViewMessagePanel Instance
    {
        get
        {
            if (_instance == null && UIManager.Instance != null)
            {
                _instance = UINodeManager.Instance.ShowUINodes<ViewMessagePanel>(UIMANAGE_MUTEX.UIMANAGE_ViewMessagePanel, UIManager.Instance.m_anchorCenter.transform);
            }
            return _instance;
        }
    }

    private MessageItem m_item;

    public void ShowMessage(string message)
    {
        if (m_item == null)
        {
            GameObject item = Object.Instantiate(Resources.Load<GameObject>(UIPath.getUIPath("MessageItem")));
            GlobalData.AddChild(transform, item.transform);
            m_item = item.GetComponent<MessageItem>();
        }
        m_item.RefreshUI(message);
        // Deactivated and made active again, so the item's 2 s start again.
        m_item.gameObject.SetActive(false);
        m_item.gameObject.SetActive(true);
    }

    /// <summary>
    /// The text of a message type (the message row of its number): a format that the caller
    /// fills.
    /// </summary>
    public static string GetMessageType(Message_Type type)
    {
        MessageData data = TableTool.GetTableDataRow<MessageData>((int)type);
        return data == null ? string.Empty : LanguageString.String(data.text);
    }
}
