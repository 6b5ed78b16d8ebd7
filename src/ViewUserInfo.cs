using UnityEngine;

/// <summary>
/// Another player's profile, opened from a chat message; shows the player's id.
/// </summary>
public class ViewUserInfo : PopupPanel
{
    public static void ShowView(long uid)
    {
        ViewUserInfo view = UINodeManager.Instance.ShowUINodes<ViewUserInfo>(UIMANAGE_MUTEX.UIMANAGE_ViewUserInfo, UIManager.Instance.m_anchorCenter.transform);
        TsTools.FindChildCom<UILabel>(view.transform, "Uid").text = uid.ToString();
    }
}
