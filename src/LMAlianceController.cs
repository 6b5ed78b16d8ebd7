using System;
using System.Collections.Generic;

/// <summary>
/// The alliance's help requests (the player's own and the others') and the player's pending
/// applications to join alliances.
/// </summary>
public class LMAlianceController
{
    /// <summary>
    /// Run after the alliance's slogan, language or emblem changed.
    /// </summary>
    public Action OnRefreshMainViewCallBack;

    /// <summary>
    /// Run after the help requests changed.
    /// </summary>
    public Action OnHelpHappendCallBack;

    /// <summary>
    /// The player's own help request, or null.
    /// </summary>
    public alliance.AllianceHelp MyHelp;

    /// <summary>
    /// The hour of the day the daily help counts reset.
    /// </summary>
    public int ResetHour;

    private List<alliance.AllianceHelp> m_helps = new List<alliance.AllianceHelp>();
    private List<alliance.AllianceSimpleInfo> m_applies = new List<alliance.AllianceSimpleInfo>();

    public LMAlianceController()
    {
    }

    /// <summary>
    /// The other members' requests that still take help.
    /// </summary>
    public List<alliance.AllianceHelp> GetValidHelpData()
    {
        return m_helps.FindAll(h => h.helpCount < h.helpMax);
    }

    public int GetValidHelpCount()
    {
        return GetValidHelpData().Count;
    }

    public void DeleteAll()
    {
        m_helps.Clear();
    }

    /// <summary>
    /// A help request from the server: the player's own becomes MyHelp, another's replaces the one
    /// of its queue or is added.
    /// </summary>
    public void UpdateHelp(alliance.AllianceHelp help)
    {
        if (help.uid == GlobalData.m_userInfo.userID)
        {
            MyHelp = help;
        }
        else
        {
            int index = m_helps.FindIndex(h => h.queueId == help.queueId);
            if (index >= 0)
            {
                m_helps[index] = help;
            }
            else
            {
                m_helps.Add(help);
            }
        }
        if (OnHelpHappendCallBack != null)
        {
            OnHelpHappendCallBack();
        }
    }

    /// <summary>
    /// Opens the list of alliances to join (its one caller runs it for a player in no alliance).
    /// </summary>
    public void OpenAlianceView()
    {
        ViewJoinOrCreatAllianc view = UINodeManager.Instance.ShowUINodes<ViewJoinOrCreatAllianc>(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f);
        view.SetViewLeague(JoingCreateApply.Type_JoingAliance);
    }

    public void AddApplyItem(alliance.AllianceSimpleInfo info)
    {
        m_applies.Add(info);
    }

    public void DeletApplyItem(alliance.AllianceSimpleInfo info)
    {
        m_applies.RemoveAll(a => a.allianceId == info.allianceId);
    }

    /// <summary>
    /// The pending application to the alliance, or null.
    /// </summary>
    public alliance.AllianceSimpleInfo GetApplyById(int allianceId)
    {
        return m_applies.Find(a => a.allianceId == allianceId);
    }
}
