using System;

/// <summary>
/// Promotes or demotes one alliance member.
/// </summary>
public class LMMemberLeveUpDown : PopupPanel
{
    private alliance.AllianceMemberInfo m_member;
    private Action m_onRefresh;

    public void Init(alliance.AllianceMemberInfo member, Action onRefresh)
    {
        m_member = member;
        m_onRefresh = onRefresh;
    }
}
