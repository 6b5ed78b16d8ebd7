using System;
using System.Collections.Generic;
using Network;

/// <summary>
/// The chat lines of the world and alliance channels from the game server, the requests that pull
/// and send them, and the players the player blocked.
/// </summary>
public class ChatController
{
    private static ChatController _instance;

    public static ChatController getInstance()
    {
        if (_instance == null)
        {
            _instance = new ChatController();
        }
        return _instance;
    }

    public List<chat.ChatMessage> WorldChatData = new List<chat.ChatMessage>();

    public List<chat.ChatMessage> AllianceChatData = new List<chat.ChatMessage>();

    /// <summary>
    /// Raised after a pull's reply replaced its channel's list.
    /// </summary>
    public event Action ReceivePullChatMessageCallBack;

    /// <summary>
    /// Raised after a new message was added to its channel's list.
    /// </summary>
    public event Action ReceiveNewChatMessageCallBack;

    private List<chat.ChatUser> m_blackList = new List<chat.ChatUser>();

    public void ClearAllianceData()
    {
        AllianceChatData.Clear();
    }

    /// <summary>
    /// Asks for the channel's (ChatView_Type) messages since time (Unix seconds; 0 for all).
    /// </summary>
    public void PullChatMessage(int channel, long time)
    {
        chat.ChatPullReq req = new chat.ChatPullReq();
        req.channel = channel;
        req.time = time;
        Global.SendData(req, TCPGameServerCmds.CHAT_PULL, delegate(SocketConnectEventArgs e)
        {
            chat.ChatPullResp resp = DataHelper.BytesToObject<chat.ChatPullResp>(e.bytesData, 0, e.bytesSize);
            if (resp == null)
            {
                return;
            }
            List<chat.ChatMessage> list = channel == (int)ChatView_Type.ChatView_World ? WorldChatData : AllianceChatData;
            list.Clear();
            list.AddRange(resp.messages);
            if (ReceivePullChatMessageCallBack != null)
            {
                ReceivePullChatMessageCallBack();
            }
        });
    }

    /// <summary>
    /// Sends a line to the channel; the server pushes it back as a new message.
    /// </summary>
    public void SendChatMessage(int channel, string text)
    {
        chat.ChatMessage msg = new chat.ChatMessage();
        msg.channel = channel;
        msg.msg = text;
        Global.SendData(msg, TCPGameServerCmds.CHAT_SEND, null);
    }

    /// <summary>
    /// A new message pushed by the server, added to its channel's list.
    /// </summary>
    public void OnRecvChatMessage(chat.ChatMessage msg)
    {
        if (msg == null)
        {
            return;
        }
        if (msg.channel == (int)ChatView_Type.ChatView_World)
        {
            WorldChatData.Add(msg);
        }
        else
        {
            AllianceChatData.Add(msg);
        }
        if (ReceiveNewChatMessageCallBack != null)
        {
            ReceiveNewChatMessageCallBack();
        }
    }

    /// <summary>
    /// Asks for the block list; the reply updates both controllers' lists, then done runs.
    /// </summary>
    public void GetBlackList(Action done)
    {
        request.ChatBlacklistReq req = new request.ChatBlacklistReq();
        req.op = 0u;
        Global.SendData(req, TCPGameServerCmds.CHAT_BLACK_LIST, delegate(SocketConnectEventArgs e)
        {
            response.ChatBlacklistResp resp = DataHelper.BytesToObject<response.ChatBlacklistResp>(e.bytesData, 0, e.bytesSize);
            if (resp == null)
            {
                return;
            }
            LMChatController.Instance.UpdateBlackList(resp.uids);
            UpdateBlackList(resp.users);
            if (done != null)
            {
                done();
            }
        });
    }

    public void UpdateBlackList(List<chat.ChatUser> users)
    {
        m_blackList = new List<chat.ChatUser>(users);
    }

    public bool CheckUserInBlackList(long uid)
    {
        return m_blackList.Exists(u => u.uid == uid);
    }
}
