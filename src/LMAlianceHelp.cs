/*
 * Popup that lists alliance help requests. On enable it subscribes to the controller's help
 * callback and to the alliance coin change event, then rebuilds the view. On disable it
 * unsubscribes and destroys the list rows. InitScrByData places the player's own request in the
 * Create or Science panel by helpType, fills those panels and the daily coin bar through
 * refresh_Mydate, then clones one grid row per valid help entry and gives each row the
 * controller's callback. The help-all button sends a single request and, on success, empties the
 * controller's entries and fires the callback, which runs InitScrByData again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Network;
using COMTableManager;

class LMAlianceHelp : PopupPanel
{
    public Transform m_gridTr;
    public Transform m_AlianceItemCopy;
    public UILabel Player_name;
    private Transform tr;
    public UIScrollView m_ScrollView;
    public UIButton m_HelpAlll;
    public UISprite Spr_Icon;
    public UISprite Spr_Rank;
    public Transform Science;
    public Transform Create;
    public Transform EveryDayCoin;
    public UILabel NoSeacheItem;
    private UILabel _resetTimeLabel;

    /// <summary>
    /// At most one of these two is set: helpType 1 goes to the Create panel, and any other value
    /// goes to the Science panel.
    /// </summary>
    alliance.AllianceHelp my_HelpDate_create = null;
    alliance.AllianceHelp my_HelpDate_scence = null;

    //日重置时间
    private void Awake()
    {
        _resetTimeLabel = TsTools.FindChildCom<UILabel>(transform, "Lable_ResetTime");
        // The label's key is cleared, and its text is set in refresh_Mydate from ResetHour
        // instead.
        _resetTimeLabel.LanguageKey = string.Empty;
  
        EventDelegate.Add(m_HelpAlll.onClick, OnBtn_HelpClick);
    }

    void OnEnable()
    {
        // Paired with the removals in OnDisable, so the panel rebuilds only while it is enabled.
        GlobalData.RoleData.LMAlianceControler.OnHelpHappendCallBack += OnRefresh;
        CRoleInfo.AllianceChange += RefreshCoin;

        InitScrByData();
    }

    void InitScrByData()
    {
        my_HelpDate_create = null;
        my_HelpDate_scence = null;

        //我的帮助信息
        alliance.AllianceHelp myDate = GlobalData.RoleData.LMAlianceControler.MyHelp;

        // Only a request owned by the current user fills the player's own panels; otherwise both
        // stay hidden.
        if (myDate != null && myDate.uid == GlobalData.m_userInfo.userID)
        {
            if (myDate.helpType == 1)
            {
                my_HelpDate_create = myDate;
            }
            else
            {
                my_HelpDate_scence = myDate;
            }
        }

        refresh_Mydate();

        List<alliance.AllianceHelp> helpItems = GlobalData.RoleData.LMAlianceControler.GetValidHelpData();

        // Old rows are destroyed before cloning, and new rows are placed by their own index, so
        // rows still waiting for destruction do not shift the layout.
        ClearAllChild();
        int Index = 0;
        int helpCount = 0;
        foreach (alliance.AllianceHelp helpData in helpItems)
        {
            ++helpCount;
            Transform itemtr = CopyItem(m_gridTr, m_AlianceItemCopy);
            float nHigth = itemtr.GetComponent<BoxCollider>().size.y;
            // Rows stack downward by collider height; with a height of 100 they sit at y 0, -100,
            // -200.
            itemtr.localPosition = new Vector3(0, -nHigth * Index, 0);          
            LMAlianceHelpCell HelpCell = itemtr.GetComponent<LMAlianceHelpCell>();
            // Passes the callback's current value, which already includes OnRefresh from OnEnable,
            // so a single help from a row rebuilds this list.
            HelpCell.Init(helpData, GlobalData.RoleData.LMAlianceControler.OnHelpHappendCallBack);
            itemtr.gameObject.SetActive(true);
            HelpCell.gameObject.SetActive(true);
            ++Index;
        }

        if (helpCount == 0)
        {
            NoSeacheItem.gameObject.SetActive(true);
        }
        else
        {
            NoSeacheItem.gameObject.SetActive(false);
        }

        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// 刷新我的 界面
    /// </summary>
    public void refresh_Mydate()
    {
        // Child widgets are found by name on every call, in both the Science and Create panels.
        UILabel num_Label = TsTools.FindChildCom<UILabel>(Science, "Label_Num");
        UILabel type_Label = TsTools.FindChildCom<UILabel>(Science, "HelpType");
        UISprite complete_spr = TsTools.FindChildCom<UISprite>(Science, "spr_yanse");
        UILabel contetn_label = TsTools.FindChildCom<UILabel>(Science, "Label_over");

        UILabel num_Label_create = TsTools.FindChildCom<UILabel>(Create, "Label_Num");
        UILabel type_Label_create = TsTools.FindChildCom<UILabel>(Create, "HelpType");
        UISprite complete_spr_create = TsTools.FindChildCom<UISprite>(Create, "spr_yanse");
        UILabel contetn_label_create = TsTools.FindChildCom<UILabel>(Create, "Label_over");

        UILabel EveryDayCoin_Tile = TsTools.FindChildCom<UILabel>(EveryDayCoin, "EveryDayCoin_Tile");
        UILabel EveryDayCoin_Num = TsTools.FindChildCom<UILabel>(EveryDayCoin, "Label_EveryDayCoin");


        Science.gameObject.SetActive(false);
        Create.gameObject.SetActive(false);

        
        // RefreshCoin ignores its argument and reads the daily and maximum coin values itself.
        RefreshCoin(CRoleInfo.AllianceCoin);

        if (my_HelpDate_create != null)
        {
            Create.gameObject.SetActive(true);
            UISlider SliderTmp_Creat = Create.GetComponent<UISlider>();
            // Progress is helpCount over helpMax, so 3 of 5 gives 0.6 and "3 / 5"; the completion
            // sprite shows only when the two values are equal.
            SliderTmp_Creat.Set((float)my_HelpDate_create.helpCount / my_HelpDate_create.helpMax);
            num_Label_create.text = my_HelpDate_create.helpCount.ToString() + " / " + my_HelpDate_create.helpMax.ToString();
            type_Label_create.text = LanguageString.GetLang("alliance_help_002");
            contetn_label_create.text = GetStrBuild(my_HelpDate_create);
            complete_spr_create.gameObject.SetActive(my_HelpDate_create.helpCount == my_HelpDate_create.helpMax);
        }

        if (my_HelpDate_scence != null)
        {
            Science.gameObject.SetActive(true);
            UISlider SliderTmp_scence = Science.GetComponent<UISlider>();
            SliderTmp_scence.Set((float)my_HelpDate_scence.helpCount / my_HelpDate_scence.helpMax);            
            num_Label.text = my_HelpDate_scence.helpCount.ToString() + " / " + my_HelpDate_scence.helpMax.ToString();
            contetn_label.text = GetStrScen(my_HelpDate_scence);
            type_Label.text = LanguageString.GetLang("alliance_help_001");
            complete_spr.gameObject.SetActive(my_HelpDate_scence.helpCount == my_HelpDate_scence.helpMax);
        }

        Player_name.text = CUserProfile.UserName;
        // With ResetHour 5, the text " 5 : 00" is put into the localized reset-time format.
        _resetTimeLabel.text = string.Format(LanguageString.GetLang("alliance_help_004"), string.Format(" {0} : 00",GlobalData.RoleData.LMAlianceControler.ResetHour));
    }  

    public void OnRefresh()
    {
        InitScrByData();
    }

    public void OnBtn_HelpClick()
    {
        int count = GlobalData.RoleData.LMAlianceControler.GetValidHelpCount();
        // No request is sent when there is no valid help to give.
        if (count <= 0)
        {
            return;
        }
        alliance.AllianceReq req = new alliance.AllianceReq();
        // Sent with no target or queue, unlike the single-row request in LMAlianceHelpCell.
        req.isImmediately = true;
        Global.SendData<alliance.AllianceReq>(req, TCPGameServerCmds.LM_HELP_OTHER_PEOPLE, (SocketConnectEventArgs e) =>
        {
            alliance.AllianceResp respData = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
            if (respData.statusCode == 0)
            {
                // Local entries are cleared only after a zero statusCode, and the callback then
                // rebuilds the list, which becomes empty.
                GlobalData.RoleData.LMAlianceControler.DeleteAll();
                if (GlobalData.RoleData.LMAlianceControler.OnHelpHappendCallBack != null)
                {
                    GlobalData.RoleData.LMAlianceControler.OnHelpHappendCallBack();
                }

                Singleton<BIManager>.GetInstance().DoAction(new ALIANCEOPTION(4, respData.allianceId));
            } 
        });
    }

    public override void Close()
    {
        base.Close();


        // Closing this popup also hides the UIMANAGE_LMAlianceLangueMgr node.
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAlianceLangueMgr, 5f);
    }

    void OnDisable()
    {
        GlobalData.RoleData.LMAlianceControler.OnHelpHappendCallBack -= OnRefresh;
        CRoleInfo.AllianceChange -= RefreshCoin;

        ClearAllChild();
    }

    Transform CopyItem(Transform parent, Transform childTr)
    {
        Transform tr = UnityEngine.Object.Instantiate(childTr);
        GlobalData.AddChild(parent, tr);

        return tr;
    }

    void ClearAllChild()
    {
        if (m_gridTr == null)
        {
            return;
        }
        // Unity's Destroy takes effect at the end of the frame, so childCount stays fixed while
        // the loop indexes through the children.
        for (int i = 0; i < m_gridTr.transform.childCount; ++i)
        {
            Destroy(m_gridTr.transform.GetChild(i).gameObject);
        }
    }


    public static string GetStrBuild(alliance.AllianceHelp help)
    {
        string strformat = LanguageString.GetLang("YXty_005") + "{0}{1}";
        // The building row is the itemId rounded down to a hundred, and the remainder plus one is
        // the level shown; itemId 1203 gives row 1200 and level 4.
        int buildID = (help.itemId / 100)*100;
        
        BuildingDesData baseBuild = TableTool.GetTableDataRow<BuildingDesData>(TableType.BuildingDesData,buildID);
        if (baseBuild == null)
        {
            return string.Empty;
        }

       return StringUtils.Format(strformat,help.itemId%100 + 1,LanguageString.String(baseBuild.name));
    }

    public static string GetStrScen(alliance.AllianceHelp help)
    {
        string strformat = LanguageString.GetLang("YXty_005") + "{0}{1}";

        // The science row is keyed by itemId plus level, so itemId 3000 at level 2 reads row 3002;
        // when the row is missing, a fixed fallback string is returned.
        ScienceClientData baseScen = TableTool.GetTableDataRow<ScienceClientData>(TableType.ScienceClient, help.itemId + help.level);
        
        if (baseScen != null)
        {
            return StringUtils.Format(strformat, baseScen.lv_science, LanguageString.String(baseScen.name));
        }

        return "没有数据";
    }

    //刷新联盟币数字
    public void RefreshCoin(long coin)
    {
        int present = CRoleInfo.AllianceDailyCoin;
        int total = CRoleInfo.AllianceMaxCoin;

        UILabel EveryDayCoin_Num = TsTools.FindChildCom<UILabel>(EveryDayCoin, "Label_EveryDayCoin");
        UISlider coinSlider = EveryDayCoin.GetComponent<UISlider>();
        // The bar is the daily coin count over the maximum, so 40 of 100 gives 0.4 and "40 / 100".
        coinSlider.Set((float)present / total);
        EveryDayCoin_Num.text = present.ToString() + " / " + total.ToString();
    }

    //显示联盟冷却提示
    public void PopTips()
    {
        AllPopTips tips = UINodeManager.Instance.ShowUINodes<AllPopTips>(UIMANAGE_MUTEX.UIMANAGE_AllPopTips, UIManager.Instance.m_anchorCenter.transform, 5f);
        tips.SetType(AllPopTips_type.Aliance_Help);
    }
}
