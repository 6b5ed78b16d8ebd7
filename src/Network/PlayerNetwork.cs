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
                default:
                    Debug.LogError("unhandled push " + cmd);
                    break;
            }
        }
    }
}
