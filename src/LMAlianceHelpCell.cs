/*
 * Draws one entry of the alliance help list and lets the player help that entry's owner. Init
 * stores the entry and a refresh callback, then draws the row. The help button sends the entry's
 * queueId and uid with LM_HELP_OTHER_PEOPLE.
 */
using Network;
using UnityEngine;

public class LMAlianceHelpCell : MonoBehaviour
{
    private Transform tr;
    public UILabel Lab_PleaseHelp;   // 请给我帮助！
    public UILabel Lab_PlayerName;   // 玩家姓名
    public UILabel Lab_HelpType;    // 帮助类型
    public Transform tr_Slider;    // 从网格滑块	       
    public UIButton Btn_Help;
    public UISprite Icon;
    private alliance.AllianceHelp m_data;
    public System.Action Onrefresh;

    private void Awake()
    {
        tr = transform;
        EventDelegate.Add(Btn_Help.onClick, OnBtn_HelpClick);
    }

    public void Init(alliance.AllianceHelp data, System.Action callback)
    {
        // LMAlianceHelp passes the controller's help callback here, so a successful help rebuilds
        // the whole list.
        Onrefresh = callback;
        m_data = data;
        refreshview();
    }

    public void refreshview()
    {
        if (m_data == null)
        {
            return;
        }
        // 刷新界面

        Lab_PleaseHelp.LanguageKey = "alliance_help_006";
        Lab_PlayerName.text = m_data.name;
        string type = m_data.helpType == 1 ? LanguageString.GetLang("alliance_help_002") : LanguageString.GetLang("alliance_help_001");
        string content = type + " " + GetStrByTypeAndId(m_data.helpType, m_data);
        UILabel Lab_HelpNumber = TsTools.FindChildCom<UILabel>(tr_Slider, "Lab_HelpNumber");
        UILabel Lab_HELP_TYPE = TsTools.FindChildCom<UILabel>(tr_Slider, "Lab_HELP_TYPE");
        UISlider slider = tr_Slider.GetComponent<UISlider>();
        // For example, 2 helps out of 4 fills the slider to 0.5 and shows "2/4".
        float percent = (float)m_data.helpCount / m_data.helpMax;
        slider.Set(percent);

        Lab_HelpNumber.text = m_data.helpCount.ToString() + "/" + m_data.helpMax.ToString();
        Lab_HELP_TYPE.text = m_data.helpType == 1 ? LanguageString.GetLang("alliance_help_002") : LanguageString.GetLang("alliance_help_001");

        // The portrait sprite name comes from generalId, so generalId 12 gives "Character_12".
        Icon.spriteName = "Character_" + m_data.generalId;
        Lab_HelpType.text = content;

    }

    void OnBtn_HelpClick()
    {
        Global.SendData(new alliance.AllianceReq()
        {
            item1 = this.m_data.queueId,
            targetUid = this.m_data.uid
        },
        TCPGameServerCmds.LM_HELP_OTHER_PEOPLE,
        (SocketConnectEventArgs e) =>
        {
            alliance.AllianceResp respData = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
            if (respData.statusCode == 0)
            {
                // The success message is shown only when a callback was supplied.
                if (Onrefresh != null)
                {
                    Onrefresh();
                    ViewMessagePanel.Instance.ShowMessage(LanguageString.String("alliance_help_007"));
                }
            }
            // The BI action is recorded whether or not the status was zero.
            Singleton<BIManager>.GetInstance().DoAction(new ALIANCEOPTION(3, respData.allianceId));
        });
    }

    private string GetStrByTypeAndId(int type, alliance.AllianceHelp item)
    {
        // helpType 1 uses the building text, and any other type uses the science text.
        if (1 == type)
        {
            return LMAlianceHelp.GetStrBuild(item);
        }

        return LMAlianceHelp.GetStrScen(item);
    }
}
