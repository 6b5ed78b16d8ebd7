using UnityEngine;

/// <summary>
/// A chat row: the sender's name and the text.
/// </summary>
public class LMChatViewCell : MonoBehaviour
{
    public void Init(chat.ChatMessage msg)
    {
        TsTools.FindChildCom<UILabel>(transform, "Name").text = msg.sender == null ? string.Empty : msg.sender.name;
        TsTools.FindChildCom<UILabel>(transform, "Content").text = msg.msg;
    }

    public void Init(DataModel.LMWorldChatJson msg)
    {
        TsTools.FindChildCom<UILabel>(transform, "Name").text = msg.ID;
        TsTools.FindChildCom<UILabel>(transform, "Content").text = msg.Message;
    }
}
