using System;
using Network;
using world;

/// <summary>
/// The player's rallies.
/// </summary>
public static class UserRallyManager
{
    /// <summary>
    /// Disbands the rally team; the server's answer goes to callback.
    /// </summary>
    public static void ReqDisbandTeamInfo(long teamId, Action<RallyTeamInfo> callback)
    {
        RallyTeamInfo req = new RallyTeamInfo { teamId = teamId };
        Global.SendData(req, TCPGameServerCmds.RALLY_DISBAND, e =>
        {
            if (e.ErrorCode != 0)
            {
                return;
            }
            RallyTeamInfo team = DataHelper.BytesToObject<RallyTeamInfo>(e.bytesData, 0, e.bytesSize);
            if (callback != null)
            {
                callback(team);
            }
        });
    }
}
