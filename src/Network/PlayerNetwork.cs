/*
 * SocketConnect calls OnPush for every frame with serial 0. OnPush casts the cmd to
 * TcpServerGameCmds and, depending on the case, hands on the raw event args (queue and buff
 * pushes) or decodes the body into the message type its receiver takes.
 */
using System;
using UnityEngine;

namespace Network
{
    /// <summary>
    /// Hands each server push to the part of the game that handles it.
    /// </summary>
    public static class PlayerNetwork
    {
        public static event Action<alliance.AllianceGiftNotice> OnRecvAllianceGiftNotice;

        public static void OnPush(int cmd, SocketConnectEventArgs e)
        {
            switch ((TcpServerGameCmds)cmd)
            {
                case TcpServerGameCmds.QUEUE_INFO:
                    QueueListManage.OnReceiveQueueCmd(e);
                    break;
                case TcpServerGameCmds.BUFF_INFO:
                    ProductBufferManage.OnReceiveBuff(e);
                    break;
                case TcpServerGameCmds.LM_GIFT_NOTICE:
                    // The gift notice is decoded only when the event has a subscriber; with none,
                    // the push is dropped.
                    if (OnRecvAllianceGiftNotice != null)
                    {
                        // A push with a nonzero error code has no body, so this case and the two
                        // below pass null on.
                        OnRecvAllianceGiftNotice(DataHelper.BytesToObject<alliance.AllianceGiftNotice>(e.bytesData, 0, e.bytesSize));
                    }
                    break;
                case TcpServerGameCmds.LM_HELP_NOTICE:
                    GlobalData.RoleData.LMAlianceControler.UpdateHelp(DataHelper.BytesToObject<alliance.AllianceHelp>(e.bytesData, 0, e.bytesSize));
                    break;
                case TcpServerGameCmds.CHAT_NEW:
                    ChatController.getInstance().OnRecvChatMessage(DataHelper.BytesToObject<chat.ChatMessage>(e.bytesData, 0, e.bytesSize));
                    break;
                // Any cmd that has no case here is only logged.
                default:
                    Debug.LogError("unhandled push " + cmd);
                    break;
            }
        }
    }
}
