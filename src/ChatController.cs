using System.Collections.Generic;

/// <summary>
/// The chat lines received.
/// </summary>
public class ChatController
{
    private static ChatController _instance;

    public static ChatController getInstance()
    {
        if (_instance == null)
        {
            _instance = new ChatController();
        }
        return _instance;
    }

    public List<chat.ChatMessage> AllianceChatData = new List<chat.ChatMessage>();

    public void ClearAllianceData()
    {
        AllianceChatData.Clear();
    }
}
