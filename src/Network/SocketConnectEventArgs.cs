using System;

namespace Network
{
    /// <summary>
    /// What the network client hands to a handler when a server message arrives.
    /// </summary>
    public class SocketConnectEventArgs : EventArgs
    {
    }
}
