using System;

namespace Network
{
    /// <summary>
    /// What the network client hands to a handler when a server message arrives: the reply body,
    /// or no body (null) with the server's error code.
    /// </summary>
    public class SocketConnectEventArgs : EventArgs
    {
        public byte[] bytesData;
        public int bytesSize;
        public int ErrorCode;
    }
}
