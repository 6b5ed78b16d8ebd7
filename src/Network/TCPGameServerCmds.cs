/*
 * Each value travels as the int32 cmd of the frame that SocketConnect.Send writes, so it must
 * match the server's number. Every push in TcpServerGameCmds starts at 1001, above all the values
 * here.
 */
namespace Network
{
    /// <summary>
    /// The commands the client sends to the game server; each reply comes back with the same
    /// command.
    /// </summary>
    public enum TCPGameServerCmds
    {
        /// <summary>
        /// LoginManager.Login sends a LoginReq with this command and decodes the reply as a
        /// LoginResponse.
        /// </summary>
        LOGIN = 1,
        CMD_LEADER_CHANGE = 10,
        Flag_Update = 11,
        CHANGE_NAME = 12,
        ARMY_TREAT = 110,
        QUEUE_CANCEL = 111,
        QUEUE_SPEEDUP = 112,
        QUEUE_HELP = 113,
        FREE_SPEED_UP = 114,
        CHAT_BLACK_LIST = 200,
        CHAT_REPORT = 201,
        LM_APPLY_JOIN = 300,
        LM_JOIN_ALLIANCE = 301,
        LM_CANCEL_APPLY_JOIN = 302,
        LM_CHANGE_ZHAOMU = 303,
        LM_CLEAR_ALLIANCE = 304,
        LM_LEAVE_ALLIANCE = 305,
        LM_CHANGE_ALLIANCE_Slogn = 306,
        LM_CHANGE_ALIANCE_LANGE = 307,
        LM_CHANGE_ALICNE_HUIZHANG = 308,
        LM_GET_ALIANCE_Diplomatic = 309,
        LM_POST_ALIANCE_Diplomatic = 310,
        LM_KICK_USER = 311,
        LM_KILL_THE_BOSS = 312,
        LM_TRANSAFE_LEAFERSHIP = 313,
        LM_HELP_OTHER_PEOPLE = 314,
        LM_GIFT_OPEN = 315,
        LM_GIFT_CLEAR = 316,
        LM_NEED_HELP = 317,
        ITEM_USE = 318,
        CHAT_SEND = 319,
        CHAT_PULL = 320,
        /// <summary>
        /// LoadBigMapInfo.ReqCenterMapInfo sends a common.Position with this command and reads a
        /// WorldPointList back.
        /// </summary>
        WORLD_MAP_INFO = 600,
        MARCH_RETURN_HOME = 601,
        MARCH_RECALL = 602,
        RALLY_DISBAND = 603,
    }
}
