using UnityEngine;

/// <summary>
/// A system row: "SYS_&lt;type&gt;_&lt;name&gt;" (type as LMChatViewCellSys_Type) shown as the
/// text chat_sys_&lt;type&gt; with the name.
/// </summary>
public class LMChatViewCellSys : MonoBehaviour
{
    public void Init(chat.ChatMessage msg)
    {
        Show(msg.msg);
    }

    public void Init(DataModel.LMWorldChatJson msg)
    {
        Show(msg.Message);
    }

    private void Show(string text)
    {
        string[] parts = text.Split(new[] { '_' }, 3);
        LMChatViewCellSys_Type type = (LMChatViewCellSys_Type)int.Parse(parts[1]);
        TsTools.FindChildCom<UILabel>(transform, "Content").text = LanguageString.Format("chat_sys_" + (int)type, parts.Length > 2 ? parts[2] : string.Empty);
    }
}
