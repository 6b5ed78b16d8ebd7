using UnityEngine;

namespace Network
{
    /// <summary>
    /// Hands each server push to the part of the game that handles it.
    /// </summary>
    public static class PlayerNetwork
    {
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
                default:
                    Debug.LogError("unhandled push " + cmd);
                    break;
            }
        }
    }
}
