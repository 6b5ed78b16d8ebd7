/*
 * Runs the function menu of the player's own alliance, which has five sub-panels; SetAlianceLeve
 * shows one of them, chosen by the given level. Awake wires the buttons, several of which repeat
 * across sub-panels and lead to the same handler. Each handler either opens another panel (member
 * list, public info, language, emblem, rank, item use) or sends a request tagged with the alliance
 * ID from GlobalData.RoleData.my_AllianceUserInfo. On status 0, the request handlers write the new
 * value back into that shared info and call the controller's OnRefreshMainViewCallBack when one is
 * set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using alliance;
using System.Runtime.CompilerServices;
class LMAlianceFunction : PopupPanel
{
    public UILabel m_Title_Label;
    public UIButton m_OutAliance_Btn;
    public UIButton m_OutAliance_Btn2;
    public UIButton m_OutAliance_Btn3;
    public UIButton m_OutAliance_Btn4;
 
    /// <summary>
    /// OpenViewLeague indexes this from 0 to 4, so five entries are needed.
    /// </summary>
    public GameObject[] Panels = new GameObject[5];

    public UIButton m_Public_Btn;
    public UIButton m_Public_Btn2;
    public UIButton m_Public_Btn3;
    public UIButton m_Public_Btn4;
    public UIButton m_ChangeMengNei4;
    public UIButton m_ChangeGongkai4;
    public UIButton m_ChangeBiaoyu4;
    public UIButton AlianceZhaomu;

    public UIButton m_ClearAliance_Btn;
    public UIButton m_ChangePublicInfo;
    public UIButton m_ChangeMengNei;
    public UIButton m_ChangeGongkai;
    public UIButton m_ChangeBiaoyu;
    public UIButton m_abdicateBtn;
    public UILabel m_zhaomu_type;
    public UIButton m_ChangAlianc_langue;
    public UIButton m_changAlianceName;
    public UIButton m_changAlaincsuoxie;
	public UIButton m_ChangHuizhang;

    private Transform tr;

	/// <summary>
	/// Set by SetAlianceLeve; Not_set leaves the panels as they are.
	/// </summary>
	private LMAlianceController_Leve m_alinace_leve;

    public UIButton m_RankLevel;

    
	void Awake()
    {
        tr = transform;

        EventDelegate.Add(m_ClearAliance_Btn.onClick, OnClearAlianceBtnClick);
        EventDelegate.Add(m_OutAliance_Btn.onClick, OnOutAlianceBtnClick);
        // The four leave buttons each sit on a different sub-panel but share one handler, and the
        // same holds for the four public-info buttons plus m_ChangePublicInfo.
        EventDelegate.Add(m_OutAliance_Btn2.onClick, OnOutAlianceBtnClick);
        EventDelegate.Add(m_OutAliance_Btn3.onClick, OnOutAlianceBtnClick);
        EventDelegate.Add(m_OutAliance_Btn4.onClick, OnOutAlianceBtnClick);
        EventDelegate.Add(m_Public_Btn.onClick, AliancePublicInfo);
        EventDelegate.Add(m_Public_Btn2.onClick, AliancePublicInfo);
        EventDelegate.Add(m_Public_Btn3.onClick, AliancePublicInfo);
        EventDelegate.Add(m_Public_Btn4.onClick, AliancePublicInfo);
        EventDelegate.Add(m_ChangePublicInfo.onClick, AliancePublicInfo);
        EventDelegate.Add(AlianceZhaomu.onClick, OnAlianceZhaomuBtnClick);
        EventDelegate.Add(m_abdicateBtn.onClick, AlianceAbdicateBtnClick);
        EventDelegate.Add(m_ChangeGongkai.onClick, ChangGongkai);
        EventDelegate.Add(m_ChangeMengNei.onClick, ChangeMengneiXuuangao);
        EventDelegate.Add(m_ChangeBiaoyu.onClick, ChangeBiaoyu);
        EventDelegate.Add(m_ChangHuizhang.onClick, OnBgChangeBtnClick);
        EventDelegate.Add(m_ChangAlianc_langue.onClick, OLanguesChangeBtnClick);
        EventDelegate.Add(m_ChangeGongkai4.onClick, ChangGongkai);
        EventDelegate.Add(m_ChangeMengNei4.onClick, ChangeMengneiXuuangao);
        EventDelegate.Add(m_ChangeBiaoyu4.onClick, ChangeBiaoyu);
        EventDelegate.Add(m_changAlaincsuoxie.onClick, UseChangeAlianceSlogn);
        EventDelegate.Add(m_changAlianceName.onClick, UseChangeAlianceName);
        EventDelegate.Add(m_RankLevel.onClick, ON_RankLeveBtnClick);
        
		// Shows the current recruitment state when the panel opens; the same two texts are swapped
		// after a successful toggle.
		if (GlobalData.RoleData.my_AllianceUserInfo.joinType == 1)
        {
			m_zhaomu_type.text = LanguageString.GetLang("alliance_join_030");
        }
        else
        {
			m_zhaomu_type.text = LanguageString.GetLang("alliance_join_029");
        }
    }

    public void ON_RankLeveBtnClick()
    {
        UINodeManager.Instance.ShowUINodes<LMRankLeve>(UIMANAGE_MUTEX.UIMANAGE_ViewLMRankLeve, UIManager.Instance.m_anchorCenter.transform);
    }
    public void AlianceAbdicateBtnClick()
    {
        // Opens the member list in abdicate mode for the player's own alliance.
        LMAlianceMembers theDlg = UINodeManager.Instance.ShowUINodes<LMAlianceMembers>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceMember, UIManager.Instance.m_anchorCenter.transform);
        theDlg.SetCellType(LMAlianceMembers_ViewType.abdicate, GlobalData.RoleData.my_AllianceUserInfo.allianceId);
    }


    /// <summary>
    /// Stores the level and applies it to the panels at once.
    /// </summary>
    public void SetAlianceLeve(LMAlianceController_Leve leve)
    {
        m_alinace_leve =leve;
        RefreshView();
    }

	private void RefreshView()
	{
        // With Not_set, nothing changes and the sub-panels keep their editor state.
        if (m_alinace_leve == LMAlianceController_Leve.Not_set)
            return;
        // The level is shifted down by one to get the panel index, so the level whose value is 1
        // shows Panels[0].
        OpenViewLeague(m_alinace_leve - 1);
	}

	public void OpenViewLeague(LMAlianceController_Leve type)
	{
		// Exactly one panel is active when the index is 0 to 4; any other value deactivates all
		// five.
		for (int i = 0; i < 5; i++)
		{
            if ((int)type == i)
                Panels[i].SetActive(true);
            else
                Panels[i].SetActive(false);
        }
	}

    public override void Start()
    {
        base.Start();
    }

    public void OnAlianceZhaomuBtnClick()
    {
        // The request carries the opposite of the current join type, and the local value flips
        // only after status 0, so a failed request leaves both the label and the state unchanged.
        AllianceReq senddata = new AllianceReq();
        //1表示为开放，0表示非开发
        senddata.intParam = GlobalData.RoleData.my_AllianceUserInfo.joinType == 1 ? 0 : 1;
        Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_CHANGE_ZHAOMU,
        (Network.SocketConnectEventArgs e) =>
        {

            AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
            if (resp.statusCode == 0)
            {
				if (GlobalData.RoleData.my_AllianceUserInfo.joinType == 1)
                {
                    GlobalData.RoleData.my_AllianceUserInfo.joinType = 0;
					m_zhaomu_type.text = LanguageString.GetLang("alliance_join_029");
                }
                else
                {
                    GlobalData.RoleData.my_AllianceUserInfo.joinType = 1;
					m_zhaomu_type.text = LanguageString.GetLang("alliance_join_030");
                }
            }
        });
    }

    public void OnClearAlianceBtnClick()
    {

        // OK sends the disband request and then hides this panel and the league view at once,
        // without waiting for the reply.
        Action okBtnCallback = () =>
        {

            //OK  处理删除逻辑
                AllianceReq senddata = new AllianceReq();
                senddata.allianceId = GlobalData.RoleData.my_AllianceUserInfo.allianceId;
                Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_CLEAR_ALLIANCE,
                (Network.SocketConnectEventArgs e) =>
                {
                    // Alliance info is cleared only when the server disbanded it (status 0).
                    AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
                    if (resp.statusCode == 0)
                        GlobalData.RoleData.UpdateAlaicneInfo(null);
                });
            UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction, 5f);
            UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewLeague, 5f);
        };

        // No cancel callback is given, so cancelling only closes the dialog.
        ViewSureOption.ShowSureOption(okBtnCallback, null, LanguageString.GetLang("alliance_info_021"), LanguageString.GetLang("alliance_info_020"),LanguageString.String("button_confirm"),LanguageString.String("button_cancel"));
    }

    public void OnOutAlianceBtnClick()
    {

        // The first confirmation opens a second one with the same texts; only the second OK leaves
        // the alliance.
        Action okBtnCallback = () =>
        {
            Action OkCall = () =>
            {
                // A system chat line of the form "<LeveAliance value>_<user name>" is sent before
                // the leave request.
                LMChatController.Instance.SendSysTemString((int)LMChatViewCellSys_Type.LeveAliance + "_" + CUserProfile.UserName);
                AllianceReq senddata = new AllianceReq();
                senddata.allianceId = GlobalData.RoleData.my_AllianceUserInfo.allianceId;
                Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_LEAVE_ALLIANCE,
                (Network.SocketConnectEventArgs e) =>
                {
                    // The reply's status is not checked; a notice dialog appears for every reply.
                    Action OKBtnCall = () =>
                    {
                        //玩家确认已阅读
                    };
                    ViewSureOption.ShowSureOption(OKBtnCall,
                    LanguageString.GetLang("alliance_info_019"),
                    LanguageString.GetLang("TS_tip_003"),
                    string.Empty,
                    null);
                });
                // Local alliance info and the controller are reset right after sending rather than
                // in the reply handler, so the client treats the player as out of the alliance
                // before the server answers.
                GlobalData.RoleData.UpdateAlaicneInfo(null);

                GlobalData.RoleData.LMAlianceControler = new LMAlianceController();
                UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction, 5f);
                UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewLeague, 5f);
            };

            Action CancelCall = () =>
            {

            };

            ViewSureOption.ShowSureOption(OkCall, CancelCall,
            LanguageString.GetLang("alliance_info_016"),
            LanguageString.GetLang("TS_tip_009"),
            LanguageString.GetLang("alliance_info_017"),
            LanguageString.GetLang("button_cancel"));
         
        };


        Action cancelBtnCallback = () =>
        {

        };


        ViewSureOption.ShowSureOption(okBtnCallback, cancelBtnCallback,
        LanguageString.GetLang("alliance_info_016"),
        LanguageString.GetLang("TS_tip_009"),
        LanguageString.GetLang("alliance_info_017"),
        LanguageString.GetLang("button_cancel"));

    }
    public void ChangeBiaoyu()
    {
        // The entered slogan comes back through InputNameCallBack.
        ViewInputName.ShowViewInputName(ChangeNameType.AllianceSlogan,InputNameCallBack);
    }

    public void InputNameCallBack(string slogan)
    {
        AllianceReq senddata = new AllianceReq();
        senddata.allianceId = GlobalData.RoleData.my_AllianceUserInfo.allianceId;
        senddata.strParam = slogan;
        Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_CHANGE_ALLIANCE_Slogn,
        (Network.SocketConnectEventArgs e) =>
        {
            AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
            // The slogan is stored locally only on status 0, and the main alliance view is then
            // refreshed if a callback is registered.
            if (resp.statusCode == 0)
            {
                GlobalData.RoleData.my_AllianceUserInfo.slogan = slogan;
                ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_slogansuccess"));
                if (GlobalData.RoleData.LMAlianceControler.OnRefreshMainViewCallBack != null)
                {
                    GlobalData.RoleData.LMAlianceControler.OnRefreshMainViewCallBack();
                }
            }
        });
    }

    public void ChangeMengneiXuuangao()
    {
      // Hides this panel first, then calls the description edit handler of the league view's first
      // sub-panel; that view must already be open and its Panels[0] must hold an InformationPanel.
      UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAlianceFunction,5);
      ViewLeague league =  UINodeManager.Instance.GetUINode<ViewLeague>(UIMANAGE_MUTEX.UIMANAGE_ViewLeague);
      league.Panels[0].GetComponent<InformationPanel>().leagueDesLabel_btn_click();
       
    }

    //改公开
    public void ChangGongkai()
    {

        LMAliancePublic theDlg = UINodeManager.Instance.ShowUINodes<LMAliancePublic>(UIMANAGE_MUTEX.UIMANAGE_LMAliancePublic,UIManager.Instance.m_anchorCenter.transform);
        theDlg.InitData(GlobalData.RoleData.my_AllianceUserInfo.allianceId, 1);//显示当前联盟的数据;
        // InitData runs before OndesChangeClick so that the edit starts on the current alliance's
        // data.
        theDlg.OndesChangeClick();

    }


    //公开
    public void AliancePublicInfo()
    {

        LMAliancePublic theDlg = UINodeManager.Instance.ShowUINodes<LMAliancePublic>(UIMANAGE_MUTEX.UIMANAGE_LMAliancePublic,UIManager.Instance.m_anchorCenter.transform);
        theDlg.InitData(GlobalData.RoleData.my_AllianceUserInfo.allianceId,1);//显示当前联盟的数据;

    }

    public void OLanguesChangeBtnClick()
    {
        LMAlianceLangueMgr theDlg = UINodeManager.Instance.ShowUINodes<LMAlianceLangueMgr>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceLangueMgr, UIManager.Instance.m_anchorCenter.transform);
        // The picker starts at the alliance's current language and reports the choice to
        // OnCallBack.
        theDlg.SetCallBack(OnCallBack, GlobalData.RoleData.my_AllianceUserInfo.basic.language);
    }

	private void OnCallBack(string language)
	{
     
        
        AllianceReq senddata = new AllianceReq();
        senddata.allianceId = GlobalData.RoleData.my_AllianceUserInfo.allianceId;
		senddata.language = language;
        Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_CHANGE_ALIANCE_LANGE,
        (Network.SocketConnectEventArgs e) =>
        {
            AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
            if (resp.statusCode == 0)
            {
                ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_languagesuccess"));
                // The local language is updated only after status 0.
                GlobalData.RoleData.my_AllianceUserInfo.basic.language = language;
                if (GlobalData.RoleData.LMAlianceControler.OnRefreshMainViewCallBack != null)
                {
                    GlobalData.RoleData.LMAlianceControler.OnRefreshMainViewCallBack();
                }
            }
        });
	}



	public void OnBgChangeBtnClick()
	{
        LMAlianceIcon theDlg = UINodeManager.Instance.ShowUINodes<LMAlianceIcon>(UIMANAGE_MUTEX.UIMANAGE_LMAlianceIconMgr,UIManager.Instance.m_anchorCenter.transform);
        // The chosen emblem comes back to OnBgChangeCallBack as a numeric string.
        theDlg.SetCallBack(OnBgChangeCallBack,100);
	}


	private void OnBgChangeCallBack(string emblemCode)
	{

        // Convert.ToInt32 throws on a non-numeric string. The code is split by decimal digits: the
        // last two are the totem, the hundreds digit is the base and the rest is the color, e.g.
        // 3512 gives totem 12, base 5 and color 3.
        int emblem = Convert.ToInt32(emblemCode);
        int tuteng = emblem % 100;
        int bg = (emblem % 1000) / 100;
        int color = emblem / 1000;
       
		AllianceReq senddata = new AllianceReq();
		senddata.allianceId = GlobalData.RoleData.my_AllianceUserInfo.allianceId;
		senddata.logoBase =bg;
		senddata.logoColor = color;
		senddata.logoTotem =tuteng;
		Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_CHANGE_ALICNE_HUIZHANG,
		(Network.SocketConnectEventArgs e) =>
		{
			AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
			if (resp.statusCode == 0)
			{
				ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_slogansuccess"));
				// The three emblem parts are written locally only after status 0.
				GlobalData.RoleData.my_AllianceUserInfo.basic.logoBase = bg;
				GlobalData.RoleData.my_AllianceUserInfo.basic.logoColor = color;
				GlobalData.RoleData.my_AllianceUserInfo.basic.logoTotem = tuteng;
                if (GlobalData.RoleData.LMAlianceControler.OnRefreshMainViewCallBack != null)
                {
                    GlobalData.RoleData.LMAlianceControler.OnRefreshMainViewCallBack();
                }
			}
		});

	}

    /// <summary>
    /// Takes the first shop item of the rename type, so the shop list must not be empty or the
    /// index throws; the item's client row gives the dialog text and its server row gives the price
    /// and the item to use.
    /// </summary>
    private void UseChangeAlianceName()
    {

        List<ItemData> mShopItemList = Global.GetShopItemDataByType(ItemType.ChangeAlianceName);
        int m_ItemID = mShopItemList[0].id;
        ItemClientData m_ClientData = TableTool.GetTableDataRow<ItemClientData>(TableType.ItemClientData, m_ItemID);
        ItemData m_Data = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, m_ItemID);
        // Owned count of the item, shown in the dialog beside the shop price.
        int m_ItemNum = CItemManage.GetItemCount(m_ItemID);


        // Both dialog buttons call UseSpecialItem for the same item and differ only in the boolean
        // flag passed.
        Action OKCallBlak = () =>
            {
                CItemManage.UseSpecialItem(m_Data,false);

            };
        Action CancelCallBlak = () =>
            {
                CItemManage.UseSpecialItem(m_Data, true);
            };
        string m_Content = LanguageString.GetLang(m_ClientData.description);
        // The localized description is formatted with text_para1 as its argument.
        string m_Strig = StringUtils.Format(m_Content, m_ClientData.text_para1);

        ViewUseItemOption.ShowSureOption(m_ClientData, m_ItemNum, m_Data.price_shop, OKCallBlak, CancelCallBlak, m_Strig, LanguageString.GetLang("BB_ui_002"));
    }
    /// <summary>
    /// Same flow as UseChangeAlianceName, for the short-name item type.
    /// </summary>
    private void UseChangeAlianceSlogn()
    {

        List<ItemData> mShopItemList = Global.GetShopItemDataByType(ItemType.ChangeAlianceShortName);
        int m_ItemID = mShopItemList[0].id;
        ItemClientData m_ClientData = TableTool.GetTableDataRow<ItemClientData>(TableType.ItemClientData, m_ItemID);
        ItemData m_Data = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, m_ItemID);
        int m_ItemNum = CItemManage.GetItemCount(m_ItemID);


        Action OKCallBlak = () =>
        {
            CItemManage.UseSpecialItem(m_Data, false);
        };
        Action CancelCallBlak = () =>
        {

            CItemManage.UseSpecialItem(m_Data, true);
        };
        string m_Content = LanguageString.GetLang(m_ClientData.description);
        string m_Strig = StringUtils.Format(m_Content, m_ClientData.text_para1);
        ViewUseItemOption.ShowSureOption(m_ClientData,m_ItemNum, m_Data.price_shop, OKCallBlak, CancelCallBlak, m_Strig, LanguageString.GetLang("BB_ui_002"));
    }

}
