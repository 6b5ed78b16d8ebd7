namespace Network
{
    /// <summary>
    /// The messages the game server pushes without a request.
    /// </summary>
    public enum TcpServerGameCmds
    {
        QUEUE_INFO = 1001,
        LM_GIFT_NOTICE = 1002,
        LM_HELP_NOTICE = 1003,
    }
}
