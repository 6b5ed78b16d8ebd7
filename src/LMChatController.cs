using System;
using System.Collections.Generic;
using Network;

/// <summary>
/// Sends the player's chat lines, pulls the channels' messages, keeps the blocked players' ids,
/// and asks the store for its products.
/// </summary>
public class LMChatController
{
    private static LMChatController _instance;

    public static LMChatController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LMChatController();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The store's product details as JSON, keyed by product id.
    /// </summary>
    public string getSkuDetails()
    {
        return Billing.BillingClient.QuerySkuDetails();
    }

    /// <summary>
    /// Starts a system line ("SYS_1_Lord": Lord left the alliance).
    /// </summary>
    public string Key_Sys = "SYS_";

    /// <summary>
    /// Sends a system line to the alliance chat, or to the world chat.
    /// </summary>
    public void SendSysTemString(string text, bool isWorld = false)
    {
        ChatController.getInstance().SendChatMessage(isWorld ? (int)ChatView_Type.ChatView_World : (int)ChatView_Type.ChatView_Aliance, Key_Sys + text);
    }

    /// <summary>
    /// True: the chat view draws ChatController's lists (from the game server); false: the JSON
    /// lists below.
    /// </summary>
    public static bool NewChatSwitch = true;

    /// <summary>
    /// How many of the newest messages the chat view draws; 0 for its default.
    /// </summary>
    public int WorldChatCountLimit;
    public int ClanChatCountLimit;

    /// <summary>
    /// Whether the chat view shows the world channel.
    /// </summary>
    public bool isWorld;

    /// <summary>
    /// The JSON branch's lists, and the event raised when they change; nothing fills them while
    /// NewChatSwitch is on.
    /// </summary>
    public event Action GetChatStringCallBack;
    public List<DataModel.LMWorldChatJson> All_World_ChatData = new List<DataModel.LMWorldChatJson>();
    public List<DataModel.LMWorldChatJson> All_Aliance_ChatData = new List<DataModel.LMWorldChatJson>();

    /// <summary>
    /// The login's server time, and the player's last time offline (0 if none).
    /// </summary>
    public long UserLoginTime;
    private long m_offLineTime;

    private List<long> m_blackList = new List<long>();

    public void OnLogin(response.LoginResponse resp)
    {
        UserLoginTime = resp.serverTime;
        m_offLineTime = resp.lastOfflineTime;
    }

    public long getUserOffLineTime()
    {
        return m_offLineTime;
    }

    public void createChatSession()
    {
        ChatController.getInstance();
    }

    public void GetWorldChatData()
    {
        ChatController.getInstance().PullChatMessage((int)ChatView_Type.ChatView_World, 0);
    }

    public void GetAlicneMessageDate()
    {
        ChatController.getInstance().PullChatMessage((int)ChatView_Type.ChatView_Aliance, 0);
    }

    /// <summary>
    /// Pulls the alliance messages since time.
    /// </summary>
    public void GetChatDataByTime(long time)
    {
        ChatController.getInstance().PullChatMessage((int)ChatView_Type.ChatView_Aliance, time);
    }

    public void LMSendChatMessage(string text)
    {
        ChatController.getInstance().SendChatMessage((int)ChatView_Type.ChatView_World, text);
    }

    public void SendAliacneMessage(string text)
    {
        ChatController.getInstance().SendChatMessage((int)ChatView_Type.ChatView_Aliance, text);
    }

    public bool CheckUserInBlackList(long uid)
    {
        return m_blackList.Contains(uid);
    }

    public void UpdateBlackList(List<long> uids)
    {
        m_blackList = new List<long>(uids);
    }
}
