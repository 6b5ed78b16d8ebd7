/*
 * Shows a chat popup with two tabs, world and alliance, and rebuilds its message rows from scratch
 * on every refresh. OnEnable picks the tab, subscribes OnRefreshData and the two receive handlers
 * to controller callbacks, and asks the controller for that tab's data; OnDisable unsubscribes and
 * destroys the rows. Each refresh reads the newest messages from one of two sources, chosen by
 * LMChatController.NewChatSwitch, and clones one of three row templates per message. The tab lives
 * in a static field, so it carries over between openings and can be set with OpenChatViewBy before
 * the view is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using chat;

public class PointData
{
    public int K;
    public int X;
    public int Y;
};
class LMChatView : PopupPanel
{
    /// <summary>
    /// Static, so every instance shares it and it survives closing; the next OnEnable reopens on
    /// this tab unless the player has no alliance.
    /// </summary>
    private static ChatView_Type NowTyrpe = ChatView_Type.ChatView_World;
    public Transform m_gridTr;
    public Transform m_AlianceItemCopy;
    public Transform m_ChatItemMeCopy;
    public Transform m_ChatSystem;
    private Transform tr;
    public UIScrollView m_ScrollView;
    public UIInput Chat_Input;
    private Action<string> m_call_back;
    public UIButton Aliance;
    public UIButton World;
    private UIButton ToDown;
    private UIButton UnRead;
    private UIButton OffLine;
    public UIButton m_Send;

    UITable m_TableLA;
    int alaince;

    private string m_morenLange = string.Empty;
    private string m_nowLangue = string.Empty;
    /// <summary>
    /// Set by OnInputChange and SetSendText and cleared after a send; Onm_SendCliack does nothing
    /// while it is false.
    /// </summary>
    private bool m_InputChange;

    /// <summary>
    /// Recomputed in OnEnable from the citadel level; when false the world tab's input collider is
    /// disabled.
    /// </summary>
    private bool m_WorldChatEnable = true;
    /// <summary>
    /// These two fields and m_LastChatType form the snapshot that ChatDataChanged compares against.
    /// </summary>
    private int m_LastChatDataCount;
    private ChatView_Type m_LastChatType;

    void Awake()
    {
        tr = transform;
        m_InputChange = false;
        Aliance.gameObject.SetActive(true);

        m_TableLA = m_gridTr.GetComponent<UITable>();
        ToDown = TsTools.FindChildCom<UIButton>(transform, "ToDown");
        UnRead = TsTools.FindChildCom<UIButton>(transform, "UnRead");
        OffLine = TsTools.FindChildCom<UIButton>(transform, "OffLine");
        EventDelegate.Add(m_Send.onClick, Onm_SendCliack);
        EventDelegate.Add(World.onClick, On_WorldCliack);
        EventDelegate.Add(Aliance.onClick, On_AlianceCliack);
        EventDelegate.Add(UnRead.onClick, On_UnreadMessageClick);
        EventDelegate.Add(OffLine.onClick, On_OffLineMessageClick);
        LMChatController.Instance.createChatSession();
    }
    void OnToDownCliack()
    {
        m_ScrollView.ResetPosition();
    }
    void On_AlianceName() { }
    void On_AlianceASN() { }
    void On_AAlianceID() { }
    void On_AlicneLeve() { }
    void On_PlayerName() { }
    void On_PlayerLeve() { }
    void On_WorldCliack()
    {
        // Returning early when already on world skips a refetch and a full row rebuild.
        if(NowTyrpe == ChatView_Type.ChatView_World)
        {
            return;
        }
        // The world data is requested before NowTyrpe changes, so OnRefreshData below reads the
        // world lists.
        LMChatController.Instance.GetWorldChatData();
        NowTyrpe = ChatView_Type.ChatView_World;
        OnRefreshData();
        UpdateDefaultInputText();
    }
    private void On_UnreadMessageClick()
    {
        Debug.LogWarning("On_UnreadMessageClickkkkkkkk" + LMChatController.Instance.UserLoginTime);
        LMChatController.Instance.GetChatDataByTime(LMChatController.Instance.UserLoginTime);
    }
    private void On_OffLineMessageClick()
    {
        Debug.LogWarning("On_OffLineMessageClickkkkkkk" + LMChatController.Instance.getUserOffLineTime());
        // An offline time of zero or less means nothing is requested.
        if(LMChatController.Instance.getUserOffLineTime() > 0)
        {
            LMChatController.Instance.GetChatDataByTime(LMChatController.Instance.getUserOffLineTime());
        }
     }
    void On_AlianceCliack()
    {
        // A player with no alliance info is taken to the alliance view, and this popup is hidden,
        // instead of switching tabs.
        if(GlobalData.RoleData.my_AllianceUserInfo == null)
        {
            UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMChatView, 5);
            GlobalData.RoleData.LMAlianceControler.OpenAlianceView();
        }
        else
        {
            if(NowTyrpe == ChatView_Type.ChatView_Aliance)
            {
                return;
            }
            NowTyrpe = ChatView_Type.ChatView_Aliance;
            LMChatController.Instance.GetAlicneMessageDate();
            OnRefreshData();
            UpdateDefaultInputText();
        }
    }
    void Onm_SendCliack()
    {
        if (!m_InputChange)
        {
            return;
        }
        // The send goes to the world or alliance sender according to the current tab.
        var inputText = Chat_Input.value;

        if (NowTyrpe == ChatView_Type.ChatView_World)
        {
            LMChatController.Instance.LMSendChatMessage(inputText);
        }
        else
        {
            LMChatController.Instance.SendAliacneMessage(inputText);
        }
        // Clears the typed text and restores the placeholder for the current tab.
        UpdateDefaultInputText();
        m_InputChange = false;
    }

    /// <summary>
    /// 输入文字改变的回调
    /// </summary>
    public void OnInputChange()
    {
        m_InputChange = true;
    }

    public void SetSendText(string text)
    {
        // Marks the input as changed so a text set from code can be sent without typing.
        Chat_Input.label.text = text;
        Chat_Input.value = text;
        m_InputChange = true;
    }

    void Update()
    {
        float offsetY = m_ScrollView.transform.GetComponent<UIPanel>().clipOffset.y;
        if (offsetY >= 100)
        {
            EventDelegate.Add(ToDown.onClick, OnToDownCliack);
            ToDown.transform.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            EventDelegate.Remove(ToDown.onClick, OnToDownCliack);
            ToDown.transform.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.5882353f);
        }
    }

    void OnEnable()
    {
        // With both limits at zero, InitScrByData falls back to 15 rows until the controller sets
        // real limits.
        LMChatController.Instance.WorldChatCountLimit = 0;
        LMChatController.Instance.ClanChatCountLimit = 0;

        // Without alliance info the alliance tab cannot be shown, so the world tab is forced even
        // if it was stored.
        if(GlobalData.RoleData.my_AllianceUserInfo == null) 
        {
            NowTyrpe = ChatView_Type.ChatView_World;
        }

        // Each subscription here is undone in OnDisable, so callbacks never reach a disabled view.
        LMChatController.Instance.GetChatStringCallBack += OnRefreshData;
        ChatController.getInstance().ReceiveNewChatMessageCallBack += ReceiveChatDataNew;
        ChatController.getInstance().ReceivePullChatMessageCallBack += ReceiveChatDataPull;
        
        if(NowTyrpe == ChatView_Type.ChatView_World)
        {
            LMChatController.Instance.GetWorldChatData();
        }
        else
        {
            LMChatController.Instance.GetAlicneMessageDate();
        }       
        UnRead.gameObject.SetActive(NowTyrpe == ChatView_Type.ChatView_Aliance);
        OffLine.gameObject.SetActive(NowTyrpe == ChatView_Type.ChatView_Aliance);

        World.GetComponent<UIToggle>().value = NowTyrpe == ChatView_Type.ChatView_World;
        Aliance.GetComponent<UIToggle>().value = NowTyrpe == ChatView_Type.ChatView_Aliance;
        CBuilding Citadel = CBuildingManage.GetUserCBuildingByType(CObjectType.CObjectType_Citadel);
        // int.Parse throws if the config value is not a whole number.
        int needcastle = int.Parse(Global.getConstantConfigParam("chat_world_castle"));
        int lv = 0;
        if (Citadel != null)
        {
            // The level comes from the building id, e.g. m_buildID 10207 gives 10207 % 100 + 1 =
            // 8; with no citadel it stays 0.
            lv = Citadel.m_buildID % 100 + 1;
        }
        m_WorldChatEnable = lv >= needcastle;
        UpdateDefaultInputText();
        m_LastChatType = NowTyrpe;
        // A count of -1 never equals a list Count, so the first ChatDataChanged after enabling
        // always reports a change.
        m_LastChatDataCount = -1;
    }

    private void UpdateDefaultInputText()
    {
        // On the world tab, a player below the required level sees the requirement text and cannot
        // focus the input; the alliance tab always accepts input.
        if(NowTyrpe == ChatView_Type.ChatView_World)
        {
            if (m_WorldChatEnable)
            {
                Chat_Input.label.text = LanguageString.GetLang("chat_basic_011");
            }
            else
            {
                var needcastle = Global.getConstantConfigParam("chat_world_castle");
                Chat_Input.label.text = StringUtils.Format(LanguageString.String("chat_basic_013"), needcastle);
            }
            Chat_Input.GetComponent<BoxCollider>().enabled = m_WorldChatEnable; 
        }
        else
        {
            Chat_Input.GetComponent<BoxCollider>().enabled = true;
            Chat_Input.label.text = LanguageString.GetLang("chat_basic_011");
        }
        
        Chat_Input.value = string.Empty;
    }

    private void ReceiveChatDataNew()
    {
        // Rows are rebuilt and scrolled back only when the tab or the message count has changed.
        if (ChatDataChanged())
        {
            OnRefreshData();
            m_ScrollView.ResetPosition();
        }
    }

    private void ReceiveChatDataPull()
    {
        if (ChatDataChanged())
        {
            OnRefreshData();
            m_ScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Reports a change when the tab or the count of the current list differs from the last
    /// snapshot, then stores the new snapshot, so a second call with nothing new returns false. An
    /// edit that keeps the same count on the same tab reads as unchanged.
    /// </summary>
    private bool ChatDataChanged()
    {
        List<ChatMessage> dataList = ChatController.getInstance().WorldChatData;
        if (NowTyrpe == ChatView_Type.ChatView_Aliance)
        {
            dataList = ChatController.getInstance().AllianceChatData;
        }

        bool dataChanged = NowTyrpe != m_LastChatType || m_LastChatDataCount != dataList.Count;

        m_LastChatType = NowTyrpe;
        m_LastChatDataCount = dataList.Count;

        return dataChanged;
    }

    public void OnRefreshData()
    {
        // Rows are destroyed and recreated before the table repositions, so the layout covers the
        // new rows.
        InitScrByData();
        m_TableLA.Reposition();
        UnRead.gameObject.SetActive(NowTyrpe == ChatView_Type.ChatView_Aliance);
        OffLine.gameObject.SetActive(NowTyrpe == ChatView_Type.ChatView_Aliance);
    }
    /// <summary>
    /// Picks the list pair for the current tab and tells the controller which tab is active through
    /// isWorld. It then destroys the old rows and clones one row per message for the newest
    /// messages, up to the tab's limit.
    /// </summary>
    private void InitScrByData()
    {
        List<DataModel.LMWorldChatJson> l_DataByJson = null;
        List<ChatMessage> l_DataByNet = null;
        if (NowTyrpe == ChatView_Type.ChatView_Aliance)
        {
            l_DataByJson = LMChatController.Instance.All_Aliance_ChatData;
            l_DataByNet = ChatController.getInstance().AllianceChatData;
            LMChatController.Instance.isWorld = false;
        }
        else
        {
            l_DataByNet = ChatController.getInstance().WorldChatData;
            l_DataByJson = LMChatController.Instance.All_World_ChatData;
            LMChatController.Instance.isWorld = true;
        }

        int cellCount = 15;

        if (NowTyrpe == ChatView_Type.ChatView_World)
        {
            Chat_Input.transform.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.5882353f);
            m_Send.transform.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.5882353f);
            
            cellCount = LMChatController.Instance.WorldChatCountLimit;
        }
        else
        {
            Chat_Input.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
            m_Send.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);

            cellCount = LMChatController.Instance.ClanChatCountLimit;
        }
        Debug.LogWarning("cellCounttttt:" + cellCount);
        ClearAllChild();

        // A limit of zero, as set in OnEnable, means 15 rows.
        if (cellCount == 0) 
        {
            cellCount = 15;
        }

        // Only the list chosen by the switch is counted and indexed; the other list is ignored.
        bool useNewChatData = LMChatController.NewChatSwitch;
        int chatCount = l_DataByJson.Count;
        if (useNewChatData)
        {
            chatCount = l_DataByNet.Count;
        }
		int start = 0;
		// Only the newest cellCount messages are shown, e.g. 40 messages with a limit of 15 give
		// start 25 and rows for indices 25 to 39.
		if(chatCount > cellCount)
		{
			start = chatCount - cellCount;
		}
		for(int i = start;i < chatCount;i++)
		{
            string userId = string.Empty;
            string splitKey = string.Empty;
            if (useNewChatData)
            {
                userId = l_DataByNet[i].sender.uid.ToString();
                // The key is the text before the first underscore; a message with no underscore
                // uses its whole text as the key.
                string[] splits = l_DataByNet[i].msg.Split('_');
                splitKey = splits[0];
            }
            else
            {
                string[] splits =  l_DataByJson[i].Message.Split('_');
                userId = l_DataByJson[i].ID;
                splitKey = splits[0];
            }

            // System messages are matched first, then the player's own messages by user id;
            // anything else uses the other-player template.
            if (splitKey + "_" == LMChatController.Instance.Key_Sys)
            {
                Transform SysChatItem = CopyItem(m_gridTr, m_ChatSystem);
                LMChatViewCellSys SysChatItemCellScrit = SysChatItem.GetComponent<LMChatViewCellSys>();
                if (!useNewChatData)
                {
                    SysChatItemCellScrit.Init(l_DataByJson[i]);
                }
                else
                {
                    SysChatItemCellScrit.Init(l_DataByNet[i]);
                }
                SysChatItem.gameObject.SetActive(true);
                SysChatItemCellScrit.gameObject.SetActive(true);
            }
			else if(userId == GlobalData.m_userInfo.userID.ToString())
			{
				Transform row = CopyItem(m_gridTr,m_ChatItemMeCopy);
				LMChatViewCell cell = row.GetComponent<LMChatViewCell>();
                if (useNewChatData)
                {
                    cell.Init(l_DataByNet[i]);
                }
                else
                {
                    cell.Init(l_DataByJson[i]);
                }
                row.gameObject.SetActive(true);
				cell.gameObject.SetActive(true);
			}
			else
			{
                Transform row = CopyItem(m_gridTr, m_AlianceItemCopy);
                LMChatViewCell cell = row.GetComponent<LMChatViewCell>();
                if (useNewChatData)
                {
                    cell.Init(l_DataByNet[i]);
                }
                else
                {
                    cell.Init(l_DataByJson[i]);
                }
                row.gameObject.SetActive(true);
				cell.gameObject.SetActive(true);
			}
		}
    }
    #region 公共方法
    /// <summary>
    /// Only stores the tab; it takes effect at the next OnEnable or refresh.
    /// </summary>
    public void OpenChatViewBy(ChatView_Type Date_Type)
    {
        NowTyrpe = Date_Type;
    }

#endregion
    public override void Close()
    {
        base.Close();
        // Also hides the UI node after the base close.
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMChatView, 5);
    }    
    void OnDisable()
    {
        LMChatController.Instance.GetChatStringCallBack -= OnRefreshData;
        ChatController.getInstance().ReceiveNewChatMessageCallBack -= ReceiveChatDataNew;
        ChatController.getInstance().ReceivePullChatMessageCallBack -= ReceiveChatDataPull;
        // Rows are destroyed on disable, so each reopen starts with an empty grid until
        // OnRefreshData runs.
        ClearAllChild();
    }
    Transform CopyItem(Transform parent, Transform childTr)
    {
        // Clones the inactive template; the callers activate the clone after Init.
        var child = GameObject.Instantiate(childTr);
        GlobalData.AddChild(parent, child);
        return child;
    }
    void ClearAllChild()
    {
        // Guards against a destroyed or unassigned grid, which can happen during teardown.
        if (m_gridTr == null)
            return;
        NGUITools.DestroyChildren(m_gridTr);
    }
}
