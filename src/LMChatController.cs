using Network;

/// <summary>
/// Sends the player's chat lines, and asks the store for its products.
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
    /// Starts a system line ("SYS_1_Lord1": Lord1 left the alliance).
    /// </summary>
    public string Key_Sys = "SYS_";

    /// <summary>
    /// Sends a system line to the alliance chat, or to the world chat.
    /// </summary>
    public void SendSysTemString(string text, bool isWorld = false)
    {
        chat.ChatMessage msg = new chat.ChatMessage();
        msg.channel = isWorld ? 1 : 0;
        msg.msg = Key_Sys + text;
        Global.SendData(msg, TCPGameServerCmds.CHAT_SEND, null);
    }
}
