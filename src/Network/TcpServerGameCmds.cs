namespace Network
{
    /// <summary>
    /// The messages the game server pushes without a request.
    /// </summary>
    public enum TcpServerGameCmds
    {
        QUEUE_INFO = 1001,
        BUFF_INFO = 1002,
        LM_GIFT_NOTICE = 1003,
        LM_HELP_NOTICE = 1004,
        CHAT_NEW = 1005,
    }
}
