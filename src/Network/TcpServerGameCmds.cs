namespace Network
{
    /// <summary>
    /// The messages the game server pushes without a request.
    /// </summary>
    public enum TcpServerGameCmds
    {
        QUEUE_INFO = 1001,
        BUFF_INFO = 1002,
    }
}
